using System.Collections.Generic;

/// <summary>
/// The heroes sharing one activity. HeroMgr keeps one party per activity and brings its heroes up
/// to date each time it is asked for it.
/// </summary>
public class Party
{
    public List<Hero> heroes = new List<Hero>();
    public Activities activity;

    public Party()
    {
    }

    public Party(Activities activity)
    {
        this.activity = activity;
    }

    /// <summary>
    /// How much the party helps its activity: 1 plus 10% per hero, times the global boost of
    /// heroes in that activity. The heroes are first brought up to date.
    /// </summary>
    public double CalculatePartyEffect(GameManager GM)
    {
        Refresh(GM);
        return 1 + 0.1 * heroes.Count * GM.GetGlobalModValue(GetActivityBoost());
    }

    /// <summary>
    /// Makes the party the player's heroes now doing its activity.
    /// </summary>
    public void Refresh(GameManager GM)
    {
        heroes.Clear();
        heroes.AddRange(GM.player.heroes.FindAll(h => h.activity == activity));
    }

    GlobalModTypes GetActivityBoost()
    {
        switch (activity)
        {
            case Activities.build: return GlobalModTypes.heroBuildActyBoost;
            case Activities.gather: return GlobalModTypes.heroGatherActyBoost;
            case Activities.adventure: return GlobalModTypes.heroAdvSpeedActyBoost;
        }
        return GlobalModTypes.none;
    }
}
