using System;

/// <summary>
/// Definition of one Portal Room upgrade, bought with portal knowledge: the global bonus it gives
/// per level, its level cap and its cost curve. Instances come from GetPortalUpgradeData, which
/// builds a new object on every call; the ids are the upgrade nodes' object names.
/// </summary>
public class PortalUpgradeData
{
    public int id;
    public string name;
    public string desc;
    public GlobalModTypes upgradeType;
    /// <summary>
    /// The multiplier moves by this much per level: .05 is +5%, -.02 is 2% less (for cooldowns).
    /// </summary>
    public double valuePerLevel;
    public int maxLevel;
    /// <summary>Portal knowledge for the first level; each further level costs costIncrease times more.</summary>
    public double baseCost;
    public double costIncrease = 1.5;

    /// <summary>
    /// The upgrade of that id, or null for an id with none.
    /// </summary>
    public static PortalUpgradeData GetPortalUpgradeData(int id)
    {
        switch (id)
        {
            case 0:
                return new PortalUpgradeData() { id = id, name = "Cartography", desc = "+5% portal knowledge gain", upgradeType = GlobalModTypes.portalKnowledge, valuePerLevel = .05, maxLevel = 20, baseCost = 5 };
            case 1:
                return new PortalUpgradeData() { id = id, name = "Treasure Charts", desc = "+5% map completion rewards", upgradeType = GlobalModTypes.mapCompletionRewards, valuePerLevel = .05, maxLevel = 20, baseCost = 10 };
            case 2:
                return new PortalUpgradeData() { id = id, name = "Loot Atlas", desc = "+2% drop chance of everything", upgradeType = GlobalModTypes.dropChanceAll, valuePerLevel = .02, maxLevel = 25, baseCost = 15 };
            case 3:
                return new PortalUpgradeData() { id = id, name = "Dungeon Shortcuts", desc = "2% shorter dungeon cooldowns", upgradeType = GlobalModTypes.dungeonCooldown, valuePerLevel = -.02, maxLevel = 20, baseCost = 25 };
            case 4:
                return new PortalUpgradeData() { id = id, name = "Secret Paths", desc = "+3% travel speed on secret maps", upgradeType = GlobalModTypes.secretMapTravelSpeed, valuePerLevel = .03, maxLevel = 20, baseCost = 50 };
            case 5:
                return new PortalUpgradeData() { id = id, name = "Portal Stabilizers", desc = "2% shorter infinity portal cooldowns", upgradeType = GlobalModTypes.infPortalCooldown, valuePerLevel = -.02, maxLevel = 20, baseCost = 100 };
            default:
                return null;
        }
    }

    /// <summary>
    /// Knowledge for the next level from currentLevel: base × increase^level, rounded up (5, 8,
    /// 12, 17...), and 0 once maxed.
    /// </summary>
    public double GetCost(int currentLevel)
    {
        if (currentLevel >= maxLevel)
            return 0;
        return Math.Ceiling(baseCost * Math.Pow(costIncrease, currentLevel));
    }

    /// <summary>
    /// The multiplier the upgrade gives at that level: 1 at level 0.
    /// </summary>
    public double GetValue(int level)
    {
        return 1 + valuePerLevel * level;
    }
}
