using System;

/// <summary>
/// One chip foundry: the chip it makes and how far the one in the making is.
/// </summary>
public class Foundry
{
    public int id;
    public ResourceType currentlyProducing = ResourceType.chip1;
    /// <summary>
    /// The share of the chip in the making that is done, 0 to 1; it carries over when the
    /// production changes.
    /// </summary>
    public float percentComplete;
    public double chipsProduced;

    public Foundry(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Seconds a chip takes before the foundry speed bonus: a minute for chip 1, doubling with
    /// each tier.
    /// </summary>
    public float GetBaseTime()
    {
        return 60f * (float)Math.Pow(2, currentlyProducing - ResourceType.chip1);
    }

    public float GetPercentComplete()
    {
        return percentComplete;
    }

    /// <summary>
    /// Seconds until the chip in the making is done, at the global foundry speed.
    /// </summary>
    public float GetTimeLeft(GameManager GM)
    {
        return (1 - percentComplete) * GetBaseTime() / (float)GM.GetGlobalModValue(GlobalModTypes.compFoundrySpeed);
    }

    /// <summary>
    /// Works for seconds of game time at the global foundry speed, giving the player each chip
    /// done; returns how many.
    /// </summary>
    public int Produce(float seconds, GameManager GM)
    {
        percentComplete += seconds * (float)GM.GetGlobalModValue(GlobalModTypes.compFoundrySpeed) / GetBaseTime();
        int made = (int)Math.Floor(percentComplete);
        if (made > 0)
        {
            percentComplete -= made;
            chipsProduced += made;
            GM.player.GainResource(currentlyProducing, made, GM);
        }
        return made;
    }
}
