using System.Collections.Generic;

/// <summary>
/// A feature's upgrade grid: its nodes are created at level 0 the first time they are looked up.
/// </summary>
public class FeatureUpgradeGrid
{
    public List<FeatureUpgrade> featureUpgrades = new List<FeatureUpgrade>();

    public FeatureUpgrade GetFeatureUpgrade(int id)
    {
        return CustomFunx.FindOrAdd(featureUpgrades, u => u.id == id, () => new FeatureUpgrade(id));
    }

    /// <summary>
    /// Whether every node the data requires has reached its required level.
    /// </summary>
    public bool RequirementsMet(FeatureUpgradeData data)
    {
        for (int i = 0; i < data.unlockNodeRequired.Count; i++)
        {
            if (GetFeatureUpgrade(data.unlockNodeRequired[i]).level < data.unlockLevelsRequired[i])
                return false;
        }
        return true;
    }

    /// <summary>
    /// Unlocks every locked node of the feature's grid whose requirements are met, and returns
    /// their definitions.
    /// </summary>
    public List<FeatureUpgradeData> UnlockReadyNodes(Feature feature)
    {
        List<FeatureUpgradeData> unlockedNow = new List<FeatureUpgradeData>();
        foreach (int id in FeatureUpgradeData.GetUpgradeIdList(feature))
        {
            FeatureUpgrade upgrade = GetFeatureUpgrade(id);
            FeatureUpgradeData data = FeatureUpgradeData.GetFeatureUpgradeData(feature, id);
            if (!upgrade.unlocked && RequirementsMet(data))
            {
                upgrade.Unlock();
                unlockedNow.Add(data);
            }
        }
        return unlockedNow;
    }

    /// <summary>
    /// Grid levels bought, one point each.
    /// </summary>
    public int GetSpentPoints()
    {
        int spent = 0;
        foreach (FeatureUpgrade upgrade in featureUpgrades)
            spent += upgrade.level;
        return spent;
    }

    /// <summary>
    /// What the grid's bought nodes add to one global modifier: the product of the multiplier
    /// nodes of that type, or the sum of the flat ones. Nodes that their feature reads itself
    /// (localEffect) are left out.
    /// </summary>
    public double GetModValue(Feature feature, GlobalModTypes type, ModType modType)
    {
        double value = modType == ModType.mult ? 1 : 0;
        foreach (FeatureUpgrade upgrade in featureUpgrades)
        {
            if (upgrade.level <= 0)
                continue;
            FeatureUpgradeData data = FeatureUpgradeData.GetFeatureUpgradeData(feature, upgrade.id);
            if (data == null || data.localEffect || data.upgradeType != type || data.modType != modType)
                continue;
            if (modType == ModType.mult)
                value *= upgrade.GetValue(data);
            else
                value += upgrade.GetValue(data);
        }
        return value;
    }
}
