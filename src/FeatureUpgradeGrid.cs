using System.Collections.Generic;

/// <summary>
/// A feature's upgrade grid: its nodes are created at level 0 the first time they are looked up.
/// </summary>
public class FeatureUpgradeGrid
{
    public List<FeatureUpgrade> featureUpgrades = new List<FeatureUpgrade>();

    public FeatureUpgrade GetFeatureUpgrade(int id)
    {
        FeatureUpgrade upgrade = featureUpgrades.Find(u => u.id == id);
        if (upgrade == null)
        {
            upgrade = new FeatureUpgrade(id);
            featureUpgrades.Add(upgrade);
        }
        return upgrade;
    }
}
