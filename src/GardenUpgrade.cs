using System;

/// <summary>
/// The level a troll has been fed to; its definition is GardenUpgradeData.
/// </summary>
public class GardenUpgrade
{
    public int id;
    public int level;

    public GardenUpgrade(int id)
    {
        this.id = id;
    }

    public GardenUpgradeData GetData()
    {
        return GardenUpgradeData.GetGardenUpgradeData(id);
    }

    public void LevelUp()
    {
        level++;
    }

    /// <summary>
    /// The bonus at this level, valuePerLevel for each level: a multiplier from 1 (1.07 after 7
    /// levels at .01), or for the flat trolls the amount itself.
    /// </summary>
    public double GetBonusValue()
    {
        GardenUpgradeData data = GetData();
        return (data.ModType == ModType.mult ? 1 : 0) + level * data.valuePerLevel;
    }

    /// <summary>
    /// The plants the next level costs: the base cost, grown by costIncreaseMultiple for each
    /// level already fed (100 at 1.1 gives 100, then 110, then 121). It is rounded to 6 decimals,
    /// so that the float error of the power does not push a whole cost over the next whole number.
    /// </summary>
    public double GetNextLevelCost()
    {
        GardenUpgradeData data = GetData();
        return Math.Round(data.baseUpgradeCost * Math.Pow(data.costIncreaseMultiple, level), 6);
    }
}
