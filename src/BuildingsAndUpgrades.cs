using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingData
{
    public int id;
    public string buildingName;
    public string buildingDesc;
    public BuildingType buildingType;
    public ResourceBasicType resBasicType;
    public List<ResourceType> resourceProduced;
    public double baseGainRate; // just initial value; will change when we upgrade
    public List<BuildingUpgradeData> buildingUpgradeData = new List<BuildingUpgradeData>();

    public BuildingData(int ID)
    {
        this.id = ID;
        buildingUpgradeData = new List<BuildingUpgradeData>();
    }
    /// <summary>
    /// Lets the class be created without an id, leaving it at zero.
    /// </summary>
    private BuildingData() { }
    public void AddBuildingUpgradeData(BuildingUpgradeData data)
    {
        buildingUpgradeData.Add(data);
    }

    public double GetBaseGainAmount(int tier)
    {
        // Each tier scales the rate down by a factor of ten, so a base rate of 50 gives 5 at tier
        // 1 and 0.5 at tier 2; tier 0 returns the rate unchanged.
        return baseGainRate * Math.Pow(1e-1, tier);
    }

    public BuildingUpgradeData GetBuildingUpgradeData(int id)
    {
        return buildingUpgradeData.Find(data => data.upgradeID == id);
    }

    public UpgradeCost GetUpgradeCost(int id, int level)
    {
        BuildingUpgradeData data = buildingUpgradeData.Find(upgrade => upgrade.upgradeID == id);
        // An unknown upgrade id returns null rather than a generated cost.
        if (data == null) return null;
        // This call already falls back to the calculated cost, so the null check below only
        // matters if the calculator itself returns null.
        UpgradeCost value = data.GetUpgradeCost(level); 
        // if this specific level does not exist in level list, generate the cost
        if(value==null)
        {
            value = data.calcUpgradeCost.GenerateUpgradeCost(level);
        }
        return value;
    }
}
public class BuildingUpgradeData
{
    public int upgradeID;
    public int maxLevel;
    public string upgradeName;
    public string upgradeDesc;
    public Sprite upgradeImage; // same for certain upgrade type, but for now duplicate
    public Sprite upgradeEffectImage; // same for certain upgrade type, but for now duplicate
    public string upgradeEffectDesc;

    public double effectAmountBase; // initial value 
    public IncreaseType increaseType;
    public UpgradeDisplayType upgradeDisplayType;

    // if we define all level of upgrade and their cost,
    public List<UpgradeCost> upgradeCosts = new List<UpgradeCost>();

    // if we calculate max_level and start value and ease curve values,
    // define some calculation thing here
    // we can also use just one list because:
    // from max level 1 ~ 30 list: define all 
    // from max level 31 ~ 100 list: use calculation thing
    public CalcUpgradeCost calcUpgradeCost = new CalcUpgradeCost();

    public BuildingUpgradeData()
    {
        
    }

    public void AddUpgradeCost(UpgradeCost cost)
    {
        upgradeCosts.Add(cost);
    }

    public float GetConstructionTime()
    {
        // The first listed entry stands for the build time, whatever its level; with no listed
        // costs the calculator's initial time is used.
        if(upgradeCosts.Count >  0)
            return upgradeCosts[0].timeToComplete;
        return calcUpgradeCost.buildTimeInitial;
    }

    public UpgradeCost GetUpgradeCost(int level)
    {
        // Only the first entry with a matching level is used, so duplicate levels after it are
        // ignored.
        UpgradeCost value = upgradeCosts.Find(cost => cost.level == level);

        // if this specific level does not exist in level list, generate the cost
        if (value == null)
        {
            value = calcUpgradeCost.GenerateUpgradeCost(level);
        }

        return value;
    }


}
