using System;

/// <summary>
/// One hero's running dive: the dungeon being dived and the dive time still to go.
/// </summary>
public class DiveInstance
{
    public Hero hero;
    public int dungeonID;
    public float durationLeft, durationTotal;

    public DiveInstance(Hero hero, int dungeonID, float durationTotal)
    {
        this.hero = hero;
        this.dungeonID = dungeonID;
        this.durationTotal = durationTotal;
        durationLeft = durationTotal;
    }

    /// <summary>
    /// Advances the dive by that many seconds; returns 1 when that finishes it, else 0.
    /// </summary>
    public int AdvanceProgress(float duration, GameManager GM, bool offline = false)
    {
        durationLeft = Math.Max(0, durationLeft - duration);
        return durationLeft <= 0 ? 1 : 0;
    }
}
