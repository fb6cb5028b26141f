using System;
using System.Collections.Generic;

/// <summary>
/// The player's fortress: the buildings it holds, its foremen and workers, its building space,
/// its upgrade grid and the points spent on it. A building it doesn't hold is not in the list,
/// so GetBuilding returns null for it.
/// </summary>
public class Fortress : FeatureUpgradeGrid
{
    public List<Building> buildings = new List<Building>();
    public List<Foreman> foremen = new List<Foreman>();
    public string fortressName = "Castle Mulletmore";
    public double fortressSpaceUsed;
    /// <summary>
    /// Seconds until the upgrade grid may be reset again; at or below 0 it may.
    /// </summary>
    public float upgradeGridResetTimer;
    public TimePerSettings timerPerSetting = TimePerSettings.perSecond;
    public bool confirmUpgrades;
    /// <summary>
    /// The workers the fortress has, assigned or idle.
    /// </summary>
    public int workers;
    /// <summary>
    /// How many upgrade points were bought with each resource option.
    /// </summary>
    public List<int> boughtUpgradePoints = new List<int>();

    public readonly float gridResetPeriod = 3600f;
    public readonly double baseBuildingSpace = 100;
    public readonly int baseMaxWorkers = 10;
    /// <summary>
    /// What each upgrade point purchase option is paid in.
    /// </summary>
    static readonly ResourceType[] upgradePointCostTypes = { ResourceType.wood, ResourceType.ore, ResourceType.gems,
        ResourceType.runestones, ResourceType.prints, ResourceType.turds };

    /// <summary>
    /// A new fortress: every catalogue building, locked but the first producer (the tavern
    /// opens on the first visit); the first foreman; the grid's nodes with no requirement open.
    /// </summary>
    public Fortress()
    {
        foreach (int id in BuildingDB.buildingIds)
            buildings.Add(new Building(BuildingDB.GetBuildingData(id), id == 1 ? 0 : -1));
        foreach (int id in BuildingDB2.buildingIds)
            buildings.Add(new Building(BuildingDB2.GetBuildingData(id), -1));
        foreach (int id in ForemanData.foremanIds)
            foremen.Add(new Foreman(id) { unlocked = new ForemanData(id).unlockLevel <= 1 });
        foreach (int id in FeatureUpgradeData.GetUpgradeIdList(Feature.fortress))
            GetFeatureUpgrade(id).unlocked = FeatureUpgradeData.GetFeatureUpgradeData(Feature.fortress, id).unlockNodeRequired.Count == 0;
        foreach (ResourceType type in upgradePointCostTypes)
            boughtUpgradePoints.Add(0);
    }

    public Building GetBuilding(int id)
    {
        return buildings.Find(b => b.id == id);
    }

    public Foreman GetForeman(int id)
    {
        return foremen.Find(f => f.id == id);
    }

    /// <summary>
    /// 100 plus the flat building space bonuses, times the building space multiplier.
    /// </summary>
    public double CalculateMaxBuildingSpace(GameManager GM)
    {
        return (baseBuildingSpace + GM.GetGlobalModValue(GlobalModTypes.buildingSpace, false, ModType.flat))
            * GM.GetGlobalModValue(GlobalModTypes.buildingSpace);
    }

    /// <summary>
    /// The worker cap: 10, plus what the greenhouse grows (upgrade 0) and the producers' bunkhouses
    /// (upgrade 4) give once built, plus the flat workerMax bonuses.
    /// </summary>
    public int GetMaxWorkers(GameManager GM)
    {
        double max = baseMaxWorkers + GM.GetGlobalModValue(GlobalModTypes.workerMax, false, ModType.flat);
        foreach (Building b in buildings)
        {
            if (b.level < 1)
                continue;
            if (b.id == 500)
                max += b.GetUpgradeAmount(0, false);
            else if (b.GetData().buildingType == BuildingType.Producer && b.GetBuildingUpgrade(4).level > 0)
                max += b.GetUpgradeAmount(4, false);
        }
        return Convert.ToInt32(Math.Floor(max));
    }

    /// <summary>
    /// Workers not assigned to any feature or building.
    /// </summary>
    public int GetAvailableWorkers(GameManager GM)
    {
        int assigned = 0;
        foreach (GameFeature feature in GM.player.features)
            assigned += feature.assignedWorkers;
        foreach (Building b in buildings)
            assigned += b.workersAssigned;
        return workers - assigned;
    }

    /// <summary>
    /// One point for each fortress level above the first, plus those bought, plus the flat
    /// fortress upgrade point bonuses.
    /// </summary>
    public int GetTotalUpgPoints(GameManager GM)
    {
        int total = Math.Max(0, GM.player.GetFeature(Feature.fortress).level - 1);
        foreach (int bought in boughtUpgradePoints)
            total += bought;
        return total + Convert.ToInt32(Math.Floor(GM.GetGlobalModValue(GlobalModTypes.fortressUpgPoints, false, ModType.flat)));
    }

    /// <summary>
    /// Points not spent: every grid level costs one.
    /// </summary>
    public int GetAvailableUpgPoints(GameManager GM)
    {
        return GetTotalUpgPoints(GM) - GetSpentPoints();
    }

    /// <summary>
    /// The price of the next point bought with option which: 500 of its resource, three times
    /// more for each point already bought that way. Null for an option that doesn't exist.
    /// </summary>
    public Resource GetUpgradePointCost(int which)
    {
        if (which < 0 || which >= upgradePointCostTypes.Length)
            return null;
        return new Resource(upgradePointCostTypes[which], 500 * Math.Pow(3, boughtUpgradePoints[which]));
    }

    public void BuyUpgradePoint(int which)
    {
        boughtUpgradePoints[which]++;
    }

    /// <summary>
    /// Gives back every point: the nodes that are not permanent go back to level 0, and to locked
    /// unless their requirements are still met. The grid can't be reset again for an hour.
    /// </summary>
    public void ResetUpgrades()
    {
        foreach (FeatureUpgrade upgrade in featureUpgrades)
        {
            FeatureUpgradeData data = FeatureUpgradeData.GetFeatureUpgradeData(Feature.fortress, upgrade.id);
            if (data != null && !data.permanent)
                upgrade.level = 0;
        }
        foreach (FeatureUpgrade upgrade in featureUpgrades)
        {
            FeatureUpgradeData data = FeatureUpgradeData.GetFeatureUpgradeData(Feature.fortress, upgrade.id);
            if (data != null && !data.permanent)
                upgrade.unlocked = RequirementsMet(data);
        }
        upgradeGridResetTimer = gridResetPeriod;
    }

    public void SetTimePerSetting(TimePerSettings setting)
    {
        timerPerSetting = setting;
    }

    /// <summary>
    /// What the grid node gives (1 for a multiplier node at level 0, or for an unknown node).
    /// </summary>
    public double GetFeatureUpgradeValue(int id)
    {
        FeatureUpgradeData data = FeatureUpgradeData.GetFeatureUpgradeData(Feature.fortress, id);
        if (data == null)
            return 1;
        return GetFeatureUpgrade(id).GetValue(data);
    }

    /// <summary>
    /// Brings every building with a slot on the screen in line with its catalogue entry (effects,
    /// production slots) and works out what it produces.
    /// </summary>
    public void UpdateBuildings(FortressMgr fortressMgr)
    {
        foreach (Building building in buildings)
        {
            BuildingSlot slot = fortressMgr.GetBuildingSlot(building.id);
            if (slot == null)
                continue;
            building.ConfirmAllBuildingUpgradeValues(slot.data);
            slot.UpdateProductionValues();
        }
    }

    /// <summary>
    /// Sets the fortress screen's worker cap (see GetMaxWorkers).
    /// </summary>
    public void CalculateMaxWorkers(GameManager GM)
    {
        GM.fortressMgr.maxWorkers = GetMaxWorkers(GM);
    }
}
