using UnityEngine;

/// <summary>
/// The building's work on the fortress screen: the fortress's tick advances its construction
/// and production here, through FortressMgr's speeds, bonuses and finishing.
/// </summary>
public partial class BuildingSlot
{
    /// <summary>
    /// A supercharged construction goes this many times faster.
    /// </summary>
    public readonly float superchargeSpeed = 3f;

    /// <summary>
    /// One fortress tick of duration seconds: the construction advances, a producer adds what it
    /// makes, and the greenhouse grows workers up to the fortress's maximum.
    /// </summary>
    public void UpdateBuilding(float duration)
    {
        if (building == null || building.level < 0)
            return;
        if (productionNeedsUpdate)
            UpdateProductionValues();
        if (building.currentlyUpgrading >= 0 && building.buildForeman != null)
            MakeBuildingConstructionProgress(duration);
        if (building.level < 1)
            return;
        if (data.buildingType == BuildingType.Producer)
        {
            foreach (Resource gain in building.gainPerSecond)
                GM.player.GainResource(gain.type, gain.amount * duration, GM, false, true);
        }
        else if (buildingId == 500)
        {
            GrowWorkers(duration);
        }
    }

    /// <summary>
    /// The build speed of the construction under way: FortressMgr's bonus for its kind (new
    /// building, renovation or upgrade) with its foreman, tripled when supercharged.
    /// </summary>
    public float UpdateBuildingSpeed()
    {
        if (building == null || building.currentlyUpgrading < 0)
            return 1f;
        int mode = 2;
        if (building.level <= 0)
            mode = 0;
        else if (building.currentlyUpgrading == 5)
            mode = 1;
        float speed = (float)GM.fortressMgr.GetConstructionSpeedBonus(building.buildForeman, mode, false);
        if (building.buildSuperCharged)
            speed *= superchargeSpeed;
        return speed;
    }

    /// <summary>
    /// Advances the construction by duration seconds at its build speed. Once it is done,
    /// FortressMgr finishes it, and the foreman goes on to the next build in their queue with the
    /// time left over.
    /// </summary>
    public void MakeBuildingConstructionProgress(float duration)
    {
        float speed = UpdateBuildingSpeed();
        float excess = building.MakeConstructionProgress(duration * speed);
        if (building.buildTimeToGo > 0)
        {
            UpdateConstructionBar();
            return;
        }
        Foreman foreman = building.buildForeman;
        GM.fortressMgr.FinishConstruction(building);
        UpdateProductionValues();
        if (foreman != null && foreman.queuedBuilds.Count > 0)
            GM.fortressMgr.StartConstructionFromQueue(foreman, excess / speed);
    }

    /// <summary>
    /// Works out what a producer makes each second: each production slot's tier (held to the
    /// highest unlocked, upgrade 2) at the base rate, times production rate (upgrade 0), work
    /// speed (upgrade 3), its workers, the fortress's gathering bonus and the resource's own
    /// bonuses; a producer under construction is slowed by the construction nerf.
    /// </summary>
    public void UpdateProductionValues()
    {
        productionNeedsUpdate = false;
        if (building == null || data.buildingType != BuildingType.Producer)
            return;
        building.gainPerSecond.Clear();
        if (building.level >= 1)
        {
            double workerBonus = 1 + building.workersAssigned * 0.1 * GM.fortressMgr.workerEffectiveness;
            double rate = building.GetUpgradeAmount(0, false) * building.GetUpgradeAmount(3, false) * workerBonus * GM.fortressMgr.globalGatherBonus;
            if (building.currentlyUpgrading >= 0)
                rate /= GM.fortressMgr.globalGatherConstructionNerf;
            int highestTier = System.Convert.ToInt32(building.GetUpgradeAmount(2, false));
            foreach (int slotTier in building.currentlyProducing)
            {
                int tier = Mathf.Clamp(slotTier, 0, highestTier);
                ResourceType type = data.resourceProduced[tier];
                double amount = data.GetBaseGainAmount(tier) * rate;
                foreach (GlobalModTypes mod in CustomFunx.GetResourceGlobalMods(type))
                    amount *= GM.GetGlobalModValue(mod);
                Resource gain = building.gainPerSecond.Find(r => r.type == type);
                if (gain == null)
                    building.gainPerSecond.Add(new Resource(type, amount));
                else
                    gain.amount += amount;
            }
        }
        UpdateProductionDisplayNumbers();
    }

    /// <summary>
    /// The greenhouse grows a worker every productionTime seconds while the fortress has fewer
    /// than its maximum.
    /// </summary>
    void GrowWorkers(float duration)
    {
        Fortress fortress = GM.player.fortress;
        if (fortress.workers >= GM.fortressMgr.maxWorkers || building.productionTime <= 0)
        {
            building.productionProgress = 0;
            return;
        }
        building.productionProgress += duration;
        bool grown = false;
        while (building.productionProgress >= building.productionTime && fortress.workers < GM.fortressMgr.maxWorkers)
        {
            building.productionProgress -= building.productionTime;
            fortress.workers++;
            grown = true;
        }
        if (grown)
            GM.headerMgr.UpdateWorkerHeaderText();
    }

    /// <summary>
    /// The building's button: opens its manage panel once it is unlocked.
    /// </summary>
    public void ManageBuilding()
    {
        if (building == null || building.level < 0)
            return;
        GM.fortressMgr.ShowManageBuildingPanel(building, this);
    }
}
