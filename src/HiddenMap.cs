using System;

/// <summary>
/// A world's secret area: it may carry handicaps (its MapData's modifiers), and its enemies grow
/// stronger with each completion.
/// </summary>
public class HiddenMap : Map
{
    /// <summary>Each completion makes the enemies this much stronger, compounding.</summary>
    public const double enemyStatIncrPerCompletion = 0.1;
    /// <summary>While the party resupplies, the seconds left.</summary>
    public float resupplyTimeLeft;

    public HiddenMap(int mapLevel) : base(MapType.secret, mapLevel)
    {
    }

    /// <summary>
    /// Works out how much stronger the area's enemies are now, sets it as the adventure's
    /// secretEnemyStatBonus and returns it: 1.1 to the power of the completions (1 before any),
    /// divided by the global secretMapEnemyNerf bonus.
    /// </summary>
    public double CalcEnemyStatIncr(GameManager GM)
    {
        double bonus = Math.Pow(1 + enemyStatIncrPerCompletion, metrics.GetMetricValue(MetricType.completions))
            / GM.GetGlobalModValue(GlobalModTypes.secretMapEnemyNerf);
        GM.adventureMgr.secretEnemyStatBonus = bonus;
        return bonus;
    }
}
