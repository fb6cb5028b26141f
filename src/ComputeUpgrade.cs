using System;

/// <summary>
/// The level the player has bought of one compute upgrade; its definition is ComputeUpgradeData.
/// </summary>
public class ComputeUpgrade
{
    public int id;
    public int level;
    private ComputeUpgradeData data;

    public ComputeUpgrade(int id)
    {
        this.id = id;
    }

    public ComputeUpgradeData GetData()
    {
        if (data == null)
            data = new ComputeUpgradeData(id);
        return data;
    }

    /// <summary>
    /// The value at this level: startingValue plus perLevelValue for each level, or for a
    /// logBonus upgrade perLevelValue times the level times the logarithm (in logBase) of the
    /// quantity its text names, which counts from above 1.
    /// </summary>
    public double GetValue(Player player)
    {
        ComputeUpgradeData data = GetData();
        if (!data.logBonus)
            return data.startingValue + data.perLevelValue * level;
        double quantity;
        switch (id)
        {
            case 970: quantity = player.computing.computeDiscarded; break;
            case 980: quantity = player.GetResource(ResourceType.compute).amount; break;
            default: quantity = player.computing.GetTotalCreated() - 5; break;
        }
        return data.startingValue + (quantity > 1 ? Math.Log(quantity, data.logBase) : 0) * data.perLevelValue * level;
    }

    /// <summary>
    /// What the next level costs, in resCost's resource or compCost's component: the base cost
    /// grown by perLevelCostInc for each level bought (times it, or plus it when additive), divided
    /// by the compute upgrade cost bonus.
    /// </summary>
    public double GetNextCost(GameManager GM)
    {
        ComputeUpgradeData data = GetData();
        double baseCost = data.resCost != null ? data.resCost.amount : data.compCost.amount;
        double cost = data.costIncreaseType == IncreaseType.multiplicative
            ? baseCost * Math.Pow(data.perLevelCostInc, level)
            : baseCost + data.perLevelCostInc * level;
        return Math.Max(1, Math.Round(cost / GM.GetGlobalModValue(GlobalModTypes.compUpgradeCost)));
    }

    /// <summary>
    /// The global modifier the upgrade's value feeds, as its icon and text name it; none for the
    /// upgrades that act otherwise (the hero slots of upgrade 1 are read by HeroMgr).
    /// </summary>
    public GlobalModTypes GetModType()
    {
        switch (id)
        {
            case 2: return GlobalModTypes.heroHireCost;
            case 3: return GlobalModTypes.portalKnowledge;
            case 20: return GlobalModTypes.maxInterventionPoints;
            case 21: return GlobalModTypes.interventionPointRegen;
            case 22: return GlobalModTypes.interventionCooldown;
            case 23: return GlobalModTypes.interventionDuration;
            case 24: return GlobalModTypes.interventionPower;
            case 100: case 101: case 102: case 103: return GlobalModTypes.compFoundrySpeed;
            case 110: case 111: case 112: case 113: case 10060: return GlobalModTypes.compComponentCost;
            case 155: return GlobalModTypes.compGlobalPowerGen;
            case 156: case 10000: return GlobalModTypes.compGlobalHeatCool;
            case 157: case 10040: return GlobalModTypes.compGlobalRam;
            case 158: case 10020: return GlobalModTypes.compGlobalStorage;
            case 190: return GlobalModTypes.buildingSpace;
            case 192: return GlobalModTypes.workerGainTime;
            case 193: return GlobalModTypes.workerMax;
            case 200: return GlobalModTypes.blacksmithBoost;
            case 205: case 206: return GlobalModTypes.artChargeAll;
            case 210: return GlobalModTypes.expedSuccess;
            case 215: return GlobalModTypes.researchPoolCap;
            case 220: return GlobalModTypes.blessingPower;
            case 225: return GlobalModTypes.diveSpeed;
            case 230: return GlobalModTypes.studySpeed;
            case 235: return GlobalModTypes.gardenHarvestAmount;
            case 240: return GlobalModTypes.relicCharge;
            case 245: return GlobalModTypes.dojoTrainSpeed;
            case 500: return GlobalModTypes.damageRegular;
            case 501: return GlobalModTypes.defendRegular;
            case 510: return GlobalModTypes.damageSkill;
            case 511: return GlobalModTypes.defendSkill;
            case 980: case 10050: return GlobalModTypes.compGlobalCompute;
            case 1000: case 10070: return GlobalModTypes.compComponentPower;
            case 10010: return GlobalModTypes.compGlobalPowerUse;
            case 10030: return GlobalModTypes.compHeatThreshold;
        }
        // The component upgrades, a row of eight per family: power producers, heat tolerance,
        // compute, RAM and storage.
        if (id >= 4950 && id <= 4957)
            return GlobalModTypes.compGlobalPowerGen;
        if (id >= 5000 && id <= 5007)
            return GlobalModTypes.compHeatThreshold;
        if (id >= 5020 && id <= 5027)
            return GlobalModTypes.compGlobalCompute;
        if (id >= 5040 && id <= 5047)
            return GlobalModTypes.compGlobalRam;
        if (id >= 5060 && id <= 5067)
            return GlobalModTypes.compGlobalStorage;
        return GlobalModTypes.none;
    }
}
