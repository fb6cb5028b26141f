using System;
using System.Collections.Generic;

/// <summary>
/// The player's dungeon diving: the running dives and the levels bought in the diver tree. Dive
/// completions earn the tree's upgrade points.
/// </summary>
public class DungeonDivers
{
    public List<DiveInstance> dives = new List<DiveInstance>();
    public List<DiverUpgrade> upgrades = new List<DiverUpgrade>();
    /// <summary>
    /// Buying a node's levels asks through the confirmation box first.
    /// </summary>
    public bool confirmUpgrades;
    public int spentUpgradePoints;

    /// <summary>
    /// Every node id has an entry: one not yet looked up is added at level 0.
    /// </summary>
    public DiverUpgrade GetDiverUpgrade(int id)
    {
        return CustomFunx.FindOrAdd(upgrades, u => u.id == id, () => new DiverUpgrade(id));
    }

    /// <summary>
    /// Each dungeon's dive completions times its points per completion, one more per completion
    /// with purchase 197.
    /// </summary>
    public int CalculateEarnedUpgradePoints(GameManager GM)
    {
        int bonus = GM.player.GetPurchase(197).purchased > 0 ? 1 : 0;
        int points = 0;
        foreach (Map dungeon in GM.player.maps.dungeons)
        {
            int dives = (int)dungeon.metrics.GetMetricValue(MetricType.diveCompletions);
            points += dives * (dungeon.GetData().pointsPerCompletion + bonus);
        }
        return points;
    }

    /// <summary>
    /// The price of every level bought so far, each at its own level's cost.
    /// </summary>
    public int CalculateSpentUpgradePoints(GameManager GM)
    {
        spentUpgradePoints = 0;
        foreach (DiverUpgrade upgrade in upgrades)
        {
            if (upgrade.GetData() != null)
                spentUpgradePoints += upgrade.GetData().CalcCostForMultipleLevels(0, upgrade.level);
        }
        return spentUpgradePoints;
    }

    /// <summary>
    /// The divers follow the Den's Diving Boards (upgrade 0 of building 67) once it is built,
    /// plus the flat numDivers bonuses; the diving manager takes the result.
    /// </summary>
    public int CalculateMaxDivers(GameManager GM)
    {
        Building den = GM.player.fortress.GetBuilding(67);
        double divers = den.level > 0 ? den.GetUpgradeAmount(0, false) : 0;
        int maxDivers = Convert.ToInt32(divers + GM.GetGlobalModValue(GlobalModTypes.numDivers, false, ModType.flat));
        GM.dungeonDiverMgr.maxDivers = maxDivers;
        return maxDivers;
    }

    /// <summary>
    /// A random running dive, or null when there is none.
    /// </summary>
    public DiveInstance GetRandomDive()
    {
        if (dives.Count == 0)
            return null;
        return CustomFunx.GetRandomItemInList(dives);
    }

    /// <summary>
    /// What the bought nodes add to one global modifier: the product of their multipliers, or the
    /// sum of their flat amounts.
    /// </summary>
    public double GetModValue(GlobalModTypes type, ModType modType)
    {
        double value = modType == ModType.mult ? 1 : 0;
        foreach (DiverUpgrade upgrade in upgrades)
        {
            if (upgrade.level <= 0)
                continue;
            DiverUpgradeData data = upgrade.GetData();
            if (data == null || data.upgradeType != type || data.modType != modType)
                continue;
            if (modType == ModType.mult)
                value *= upgrade.GetValue();
            else
                value += upgrade.GetValue();
        }
        return value;
    }
}
