using System;
using System.Collections.Generic;

/// <summary>
/// One of the player's fortress buildings. level is -1 while the building is locked, 0 once it
/// can be built and 1 from its first construction on; how far it has grown is BuildingLevel, the
/// sum of its upgrades' levels. Upgrade 5 is the construction itself and later the renovations;
/// currentlyUpgrading is the upgrade under construction (-1 for none).
/// </summary>
public class Building
{
    public int id;
    public int level;

    public List<BuildingUpgrade> upgrades = new List<BuildingUpgrade>();
    public int currentlyUpgrading = -1;
    public Foreman buildForeman;
    public float buildTime;
    public float buildTimeToGo;
    public bool buildSuperCharged;
    public int workersAssigned;
    /// <summary>
    /// A producer's production slots: the resource tier each one produces.
    /// </summary>
    public List<int> currentlyProducing = new List<int>();
    /// <summary>
    /// What a producer makes each second, one entry per resource type.
    /// </summary>
    public List<Resource> gainPerSecond = new List<Resource>();
    /// <summary>
    /// For the greenhouse: seconds to grow one worker, and how far the next one has grown.
    /// </summary>
    public float productionTime;
    public float productionProgress;

    [NonSerialized] BuildingData data;

    public Building(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// A building from the catalogue, at level (-1 locked, 0 ready to build): every upgrade at
    /// its base effect, the first (0) and the construction (5) at level 0 and the others hidden
    /// until renovations reveal them; a producer gets one production slot on tier 0.
    /// </summary>
    public Building(BuildingData data, int level) : this(data.id)
    {
        this.level = level;
        this.data = data;
        foreach (BuildingUpgradeData upgradeData in data.buildingUpgradeData)
        {
            int upgradeLevel = upgradeData.upgradeID == 0 || upgradeData.upgradeID == 5 ? 0 : -1;
            upgrades.Add(new BuildingUpgrade(upgradeData.upgradeID, upgradeLevel, upgradeData.effectAmountBase));
        }
        if (data.buildingType == BuildingType.Producer)
            currentlyProducing.Add(0);
    }

    /// <summary>
    /// The building's catalogue entry: BuildingDB holds ids below 13, BuildingDB2 the others.
    /// </summary>
    public BuildingData GetData()
    {
        if (data == null)
            data = LookUpData(id);
        return data;
    }

    /// <summary>
    /// The catalogue entry of a building id: BuildingDB holds the ids below 13, BuildingDB2 the rest.
    /// </summary>
    public static BuildingData LookUpData(int id)
    {
        return id < 13 ? BuildingDB.GetBuildingData(id) : BuildingDB2.GetBuildingData(id);
    }

    /// <summary>
    /// The building's upgrade of that id, or null when the building has no such upgrade.
    /// </summary>
    public BuildingUpgrade GetBuildingUpgrade(int upgradeID)
    {
        return upgrades.Find(u => u.upgradeID == upgradeID);
    }

    /// <summary>
    /// How far the building has grown: the levels of its upgrades 0 to 4 added up (a first
    /// construction makes it 1).
    /// </summary>
    public int BuildingLevel()
    {
        int total = 0;
        foreach (BuildingUpgrade upgrade in upgrades)
        {
            if (upgrade.upgradeID != 5 && upgrade.level > 0)
                total += upgrade.level;
        }
        return total;
    }

    /// <summary>
    /// The effect of an upgrade, or what its next level would give; 0 when the building has no
    /// such upgrade.
    /// </summary>
    public double GetUpgradeAmount(int upgradeID, bool next)
    {
        BuildingUpgrade upgrade = GetBuildingUpgrade(upgradeID);
        if (upgrade == null)
            return 0;
        if (next)
            return upgrade.GetNextLevelEffectAmout(GetData().GetBuildingUpgradeData(upgradeID));
        return upgrade.effectAmount;
    }

    /// <summary>
    /// A producer's number of production slots (upgrade 1); 0 for the other buildings.
    /// </summary>
    public int GetProductionSlots()
    {
        if (GetData().buildingType != BuildingType.Producer)
            return 0;
        return Convert.ToInt32(GetUpgradeAmount(1, false));
    }

    /// <summary>
    /// Works every upgrade's effect out again from the catalogue and its level, adds any upgrade
    /// the building lacks, and gives a producer one production slot per slot it has.
    /// </summary>
    public void ConfirmAllBuildingUpgradeValues(BuildingData buildingData)
    {
        data = buildingData;
        foreach (BuildingUpgradeData upgradeData in buildingData.buildingUpgradeData)
        {
            BuildingUpgrade upgrade = GetBuildingUpgrade(upgradeData.upgradeID);
            if (upgrade == null)
            {
                upgrade = new BuildingUpgrade(upgradeData.upgradeID, -1, upgradeData.effectAmountBase);
                upgrades.Add(upgrade);
            }
            double effect = upgradeData.effectAmountBase;
            for (int l = 2; l <= upgrade.level; l++)
                effect = BuildingUpgrade.ApplyLevel(effect, upgradeData, l);
            upgrade.effectAmount = effect;
        }
        if (buildingData.buildingType == BuildingType.Producer)
        {
            int slots = Math.Max(1, GetProductionSlots());
            while (currentlyProducing.Count < slots)
                currentlyProducing.Add(0);
        }
    }

    /// <summary>
    /// Starts building the next level of an upgrade (the first construction is upgrade 5 at
    /// level 0) with a foreman; the time is that level's listed or generated time. The slot is
    /// the one showing this building.
    /// </summary>
    public void StartConstruction(Foreman foreman, BuildingSlot slot, BuildingUpgradeData upgradeData, BuildingUpgrade upgrade)
    {
        currentlyUpgrading = upgrade.upgradeID;
        buildForeman = foreman;
        buildSuperCharged = false;
        buildTime = upgradeData.GetUpgradeCost(upgrade.level + 1).timeToComplete;
        buildTimeToGo = buildTime;
        slot.building = this;
    }

    /// <summary>
    /// Advances the construction by progress seconds of build time and returns the seconds left
    /// over once it is done (0 while it is still going).
    /// </summary>
    public float MakeConstructionProgress(float progress)
    {
        buildTimeToGo -= progress;
        if (buildTimeToGo > 0)
            return 0;
        float excess = -buildTimeToGo;
        buildTimeToGo = 0;
        return excess;
    }

    /// <summary>
    /// Ends the construction: the building is idle again and its foreman is free (after
    /// recovering, when it was supercharged).
    /// </summary>
    public void FinishConstruction()
    {
        if (buildForeman != null)
            buildForeman.FinishBuilding(buildTime, buildSuperCharged);
        currentlyUpgrading = -1;
        buildForeman = null;
        buildTime = 0;
        buildTimeToGo = 0;
        buildSuperCharged = false;
    }

    /// <summary>
    /// Supercharging costs one Dragon Mullet for each started hour of build time left.
    /// </summary>
    public double CalculateSuperchargeCost()
    {
        return Math.Max(1, Math.Ceiling(buildTimeToGo / 3600d));
    }

    /// <summary>
    /// A supercharged construction goes three times as fast (its foreman recovers afterwards).
    /// </summary>
    public void SuperchargeConstruction()
    {
        buildSuperCharged = true;
    }

    public void ModiftWorkerAmount(int amount)
    {
        workersAssigned = Math.Max(0, workersAssigned + amount);
    }

    /// <summary>
    /// The greenhouse's seconds to grow one worker: 600 divided by its growth upgrade (1), or by
    /// that upgrade's next level, and by the global worker gain time bonus. Unless next, the
    /// result becomes the building's productionTime.
    /// </summary>
    public float DetermineWorkerGainTime(GameManager GM, bool next = false)
    {
        double growth = GetBuildingUpgrade(1) == null || GetBuildingUpgrade(1).level < 1 ? 1 : GetUpgradeAmount(1, next);
        float time = (float)(600d / growth / GM.GetGlobalModValue(GlobalModTypes.workerGainTime));
        if (!next)
            productionTime = time;
        return time;
    }
}
