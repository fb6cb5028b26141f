using System;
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

    /// <summary>
    /// A random hero of the party: a living one with aliveOnly, a hurt one with injuredOnly. When
    /// none fits, any of the party; null only for an empty party.
    /// </summary>
    public Hero RandomPartyHero(bool aliveOnly = true, bool injuredOnly = false)
    {
        List<Hero> pool = heroes.FindAll(h => (!aliveOnly || h.IsAlive()) && (!injuredOnly || h.currentHP < h.maxHP));
        if (pool.Count == 0)
            pool = heroes;
        if (pool.Count == 0)
            return null;
        return CustomFunx.GetRandomItemInList(pool);
    }

    /// <summary>
    /// count different heroes of the party at random (living ones with aliveOnly); fewer when the
    /// party has fewer, none for a count below 1.
    /// </summary>
    public List<Hero> RandomPartyHeroes(int count, bool aliveOnly)
    {
        List<Hero> pool = heroes.FindAll(h => !aliveOnly || h.IsAlive());
        pool.Shuffle();
        return pool.GetRange(0, Math.Max(0, Math.Min(count, pool.Count)));
    }

    /// <summary>
    /// The heroes with an affliction on them.
    /// </summary>
    public List<Hero> WhoHasBadStatus()
    {
        return heroes.FindAll(h => h.HasBadStatus());
    }
}
