using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One building on the fortress screen: its picture, name and level, its construction (with the
/// foreman's portrait and a progress bar), a queued foreman, its workers and what it produces.
/// buildingId is set in the scene. The fortress's tick advances its construction and production
/// here, through FortressMgr's speeds, bonuses and finishing.
/// </summary>
public class BuildingSlot : MonoBehaviour
{
    public GameManager GM;
    public int buildingId;
    [System.NonSerialized] public Building building;
    [System.NonSerialized] public BuildingData data;

    public Image buildingImage;
    public TMP_Text buildingNameText;
    public TMP_Text buildingLevelText;
    public Transform lockedImage;
    public Transform constructionBox;
    public Image constructionForemanImage;
    public Slider constructionBar;
    public Image queuedForemanImage;
    public Transform workerBox;
    public TMP_Text workerText;
    public TMP_Text productionText;

    /// <summary>
    /// A supercharged construction goes this many times faster.
    /// </summary>
    public readonly float superchargeSpeed = 3f;

    /// <summary>
    /// Set when what the building produces must be worked out again before it next produces.
    /// </summary>
    bool productionNeedsUpdate = true;

    /// <summary>
    /// Loads the building from the player's fortress and its catalogue entry, and shows it: "???"
    /// while locked, dimmed until first built.
    /// </summary>
    public void InitializeBuilding()
    {
        building = GM.player.fortress.GetBuilding(buildingId);
        data = building.GetData();
        lockedImage.gameObject.SetActive(building.level < 0);
        buildingImage.sprite = Resources.Load<Sprite>("Icons/buildings/" + buildingId);
        buildingImage.color = building.level < 1 ? new Color(.15f, .15f, .15f, 1) : Color.white;
        buildingNameText.text = building.level < 0 ? "???" : data.buildingName;
        buildingLevelText.text = building.level < 1 ? "" : "Lv " + building.BuildingLevel();
        if (buildingId == 500 && building.level > 0)
            building.DetermineWorkerGainTime(GM);
        if (building.currentlyUpgrading >= 0)
            SetAsUnderConstruction();
        else
            SetAsNotUnderConstruction();
        UpdateWorkers();
        productionNeedsUpdate = true;
        UpdateProductionDisplayNumbers();
    }

    /// <summary>
    /// A locked building becomes ready to build.
    /// </summary>
    public void UnlockBuilding()
    {
        Building toUnlock = GM.player.fortress.GetBuilding(buildingId);
        if (toUnlock.level < 0)
            toUnlock.level = 0;
        InitializeBuilding();
    }

    public void SetAsUnderConstruction()
    {
        constructionBox.gameObject.SetActive(true);
        queuedForemanImage.gameObject.SetActive(false);
        if (building.buildForeman != null)
            constructionForemanImage.sprite = Resources.Load<Sprite>("Icons/Foremen/foreman" + building.buildForeman.id);
        UpdateConstructionBar();
    }

    /// <summary>
    /// Shows the portrait of the foreman whose queue holds this building (and its construction,
    /// if one is also under way).
    /// </summary>
    public void SetAsQueued(int foremanId)
    {
        constructionBox.gameObject.SetActive(building.currentlyUpgrading >= 0);
        queuedForemanImage.gameObject.SetActive(true);
        queuedForemanImage.sprite = Resources.Load<Sprite>("Icons/Foremen/foreman" + foremanId);
    }

    public void SetAsNotUnderConstruction()
    {
        constructionBox.gameObject.SetActive(false);
        queuedForemanImage.gameObject.SetActive(false);
    }

    void UpdateConstructionBar()
    {
        constructionBar.value = building.buildTime > 0 ? (building.buildTime - building.buildTimeToGo) / building.buildTime : 0f;
    }

    /// <summary>
    /// Shows the workers at work here once workers are unlocked: a producer's own, or those of
    /// the feature the building houses.
    /// </summary>
    public void UpdateWorkers()
    {
        int assigned = building.workersAssigned;
        Feature feature = GetFeature();
        if (feature != Feature.none)
            assigned += GM.player.GetFeature(feature).assignedWorkers;
        bool shown = GM.player.IsUnlocked(Unlocks.workers) && (assigned > 0 || data.buildingType == BuildingType.Producer);
        workerBox.gameObject.SetActive(shown);
        workerText.text = assigned.ToString("n0");
    }

    /// <summary>
    /// What the building makes, per the player's chosen time: a producer's resources, the
    /// greenhouse's time per worker.
    /// </summary>
    public void UpdateProductionDisplayNumbers()
    {
        string text = "";
        if (building.level > 0 && data.buildingType == BuildingType.Producer)
        {
            foreach (Resource gain in building.gainPerSecond)
                text += new Resource(gain.type).DisplayName() + " " + DisplayConversions.Production(gain.amount, GM.player.fortress.timerPerSetting) + "\n";
        }
        else if (buildingId == 500 && building.level > 0)
        {
            text = "1 worker per " + DisplayConversions.FormatTime_D_H_M_S(building.productionTime, 2);
        }
        productionText.text = text.TrimEnd('\n');
    }

    /// <summary>
    /// The feature whose workers work in this building, or none.
    /// </summary>
    public Feature GetFeature()
    {
        switch (buildingId)
        {
            case 13: return Feature.tavern;
            case 15: return Feature.portalMaster;
            case 20: return Feature.blacksmith;
            case 25: return Feature.artifacts;
            case 30: return Feature.expedition;
            case 35: return Feature.research;
            case 40: return Feature.blessings;
            case 45: return Feature.library;
            case 46: return Feature.alchemy;
            case 47: return Feature.apothecary;
            case 48: return Feature.garden;
            case 49: return Feature.dojo;
            case 50: return Feature.relics;
            case 51: return Feature.bazaar;
            case 52: return Feature.computing;
            case 67: return Feature.dungeonDiving;
        }
        return Feature.none;
    }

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
                CustomFunx.FindOrAdd(building.gainPerSecond, r => r.type == type, () => new Resource(type)).amount += amount;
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
