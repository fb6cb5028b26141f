using System.Collections.Generic;

/// <summary>
/// Static catalogue of the nodes of the features' upgrade grids; each call builds a fresh
/// definition. A level of a node adds valuePerLevel, shrunk by perLevelDecay for each level
/// already bought (1 = no decay): a multiplier node gives 1 plus that sum, a flat node the sum.
/// </summary>
public class FeatureUpgradeData
{
    public int id;
    public Feature feature;
    public string name = "";
    public string desc = "";
    /// <summary>
    /// The bonus the node raises; none is a yes/no node, unlock a node that opens something.
    /// </summary>
    public GlobalModTypes upgradeType;
    public ModType modType = ModType.mult;
    public double valuePerLevel;
    public float perLevelDecay = 1f;
    /// <summary>
    /// 0 means the node has no level cap.
    /// </summary>
    public int maxLevel;
    /// <summary>
    /// A permanent node keeps its levels when the grid is reset.
    /// </summary>
    public bool permanent;
    /// <summary>
    /// The feature reads this node's value itself (GetFeatureUpgradeValue), so it adds nothing to
    /// the global modifier of its type.
    /// </summary>
    public bool localEffect;
    public Unlocks reqdUnlock = Unlocks.none;
    public Feature reqdFeature = Feature.none;
    /// <summary>
    /// Parallel lists: the node unlocks once node unlockNodeRequired[n] has reached level
    /// unlockLevelsRequired[n], for every n. A node with none is open from the start.
    /// </summary>
    public List<int> unlockNodeRequired = new List<int>();
    public List<int> unlockLevelsRequired = new List<int>();

    /// <summary>
    /// What the next level adds when level levels are already bought.
    /// </summary>
    public double GetNextLevelDecayValue(int level)
    {
        return valuePerLevel * System.Math.Pow(perLevelDecay, level);
    }

    /// <summary>
    /// The node ids of a feature's grid, in display order.
    /// </summary>
    public static List<int> GetUpgradeIdList(Feature feature)
    {
        switch (feature)
        {
            case Feature.fortress:
                return new List<int>() { 100, 101, 102, 103, 104, 200, 201, 202, 203, 204, 300, 301, 302, 600, 2004, 2021 };
            case Feature.blacksmith:
            case Feature.artifacts:
                return new List<int>() { 2000 };
        }
        return new List<int>();
    }

    /// <summary>
    /// The definition of a node, or null for a feature and id with no case.
    /// </summary>
    public static FeatureUpgradeData GetFeatureUpgradeData(Feature feature, int id)
    {
        switch (feature)
        {
            case Feature.fortress:
                return GetFortressUpgradeData(id);
            case Feature.blacksmith:
            case Feature.artifacts:
                return id == 2000 ? GetRarePageData(feature) : null;
        }
        return null;
    }

    /// <summary>
    /// Node 2000 of the blacksmith's grid is the Foundational Page (page 5), of the artifactory's
    /// the Metaphysical Page (page 31): one permanent level, whose bonus the feature's manager
    /// applies while the page is held.
    /// </summary>
    static FeatureUpgradeData GetRarePageData(Feature feature)
    {
        AtPage page = new AtPage(feature == Feature.blacksmith ? 5 : 31);
        return new FeatureUpgradeData
        {
            id = 2000, feature = feature, name = page.name, desc = page.bonus,
            upgradeType = GlobalModTypes.unlock, maxLevel = 1, permanent = true
        };
    }

    static FeatureUpgradeData GetFortressUpgradeData(int id)
    {
        switch (id)
        {
            // EFFICIENCY BRANCH
            case 100:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Penny Pinching",
                    desc = "+5% build efficiency for every kind of construction",
                    upgradeType = GlobalModTypes.buildEfficiency, modType = ModType.mult, valuePerLevel = .05, maxLevel = 10
                };
            case 101:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Frugal Foundations",
                    desc = "+10% build efficiency for new buildings",
                    upgradeType = GlobalModTypes.buildEfficiency, modType = ModType.mult, valuePerLevel = .1, maxLevel = 10, localEffect = true,
                    unlockNodeRequired = new List<int>() { 100 }, unlockLevelsRequired = new List<int>() { 3 }
                };
            case 102:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Worker Pep Talks",
                    desc = "+5% worker effectiveness",
                    upgradeType = GlobalModTypes.workerEffectiveness, modType = ModType.mult, valuePerLevel = .05, maxLevel = 10,
                    unlockNodeRequired = new List<int>() { 100 }, unlockLevelsRequired = new List<int>() { 3 }
                };
            case 103:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Recycled Renovations",
                    desc = "+10% build efficiency for renovations",
                    upgradeType = GlobalModTypes.buildEfficiency, modType = ModType.mult, valuePerLevel = .1, maxLevel = 10, localEffect = true,
                    unlockNodeRequired = new List<int>() { 101 }, unlockLevelsRequired = new List<int>() { 5 }
                };
            case 104:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Scrap Heap Upgrades",
                    desc = "+10% build efficiency for building upgrades",
                    upgradeType = GlobalModTypes.buildEfficiency, modType = ModType.mult, valuePerLevel = .1, maxLevel = 10, localEffect = true,
                    unlockNodeRequired = new List<int>() { 101 }, unlockLevelsRequired = new List<int>() { 5 }
                };

            // SPEED AND SPACE BRANCH
            case 200:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Cramped Quarters",
                    desc = "+10 building space",
                    upgradeType = GlobalModTypes.buildingSpace, modType = ModType.flat, valuePerLevel = 10, maxLevel = 20
                };
            case 201:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Rapid Foundations",
                    desc = "+10% build speed for new buildings",
                    upgradeType = GlobalModTypes.buildSpeed, modType = ModType.mult, valuePerLevel = .1, maxLevel = 10, localEffect = true,
                    unlockNodeRequired = new List<int>() { 200 }, unlockLevelsRequired = new List<int>() { 2 }
                };
            case 202:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Greenhouse Fertilizer",
                    desc = "Workers grow 5% faster in the greenhouse",
                    upgradeType = GlobalModTypes.workerGainTime, modType = ModType.mult, valuePerLevel = .05, maxLevel = 20,
                    unlockNodeRequired = new List<int>() { 200 }, unlockLevelsRequired = new List<int>() { 3 }
                };
            case 203:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Speedy Renovations",
                    desc = "+10% build speed for renovations",
                    upgradeType = GlobalModTypes.buildSpeed, modType = ModType.mult, valuePerLevel = .1, maxLevel = 10, localEffect = true,
                    unlockNodeRequired = new List<int>() { 201 }, unlockLevelsRequired = new List<int>() { 5 }
                };
            case 204:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Quick Upgrades",
                    desc = "+10% build speed for building upgrades",
                    upgradeType = GlobalModTypes.buildSpeed, modType = ModType.mult, valuePerLevel = .1, maxLevel = 10, localEffect = true,
                    unlockNodeRequired = new List<int>() { 201 }, unlockLevelsRequired = new List<int>() { 5 }
                };

            // GATHERING BRANCH
            case 300:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Hard Hats",
                    desc = "+5% production in every fortress building",
                    upgradeType = GlobalModTypes.allFortressProduction, modType = ModType.mult, valuePerLevel = .05, maxLevel = 10
                };
            case 301:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Foreman Seminars",
                    desc = "Foremen learn 10% faster (less per level)",
                    upgradeType = GlobalModTypes.foremanLearnSpeed, modType = ModType.mult, valuePerLevel = .1, perLevelDecay = .9f, maxLevel = 15,
                    unlockNodeRequired = new List<int>() { 300 }, unlockLevelsRequired = new List<int>() { 3 }
                };
            case 302:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Multitasking",
                    desc = "Buildings under construction lose less of their production",
                    upgradeType = GlobalModTypes.allFortressProduction, modType = ModType.mult, valuePerLevel = .1, maxLevel = 10, localEffect = true,
                    unlockNodeRequired = new List<int>() { 300 }, unlockLevelsRequired = new List<int>() { 5 }
                };

            // HIDDEN BRANCH
            case 600:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "???",
                    desc = "Who knows what this does?  Only one way to find out",
                    upgradeType = GlobalModTypes.unlock, maxLevel = 1, permanent = true,
                    unlockNodeRequired = new List<int>() { 204, 302 }, unlockLevelsRequired = new List<int>() { 10, 10 }
                };
            case 2004:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Infinity Beckons",
                    desc = "At max level, discover another infinity portal",
                    upgradeType = GlobalModTypes.unlock, maxLevel = 5, permanent = true, reqdUnlock = Unlocks.infinityPortals,
                    unlockNodeRequired = new List<int>() { 600 }, unlockLevelsRequired = new List<int>() { 1 }
                };
            case 2021:
                return new FeatureUpgradeData
                {
                    id = id, feature = Feature.fortress, name = "Worker Housing",
                    desc = "+1 maximum workers",
                    upgradeType = GlobalModTypes.workerMax, modType = ModType.flat, valuePerLevel = 1, maxLevel = 10, reqdUnlock = Unlocks.workers,
                    unlockNodeRequired = new List<int>() { 202 }, unlockLevelsRequired = new List<int>() { 3 }
                };
        }
        return null;
    }
}
