/*
 * Runs the fortress screen of the game. Awake caches UI references, SetUpOnStartup restores
 * building, foreman and bonus state, and FixedUpdate then accumulates time that Update spends on
 * construction and refreshes. Player actions start in the manage-building panel, where
 * ShowManageBuildingPanel and UpdateUpgradeCosts set the selected building, upgrade, cost and
 * foreman fields. ConstructButtonPressed then starts the build or adds it to a queue, and spends
 * resources and space right away. FinishConstruction later levels the upgrade, grants XP and
 * unlocks other game features by building id. UpdateBonuses turns global modifiers, fortress grid
 * upgrades and hero talents into the speed, efficiency and gathering multipliers that the cost,
 * time and production displays read, so selectedBuilding and selectedForeman must be set before
 * any panel or cost method runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FortressMgr : MonoBehaviour
{
    #region OUTSIDE CACHE & MISC STUFF
    /// <summary>
    /// Player feature record for the fortress. SetUpOnStartup assigns it, Update reads its unlocked
    /// flag every frame to decide whether ticking happens at all, and alerts 0 to 3 are raised and
    /// cleared on it by the methods below.
    /// </summary>
    public GameFeature fortressFeature;
    /// <summary>
    /// Hero parties fetched in SetUpOnStartup. buildParty's effect scales construction speed and is
    /// passed to XP gains, and gatherParty's effect is one factor of globalGatherBonus, so both
    /// must be set before UpdateBonuses or GetConstructionSpeedBonus run.
    /// </summary>
    public Party buildParty = null;
    public Party gatherParty = null;


    //  PAIRED ACTIVE FORTRESS STUFF
    public Slider fortressXpBar;
    public TMP_Text fortressXpText;
    /// <summary>
    /// Shown whenever availableUpgPoints is above zero. Both ActivateTab and UpdateUpgradePoints
    /// apply the same rule, so either one leaves the icon matching the point count.
    /// </summary>
    public Transform fortressAlertIcon;
    public TMP_Text fortressLevelText;
    
    //GENERAL BUILDING SPACE OUTSIDE STUFF
    public GameObject buildingSpaceBox;
    public TMP_Text buildingSpaceText;
    public TMP_Text fortressNameText;
    public GameObject buildingSpaceFade;
    /// <summary>
    /// Building space gained but not yet shown. ActivateTab plays a floating plus-amount effect
    /// through GenerateEffectPrefab when this is above zero, and that method resets it to 0 so each
    /// gain shows once.
    /// </summary>
    public int pendingBuildingSpaceGainAmount = 0;

    //  BIG ARSE PANELS
    [Header("Panels")]
    public CanvasGroup manageBuildingPanel;
    public CanvasGroup upgradeResourcesPanel;
    public CanvasGroup foremenPanel;
    /// <summary>
    /// Building and its data last opened in the manage panel. Update, the cost methods and the
    /// display methods all read these, so they only hold valid values after ShowManageBuildingPanel
    /// has run at least once.
    /// </summary>
    Building selectedBuilding;
    BuildingData selectedBuildingData;

    //  PAIRED UPDATE TICK STUFF
    float tickTime;
    /// <summary>
    /// tickTime and slowTickTime grow by game-scaled time in FixedUpdate, and Update compares them
    /// with these periods times GM.gameSpeed. Since both sides scale by speed, the fast tick fires
    /// about every 0.99 real seconds and the slow tick about every 59, whatever the speed.
    /// </summary>
    public readonly float tickPeriod = 0.99f;

    public readonly float slowTickPeriod = 59f;
    /// <summary>
    /// Starts at 55.9 instead of 0, so at game speed 1 the first slow refresh comes about 3.1
    /// seconds after start rather than a full period later.
    /// </summary>
    float slowTickTime = 55.9f;
    //  COMPONENT MANAGERS
    [Header("Component Managers")]
    public GameManager GM;


    //  CONFIRMATION STUFF
    [Header("Confirmation Stuff")]
    public CanvasGroup confirmationPanel;
    public Image confirmationImage;
    public TextMeshProUGUI confirmationText;
    #endregion

    #region FORTRESS GRID OVERLAY PANEL CACHE
    [Header("Feature Overlay Panel")]
    public bool overlayOpen = false;

    public CanvasGroup featureOverlayPanel;
    public Transform debugFinishConstructionButton;
    public TMP_Text buildingHeroesText;
    public TMP_Text buildingHeroesBonusText;
    public TMP_Text gatheringHeroesText;
    public TMP_Text gatheringHeroesBonusText;
    public Transform fortressBonusesBox;
    public Transform productionBonusesBox;
    public TMP_Text swapButtonText;
    public TMP_Text fortressBonusText;

    public Transform mulletBox;
    /// <summary>
    /// Child Image arrays filled in Awake. ShowFeatureResourceBox indexes each by resource tier 0
    /// to 5, so each box needs at least six Images in tier order.
    /// </summary>
    Image[] mulletImages;
    public Transform oozeBox;
    Image[] oozeImages;
    public Transform woodBox;
    Image[] woodImages;
    public Transform oreBox;
    Image[] oreImages;
    public Transform gemsBox;
    Image[] gemsImages;
    public Transform runestoneBox;
    Image[] runestoneImages;
    public Transform printsBox;
    Image[] printsImages;
    public Transform turdsBox;
    Image[] turdsImages;

    [Header("Resource Caps Panel")]
    public CanvasGroup resourceCapPanel;
    /// <summary>
    /// Maximum building space minus space used, recalculated by UpdateBuildingSpace. The starting
    /// 100 only holds until the first call, and DisplaySpaceBox and CheckAvailableForemanAlert
    /// compare against the stored value.
    /// </summary>
    public double fortressSpaceAvailable = 100;
    /// <summary>
    /// Soft-capped worker effectiveness set in UpdateBonuses; the overlay shows it green above 2.
    /// </summary>
    public double workerEffectiveness = 1;


    //mulletCapText
    public Transform mulletCapBox;
    /// <summary>
    /// Cap labels per resource tier, filled in Awake and written in list order by
    /// ShowResourceCapPanel, so each array needs at least as many entries as its resource list has
    /// types.
    /// </summary>
    TMP_Text[] mulletCapText;


    //oozeCapText
    public Transform oozeCapBox;
    TMP_Text[] oozeCapText;

    //woodCapText
    public Transform woodCapBox;
    TMP_Text[] woodCapText;

    //oreCapText 
    public Transform oreCapBox;
    TMP_Text[] oreCapText;

    //gemsCapText
    public Transform gemsCapBox;
    TMP_Text[] gemsCapText;

    //runestoneCapText
    public Transform runestoneCapBox;
    TMP_Text[] runestoneCapText;

    //printsCapText
    public Transform printsCapBox;
    TMP_Text[] printsCapText;

    //turdsCapText
    public Transform turdsCapBox;
    TMP_Text[] turdsCapText;


    public Toggle confirmUpgradesToggle;
    public Button gridResetButton;
    public TMP_Text gridResetTimeText;
    /// <summary>
    /// Unspent fortress grid points, refreshed by UpdateUpgradePoints from the fortress. The alert
    /// icon and alert 3 follow it, and ActivateTab reads it right after refreshing.
    /// </summary>
    public int availableUpgPoints;

    public TMP_Text fortressUpgradesLabel;
    public TMP_Text curentUpgPointsText;
    public Transform upgradeNodeContainer;
    /// <summary>
    /// Grid nodes cached in Awake. LoadUpgradeNodes reloads each one, and CheckForUnlocks tests
    /// each locked one against its prerequisite nodes.
    /// </summary>
    FeatureUpgradeNode[] featureUpgradeNodes;
    /// <summary>
    /// Gathering multiplier computed in UpdateBonuses and shown in the overlay, green above 2; it
    /// stays 1 until the first call.
    /// </summary>
    public double globalGatherBonus = 1;
    /// <summary>
    /// Set in UpdateBonuses to 2 divided by grid upgrade 302's value, then pulled toward 1 by
    /// heroes of class 1. The 0.5 here only holds until that first call.
    /// </summary>
    public double globalGatherConstructionNerf = 0.5;
    /// <summary>
    /// Speed bonuses for new builds, renovations (upgrade 5) and other upgrades.
    /// GetConstructionSpeedBonus, UpdateConstructionBar and the right panel pick one with the same
    /// three-way split, and they divide build time.
    /// </summary>
    public double newBuildSpeedBonus = 1;
    public double renovateBuildSpeedBonus = 1;
    public double upgradeBuildSpeedBonus = 1;
    /// <summary>
    /// Efficiency bonuses for the same three kinds of build. DisplayResourceCostBoxes and
    /// SpendResourcesAndItemsOnBuilding divide resource and item costs by them, times foreman
    /// upgrade 1.
    /// </summary>
    public double newBuildEffBonus = 1;
    public double renovateBuildEffBonus = 1;
    public double upgradeBuildEffBonus = 1;
    /// <summary>
    /// Node waiting for confirmation. ShowUpgradeConfirmationBox sets it, ConfirmAction upgrades
    /// it, and CancelAction clears it.
    /// </summary>
    FeatureUpgradeNode selectedUpgNode;



    [Header("Buy Upgrade Point Stuff")]
    public CanvasGroup buyUpgradePointsPanel;
    public Transform upgradePointPurchaseContainer;
    /// <summary>
    /// One purchase button per upgrade point price index. UpdateUpgradePointPurchases hides a
    /// button when the fortress returns no cost for its index.
    /// </summary>
    public CostBoxSimple[] upgPointPurchaseButtons;



    #endregion

    #region MANAGE BUILDING PANEL CACHE
    [Header("Manage Building Panel")]
    public bool managePanelOpen = false;

    public Image buildingBackgroundImage;

    public TMP_Text buildingDetailsName;
    public TMP_Text buildingLevelText;

    public TMP_Text buildingDetailsDesc;

    public Button goToFeatureButton;
    public TMP_Text goToFeatureText;
    public Transform BuildingWorkerInfoBox;
    public TMP_Text buildingWorkerText;

    public Transform statusMessageText;
    public TMP_Text maxLevelLabel;

    
    #region BUILDING LEFT DETAILS
    [Header("Manage Building - Left Details")]
    public Image[] upgradeEffectImage;
    public TMP_Text[] upgradeEffectText;

    //PRODUCER PICS FOR BUILDINGS THAT PRODUCE RESOURCES
    public Transform producerIconBox;
    /// <summary>
    /// Icons for the resources a producer can make. UpdateLeftSideManageBuildingPanel shows entries
    /// 0 through upgrade 2's effect amount and hides the rest.
    /// </summary>
    Image[] producerIcons;
    #endregion

    #region BUILDING RIGHT DETAILS
    [Header("Manage Building - Right Details")]
    public TMP_Text chooseUpgradeHeader;
    public GameObject upgradeButtonBox;
    /// <summary>
    /// The five upgrade boxes on the right. Box 4 stands for upgrade 5 until upgrade 5 reaches
    /// level 5, and for upgrade 4 after that.
    /// </summary>
    public Transform[] upgradeItem;
    public Image[] upgradeImage;
    public Image[] upgradeFrame;

    public Image queuedBuildForemanImage;

    public TMP_Text[] upgradeLevelText;

    public TMP_Text upgradeNameText;
    public TMP_Text upgradeDescText;
    public GameObject constructionTextLabel;
    public Transform upgradeBoxContainer;

    
    public CostBoxSimple[] upgradeCostBoxes;
    public TMP_Text upgradeSpaceRequired;
    public TMP_Text timeToCompleteText;
    /// <summary>
    /// Foreman that a new build or queue entry goes to. SetUpOnStartup defaults it to the first
    /// foreman, ChangeSelectedForeman cycles it, and ShowManageBuildingPanel may swap it for an
    /// idle one.
    /// </summary>
    Foreman selectedForeman;
    public Image constrForemanImage;

    public Button upgradeButton;
    public TMP_Text upgradeButtonText;

    public Transform addlBuildTimeBox;
    #endregion

    #region BUILDING RIGHT UNDER CONSTRUCTION
    [Header("Manage Building - Right Under Construction")]
    public GameObject underConstructionBox;

    public Image upgradeUnderConstrForemanImage;
    public Image upgradeUnderConstructionImage;
    public TMP_Text underConstructionName;
    public TMP_Text underConstructionDesc;

    public Slider underConstructionBar;
    public TMP_Text underConstructionBarText;

    public ImageAnimation underConstAnimation;
    public GameObject superchargeButton;
    public ImageAnimation superchargeAnimation;
    public Transform superchargeLabel;
    public TMP_Text superchargeCostText;
    #endregion

    #region BUILDING BOTTOM MANAGEMENT STUFF
    [Header("Manage Building - Bottom Production Management")]
    public Transform prodManagementPanel;
    public Transform resSlotContainer;
    /// <summary>
    /// Production rows cached in Awake; UpdateProductionPanel loads each one with the selected
    /// building and its data.
    /// </summary>
    ResProdSlot[] resProdSlots;

    public Image[] resDisplayImage;
    public TMP_Text[] resDisplayText;

    /// <summary>
    /// Slot, upgrade, upgrade data and next-level cost chosen in the panel. ConstructButtonPressed
    /// and SpendResourcesAndItemsOnBuilding act on these, so ShowManageBuildingPanel or
    /// UpdateRightSideManageBuildingPanel must set them first.
    /// </summary>
    BuildingSlot selectedBuildingSlot;
    BuildingUpgradeData selectedBuildingUpgradeData;
    BuildingUpgrade selectedBuildingUpgrade;
    UpgradeCost selectedUpgradeCost;
    /// <summary>
    /// Upgrade index picked in the panel. It is -1 after hiding and 19 when a built building's
    /// panel opens. ChangeSelectedForeman only refreshes costs when the value is below 5.
    /// </summary>
    public int currentSelectedUpgrade = -1;

    #endregion
    #endregion

    #region BUILDING PANEL CACHE
    [Header("Building Panels")]
    public CanvasGroup productionPanel;
    public CanvasGroup featurePanel;
    public CanvasGroup utilityPanel;


    /// <summary>
    /// Building list page now shown. SwapBuildingPage uses it to hide the old page and re-enable
    /// that page's button.
    /// </summary>
    CanvasGroup currentPanel;
    public Button productionButton;
    public Button featureButton;
    public Button utilityButton;
    /// <summary>
    /// Every building slot in the scene. Lookups by building id run List.Find over this list, so
    /// the first slot with a given id wins.
    /// </summary>
    public List<BuildingSlot> buildingSlots;
    /// <summary>
    /// Indexed by building id 1 to 7 in UpdateBuildingHintBoxes, so element 0 is never used and
    /// both hint arrays need at least eight entries.
    /// </summary>
    public Image[] buildingHintBox;
    public TextMeshProUGUI[] buildingHintBoxText;

    #endregion

    #region RESOURCE PER TIME PANEL
    [Header("Resource Per Time Panel")]
    public Button perSecond;
    public Button perMinute;
    public Button perHour;
    public Button perDay;
    #endregion

    #region FORE MAN STUFF
    [Header("Foreman Stuff")]

    public Transform foremanSlotBox;
    public ForemanSlot[] foremanSlot;

    public Sprite[] foremenSprites;
    /// <summary>
    /// Number of buildings with an active upgrade, recounted by UpdateBuildEfforts. It is the
    /// exponent on the foreman's concurrent-build factor in GetConstructionSpeedBonus.
    /// </summary>
    public int currentBuildEfforts = 0;
    /// <summary>
    /// Which overlay box ToggleOverlayBonuses shows. It starts true, which matches Awake hiding the
    /// production box.
    /// </summary>
    bool viewingFortBonuses = true;

    public Transform workerImage;
    public TextMeshProUGUI foremanWorkers;
    /// <summary>
    /// Shown as the worker figure on building 500's panel, and the base that its preview adds the
    /// next level's increase to.
    /// </summary>
    public int maxWorkers = 10;

    #endregion

    #region CACHED IMAGES
    [Header("Cached Images")]
    public Sprite yes;
    public Sprite no;
    #endregion

    #region BEGIN CODE
    /// <summary>
    /// Caches child components and puts every panel into a known state. GetComponentsInChildren
    /// without includeInactive skips inactive objects and also returns a match on the container
    /// itself, so each array follows the hierarchy order and the active flags at this moment.
    /// </summary>
    public void Awake()
    {
        foremanSlot = foremanSlotBox.GetComponentsInChildren<ForemanSlot>();
        upgradeCostBoxes = upgradeBoxContainer.GetComponentsInChildren<CostBoxSimple>();
        resProdSlots = resSlotContainer.GetComponentsInChildren<ResProdSlot>();

        producerIcons = producerIconBox.GetComponentsInChildren<Image>();
        featureUpgradeNodes = upgradeNodeContainer.GetComponentsInChildren<FeatureUpgradeNode>();

        upgPointPurchaseButtons = upgradePointPurchaseContainer.GetComponentsInChildren<CostBoxSimple>();

        // SwapBuildingPage relies on currentPanel matching the page left visible at the end of
        // Awake, which is the production panel.
        currentPanel = productionPanel; //normally default to production panel
        mulletImages = mulletBox.GetComponentsInChildren<Image>();
        oozeImages = oozeBox.GetComponentsInChildren<Image>();
        woodImages = woodBox.GetComponentsInChildren<Image>();
        oreImages = oreBox.GetComponentsInChildren<Image>();
        gemsImages = gemsBox.GetComponentsInChildren<Image>();
        runestoneImages = runestoneBox.GetComponentsInChildren<Image>();
        printsImages = printsBox.GetComponentsInChildren<Image>();
        turdsImages = turdsBox.GetComponentsInChildren<Image>();

        mulletCapText = mulletCapBox.GetComponentsInChildren<TMP_Text>();
        oozeCapText = oozeCapBox.GetComponentsInChildren<TMP_Text>();
        woodCapText = woodCapBox.GetComponentsInChildren<TMP_Text>();
        oreCapText = oreCapBox.GetComponentsInChildren<TMP_Text>();
        runestoneCapText = runestoneCapBox.GetComponentsInChildren<TMP_Text>();
        gemsCapText = gemsCapBox.GetComponentsInChildren<TMP_Text>();
        printsCapText = printsCapBox.GetComponentsInChildren<TMP_Text>();
        turdsCapText = turdsCapBox.GetComponentsInChildren<TMP_Text>();

        //ONLY FOR DEBUGGING INTO INSPECTOR MATCHES PANELS IN GAME
        productionBonusesBox.gameObject.SetActive(false);

        //CLEARING OUT VISIBILITY FOR PANELS ON START
        foremenPanel.gameObject.SetActive(true);
        featureOverlayPanel.gameObject.SetActive(true);
        manageBuildingPanel.gameObject.SetActive(true);
        confirmationPanel.gameObject.SetActive(true);
        productionPanel.gameObject.SetActive(true);
        utilityPanel.gameObject.SetActive(true);
        featurePanel.gameObject.SetActive(true);
        upgradeResourcesPanel.gameObject.SetActive(true);
        resourceCapPanel.gameObject.SetActive(true);
        buyUpgradePointsPanel.gameObject.SetActive(true);

        // Every panel object was switched on above, and from here GM.TabSwitcher sets what is
        // visible. The production page is the only one passed true, which matches currentPanel.
        GM.TabSwitcher(foremenPanel, false, true);
        GM.TabSwitcher(featureOverlayPanel, false, true);
        GM.TabSwitcher(manageBuildingPanel, false, true);
        GM.TabSwitcher(confirmationPanel, false, true);
        GM.TabSwitcher(productionPanel, true, true);
        GM.TabSwitcher(utilityPanel, false, true);
        GM.TabSwitcher(featurePanel, false, true);
        GM.TabSwitcher(upgradeResourcesPanel, false, true);
        GM.TabSwitcher(resourceCapPanel, false, true);
        GM.TabSwitcher(buyUpgradePointsPanel, false, true);


    }

    /// <summary>
    /// Loads fortress state for a session. It does nothing while the fortress feature is locked,
    /// which leaves the parties and selectedForeman unset. The steps run in order: workers and
    /// foremen, stale build state, slots, the build count, building updates, crews, space, bonuses,
    /// UI, grid nodes and upgrade points.
    /// </summary>
    public void SetUpOnStartup()
    {
        fortressFeature = GM.player.GetFeature(Feature.fortress);
        if (!fortressFeature.unlocked)
            return;

        buildParty = GM.heroMgr.GetParty(Activities.build);
        gatherParty = GM.heroMgr.GetParty(Activities.gather);

        HideManageBuildingPanel();
        HideForemanPanel();

        // Each marker written to GM.borkIndexText replaces the previous one, so if a later step
        // throws, the text left shows the last marker reached.
        GM.borkIndexText.text = "9c";


        // Max workers and foreman assignment run before the buildForeman check in the loop below.
        GM.player.fortress.CalculateMaxWorkers(GM);
        GM.foremanMgr.AssignForemen();

        // A building with no build foreman is reset to -1, the value that UpdateBuildEfforts,
        // UpdateBuildCrews and GetRandomUpgradingBuilding treat as not upgrading.
        foreach (Building building in GM.player.fortress.buildings)
        {
            if (building.buildForeman == null)
            {
                building.currentlyUpgrading = -1;
            }
        }

        foreach (BuildingSlot slot in buildingSlots)
        {
            slot.InitializeBuilding();
        }

        // Counted from the slots here; UpdateBuildEfforts later recounts the same value from the
        // fortress building list.
        currentBuildEfforts = 0;
        foreach (BuildingSlot slotStuff in buildingSlots)
        {
            if (slotStuff.building != null && slotStuff.building.currentlyUpgrading >= 0)
                currentBuildEfforts++;
        }

        GM.borkIndexText.text = "9d";
        GM.player.fortress.UpdateBuildings(this);

        GM.borkIndexText.text = "9e";
        UpdateBuildCrews();
        GM.borkIndexText.text = "9f";
        UpdateBuildingSpace();
        GM.borkIndexText.text = "9g";

        fortressNameText.text = GM.player.fortress.fortressName;

        UpdateBonuses();
        GM.borkIndexText.text = "9j";
        UpdateWorkerText();
        UpdateBuildingHintBoxes();
        UpdateForemanBox(true);

        UpdateProductionDisplayColors();

        LoadUpgradeNodes();
        UpdateUpgradePoints();

        // Defaults the construction foreman to the first one, so ShowManageBuildingPanel can read
        // its mode. The tooltip uses the same wording as when the foreman changes.
        selectedForeman = GM.player.fortress.foremen[0];
        GM.tooltipPopup.tooltips[constrForemanImage.name] = "Build this with " + selectedForeman.GetData().name + "\n\nClick this image to change which foreman to build this with";
    }

    #endregion

    #region TICK STUFF
    void FixedUpdate()//general timer interval, with Update used for individual timers below
    {
        // Nothing accrues while the game is not running, so no construction time builds up during
        // loading or a pause.
        if (!GM.gameIsRunning)
            return;

        // Time is scaled by game speed here, and Update scales its thresholds the same way.
        // Example: fixedDeltaTime 0.02 at speed 2 adds 0.04 per step, so the 1.98 threshold is
        // reached after about 50 steps, one real second, and about 1.98 is passed to
        // UpdateBuildings.
        float timeToEndTick = Time.fixedDeltaTime * GM.gameSpeed;
        tickTime += timeToEndTick;
        slowTickTime += timeToEndTick;
    }

    /// <summary>
    /// Spends the accumulated time in two cadences. The fast tick advances buildings and panel
    /// timers, and the slow tick recomputes space, crews, bonuses, max workers and upgrade points.
    /// </summary>
    public void Update()
    {
        if (!fortressFeature.unlocked)
        {
            // Time is thrown away while locked, so time that built up before unlocking is never
            // passed to UpdateBuildings. slowTickTime is not reset here.
            tickTime = 0f;
            return;
        }

        if (tickTime >= tickPeriod * GM.gameSpeed)
        {
            // Buildings get the full game-scaled time since the last tick rather than tickPeriod,
            // so a late frame still advances construction by the time that actually passed.
            UpdateBuildings(tickTime);
            if (GM.currentTab == GM.fortressGroup)
            {
                UpdateXpBar();
                UpdateForemanBox(false);
            }
            if (overlayOpen)
            {
                UpdateGridTimer();
            }
            // The grid reset timer counts down by the same elapsed time; UpdateGridTimer shows Now
            // once it reaches 0 or less.
            GM.player.fortress.upgradeGridResetTimer -= tickTime;
            // managePanelOpen is checked first, so selectedBuilding is only read after a panel has
            // set it.
            if (managePanelOpen && selectedBuilding.buildTimeToGo > 0)
            {
                UpdateConstructionBar();
            }

            tickTime = 0f;
        }
        if (slowTickTime >= slowTickPeriod * GM.gameSpeed)
        {
            UpdateBuildingSpace();
            UpdateBuildCrews();
            UpdateBonuses();
            GM.player.fortress.CalculateMaxWorkers(GM);
            UpdateUpgradePoints();

            slowTickTime = 0f;
        }
    }
    #endregion

    #region TAB SWITCH IN

    /// <summary>
    /// Called when the fortress tab is shown. Refreshes XP, foremen, upgrade points and space,
    /// plays any pending space gain, sets the music and cheat button, and runs first-visit setup.
    /// </summary>
    public void ActivateTab()
    {
        UpdateXpBar();

        //  INITIAL INTRO STUFF IF NOT SEEN IT YET
        if (!GM.player.GetPlotProgress(6).unlocked)
        {
            // Runs while plot 6 is locked. It grants 80 wood and unlocks slot 13, so a first
            // building can be started.
            GM.GenHintBox(ArrowDir.upLeft, -430, 92, "Your foremen are here, you can click a picture to see more details and manage training", "", 19);
            GM.GeneratePlotBox(6, false);

            //  UNLOCK THE I CAN HAS BUILD BUTTON
            GM.player.GainResource(ResourceType.wood, 80, GM);//  GIBZ PEOPLE WOOD SO THEY CAN BUILD DA TAVERN
            GM.fortressMgr.GetBuildingSlot(13).UnlockBuilding();
        }
        UpdateForemanBox(false);
        UpdateUpgradePoints();

        // Plays the pending space gain once; GenerateEffectPrefab resets the amount to 0.
        if (pendingBuildingSpaceGainAmount > 0)
        {
            GenerateEffectPrefab();
        }
        UpdateBuildingSpace();

        // Same alert icon rule as UpdateUpgradePoints, which has just refreshed
        // availableUpgPoints.
        if (availableUpgPoints > 0)
        {
            fortressAlertIcon.gameObject.SetActive(true);
        }
        else
        {
            fortressAlertIcon.gameObject.SetActive(false);
        }
        BGMcontroller.Instance.SwapMusic(AudioTrack.fortress, GM.player.settings.audioVolume);

        // The instant-finish debug button only shows with the cheats setting on.
        if (GM.player.settings.IsEnabled(SettingType.cheatsEnabled))
        {
            debugFinishConstructionButton.gameObject.SetActive(true);
        }
        else
        {
            debugFinishConstructionButton.gameObject.SetActive(false);
        }



    }
    #endregion

    #region GENERATING BUFFS

    /// <summary>
    /// Changes the fortress-assigned workers through GM, then refreshes the worker text, the
    /// bonuses and each slot's build speed, since worker counts feed those values.
    /// </summary>
    public void AdjustWorkers(int amount)
    {
        GM.AdjustWokers(fortressFeature, amount);
        UpdateWorkerText();
        UpdateBonuses(); //this is for jab greenhouse fortress bonuses
        foreach (BuildingSlot slot in buildingSlots)
        {
            slot.UpdateBuildingSpeed();
        }
    }

    /// <summary>
    /// Returns the id of the first unlocked foreman whose queue holds a build for this building id,
    /// or -1 if there is none. Queues of locked foremen are skipped.
    /// </summary>
    public int AlreadyInQueue(int idToCheck)
    {
        foreach (Foreman foreman in GM.player.fortress.foremen)
        {
            if (foreman.unlocked)
            {
                foreach (QueuedBuild q in foreman.queuedBuilds)
                {
                    if (q.buildingID == idToCheck)
                    {
                        return foreman.id;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// which 1 adds a worker, but only when the fortress has a free one. which -1 removes one, but
    /// only when the building has any. Any other value changes nothing. Production, the slot's
    /// worker display, the panel and the header are refreshed afterward in every case.
    /// </summary>
    public void BuildingAdjustWorker(int which)
    {
        if (which == 1)
        {
            if (GM.player.fortress.GetAvailableWorkers(GM) > 0)
            {
                selectedBuilding.ModiftWorkerAmount(1);
            }
        }
        else if (which == -1)
        {
            if (selectedBuilding.workersAssigned > 0)
            {
                selectedBuilding.ModiftWorkerAmount(-1);
            }
        }
        selectedBuildingSlot.UpdateProductionValues();
        selectedBuildingSlot.UpdateWorkers();
        UpdateProductionPanel();
        buildingWorkerText.text = selectedBuilding.workersAssigned.ToString("n0");
        GM.headerMgr.UpdateWorkerHeaderText();
    }

    /// <summary>
    /// Combines the mode's speed bonus, a concurrency factor, the foreman's own bonus and the build
    /// party effect into one build time divisor. whichMode 0 means a new build, 1 a renovation, and
    /// any other value an upgrade.
    /// </summary>
    public double GetConstructionSpeedBonus(Foreman foreman, int whichMode, bool newConstr)
    {
        // With no foreman the divisor is neutral, so times show unscaled.
        if (foreman == null)
        {
            return 1;
        }
        // Recounts active builds so the exponent below matches the current state.
        UpdateBuildEfforts();
        double concurrentBonus = foreman.GetConcurrentBuildValue(GM);
        if (currentBuildEfforts == 0)
        {
            concurrentBonus = 1;
        }
        else
        {
            if (newConstr)
            {
                // For a new construction the foreman's factor is raised to the full count of
                // active builds, otherwise to the count minus one. Example: factor 0.9 with 2
                // active builds gives 0.81 for a new one and 0.9 otherwise. With no active builds
                // it stays 1.
                concurrentBonus = (float)System.Math.Pow(concurrentBonus, currentBuildEfforts);
            }
            else
            {
                concurrentBonus = (float)System.Math.Pow(concurrentBonus, currentBuildEfforts - 1);
            }
        }
        // Foreman upgrade 0 times the fortress worker bonus, whose input is 1% of foreman upgrade
        // 2's value.
        float indivBonus = foreman.GetUpgradeValue(0) * (float)fortressFeature.GetWorkerBonus(0.01 * foreman.GetUpgradeValue(2), GM);
        double partyEffect = buildParty.CalculatePartyEffect(GM);
        // Foreman upgrade 7 multiplies the party effect only when the party helps, meaning an
        // effect above 1.
        if (partyEffect > 1)
            partyEffect *= foreman.GetUpgradeValue(7);

        switch (whichMode)
        {
            case 0:
                return newBuildSpeedBonus * concurrentBonus * indivBonus * partyEffect;
            case 1:
                return renovateBuildSpeedBonus * concurrentBonus * indivBonus * partyEffect;
            default:
                return upgradeBuildSpeedBonus * concurrentBonus * indivBonus * partyEffect;
        }
    }
    #endregion

    #region CONFIRMATION PANEL STUFF
    /// <summary>
    /// Hides the confirmation panel and forgets the pending node. ConfirmAction also calls it after
    /// upgrading.
    /// </summary>
    public void CancelAction()
    {
        GM.TabSwitcher(confirmationPanel, false, false);
        selectedUpgNode = null;
    }

    /// <summary>
    /// Counts unlocked foremen in Training mode, the mode ConstructButtonPressed treats as free to
    /// start a build. Alert 0 is raised only when at least one exists and more than 5 space
    /// remains, and is cleared otherwise.
    /// </summary>
    public void CheckAvailableForemanAlert()
    {
        int availableForemen = 0;
        foreach (Foreman f in GM.player.fortress.foremen)
        {
            if (f.unlocked)
            {
                if (f.foremanMode == ForemanMode.Training)
                {
                    availableForemen++;
                }
            }
        }
        if (availableForemen > 0 && fortressSpaceAvailable > 5d)
        {
            string s = "foreman";
            if (availableForemen > 1)
                s = "foremen";
            fortressFeature.AddAlert(0, "You have " + availableForemen + " " + s + " not building anything - but maybe you want them to focus on training!");
        }
        else
        {
            fortressFeature.ClearAlert(0);
        }
    }
    /// <summary>
    /// Cycles selectedForeman to the next unlocked foreman, wrapping from the last to the first,
    /// then updates the image and tooltip and refreshes costs for the new foreman.
    /// </summary>
    public void ChangeSelectedForeman()
    {
        List<Foreman> unlockedForemen = new();
        foreach (Foreman f in GM.player.fortress.foremen)
        {
            if (f.unlocked)
            {
                unlockedForemen.Add(f);
            }
        }
        int totalForeman = unlockedForemen.Count - 1;
        int forTrack = 0;
        foreach (Foreman f in unlockedForemen)
        {
            if (f == selectedForeman)
                break;
            forTrack++;
        }
        // Example: with three unlocked foremen and the third selected, forTrack stops at 2, which
        // equals totalForeman, so the first foreman is chosen.
        if (forTrack == totalForeman)
        {
            selectedForeman = unlockedForemen[0];
        }
        else
        {
            selectedForeman = unlockedForemen[forTrack + 1];
        }

        constrForemanImage.sprite = Resources.Load<Sprite>("Icons/Foremen/foreman" + selectedForeman.id);
        GM.tooltipPopup.tooltips[constrForemanImage.name] = "Build this with " + selectedForeman.GetData().name + "\n\nClick this image to change which foreman to build this with";
        // -1, the value after hiding, passes this check. On an unbuilt building it refreshes the
        // construction cost and time for the new foreman. 19, set when a built panel opens, does
        // not pass.
        if (currentSelectedUpgrade < 5)
            UpdateUpgradeCosts(currentSelectedUpgrade);
    }

    /// <summary>
    /// Called with the id of a grid upgrade. It first re-tests every locked node and unlocks it
    /// when each prerequisite node has reached its paired level, then runs the side effect for that
    /// id.
    /// </summary>
    public void CheckForUnlocks(int id)
    {
        foreach (FeatureUpgradeNode n in featureUpgradeNodes)
        {
            if (!n.upgrade.unlocked)
            {
                n.SetTooltip();
                int iterate = 0;
                bool passedAll = true;
                // unlockNodeRequired and unlockLevelsRequired are parallel lists matched by
                // position. Any prerequisite below its level blocks the unlock, and an empty list
                // unlocks the node right away.
                foreach (int i in n.data.unlockNodeRequired)
                {
                    if (GM.player.fortress.GetFeatureUpgrade(i).level < n.data.unlockLevelsRequired[iterate])
                    {
                        passedAll = false;
                    }
                    iterate++;
                }
                if (passedAll)
                {
                    n.UnlockNode(Feature.fortress);
                }
            }
        }

        // Only the ids listed need an immediate refresh; every other id ends after the node check.
        switch (id)
        {
            case 102:
                UpdateBonuses();
                break;
            case 200:
                UpdateBuildingSpace();
                break;
            case 202:
                GM.player.fortress.GetBuilding(500).DetermineWorkerGainTime(GM);
                break;
            case 600:
                GM.PopUpBox("??? Unlocked", "", 3, Feature.fortress, "Icons/UI/exclamation");
                break;

            case 2004:
                // The map unlock and popup only happen once the upgrade reaches its max level.
                if (GM.player.fortress.GetFeatureUpgrade(id).level >= FeatureUpgradeData.GetFeatureUpgradeData(Feature.fortress, id).maxLevel)
                {
                    GM.player.maps.GetMap(MapType.infinity, 2).Unlock(GM);
                    GM.PopUpBox("Infinity Portal Discovered!", "That upgrade unlocked another infinity portal!  " + RandGen.GetCongrats(), 3, Feature.fortress, "Maps/Types/infinity");
                }
                break;
            case 2021:
                GM.player.fortress.CalculateMaxWorkers(GM);
                break;
        }
    }

    /// <summary>
    /// Upgrade runs before CancelAction, because CancelAction sets selectedUpgNode to null.
    /// </summary>
    public void ConfirmAction()
    {
        selectedUpgNode.Upgrade();
        CancelAction();
    }

    /// <summary>
    /// With a foreman in Training mode, starts the selected upgrade now; with any other foreman,
    /// adds it to that foreman's queue. In both cases resources, items and space are taken right
    /// away, then crews, bonuses, foremen and slot speeds are refreshed.
    /// </summary>
    public void ConstructButtonPressed()
    {
        if (selectedForeman.foremanMode != ForemanMode.Training && !selectedForeman.HasQueueAvailable(GM))
        {
            return; //should never happen, the button will be inactive already, but just in case
        }

        // One-time hints: hint 3 on any first build, and hint 43 only when building 15 is built.
        Hint h = GM.player.GetHint(3);
        if (!h.completed)
        {
            GM.GenHintBox(ArrowDir.left, -485, 287, "While we wait for the tavern to be built, let's go adventuring in the first dungeon", "");
            h.CompleteHint();
        }

        h = GM.player.GetHint(43);
        if (!h.completed && selectedBuilding.id == 15)
        {
            GM.GenHintBox(ArrowDir.left, -156, 100, "Before attempting the 2nd overworld, let's go hire a second hero.  Click here, then click 'Enter Tavern' and hire one of the 3 losers waiting there.", "");
            h.CompleteHint();
        }

        if (selectedForeman.foremanMode == ForemanMode.Training)
        {
            selectedForeman.StartBuilding(selectedBuilding.id);
            selectedBuilding.StartConstruction(selectedForeman, selectedBuildingSlot, selectedBuildingUpgradeData, selectedBuildingUpgrade);
            GetBuildingSlot(selectedBuilding.id).SetAsUnderConstruction();
        }
        else
        {
            // A queue entry records only the building and upgrade ids; StartConstructionFromQueue
            // rebuilds the rest when it starts.
            selectedForeman.QueueBuild(GM, selectedBuilding.id, selectedBuildingUpgrade.upgradeID);
        }
        // Spending reads selectedForeman, selectedBuilding and selectedUpgradeCost, so it must run
        // while the selection is still in place. HideManageBuildingPanel below only resets
        // currentSelectedUpgrade.
        SpendResourcesAndItemsOnBuilding();
        UpdateBuildCrews();
        ConsumeBuildingSpace(selectedUpgradeCost.spaceUsed);
        HideManageBuildingPanel();
        UpdateBonuses();
        UpdateForemanBox(false);
        foreach (BuildingSlot slot in buildingSlots)
        {
            slot.UpdateBuildingSpeed(); //only needed if worker adjustments affect the gather building upgrade.  which it might.    but other things might too, it's safest to put this here
        }
    }

    /// <summary>
    /// Adds to the space used and refreshes the display and alerts. While plot 32 is locked, the
    /// hint appears once the space used passes 50.
    /// </summary>
    public void ConsumeBuildingSpace(double amount)
    {
        GM.player.fortress.fortressSpaceUsed += amount;
        if (GM.player.fortress.fortressSpaceUsed > 50 && !GM.player.GetPlotProgress(32).unlocked)
        {
            GM.GenHintBox(ArrowDir.up, 255, 135, "This is your available building space - when it gets low, you need to clear tunnels using that button.  You must not already be in a map to do so.", "Look\nHere");
            GM.GeneratePlotBox(32, false);
        }
        UpdateBuildingSpace();
    }

    /// <summary>
    /// Fills the cost boxes and returns whether every cost can be paid. Efficiency depends on the
    /// mode: new build for an unbuilt building, renovate for upgrade 5, otherwise upgrade. It is
    /// then multiplied by the foreman's upgrade 1. Resource costs are divided by the type-adjusted
    /// efficiency and rounded up. Item counts are divided by efficiency and also rounded up, with a
    /// minimum of 1.
    /// </summary>
    public bool DisplayResourceCostBoxes(UpgradeCost upgradeCost, BuildingUpgrade upgrade)
    {
        // startNum is shared by resources and items, so item boxes follow the resource boxes.
        int startNum = 0;
        bool affordable = true;

        double concurrentBonus;
        // The mode comes from selectedBuilding rather than the upgrade argument, so the argument
        // only decides between renovation and upgrade.
        if (selectedBuilding.level <= 0)
        {
            concurrentBonus = newBuildEffBonus;

        } else if (upgrade.upgradeID == 5)
        {
            concurrentBonus = renovateBuildEffBonus;
        }
        else
        {
            concurrentBonus = upgradeBuildEffBonus;
        }

        concurrentBonus *= selectedForeman.GetUpgradeValue(1);

        foreach (ResourceCost rCost in upgradeCost.resourceCost)
        {
            // With more costs than boxes, the extra costs are neither shown nor counted toward
            // affordability.
            if (startNum >= upgradeCostBoxes.Length)
            {
                Debug.Log("Too many costs for building: " + selectedBuilding.id);
                break;
            }
            upgradeCostBoxes[startNum].gameObject.SetActive(true);

            Resource tempResource = new Resource(rCost.type, rCost.amount);
            tempResource.amount /= CustomFunx.ResourceCostReductionByType(concurrentBonus, rCost.type);
            tempResource.amount = System.Math.Ceiling(tempResource.amount);
            // A false return from any box makes the whole result false, but the remaining boxes
            // are still filled.
            bool success = upgradeCostBoxes[startNum].AddResourceCost(tempResource);
            if (!success)
            {
                affordable = false;
            }
            startNum++;
        }
        foreach (Item item in upgradeCost.itemCost)
        {
            if (startNum >= upgradeCostBoxes.Length)
            {
                Debug.Log("Too many costs for building: " + selectedBuilding.id);
                break;
            }
            upgradeCostBoxes[startNum].gameObject.SetActive(true);

            Item tempItem = new Item(item.id, item.quantity);
            // Rounded up as in SpendResourcesAndItemsOnBuilding, so 5 items at 2x efficiency show
            // as 3 and take 3.
            tempItem.quantity = System.Convert.ToInt32(System.Math.Ceiling(tempItem.quantity / concurrentBonus));
            if (tempItem.quantity < 1)
            {
                tempItem.quantity = 1;
            }

            bool success = upgradeCostBoxes[startNum].AddItemCost(tempItem);
            if (!success)
            {
                affordable = false;
            }
            startNum++;
        }
        // Boxes past the last cost are hidden, so costs left over from a previous selection do not
        // show.
        while (startNum < upgradeCostBoxes.Length)
        {
            upgradeCostBoxes[startNum].gameObject.SetActive(false);
            startNum++;
        }
        return affordable;
    }

    /// <summary>
    /// Shows the space the selected cost needs, in red when it is more than fortressSpaceAvailable.
    /// Needing exactly the space left still counts as affordable.
    /// </summary>
    public bool DisplaySpaceBox()
    {
        string textToDisplay;
        bool affordable = true;


        textToDisplay = DisplayConversions.ConvertNumberForDisplay(selectedUpgradeCost.spaceUsed);
        if (selectedUpgradeCost.spaceUsed > fortressSpaceAvailable)
        {
            affordable = false;
            textToDisplay = "<color=red>" + textToDisplay + "</color>";
        }
        upgradeSpaceRequired.text = textToDisplay;
        return affordable;
    }

    /// <summary>
    /// Completes the build the building is running. It applies the level change, grants fortress
    /// XP, runs unlocks by building id, shows a popup, and refreshes the slot, the crews, the hints
    /// and any open panel for this building.
    /// </summary>
    public void FinishConstruction(Building building)
    {
        if (selectedBuilding == building)
        {
            // Re-enables the upgrade button if this building is the one open in the panel.
            upgradeButton.interactable = true;
        }
        // The upgrade id and the foreman below are read before building.FinishConstruction runs,
        // and the rest of the method uses these copies.
        int upgradeID = building.currentlyUpgrading;

        BuildingData data = GetBuildingData(building.id);
        BuildingUpgrade upgrade = building.GetBuildingUpgrade(upgradeID);

        bool buildingComplete = false;

        // Upgrade 5 on an unbuilt building is the initial construction. It sets upgrades 5 and 0
        // and the building to level 1 and confirms all upgrade values.
        if (upgrade.upgradeID == 5)
        {
            if (building.level <= 0)
            {
                building.GetBuildingUpgrade(5).level = 1;
                building.GetBuildingUpgrade(0).level = 1;
                building.level = 1;
                buildingComplete = true;

                building.ConfirmAllBuildingUpgradeValues(data);
            }
            else
            {
                // On a built building, upgrade 5 sets the upgrade whose index equals upgrade 5's
                // current level to level 1. Example: with upgrade 5 at level 3, upgrade 3 becomes
                // level 1, and LevelUp then runs on upgrade 5 itself below.
                building.GetBuildingUpgrade(upgrade.level).level = 1;
            }
        }

        Foreman foreman = building.buildForeman;
        building.FinishConstruction();

        if (GM.currentTab == GM.fortressGroup)
            UpdateForemanBox(false);

        // Initial construction skips LevelUp because the levels were set directly above.
        if (!buildingComplete)
        {
            building.GetBuildingUpgrade(upgrade.upgradeID).LevelUp(data.GetBuildingUpgradeData(upgrade.upgradeID));
            if (data.buildingType == BuildingType.Producer)
            {
                if (upgradeID == 1)
                {//if we upgraded # of production slots, add another upgradable production option
                    building.currentlyProducing.Add(0);
                }
                GetBuildingSlot(building.id).UpdateProductionValues();
            }
        }
        string otherUnlocks = "";
        // Initial construction gives 50 XP. Any other build gives (level + 1) * (upgradeID + 1),
        // so upgrade 2 at level 3 gives 12.
        if (buildingComplete)
        {
            fortressFeature.GainXP(50, GM, buildParty);
        }
        else
        {
            fortressFeature.GainXP((upgrade.level + 1) * (upgrade.upgradeID + 1), GM, buildParty);
        }

        //UNLOCK NEW BUILDINGS
        switch (building.id)
        {
            case 1://       if building level 1 building 1 done, unlock building 2
                BuildingSlot nSlot = GetBuildingSlot(2);
                if (nSlot.building.level < 0 && building.BuildingLevel() >= building.id + 1)
                {
                    nSlot.UnlockBuilding();
                    GM.GeneratePlotBox(16, false);
                }
                break;
            case 2://if building level 2 building 2 done, unlock building 3
                BuildingSlot nextSlot = GetBuildingSlot(3);
                if (nextSlot.building.level < 0 && building.BuildingLevel() >= building.id + 1)
                {
                    nextSlot.UnlockBuilding();
                    GM.GeneratePlotBox(11, false);
                }
                break;
            case 3://if building level 3 building 3 done, unlock building 4
                BuildingSlot nextSlot4 = GetBuildingSlot(4);
                if (nextSlot4.building.level < 0 && building.BuildingLevel() >= building.id + 1)
                {
                    nextSlot4.UnlockBuilding();
                    GM.GeneratePlotBox(14, false);
                }
                break;

            case 4://if building level 4 building 4 done, unlock building 5
                BuildingSlot nextSlot5 = GetBuildingSlot(5);
                if (nextSlot5.building.level < 0 && building.BuildingLevel() >= building.id + 1)
                {
                    nextSlot5.UnlockBuilding();
                    GM.GeneratePlotBox(50, false);
                }
                break;
            // Buildings 6 and 7 use the same level rule as 1 to 4, but they unlock a research
            // instead of the next slot.
            case 6:
                BuildingSlot nextSlot7 = GetBuildingSlot(7);
                if (nextSlot7.building.level < 0 && building.BuildingLevel() >= building.id + 1)
                {
                    GM.player.researchLab.UnlockResearch(122, GM);
                }
                break;

            case 7:
                BuildingSlot nextSlot8 = GetBuildingSlot(8);
                if (nextSlot8.building.level < 0 && building.BuildingLevel() >= building.id + 1)
                {
                    GM.player.researchLab.UnlockResearch(123, GM);
                }
                break;

            // Tavern setup runs only on initial construction; later upgrades of building 13 skip
            // it.
            case 13:
                if (buildingComplete)
                {
                    GM.player.GetFeature(Feature.tavern).Unlock(GM);
                    GM.GeneratePlotBox(7, true);
                    GM.tavern.ResetNextProductionTime(false);
                    GM.tavern.RefreshHeroesToHire(false);
                    GM.heroMgr.SetUpOnStartup();
                }
                break;
            case 15:
                GM.player.GetFeature(Feature.portalMaster).Unlock(GM);
                break;

            // A new Blacksmith replaces player.blacksmith when construction completes. Levels 2 to
            // 5 of upgrade 1 each add two recipes.
            case 20:
                if (buildingComplete)
                {
                    GM.player.blacksmith = new Blacksmith();
                    GM.player.blacksmith.UnlockBlacksmithFeature(GM);

                }
                else if (upgrade.upgradeID == 1)
                {
                    switch (upgrade.level)
                    {
                        case 2://2x
                            GM.player.blacksmith.UnlockCraftRecipe(8005, GM);
                            GM.player.blacksmith.UnlockCraftRecipe(8100, GM);
                            break;
                        case 3://3x
                            GM.player.blacksmith.UnlockCraftRecipe(8101, GM);
                            GM.player.blacksmith.UnlockCraftRecipe(8102, GM);
                            break;
                        case 4://4x
                            GM.player.blacksmith.UnlockCraftRecipe(8103, GM);
                            GM.player.blacksmith.UnlockCraftRecipe(8104, GM);
                            break;
                        case 5://5x
                            GM.player.blacksmith.UnlockCraftRecipe(8106, GM);
                            GM.player.blacksmith.UnlockCraftRecipe(8107, GM);
                            break;
                    }
                    // This message is set for any level of upgrade 1, whether or not a recipe case
                    // matched.
                    otherUnlocks = "You unlocked new craft recipes!  " + RandGen.GetExclamation();
                }
                break;

            case 25:
                if (buildingComplete)
                {
                    GM.player.artifactory.UnlockArtifactory(GM);
                }
                else
                {
                    switch (upgrade.upgradeID)
                    {
                        case 2:
                            GM.player.artifactory.UnlockNextCharger(GM);
                            GM.artifactMgr.SetupOnStartup();
                            otherUnlocks = "You unlocked a new artifact charger!  " + RandGen.GetExclamation();
                            break;
                        case 3:
                            // A null result shows no popup and leaves otherUnlocks empty.
                            Artifact a = GM.player.artifactory.UnlockNextArtifact();
                            if (a != null)
                            {
                                GM.PopUpBox("Artifact Discovered", "Through that Artifactory upgrade you found the " + a.GetData().name + "!  Go check it out in your artifact collection!", 3, Feature.fortress, "Icons/Artifacts/" + a.id);
                            }
                            break;
                    }
                }
                break;
            // Completion creates a new Expeditions object. Upgrade 0 reconfirms the expedition
            // values, and upgrade 1 deploys another team.
            case 30:
                if (buildingComplete)
                {
                    GM.player.expeditions = new Expeditions();
                    GM.player.expeditions.UnlockExpeditionFeature(GM);
                }
                else
                {
                    switch (upgrade.upgradeID)
                    {
                        case 0:
                            GM.player.expeditions.ConfirmExpeditionValues(GM);
                            break;
                        case 1:
                            otherUnlocks = "You unlocked a new expedition team!  " + RandGen.GetExclamation();
                            GM.expeditionMgr.DeployNewExpeditionTeam();
                            break;
                    }
                }
                break;
            case 35:
                if (buildingComplete)
                {
                    GM.player.researchLab.UnlockResearchLab(GM);
                }
                else if (upgrade.upgradeID == 3)
                {
                    // The level checks add up, so each upgrade repeats the unlocks of lower
                    // levels. Level 3 calls UnlockResearch for 24, 25 and 39.
                    if (upgrade.level >= 1)
                    {
                        GM.player.researchLab.UnlockResearch(24, GM);
                    }
                    if (upgrade.level >= 2)
                    {
                        GM.player.researchLab.UnlockResearch(25, GM);
                    }
                    if (upgrade.level >= 3)
                    {
                        GM.player.researchLab.UnlockResearch(39, GM);
                    }
                    if (upgrade.level >= 4)
                    {
                        GM.player.researchLab.UnlockResearch(41, GM);
                    }
                    if (upgrade.level >= 5)
                    {
                        GM.player.researchLab.UnlockResearch(40, GM);
                    }
                    otherUnlocks = "You unlocked a new research!  " + RandGen.GetExclamation();
                }
                break;
            case 40:
                if (buildingComplete)
                {
                    GM.player.blessings.UnlockBlessings(GM);
                }
                else
                {
                    if (upgrade.upgradeID == 1)
                    {
                        otherUnlocks = "You unlocked a new blessing slot!  " + RandGen.GetExclamation();
                    }
                    else if (upgrade.upgradeID == 2)
                    {
                        if (upgrade.level == 3)
                        {
                            GM.player.Unlock(Unlocks.autoBlessingRenew);
                            otherUnlocks = "You unlocked the ability to auto renew blessings!  " + RandGen.GetExclamation();
                        }
                        else if (upgrade.level == 5)
                        {
                            GM.player.GainResource(ResourceType.mullets6, 100, GM);
                            otherUnlocks = "The OMEGA Mullet gave you 100 Dragon Mullets for your devotion!  " + RandGen.GetExclamation();
                        }
                        else if (upgrade.level == 6)
                        {
                            otherUnlocks = "You now have another option for offerings!  " + RandGen.GetExclamation();
                        }
                        else if (upgrade.level == 7)
                        {
                            GM.player.blacksmith.UnlockCraftRecipe(8105, GM);
                            otherUnlocks = "You unlocked a new crafting recipe!  " + RandGen.GetExclamation();
                        }
                        else if (upgrade.level == 9)
                        {
                            Artifact a = GM.player.artifactory.UnlockNextArtifact();
                            // As in the artifactory branch, nothing is announced when no artifact
                            // is found.
                            if (a != null)
                            {
                                otherUnlocks = "You unlocked the new artifact, " + a.GetData().name + "!  " + RandGen.GetExclamation();
                            }
                        }
                        else if (upgrade.level == 10)
                        {
                            GM.player.researchLab.UnlockResearch(34, GM);
                            otherUnlocks = "You unlocked a research project!  " + RandGen.GetExclamation();
                        }
                    }
                    // The blessing UI is rebuilt after any upgrade of this building, whichever
                    // branch above ran.
                    GM.blessingMgr.SetUpOnStartUp();
                }
                break;
            case 45:
                if (buildingComplete)
                {
                    GM.player.library.UnlockLibrary(GM);
                }
                else if (upgrade.upgradeID == 1)
                {
                    // Each level of upgrade 1 opens two books.
                    GM.player.library.UnlockNextBook(GM);
                    GM.player.library.UnlockNextBook(GM);
                    otherUnlocks = "You unlocked 2 new books!  " + RandGen.GetExclamation();
                }
                break;
            case 48:
                if (buildingComplete)
                {
                    GM.player.garden.UnlockGarden(GM);
                }
                else if (upgrade.upgradeID == 1)
                {
                    GM.player.garden.UnlockNextPlot(GM);
                    otherUnlocks = "You unlocked a new garden plot!  " + RandGen.GetExclamation();
                }
                break;
            case 49:
                if (buildingComplete)
                {
                    GM.dojoMgr.InitializeDojo();
                }
                else
                {
                    if (upgrade.upgradeID == 1)
                    {
                        GM.player.dojo.UnlockNextTrainingItem(GM);
                    }
                }
                break;
            case 50:
                if (buildingComplete)
                {
                    GM.relicMgr.UnlockReliquary();
                }
                else
                {
                    if (upgrade.upgradeID == 1)
                    {
                        GM.player.reliquary.UnlockRelic();
                    }
                }
                break;
            case 51:
                if (buildingComplete)
                {
                    GM.marketplaceMgr.UnlockMarket();
                }
                break;
            case 52:
                if (buildingComplete)
                {
                    GM.computingMgr.UnlockComputing();
                }
                break;
            // Hero limits are recomputed both on completion and when upgrade 0 finishes.
            case 55:
                if (buildingComplete || upgrade.upgradeID == 0)
                {
                    GM.heroMgr.CalculateMaxHeroes();
                    GM.heroMgr.RepopulateHeroSlots();
                }
                break;
            case 60:
                if (!buildingComplete)
                {   //just set time multipliers here, deal with prices where they are purchased
                    switch (upgrade.upgradeID)
                    {
                        case 0:
                            GM.player.inv.CalculateMaxStackSizes(GM);
                            break;
                        case 1:
                            GM.UpdateResourceCaps();
                            break;
                        case 2:
                            GM.player.inv.ConfirmItemSlots(GM, true, false, false, false);
                            break;
                        case 3:
                            GM.player.inv.ConfirmItemSlots(GM, false, false, true, false);
                            break;
                        case 4:
                            GM.player.inv.ConfirmItemSlots(GM, false, true, false, true);
                            break;
                    }
                    // Stack tooltips are refreshed after every upgrade of this building, whichever
                    // case ran.
                    GM.inventoryMgr.UpdateStackTooltips();
                }
                break;
            case 65:
                if (buildingComplete)
                {
                    GM.player.researchLab.UnlockResearch(103, GM);
                    GM.skillMgr.SetupOnStartup();
                }
                else if (upgrade.upgradeID == 1)
                {
                    GM.exploreUI.PopulateCombatHelpers();
                }
                break;
            case 67:
                if (buildingComplete)
                {
                    GM.dungeonDiverMgr.SetupOnStartup();
                    GM.player.GetFeature(Feature.dungeonDiving).Unlock(GM);
                }
                break;
            case 71:
                if (buildingComplete)
                {
                    GM.player.Unlock(Unlocks.prestige);
                    GM.presitgeMgr.SetupOnStartup();
                }
                break;
            case 500: //greenhouse
                if (!buildingComplete)
                {
                    // Upgrades of building 500 change max workers, so they are recalculated here;
                    // initial construction does not do this.
                    GM.player.fortress.CalculateMaxWorkers(GM);
                }
                break;
        }
        // The popup title follows the kind of build: initial construction, renovation (upgrade 5)
        // or another upgrade. Only the last two add otherUnlocks.
        if (buildingComplete)
        {
            GM.PopUpBox("Construction Complete", foreman.GetData().name + " has finished initial construction on " + data.buildingName + "!", 2, Feature.fortress, "Icons/UI/Build");
        }
        else if (upgrade.upgradeID == 5)
        {
            GM.PopUpBox("Renovation Complete", foreman.GetData().name + " has finished the renovation on " + data.buildingName + "!  " + otherUnlocks, 2, Feature.fortress, "Icons/UI/Prestige");
        }
        else
        {
            GM.PopUpBox("Upgrade Complete", foreman.GetData().name + " has finished the upgrade on " + data.buildingName + "!  " + otherUnlocks, 2, Feature.fortress, "", data.GetBuildingUpgradeData(upgrade.upgradeID).upgradeImage);
        }
        // Each finished build grants one particle.
        GM.player.GainResource(ResourceType.particles, 1, GM);
        // The slot is reinitialized from the updated building before crews and hint boxes are
        // recalculated.
        GetBuildingSlot(building.id).InitializeBuilding();
        UpdateBuildCrews();
        UpdateBuildingHintBoxes();
        GM.cheevMgr.CheckCheevProgress(3500, 0);

        // Reopening redraws the panel from scratch, so it shows the new level instead of
        // construction progress.
        if (managePanelOpen && selectedBuilding == building)
        {
            ShowManageBuildingPanel(building, selectedBuildingSlot);
        }
    }
    /// <summary>
    /// Spawns the floating building-space gain under the space box and clears the pending amount,
    /// so each gain is shown only once.
    /// </summary>
    public void GenerateEffectPrefab()
    {
        Vector3 position = new Vector3(-20f, 0, 1f);
        GameObject newEffect = Instantiate(buildingSpaceFade, position, Quaternion.identity);
        newEffect.transform.SetParent(buildingSpaceBox.transform, false);
        Fade f = newEffect.GetComponent<Fade>();
        f.fadingText.text = "+" + pendingBuildingSpaceGainAmount.ToString();
        f.fading = true;
        f.fadingDelayLeft = 1.5f;
        f.timeToFade = 2f;
        f.grow = true;
        f.growShrinkRate = .5f;
        f.growStop = 3f;
        pendingBuildingSpaceGainAmount = 0;
    }

    /// <summary>
    /// Builds the effect text for one upgrade: the current value and, when withUpgrade is true, a
    /// green arrow and the next-level value. Some building ids return counts taken from live game
    /// state, and every other case is formatted by the upgrade data's display type.
    /// </summary>
    public string GenerateUpgradeEffectText(bool withUpgrade, BuildingUpgrade upgrade, BuildingUpgradeData data)
    {
        double firstAmount = upgrade.effectAmount;
        double secondAmount;

        string arrow = " <color=green> >> ";
        string closeColor = "</color>";

        string textToDisplay = "";

        // Building-specific cases return early; a break falls through to the generic formatting
        // below.
        switch (selectedBuilding.id)
        {
            case 13:
                if (upgrade.upgradeID == 1)//tavern uper factor
                {
                    // The effect amount holds a Rarity value. Past dragon, the preview shows MAX
                    // instead of a next rarity.
                    Rarity rFrom = (Rarity)System.Convert.ToInt32(upgrade.effectAmount);
                    if (withUpgrade)
                    {
                        if (rFrom <= Rarity.dragon)
                        {
                            Rarity rTo = (Rarity)System.Convert.ToInt32(upgrade.effectAmount + 1);
                            return rFrom.ToString() + arrow + rTo.ToString() + closeColor;
                        }
                        else
                        {
                            return rFrom.ToString() + arrow + "MAX" + closeColor;
                        }

                    }
                    else
                    {
                        return rFrom.ToString();
                    }
                }
                else if (upgrade.upgradeID == 2)
                {
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return DisplayConversions.FormatTime_D_H_M_S(GM.tavern.GetTavernRefreshTime(false), 2) + arrow + DisplayConversions.FormatTime_D_H_M_S(GM.tavern.GetTavernRefreshTime(true), 2) + closeColor;
                    }
                    else
                    {
                        return DisplayConversions.FormatTime_D_H_M_S(GM.tavern.GetTavernRefreshTime(false), 2);
                    }
                }
                break;
            case 25:
                switch (upgrade.upgradeID)
                {
                    case 2:
                        // In these count-based cases the preview is always the current count plus
                        // one, and no arrow appears at max level.
                        if (withUpgrade && upgrade.level < data.maxLevel)
                        {
                            return GM.player.artifactory.chargers.Count.ToString() + arrow + (GM.player.artifactory.chargers.Count + 1).ToString() + closeColor;
                        }
                        else
                        {
                            return GM.player.artifactory.chargers.Count.ToString("n0");
                        }
                    case 3:
                        if (withUpgrade && upgrade.level < data.maxLevel)
                        {
                            return GM.player.artifactory.artifacts.Count.ToString() + arrow + (GM.player.artifactory.artifacts.Count + 1).ToString() + closeColor;
                        }
                        else
                        {
                            return GM.player.artifactory.artifacts.Count.ToString("n0");
                        }
                }
                break;
            case 30:
                if (upgrade.upgradeID == 0)
                {
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return GM.player.expeditions.numAvailableExpeditions.ToString() + arrow + (GM.player.expeditions.numAvailableExpeditions + 1).ToString() + closeColor;
                    }
                    else
                    {
                        return GM.player.expeditions.numAvailableExpeditions.ToString("n0");
                    }
                }
                else if (upgrade.upgradeID == 1)
                {
                    int currentTeams = GM.player.expeditions.expeditionTeams.Count;
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return currentTeams.ToString() + arrow + (currentTeams + 1).ToString() + closeColor;
                    }
                    else
                    {
                        return currentTeams.ToString("n0");
                    }
                }
                break;
            case 40:
                if (upgrade.upgradeID == 1)
                {
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return GM.blessingMgr.blessingCurrentSlots.ToString() + arrow + (GM.blessingMgr.blessingCurrentSlots + 1).ToString() + closeColor;
                    }
                    else
                    {
                        return GM.blessingMgr.blessingCurrentSlots.ToString("n0");
                    }
                }
                break;
            case 48:
                if (upgrade.upgradeID == 1)
                {
                    int currentPlots = GM.player.garden.gardenPlots.Count;
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return currentPlots.ToString() + arrow + (currentPlots + 1).ToString() + closeColor;
                    }
                    else
                    {
                        return currentPlots.ToString("n0");
                    }
                }
                break;
            case 49:
                if (upgrade.upgradeID == 1)
                {
                    int currentTrainingItems = GM.player.dojo.trainingItems.Count;
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return currentTrainingItems.ToString() + arrow + (currentTrainingItems + 1).ToString() + closeColor;
                    }
                    else
                    {
                        return currentTrainingItems.ToString("n0");
                    }
                }
                break;
            case 50:
                if (upgrade.upgradeID == 1)
                {
                    int currentRelics= GM.player.reliquary.relics.Count;
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return currentRelics.ToString() + arrow + (currentRelics + 1).ToString() + closeColor;
                    }
                    else
                    {
                        return currentRelics.ToString("n0");
                    }
                }
                break;
            case 55:
                if (upgrade.upgradeID == 0)
                {
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return GM.heroMgr.maxHeroes.ToString() + arrow + (GM.heroMgr.maxHeroes + 1).ToString() + closeColor;
                    }
                    else
                    {
                        return GM.heroMgr.maxHeroes.ToString("n0");
                    }
                }
                break;
            case 60:
                switch (upgrade.upgradeID)
                {
                    case 0:
                        string s = GM.inventoryMgr.maxBagStackSize.ToString() + "/" + GM.inventoryMgr.maxConsumeStackSize.ToString() + "/" + GM.inventoryMgr.maxMatStackSize.ToString();
                        if (withUpgrade && upgrade.level < data.maxLevel)
                        {
                            // Next stack sizes follow a 1:5:10 ratio for bag, consumable and
                            // material, so a next level of 4 shows 4/20/40.
                            int nextLevel = GM.player.inv.CalculateNextLevelStackSize(GM);
                            return s + arrow + nextLevel.ToString() + "/" + (nextLevel * 5) + "/" + (nextLevel * 10) + closeColor;
                        }
                        else
                        {
                            return s;
                        }
                    case 1:
                        double currentCap = GM.GetGlobalModValue(GlobalModTypes.resourceCap);
                        if (withUpgrade && upgrade.level < data.maxLevel)
                        {
                            // The next cap is the next effect amount times the multiplicative
                            // resource cap modifier.
                            return DisplayConversions.Display_KMBT(GM.resourceCap) + arrow + DisplayConversions.Display_KMBT(upgrade.GetNextLevelEffectAmout(data) * GM.GetGlobalModValue(GlobalModTypes.resourceCap, false, ModType.mult)) + closeColor;
                        }
                        else
                        {
                            return DisplayConversions.Display_KMBT(GM.resourceCap);
                        }
                    case 2:
                        // Equipment slots preview 2 more per level and bag slots 1 more; case 4
                        // previews 1 consumable and 2 material slots.
                        if (withUpgrade && upgrade.level < data.maxLevel)
                        {
                            return GM.inventoryMgr.invEquipSize.ToString() + arrow + (GM.inventoryMgr.invEquipSize + 2).ToString() + closeColor;
                        }
                        else
                        {
                            return GM.inventoryMgr.invEquipSize.ToString("n0");
                        }
                    case 3:
                        if (withUpgrade && upgrade.level < data.maxLevel)
                        {
                            return GM.inventoryMgr.invBagSize.ToString() + arrow + (GM.inventoryMgr.invBagSize + 1).ToString() + closeColor;
                        }
                        else
                        {
                            return GM.inventoryMgr.invBagSize.ToString("n0");
                        }
                    case 4:
                        if (withUpgrade && upgrade.level < data.maxLevel)
                        {
                            return GM.inventoryMgr.invConsumableSize.ToString() + " | " + GM.inventoryMgr.invMaterialSize.ToString() + arrow + (GM.inventoryMgr.invConsumableSize + 1).ToString() + " | " + (GM.inventoryMgr.invMaterialSize + 2).ToString() + closeColor;
                        }
                        else
                        {
                            return GM.inventoryMgr.invConsumableSize.ToString() + " | " + GM.inventoryMgr.invMaterialSize.ToString();
                        }
                }
                break;
            case 67:
                if (upgrade.upgradeID == 0)
                {
                    int currentMax = GM.dungeonDiverMgr.maxDivers;
                    if (withUpgrade && upgrade.level < data.maxLevel)
                    {
                        return currentMax.ToString() + arrow + (currentMax + 1).ToString("n0") + closeColor;
                    }
                    else
                    {
                        return currentMax.ToString("n0");
                    }
                }
                break;
        }
        switch (data.upgradeDisplayType)
        {
            case UpgradeDisplayType.unknown:
                textToDisplay = "<shrug>";
                break;
            case UpgradeDisplayType.flat:
                textToDisplay = firstAmount.ToString("n0");
                break;
            case UpgradeDisplayType.flatDecimal1:
                textToDisplay = firstAmount.ToString("n1");
                break;
            case UpgradeDisplayType.flatDecimal2:
                textToDisplay = firstAmount.ToString("n2");
                break;
            case UpgradeDisplayType.percent:
                // percent shows the gain above 1, so 1.25 is passed as 0.25. percentChance passes
                // the amount unchanged. reduxPercent passes the reciprocal, so 4 becomes 0.25.
                textToDisplay = DisplayConversions.Percentage(firstAmount - 1, 1);
                break;
            case UpgradeDisplayType.percentChance:
                textToDisplay = DisplayConversions.Percentage(firstAmount, 1);
                break;
            case UpgradeDisplayType.reduxPercent:
                textToDisplay = DisplayConversions.Percentage((1d / firstAmount), 1);
                break;
            case UpgradeDisplayType.time:
                // Up to 60 is shown as seconds with one decimal, so 45 shows as 45.0s; longer
                // spans use the day-hour-minute-second format.
                if (firstAmount <= 60)
                {
                    textToDisplay = firstAmount.ToString("F1") + "s";
                }
                else
                {
                    textToDisplay = DisplayConversions.FormatTime_D_H_M_S((float)firstAmount, 2);
                }
                break;
            case UpgradeDisplayType.xMultiplier:
                // Decimals shrink as the multiplier grows: 1 shows 1x, 150 shows 150x with none,
                // 12.34 gets one decimal and 2.5 gets two.
                if (firstAmount == 1)
                {
                    textToDisplay = "1x";
                }
                else if (firstAmount >= 100)
                {
                    textToDisplay = firstAmount.ToString("n0") + "x";
                }
                else if (firstAmount >= 10)
                {
                    textToDisplay = firstAmount.ToString("n1") + "x";
                }
                else
                {
                    textToDisplay = firstAmount.ToString("n2") + "x";
                }
                break;
        }
        if (withUpgrade)
        {
            // The next value uses the same formatting rules. Display types with no case here use
            // FormatImprovementPercentage.
            secondAmount = upgrade.GetNextLevelEffectAmout(data);
            switch (data.upgradeDisplayType)
            {
                case UpgradeDisplayType.unknown:
                    textToDisplay += arrow + "?????" + closeColor;
                    break;
                case UpgradeDisplayType.flat:
                    textToDisplay += arrow + secondAmount.ToString("n0") + closeColor;
                    break;
                case UpgradeDisplayType.flatDecimal1:
                    textToDisplay += arrow + secondAmount.ToString("n1") + closeColor;
                    break;
                case UpgradeDisplayType.flatDecimal2:
                    textToDisplay += arrow + secondAmount.ToString("n2") + closeColor;
                    break;
                case UpgradeDisplayType.percent:
                    textToDisplay += arrow + DisplayConversions.Percentage(secondAmount - 1, 1) + closeColor;
                    break;
                case UpgradeDisplayType.percentChance:
                    textToDisplay += arrow + DisplayConversions.Percentage(secondAmount, 1) + closeColor;
                    break;
                case UpgradeDisplayType.reduxPercent:
                    textToDisplay += arrow + DisplayConversions.Percentage((1d / secondAmount), 1) + closeColor;
                    break;
                case UpgradeDisplayType.time:
                    if (secondAmount <= 60)
                    {
                        textToDisplay += arrow + secondAmount.ToString("F1") + closeColor;
                    } else
                    {
                        textToDisplay += arrow + DisplayConversions.FormatTime_D_H_M_S((float)secondAmount, 2) + closeColor;
                    }
                    break;
                case UpgradeDisplayType.xMultiplier:
                    string xCorrection;
                    if (secondAmount == 1)
                    {
                        xCorrection = "1x";
                    }
                    else if (secondAmount >= 100)
                    {
                        xCorrection = secondAmount.ToString("n0") + "x";
                    }
                    else if (secondAmount >= 10)
                    {
                        xCorrection = secondAmount.ToString("n1") + "x";
                    }
                    else
                    {
                        xCorrection = secondAmount.ToString("n2") + "x";
                    }
                    textToDisplay += arrow + xCorrection + closeColor;
                    break;
                default:
                    textToDisplay += arrow + DisplayConversions.FormatImprovementPercentage(secondAmount) + closeColor;
                    break;
            }
        }
        return textToDisplay;
    }

    /// <summary>
    /// Finds the slot by building id. With no match Find returns null, and reading data then throws
    /// a NullReferenceException.
    /// </summary>
    public BuildingData GetBuildingData(int id)
    {
        return buildingSlots.Find(slot => slot.buildingId == id).data;
    }

    /// <summary>
    /// Returns null when no slot has this id; the callers in this class use the result without a
    /// check.
    /// </summary>
    public BuildingSlot GetBuildingSlot(int buildingID)
    {
        return buildingSlots.Find(slot => slot.buildingId == buildingID);
    }

    /// <summary>
    /// Counts buildings whose upgrade 5 is exactly at level 5; buildings without upgrade 5 are
    /// skipped.
    /// </summary>
    public int GetNumberOf5StarBuildings()
    {
        int num = 0;
        foreach (Building b in GM.player.fortress.buildings)
        {
            if (b.GetBuildingUpgrade(5) != null)
            {
                if (b.GetBuildingUpgrade(5).level == 5)
                {
                    num++;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Picks evenly among buildings with an active upgrade. Random.Range with ints excludes the
    /// upper bound, so indices 0 to count - 1 can be drawn. Returns null when nothing is building.
    /// </summary>
    public Building GetRandomUpgradingBuilding()
    {
        List<Building> upgradingBuildings = new List<Building>();
        foreach (Building b in GM.player.fortress.buildings)
        {
            if (b.currentlyUpgrading >= 0)
            {
                upgradingBuildings.Add(b);
            }
        }

        int upgradingBuildingCount = upgradingBuildings.Count;
        if (upgradingBuildingCount > 0)
        {
            return upgradingBuildings[Random.Range(0, upgradingBuildingCount)];
        }
        return null;
    }

    /// <summary>
    /// Workers assigned to the fortress feature plus the workers assigned to each building.
    /// </summary>
    public int GetTotalFortressWorkers()
    {
        int total = fortressFeature.assignedWorkers;
        foreach (Building b in GM.player.fortress.buildings)
        {
            total += b.workersAssigned;
        }
        return total;
    }

    /// <summary>
    /// Shows the go-to button with a label for ids that have a destination and hides it for all
    /// others; GoToFeatureButtonPressed handles the same ids.
    /// </summary>
    public void GoToFeatureButtonFormatting()
    {
        switch (selectedBuilding.id)
        {
            case 13:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Enter Tavern";
                break;
            case 15:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Portal Room";
                break;
            case 20:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Blacksmith";
                break;
            case 25:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Check Artifacts";
                break;
            case 30:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "View Expeditions";
                break;
            case 35:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Enter Research Lab";
                break;
            case 40:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Check Blessings";
                break;
            case 45:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Library";
                break;
            case 48:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Garden";
                break;
            case 49:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Enter Doughjough";
                break;
            case 51:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Meander to Market";
                break;
            case 52:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Help Desk";
                break;
            case 67:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Descend into Den";
                break;
            case 71:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Remulletate Heroes";
                break;
            case 75:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Climb Mystic Tower";
                break;
            default:
                goToFeatureButton.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Switches to the tab for the selected building. Ids 46, 47 and 50, and any id not listed, do
    /// nothing.
    /// </summary>
    public void GoToFeatureButtonPressed()
    {
        switch (selectedBuilding.id)
        {
            case 13:
                GM.ChangeTabs(GM.tavernGroup);
                break;
            case 15:
                GM.ChangeTabs(GM.portalRoomGroup);
                break;
            case 20:
                GM.ChangeTabs(GM.blacksmithGroup);
                break;
            case 25:
                GM.ChangeTabs(GM.artifactsGroup);
                break;
            case 30:
                GM.ChangeTabs(GM.expeditionGroup);
                break;
            case 35:
                GM.ChangeTabs(GM.researchGroup);
                break;
            case 40:
                GM.ChangeTabs(GM.blessingsGroup);
                break;
            case 45:
                GM.ChangeTabs(GM.libraryGroup);
                break;
            case 46:
                break;
            case 47:
                break;
            case 48:
                GM.ChangeTabs(GM.gardenGroup);
                break;
            case 49:
                GM.ChangeTabs(GM.dojoGroup);
                break;
            case 50:
                break;
            case 51:
                GM.ChangeTabs(GM.marketplaceGroup);
                break;
            case 52:
                GM.ChangeTabs(GM.computingGroup);
                break;
            case 67:
                GM.ChangeTabs(GM.dungeonDiveGroup);
                break;
            case 71:
                GM.ChangeTabs(GM.heroesGroup);
                // Opens the heroes tab on its prestige view.
                GM.heroMgr.SwitchHeroDetailsPanel("prestige");
                break;
            case 75:
                GM.ChangeTabs(GM.towerGroup);
                break;
        }
    }

    /// <summary>
    /// Also clears foremanMgr.detailsShowing, which ShowFormanPanel sets.
    /// </summary>
    public void HideForemanPanel()
    {
        GM.TabSwitcher(foremenPanel, false, false);
        GM.foremanMgr.detailsShowing = false;
    }

    /// <summary>
    /// Resets currentSelectedUpgrade to -1 and pauses the construction animation. The selected
    /// building fields keep their values.
    /// </summary>
    public void HideManageBuildingPanel()
    {
        managePanelOpen = false;
        GM.TabSwitcher(manageBuildingPanel, false, false);
        underConstAnimation.Pause();
        currentSelectedUpgrade = -1;
    }

    public void HideResourceCapPanel()
    {
        GM.TabSwitcher(resourceCapPanel, false, false);
    }

    /// <summary>
    /// Restores the label that ShowUpgradePointPurchasePanel changed.
    /// </summary>
    public void HideUpgradePointBuyPanel()
    {
        GM.TabSwitcher(buyUpgradePointsPanel, false, false);
        fortressUpgradesLabel.text = "Fortress Upgrades";
    }

    public void LoadUpgradeNodes()
    {
        foreach (FeatureUpgradeNode node in featureUpgradeNodes)
        {
            node.LoadUpgrade();
        }
    }

    /// <summary>
    /// Spends the price for index which only when it can be paid, then refreshes the buy buttons
    /// and the point count; otherwise shows a rejection popup.
    /// </summary>
    public void PurchaseUpgradePoint(int which)
    {
        Resource upgCost = GM.player.fortress.GetUpgradePointCost(which);
        if (GM.player.CanAffordResource(upgCost))
        {
            GM.player.SpendResource(upgCost.type, upgCost.amount);
            GM.player.fortress.BuyUpgradePoint(which);
            GM.PopUpBox("Upgrade Point Acquired", "You bought a fortress upgrade point!  " + RandGen.GetCongrats(), 1, Feature.fortress, "Icons/UI/exclamation");

            UpdateUpgradePointPurchases();
            UpdateUpgradePoints();
        }
        else
        {
            GM.PopUpBox("You Can't Afford That!", RandGen.GetRejection(), 3, Feature.fortress, "Icons/UI/exclamation");
        }
    }

    public void RandomFortressName()
    {
        GM.player.fortress.fortressName = RandGen.GetRandomFortressName();
        fortressNameText.text = GM.player.fortress.fortressName;
    }

    /// <summary>
    /// Resets the grid upgrades and reloads every value they feed. overlayOpen is set to false
    /// before ToggleFeatureOverlay, so the toggle takes its opening branch and redraws the overlay,
    /// which stays open.
    /// </summary>
    public void ResetUpgradeGrid()
    {
        GM.player.fortress.ResetUpgrades();
        UpdateBonuses();
        UpdateBuildingSpace();
        GM.headerMgr.UpdateWorkerHeaderText();
        LoadUpgradeNodes();
        overlayOpen = false;
        ToggleFeatureOverlay();
        GM.PopUpMessage("Your Fortress upgrade grid has been reset!");
    }

    /// <summary>
    /// Sets every production slot of the selected building to the same tier, then recomputes its
    /// production and redraws the panel.
    /// </summary>
    public void SetAllProduction(int tier)
    {
        for (int i = 0; i < selectedBuilding.currentlyProducing.Count; i++)
        {
            selectedBuilding.currentlyProducing[i] = tier;
        }
        GetBuildingSlot(selectedBuilding.id).UpdateProductionValues();
        UpdateProductionPanel();
    }

    /// <summary>
    /// Strings other than the four listed keep the per-second setting.
    /// </summary>
    public void SetProductionDisplay(string setting)
    {
        TimePerSettings tSetting = TimePerSettings.perSecond;
        switch (setting)
        {
            case "second":
                tSetting = TimePerSettings.perSecond;
                break;
            case "minute":
                tSetting = TimePerSettings.perMinute;
                break;
            case "hour":
                tSetting = TimePerSettings.perHour;
                break;
            case "day":
                tSetting = TimePerSettings.perDay;
                break;
        }

        GM.player.fortress.SetTimePerSetting(tSetting);
        UpdateProductionDisplayColors();

        foreach (BuildingSlot slot in buildingSlots)
        {
            slot.UpdateProductionDisplayNumbers();
        }
    }

    /// <summary>
    /// Disables the button for the active time unit and enables the others, so the current unit
    /// cannot be clicked again.
    /// </summary>
    public void UpdateProductionDisplayColors()
    {
        if (GM.player.fortress.timerPerSetting == TimePerSettings.perSecond)
        {
            perSecond.interactable = false;
        }
        else
        {
            perSecond.interactable = true;
        }

        if (GM.player.fortress.timerPerSetting == TimePerSettings.perMinute)
        {
            perMinute.interactable = false;
        }
        else
        {
            perMinute.interactable = true;
        }

        if (GM.player.fortress.timerPerSetting == TimePerSettings.perHour)
        {
            perHour.interactable = false;
        }
        else
        {
            perHour.interactable = true;
        }

        if (GM.player.fortress.timerPerSetting == TimePerSettings.perDay)
        {
            perDay.interactable = false;
        }
        else
        {
            perDay.interactable = true;
        }
    }

    /// <summary>
    /// Refuses while a map is active; otherwise opens the map tab on the tunnel view.
    /// </summary>
    public void ShowClearTunnelsWindow()
    {
        if (GM.adventureMgr.InMap())
        {
            GM.PopUpBox("Cannot Start a Tunnel", "You can't start clearing tunnels while already in a map.  Exit the current map then click the tunnels button at the bottom of the map selection window", 3, Feature.adventure, "Icons/UI/exclamation");
            return;
        }

        GM.ChangeTabs(GM.mapGroup);
        GM.adventureMgr.SetWindowDisplay();
        GM.mapSelectionMgr.SwitchToTunnels();
    }

    /// <summary>
    /// Shows one image per resource tier 0 to 5 for a basic type. Tiers never gained are hidden,
    /// and the others are labeled with the tier's first global modifier as a multiplier.
    /// </summary>
    public void ShowFeatureResourceBox(ResourceBasicType basicType, Image[] imageBoxes)
    {
        for (int i = 0; i < 6; i++)
        {
            ResourceType resType = CustomFunx.GetResourceTypeTier(basicType, i);
            // mullets5 and mullets6 are skipped here, and for mullets, images 4 and 5 are hidden
            // after the loop.
            if (resType == ResourceType.mullets5 || resType == ResourceType.mullets6)
            {
                continue;
            }
            if (GM.player.GetResource(resType).GetGainedAllTime() <= 0)
            {
                imageBoxes[i].gameObject.SetActive(false);
            }
            else
            {
                imageBoxes[i].gameObject.SetActive(true);
                imageBoxes[i].GetComponentInChildren<TMP_Text>().text = DisplayConversions.Xmult(GM.GetGlobalModValue(CustomFunx.GetResourceGlobalMods(resType)[0]), 2);
            }
        }

        if (basicType == ResourceBasicType.mullets)
        {
            imageBoxes[4].gameObject.SetActive(false);
            imageBoxes[5].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the foreman details, first switching to the fortress tab if another tab is showing,
    /// and clears alert 1.
    /// </summary>
    public void ShowFormanPanel(int foremanId)
    {
        Hint h = GM.player.GetHint(10);
        if (!h.completed)
        {
            GM.GenHintBox(ArrowDir.right, -222, 141, "Here are this foreman's stats.  Hover over the info icon to learn more about what they mean.", "Look\nHere", 60);
            h.CompleteHint();
        }
        if (GM.currentTab != GM.fortressGroup)
            GM.ChangeTabs(GM.fortressGroup);
        GM.TabSwitcher(foremenPanel, true, false);
        GM.foremanMgr.ShowForemanDetails(foremanId);
        GM.foremanMgr.detailsShowing = true;
        GM.fortressMgr.fortressFeature.ClearAlert(1);
    }

    /// <summary>
    /// Opens the management panel for one building and sets the selected slot, building and data
    /// that every other panel method reads. An unbuilt building shows placeholder effects and, if
    /// it is not already building, its construction cost. A built building shows its effects and
    /// upgrade boxes with nothing selected.
    /// </summary>
    public void ShowManageBuildingPanel(Building building, BuildingSlot slot, bool overrideForeman = false)
    {
        Sprite questionMark = Resources.Load<Sprite>("Icons/UI/questionMark");
        Foreman foreman;

        managePanelOpen = true;

        Hint h = GM.player.GetHint(2);
        if (!h.completed)
        {
            GM.GenHintBox(ArrowDir.down, -350, 223, "Once it is built, this box will show you what a building does", "Look\nHere", 24);
            h.CompleteHint();
        }

        GM.TabSwitcher(manageBuildingPanel, true, false);
        // Unless overrideForeman is set, a busy selected foreman is swapped for an idle one when
        // foremanMgr has one. Otherwise the busy foreman stays, and a build would go to its queue.
        if (selectedForeman.foremanMode != ForemanMode.Training && !overrideForeman)
        {
            foreman = GM.foremanMgr.GetIdleForeman();
            if (foreman != null)
            {
                selectedForeman = foreman;
                constrForemanImage.sprite = Resources.Load<Sprite>("Icons/Foremen/foreman" + selectedForeman.id);
                GM.tooltipPopup.tooltips[constrForemanImage.name] = "Build this with " + selectedForeman.GetData().name + "\n\nClick this image to change which foreman to build this with";
            }
        }

        selectedBuildingSlot = slot;
        selectedBuilding = building;
        selectedBuildingData = GetBuildingData(building.id);

        buildingDetailsName.text = selectedBuildingData.buildingName;
        buildingDetailsDesc.text = selectedBuildingData.buildingDesc;

        buildingBackgroundImage.sprite = Resources.Load<Sprite>("Icons/buildings/" + building.id);

        // A foreman image appears when this building is already waiting in a queue.
        int queuedForemanId = AlreadyInQueue(selectedBuilding.id);
        if (queuedForemanId >= 0)
        {
            queuedBuildForemanImage.gameObject.SetActive(true);
            queuedBuildForemanImage.sprite = Resources.Load<Sprite>("Icons/Foremen/foreman" + queuedForemanId);
        }
        else
        {
            queuedBuildForemanImage.gameObject.SetActive(false);
        }

        UpdateProductionPanel();

        if (selectedBuilding.buildTimeToGo > 0)
        {
            UpdateConstructionBar();
        }

        if (selectedBuilding.level < 1)
        {
            buildingLevelText.text = "0";
            buildingBackgroundImage.color = new Color(.15f, .15f, .15f, 1);

            goToFeatureButton.gameObject.SetActive(false);

            BuildingWorkerInfoBox.gameObject.SetActive(false);
            statusMessageText.gameObject.SetActive(false);

            // Up to five effect boxes show question marks, one per upgrade the building defines.
            for (int i = 0; i < selectedBuildingData.buildingUpgradeData.Count; i++)
            {
                if (i >= 5)
                {
                    break;
                }
                CustomFunx.ShowObject(upgradeEffectImage[i].gameObject);
                upgradeEffectImage[i].color = Color.white;
                upgradeEffectImage[i].sprite = questionMark;
                upgradeEffectText[i].text = "???";
                GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "Construct the building to discover this";
            }

            // Hides boxes from index 4 down to the number of definitions, so with 3 definitions
            // boxes 4 and 3 are hidden. This matches what UpdateLeftSideManageBuildingPanel shows
            // for an unbuilt building.
            for (int i = 4; i >= selectedBuildingData.buildingUpgradeData.Count; i--)
            {
                CustomFunx.HideObject(upgradeEffectImage[i].gameObject);
                upgradeEffectText[i].text = "";
                GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "";
            }

            if (selectedBuildingData.buildingType == BuildingType.Producer)//hides 3rd and 4th box for producers
            {
                upgradeEffectImage[2].color = Color.clear;
                upgradeEffectText[2].text = "Produceable resources";
                upgradeEffectImage[3].color = Color.clear;
                upgradeEffectText[3].text = "";
            }

            producerIconBox.gameObject.SetActive(false);
            upgradeButtonBox.SetActive(false);
            if (selectedBuilding.currentlyUpgrading < 0)
            {
                // An unbuilt building's only action is upgrade 5 at level 1, its initial
                // construction, and the time shown uses the new-build speed mode.
                selectedUpgradeCost = selectedBuildingData.GetUpgradeCost(5, 1);

                selectedBuildingUpgrade = selectedBuilding.GetBuildingUpgrade(5);
                selectedBuildingUpgradeData = selectedBuildingData.GetBuildingUpgradeData(5);
                GM.TabSwitcher(upgradeResourcesPanel, true, true);
                constructionTextLabel.SetActive(true);

                UpdateConstructionButton();
                timeToCompleteText.gameObject.SetActive(true);
                timeToCompleteText.text = DisplayConversions.FormatTime_D_H_M_S(selectedUpgradeCost.timeToComplete / (float)GetConstructionSpeedBonus(selectedForeman, 0, true), 2);

                statusMessageText.gameObject.SetActive(false);
            }
        }
        else
        {
            buildingLevelText.text = selectedBuilding.BuildingLevel().ToString();
            buildingBackgroundImage.color = new Color(.7f, .7f, .7f, 1);

            GoToFeatureButtonFormatting();

            if (selectedBuildingData.buildingType == BuildingType.Producer)
            {
                statusMessageText.gameObject.SetActive(true);
                statusMessageText.GetComponent<TextMeshProUGUI>().text = "Note: This building will only produce at 50% while under construction";
                BuildingWorkerInfoBox.gameObject.SetActive(true);
                buildingWorkerText.text = building.workersAssigned.ToString("n0");
            }
            else
            {
                statusMessageText.gameObject.SetActive(false);
                BuildingWorkerInfoBox.gameObject.SetActive(false);
            }
            upgradeButtonBox.SetActive(true);
            constructionTextLabel.SetActive(false);
            timeToCompleteText.gameObject.SetActive(false);
            upgradeButton.gameObject.SetActive(false);
            upgradeNameText.text = "";
            upgradeDescText.text = "";
            if (selectedBuildingData.buildingType == BuildingType.Producer)
            {
                // 19 is past every upgrade index, so nothing is marked as selected. It also leaves
                // currentSelectedUpgrade at a value that ChangeSelectedForeman does not refresh.
                UpdateLeftSideManageBuildingPanel(false, 19);
            }
            else
            {
                UpdateLeftSideManageBuildingPanel(false, 19);
            }
            GM.TabSwitcher(upgradeResourcesPanel, false, true);
        }

        // Runs for both branches. A building that is building shows its progress; any other shows
        // the upgrade boxes with none chosen.
        UpdateRightSideManageBuildingPanel(false, 19);
        GM.TabSwitcher(maxLevelLabel.GetComponent<CanvasGroup>(), false, true);
    }

    /// <summary>
    /// Refreshes caps through GM, then writes each tier's cap for each basic type, in list order,
    /// into the matching text array. A label turns orange once the amount has reached the cap.
    /// </summary>
    public void ShowResourceCapPanel()
    {
        GM.TabSwitcher(resourceCapPanel, true, false);
        GM.UpdateResourceCaps();

        List<ResourceType> rList = CustomFunx.GetResourceTypeList(ResourceBasicType.mullets);
        int num = 0;
        Resource rTemp;
        foreach (ResourceType rT in rList)
        {
            // The two top mullet tiers show N/A and keep whatever color they had.
            if (rT == ResourceType.mullets5 || rT == ResourceType.mullets6)
            {
                mulletCapText[num].text = "N/A";
            }
            else
            {
                rTemp = GM.player.GetResource(rT);
                mulletCapText[num].text = DisplayConversions.Display_KMBT(rTemp.GetCap(GM.resourceCap));
                if (rTemp.amount >= rTemp.cap)
                {
                    mulletCapText[num].color = Color.orange;
                }
                else
                {
                    mulletCapText[num].color = Color.white;
                }
            }
            num++;
        }

        num = 0;
        rList = CustomFunx.GetResourceTypeList(ResourceBasicType.wood);
        foreach (ResourceType rT in rList)
        {
            rTemp = GM.player.GetResource(rT);
            woodCapText[num].text = DisplayConversions.Display_KMBT(rTemp.GetCap(GM.resourceCap));
            if (rTemp.amount >= rTemp.cap)
            {
                woodCapText[num].color = Color.orange;
            }
            else
            {
                woodCapText[num].color = Color.white;
            }
            num++;
        }

        num = 0;
        rList = CustomFunx.GetResourceTypeList(ResourceBasicType.ore);
        foreach (ResourceType rT in rList)
        {
            rTemp = GM.player.GetResource(rT);
            oreCapText[num].text = DisplayConversions.Display_KMBT(rTemp.GetCap(GM.resourceCap));
            if (rTemp.amount >= rTemp.cap)
            {
                oreCapText[num].color = Color.orange;
            }
            else
            {
                oreCapText[num].color = Color.white;
            }
            num++;
        }
        num = 0;
        rList = CustomFunx.GetResourceTypeList(ResourceBasicType.ooze);
        foreach (ResourceType rT in rList)
        {
            rTemp = GM.player.GetResource(rT);
            oozeCapText[num].text = DisplayConversions.Display_KMBT(rTemp.GetCap(GM.resourceCap));
            if (rTemp.amount >= rTemp.cap)
            {
                oozeCapText[num].color = Color.orange;
            }
            else
            {
                oozeCapText[num].color = Color.white;
            }
            num++;
        }
        num = 0;
        rList = CustomFunx.GetResourceTypeList(ResourceBasicType.gems);
        foreach (ResourceType rT in rList)
        {
            rTemp = GM.player.GetResource(rT);
            gemsCapText[num].text = DisplayConversions.Display_KMBT(rTemp.GetCap(GM.resourceCap));
            if (rTemp.amount >= rTemp.cap)
            {
                gemsCapText[num].color = Color.orange;
            }
            else
            {
                gemsCapText[num].color = Color.white;
            }
            num++;
        }
        num = 0;
        rList = CustomFunx.GetResourceTypeList(ResourceBasicType.runestones);
        foreach (ResourceType rT in rList)
        {
            rTemp = GM.player.GetResource(rT);
            runestoneCapText[num].text = DisplayConversions.Display_KMBT(rTemp.GetCap(GM.resourceCap));
            if (rTemp.amount >= rTemp.cap)
            {
                runestoneCapText[num].color = Color.orange;
            }
            else
            {
                runestoneCapText[num].color = Color.white;
            }
            num++;
        }
        num = 0;
        rList = CustomFunx.GetResourceTypeList(ResourceBasicType.blueprints);
        foreach (ResourceType rT in rList)
        {
            rTemp = GM.player.GetResource(rT);
            printsCapText[num].text = DisplayConversions.Display_KMBT(rTemp.GetCap(GM.resourceCap));
            if (rTemp.amount >= rTemp.cap)
            {
                printsCapText[num].color = Color.orange;
            }
            else
            {
                printsCapText[num].color = Color.white;
            }
            num++;
        }
        num = 0;
        rList = CustomFunx.GetResourceTypeList(ResourceBasicType.turds);
        foreach (ResourceType rT in rList)
        {
            rTemp = GM.player.GetResource(rT);
            turdsCapText[num].text = DisplayConversions.Display_KMBT(rTemp.GetCap(GM.resourceCap));
            if (rTemp.amount >= rTemp.cap)
            {
                turdsCapText[num].color = Color.orange;
            }
            else
            {
                turdsCapText[num].color = Color.white;
            }
            num++;
        }
    }

    /// <summary>
    /// Shows the node's image, name and description and holds the node until ConfirmAction or
    /// CancelAction runs.
    /// </summary>
    public void ShowUpgradeConfirmationBox(FeatureUpgradeNode node)
    {
        GM.TabSwitcher(confirmationPanel, true, false);
        selectedUpgNode = node;
        confirmationImage.sprite = node.upgradeImage.sprite;
        confirmationText.text = "Confirm upgrading\n\n<smallcaps>" + node.data.name + "</smallcaps>\n(" + node.data.desc + ")?";
    }

    public void ShowUpgradePointPurchasePanel()
    {
        GM.TabSwitcher(buyUpgradePointsPanel, true, false);
        fortressUpgradesLabel.text = "Buy Upgrade Points";
        UpdateUpgradePointPurchases();
    }

    /// <summary>
    /// Takes the selected cost from the player, using the same efficiency choice as
    /// DisplayResourceCostBoxes: new build, renovation (upgrade 5) or upgrade, times foreman
    /// upgrade 1.
    /// </summary>
    public void SpendResourcesAndItemsOnBuilding()
    {
        double concurrentBonus;
        if (selectedBuilding.level <= 0)
        {
            concurrentBonus = newBuildEffBonus;

        }
        else if (selectedBuildingUpgrade.upgradeID == 5)
        {
            concurrentBonus = renovateBuildEffBonus;
        }
        else
        {
            concurrentBonus = upgradeBuildEffBonus;
        }

        concurrentBonus *= selectedForeman.GetUpgradeValue(1);

        foreach (ResourceCost rCost in selectedUpgradeCost.resourceCost)
        {
            // Particles in a cost are never spent here. Every other resource is divided by the
            // type-adjusted efficiency, with a minimum of 1.
            if (rCost.type != ResourceType.particles)
            {
                double temp = rCost.amount / CustomFunx.ResourceCostReductionByType(concurrentBonus, rCost.type );
                if (temp < 1)
                {
                    temp = 1;
                }
                GM.player.SpendResource(rCost.type, temp);
            }
        }
        foreach (Item item in selectedUpgradeCost.itemCost)
        {
            // Item counts are divided by efficiency and rounded up, with a minimum of 1, the same
            // count the cost box displayed.
            int temp = System.Convert.ToInt32(System.Math.Ceiling(item.quantity / concurrentBonus));

            if (temp < 1)
            {
                temp = 1;
            }

            // Equipment is taken as one piece matched by id and rarity; consumables and materials
            // are destroyed in the computed count.
            if (item.GetData().type == ItemType.equipment)
            {
                Equipment tempEquip = GM.inventoryMgr.GetEquipmentFromInventory(item.id, item.ConvertToEquipment().rarity);
                GM.player.inv.equipment.Remove(tempEquip);
            }
            else if (item.GetData().type == ItemType.consumable)
            {
                GM.inventoryMgr.DestroyConsumable(item.id, temp, Feature.fortress);
            }
            else
            {
                GM.inventoryMgr.DestroyMaterial(item.id, temp, Feature.fortress);
            }
        }
    }

    /// <summary>
    /// Starts the foreman's next queued build and applies leftover progress to it, returning what
    /// remains so the caller can carry it on. Returns 0 when queued builds are locked or the queue
    /// is empty.
    /// </summary>
    public float StartConstructionFromQueue(Foreman foreman, float excessProgress)
    {
        if (!GM.player.IsUnlocked(Unlocks.queuedBuilds))
            return 0;
        if (foreman.queuedBuilds.Count == 0)
            return 0;
        QueuedBuild queued = foreman.StartBuildingFromQueue();

        BuildingSlot slot = GetBuildingSlot(queued.buildingID);
        BuildingUpgrade upgrade = slot.building.GetBuildingUpgrade(queued.upgradeID);
        BuildingUpgradeData data = slot.data.GetBuildingUpgradeData(queued.upgradeID);
            
        foreman.StartBuilding(slot.building.id);
        slot.building.StartConstruction(foreman, slot, data, upgrade);
        slot.SetAsUnderConstruction();
        // Leftover progress of 1 or less is not applied.
        if (excessProgress > 1)
        {
            // Remaining time at the current speed. Example: 10 leftover with 4 remaining finishes
            // 4 and returns 6; 10 leftover with 20 remaining applies all 10 and returns 0.
            float currBuildTime = slot.building.buildTimeToGo / slot.UpdateBuildingSpeed();
            if (currBuildTime > excessProgress)
            {
                slot.MakeBuildingConstructionProgress(excessProgress);
                excessProgress = 0;
            }
            else
            {
                slot.MakeBuildingConstructionProgress(currBuildTime);
                excessProgress -= currBuildTime;
            }
        }
        // The start popup appears only when less than 1 is left over after applying progress.
        if (excessProgress < 1)
        {
            GM.PopUpBox("Construction Commenced", foreman.GetData().name + " has started construction on " + slot.data.buildingName + " from their queue", 1, Feature.fortress, "Icons/UI/exclamation");
        }
        UpdateBuildCrews();
        return excessProgress;
    }

    /// <summary>
    /// Pays the supercharge cost in mullets6 and reopens the panel, which then shows the
    /// supercharged label instead of the button. Does nothing when the cost cannot be paid.
    /// </summary>
    public void SuperChargeConstruction()
    {
        double cost = selectedBuilding.CalculateSuperchargeCost();
        if (!GM.player.CanAffordResource(new Resource(ResourceType.mullets6, cost)))
            return;
        GM.player.SpendResource(ResourceType.mullets6, cost);
        selectedBuilding.SuperchargeConstruction();
        superchargeAnimation.gameObject.SetActive(true);
        superchargeAnimation.Restart();
        ShowManageBuildingPanel(selectedBuilding, selectedBuildingSlot);
    }

    /// <summary>
    /// Shows the production, feature or utility page, disabling its button and re-enabling the
    /// previous page's button.
    /// </summary>
    public void SwapBuildingPage(string which)
    {
        CanvasGroup tabToSwitchTo = null;

        switch (which)
        {
            case "production":
                tabToSwitchTo = productionPanel;
                productionButton.interactable = false;
                break;
            case "feature":
                tabToSwitchTo = featurePanel;
                featureButton.interactable = false;
                break;
            case "utility":
                tabToSwitchTo = utilityPanel;
                utilityButton.interactable = false;
                break;
        }
        // The new button is disabled before this check, so choosing the current page again leaves
        // its button disabled.
        if (currentPanel == tabToSwitchTo)
        {
            return;
        }

        GM.TabSwitcher(currentPanel, false, false);
        if (currentPanel == productionPanel)
        {
            productionButton.interactable = true;
        }
        else if (currentPanel == utilityPanel)
        {
            utilityButton.interactable = true;
        }
        else if (currentPanel == featurePanel)
        {
            featureButton.interactable = true;
        }

        GM.TabSwitcher(tabToSwitchTo, true, false);
        Hint h = GM.player.GetHint(222);
        if (!h.completed && tabToSwitchTo == utilityPanel)
        {
            GM.GenHintBox(ArrowDir.left, -180, 160, "Now click the Tavern to bring up its manage building panel so you can start building it", "");
            h.CompleteHint();
        }

        currentPanel = tabToSwitchTo;
    }

    public void ToggleConfirmUpgrades()
    {
        GM.player.fortress.confirmUpgrades = !GM.player.fortress.confirmUpgrades;
        UpdateToggles();
    }

    /// <summary>
    /// Opening fills in party counts and effects and refreshes bonuses, points, the timer and
    /// toggles. Closing also closes the buy-points panel. overlayOpen flips after either branch.
    /// </summary>
    public void ToggleFeatureOverlay()
    {
        if (overlayOpen)
        {
            
            GM.TabSwitcher(featureOverlayPanel, false, false);
            HideUpgradePointBuyPanel();
        }
        else
        {
            GM.TabSwitcher(featureOverlayPanel, true, false);
            buildingHeroesText.text = buildParty.heroes.Count.ToString();
            buildingHeroesBonusText.text = DisplayConversions.Xmult(buildParty.CalculatePartyEffect(GM), 2);
            gatheringHeroesText.text = gatherParty.heroes.Count.ToString();
            gatheringHeroesBonusText.text = DisplayConversions.Xmult(gatherParty.CalculatePartyEffect(GM), 2);
            UpdateBonuses();
            UpdateOverlayBonuses();
            UpdateUpgradePoints();
            UpdateGridTimer();
            UpdateToggles();
        }
        overlayOpen = !overlayOpen;
    }

    /// <summary>
    /// Swaps between the fortress and production bonus boxes and relabels the swap button.
    /// </summary>
    public void ToggleOverlayBonuses()
    {
        if (viewingFortBonuses)
        {
            productionBonusesBox.gameObject.SetActive(true);
            fortressBonusesBox.gameObject.SetActive(false);
            swapButtonText.text = "View Fortress Bonuses";
        }
        else
        {
            productionBonusesBox.gameObject.SetActive(false);
            fortressBonusesBox.gameObject.SetActive(true);
            swapButtonText.text = "View Production Bonuses";
        }
        viewingFortBonuses = !viewingFortBonuses;
    }
    /// <summary>
    /// Counts buildings above level 0, so unbuilt buildings (0) and locked ones (below 0) are left
    /// out.
    /// </summary>
    public int TotalBuildingBuilt()
    {
        int num = 0;
        foreach (Building b in GM.player.fortress.buildings)
        {
            if (b.level > 0)
            {
                num++;
            }
        }
        return num;
    }
    /// <summary>
    /// Recomputes production only for producer slots that have data.
    /// </summary>
    public void UpdateAllProduction()
    {
        foreach (BuildingSlot slot in buildingSlots)
        {
            if (slot.data != null)
            {
                if (slot.data.buildingType == BuildingType.Producer)
                {
                    slot.UpdateProductionValues();
                }
            }
        }
    }

    /// <summary>
    /// Recomputes every fortress multiplier from global modifiers, grid upgrades and hero talents,
    /// then refreshes producer slots. The second Softcap argument matches the value above which
    /// UpdateOverlayBonuses shows that bonus in green.
    /// </summary>
    public void UpdateBonuses()
    {
        // UpdateBuildingSpace runs first, so every bonus refresh also updates space and its alert.
        UpdateBuildingSpace();

        workerEffectiveness = CustomFunx.Softcap(GM.GetGlobalModValue(GlobalModTypes.workerEffectiveness), 2, .69);

        GM.foremanMgr.foremanTraingSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.foremanLearnSpeed);
        //BUILD BONUSES

        double buildEffEffeciency = GM.GetGlobalModValue(GlobalModTypes.buildEfficiency);
        // Grid upgrades 101, 103 and 104 scale efficiency for new builds, renovations and
        // upgrades; 201, 203 and 204 scale speed in the same way.
        double buildEffUpgrade = GM.player.fortress.GetFeatureUpgradeValue(104);
        double buildEffRenovate = GM.player.fortress.GetFeatureUpgradeValue(103);
        double buildEffNew = GM.player.fortress.GetFeatureUpgradeValue(101);

        newBuildEffBonus = CustomFunx.Softcap(buildEffEffeciency * buildEffNew, 3, .75f);
        renovateBuildEffBonus = CustomFunx.Softcap(buildEffEffeciency * buildEffRenovate, 3, .75f);
        upgradeBuildEffBonus = CustomFunx.Softcap(buildEffEffeciency * buildEffUpgrade, 3, .75f);
        // Talent 3011 from the build party and from all heroes is combined additively: the
        // all-heroes roll-up adds only its part above 1. Example: 1.2 and 1.1 give 1.3.
        double buildTalentBonus = GM.player.TalentBonusRollUp(GM, buildParty.heroes, 3011, 1);
        buildTalentBonus += GM.player.TalentBonusRollUp(GM, GM.player.heroes, 3011, 0) - 1;

        double buildSpeedUpgrade = GM.player.fortress.GetFeatureUpgradeValue(204);
        double buildSpeedRenovate = GM.player.fortress.GetFeatureUpgradeValue(203);
        double buildSpeedNew = GM.player.fortress.GetFeatureUpgradeValue(201);

        double buildingSpeedEff = (GM.GetGlobalModValue(GlobalModTypes.buildSpeed)) * buildTalentBonus;

        newBuildSpeedBonus = CustomFunx.Softcap(buildingSpeedEff * buildSpeedNew, 5, .75f);
        upgradeBuildSpeedBonus = CustomFunx.Softcap(buildingSpeedEff * buildSpeedUpgrade, 5, .75f);
        renovateBuildSpeedBonus = CustomFunx.Softcap(buildingSpeedEff * buildSpeedRenovate, 5, .75f);

        //GATHERING BONUSES
        double gatherTalentBonus = GM.player.TalentBonusRollUp(GM, gatherParty.heroes, 1011, 1);
        // Talent 1011 roll-ups are multiplied together, unlike the build talent.
        gatherTalentBonus *= GM.player.TalentBonusRollUp(GM, GM.player.heroes, 1011, 0);
        double passiveGatherBonus = 1;

        // Each hero with talent 1021 adds (bonus - 1) times its gather levels, so a bonus of 1.02
        // with 10 levels adds 0.2. Party members count here and again in the all-heroes loop, with
        // the other mode argument.
        foreach (Hero h in gatherParty.heroes)
        {
            if (h.GetTalent(1021).level > 0)
            {
                int gatherLevels = h.GetTotalActivityLevels(Activities.gather);
                passiveGatherBonus += (h.GetTalentBonus(GM, 1021, 1) - 1) * gatherLevels;
            }
        }

        foreach (Hero h in GM.player.heroes)
        {
            if (h.GetTalent(1021).level > 0)
            {
                int gatherLevels = h.GetTotalActivityLevels(Activities.gather);
                passiveGatherBonus += (h.GetTalentBonus(GM, 1021, 0) - 1) * gatherLevels;
            }
        }

        double basicGatherBonus = GM.GetGlobalModValue(GlobalModTypes.allFortressProduction) * passiveGatherBonus;

        // The product is soft capped at 2 before the passive roll-up multiplies it.
        globalGatherBonus = (CustomFunx.Softcap((float)basicGatherBonus * (float)gatherParty.CalculatePartyEffect(GM) * (float)gatherTalentBonus, 2, .69))
            * GM.player.PassiveBonusRollUp(GM.player.heroes, 4, 3);

        // Each hero of class 1 divides the part above 1 by its passive bonus. Example: upgrade 302
        // at 1 gives 2, and a passive bonus of 2 brings it to 1.5.
        double baseNerf = 2 / GM.player.fortress.GetFeatureUpgradeValue(302);
        foreach (Hero h in GM.player.heroes)
        {
            if (h.currentClassID == 1)
            {
                baseNerf = ((baseNerf - 1) / h.currentClassData.GetPassiveBonus(1, h.currentClass, h)) + 1;
            }
        }
        globalGatherConstructionNerf = baseNerf;
        // Producer slots recompute last, after every value above has been updated.
        UpdateAllProduction();
    }
    /// <summary>
    /// Recounts build efforts and the idle-foreman alert. Once queued builds are unlocked, it then
    /// marks each slot as queued, under construction or idle, and a queue entry takes priority.
    /// </summary>
    public void UpdateBuildCrews()
    {
        UpdateBuildEfforts();
        CheckAvailableForemanAlert();

        if (!GM.player.IsUnlocked(Unlocks.queuedBuilds))
            return;

        foreach (BuildingSlot slot in buildingSlots)
        {
            if (slot.building != null)
            {
                int queuedUpForeman = AlreadyInQueue(slot.buildingId);
                if (queuedUpForeman >= 0)
                {
                    slot.SetAsQueued(queuedUpForeman);
                }
                else if (slot.building.currentlyUpgrading >= 0)
                {
                    slot.SetAsUnderConstruction();
                }
                else
                {
                    slot.SetAsNotUnderConstruction();
                }
            }
        }
    }

    /// <summary>
    /// Counts buildings whose currentlyUpgrading is 0 or more; -1 means not upgrading.
    /// </summary>
    public void UpdateBuildEfforts()
    {
        currentBuildEfforts = 0;
        foreach (Building b in GM.player.fortress.buildings)
        {
            if (b.currentlyUpgrading >= 0)
            {
                currentBuildEfforts++;
            }
        }
    }

    /// <summary>
    /// For buildings 1 to 7, box i tells how building i unlocks the next one: reach level i + 1. A
    /// box is hidden when its building is missing or locked (level below 0).
    /// </summary>
    public void UpdateBuildingHintBoxes()
    {
        for (int i= 1; i < 8; i++)
        {
            Building b = GM.player.fortress.GetBuilding(i);
            if (b == null)
            {
                buildingHintBox[i].gameObject.SetActive(false);
            }
            else
            {
                if (b.level < 0)
                {
                    buildingHintBox[i].gameObject.SetActive(false);
                }
                else
                {
                    buildingHintBox[i].gameObject.SetActive(true);

                    int requirementLevel = b.id + 1;
                    
                    BuildingData d = GetBuildingData(b.id);

                    // The wording splits ids 1 to 4 from 5 to 7. In FinishConstruction, 1 to 4
                    // unlock the next slot and 6 and 7 unlock a research.
                    if (i <= 4)
                    {
                        buildingHintBoxText[i].text = "Reach level " + requirementLevel + " on " + d.buildingName + " to unlock this building";
                    }
                    else if (i >= 5 && i <= 7)
                    {
                        buildingHintBoxText[i].text = "Reach level " + requirementLevel + " on " + d.buildingName + " to unlock a project that will unlock this building";
                    }
                }
            }
        }
    }
    /// <summary>
    /// Passes the game-scaled elapsed time to every slot.
    /// </summary>
    public void UpdateBuildings(float duration)
    {
        foreach (BuildingSlot slot in buildingSlots)
        {
            slot.UpdateBuilding(duration);
        }
    }

    /// <summary>
    /// Recomputes the space left from the fortress maximum and the space used, then colors the
    /// label and sets or clears alert 2.
    /// </summary>
    public void UpdateBuildingSpace()
    {
        double spaceDenom = GM.player.fortress.CalculateMaxBuildingSpace(GM);
        fortressSpaceAvailable = spaceDenom - GM.player.fortress.fortressSpaceUsed;
        buildingSpaceText.text = fortressSpaceAvailable.ToString("n0");

        // Critical needs both under 1% of the maximum and under 12 left; very low needs under 5%
        // and under 36. Example: 9 of 1000 is red, 30 of 1000 is yellow, and 30 of 500 (6%) clears
        // the alert.
        if (fortressSpaceAvailable / spaceDenom < .01d && fortressSpaceAvailable < 12)
        {
            buildingSpaceText.text = "<color=red>" + buildingSpaceText.text + "</color>";
            fortressFeature.AddAlert(2, "Your building space is critically low!");
        }
        else if (fortressSpaceAvailable / spaceDenom < .05d && fortressSpaceAvailable < 36)
        {
            buildingSpaceText.text = "<color=yellow>" + buildingSpaceText.text + "</color>";
            fortressFeature.AddAlert(2, "Your building space is very low!");
        }
        else
        {
            fortressFeature.ClearAlert(2);
        }
    }

    /// <summary>
    /// The remaining time is buildTimeToGo divided by the matching speed bonus. The bar shows the
    /// fraction done, so buildTime 100 with 25 to go gives 0.75.
    /// </summary>
    public void UpdateConstructionBar()
    {
        double concurrentBonus;

        if (selectedBuilding.level <= 0)
        {
            concurrentBonus = newBuildSpeedBonus;
        }
        else if (selectedBuilding.currentlyUpgrading == 5)//upgrade ID 5     RENOVATE    
        {
            concurrentBonus = renovateBuildSpeedBonus;
        }
        else
        {
            concurrentBonus = upgradeBuildSpeedBonus;
        }

        underConstructionBarText.text = DisplayConversions.FormatTime_D_H_M_S(selectedBuilding.buildTimeToGo / (float)concurrentBonus, 2);
        underConstructionBar.value = (selectedBuilding.buildTime - selectedBuilding.buildTimeToGo) / selectedBuilding.buildTime;
    }

    /// <summary>
    /// Fills the cost and space boxes, then sets the build button. It is enabled to build now for a
    /// Training foreman with no failed check, and enabled to queue for a busy foreman with room
    /// when the building is not yet queued and costs and space fit. Otherwise it is disabled, with
    /// every failed reason as its tooltip.
    /// </summary>
    public void UpdateConstructionButton()
    {
        bool affordable = DisplayResourceCostBoxes(selectedUpgradeCost, selectedBuildingUpgrade);
        bool spaceAvailable = DisplaySpaceBox();

        if (selectedBuilding.currentlyUpgrading >= 0)//IF game returns construction in progress but we are in the construction panel, need force deactivation
        {
            if (selectedBuilding.level == 0)
            {
                GM.TabSwitcher(upgradeResourcesPanel, false, true);
            }
            statusMessageText.gameObject.SetActive(true);
            statusMessageText.GetComponent<TextMeshProUGUI>().text = "Currently Under Construction";
            upgradeButtonBox.SetActive(false);
        }

        // Each failed check adds its reason, and every reason after the first starts with Also.
        int failedChecks = 0;

        int inQueue = AlreadyInQueue(selectedBuilding.id);
        string description = "";

        UpdateBuildCrews();//why? not sure, but it fixes a strange issue when constructing entirely from the manage building panel and worked perfect previously when the workers were affraid

        if (selectedBuilding.currentlyUpgrading >= 0)
        {
            description = "This building is currently under construction!";
            failedChecks++;
        }
        if (!affordable)
        {
            if (failedChecks > 0)
            {
                description += "\nAlso, you lack resources!";
            }
            else
            {
                description = "You lack resources!";
            }
            failedChecks++;
        }
        if (selectedForeman.foremanMode != ForemanMode.Training && !selectedForeman.HasQueueAvailable(GM))
        {
            if (failedChecks > 0)
            {
                description += "\nAlso, this foreman's docket is full!";
            }
            else
            {
                description = "This foreman's docket is full!";
            }
            failedChecks++;
        }
        if (!spaceAvailable)
        {
            if (failedChecks > 0)
            {
                description += "\nAlso, you lack space to build that!";
            }
            else
            {
                description = "You lack space to build that!";
            }
            failedChecks++;
        }
        if (inQueue >= 0)
        {
            if (failedChecks > 0)
            {
                description += "\nAlso, this building already has an upgrade in a queue!";
            }
            else
            {
                description = "This building already has an upgrade in a queue!";
            }
            failedChecks++;
        }

        if (selectedBuilding.currentlyUpgrading >= 0)//if currently upgrading, do not display button at all
        {
            upgradeButton.gameObject.SetActive(false);
        }
        else
        {
            upgradeButton.gameObject.SetActive(true);
        }

        if (failedChecks == 0 && selectedForeman.foremanMode == ForemanMode.Training)
        {
            upgradeButton.interactable = true;
            upgradeButtonText.text = "Build with " + selectedForeman.GetData().name;
            GM.tooltipPopup.tooltips[upgradeButton.name] = "";
        }
        else if (selectedForeman.foremanMode != ForemanMode.Training && inQueue < 0 && affordable && spaceAvailable && selectedForeman.HasQueueAvailable(GM))
        {
            // This branch does not repeat the under-construction check, since the button is
            // already hidden in that case.
            upgradeButton.interactable = true;
            upgradeButtonText.text = "Add to " + selectedForeman.GetData().name + "'s Queue";
            GM.tooltipPopup.tooltips[upgradeButton.name] = "";
        }
        else
        {
            upgradeButtonText.text = "Can't Build!";
            upgradeButton.interactable = false;
            GM.tooltipPopup.tooltips[upgradeButton.name] = description;
        }
    }
    /// <summary>
    /// Reloads every foreman slot, passing fresh through to LoadForeman.
    /// </summary>
    public void UpdateForemanBox(bool fresh)
    {
        foreach (ForemanSlot slot in foremanSlot)
        {
            slot.LoadForeman(null, fresh);
        }
    }

    /// <summary>
    /// Shows Now and enables reset once the timer is at 0 or less; otherwise shows the remaining
    /// time with reset disabled.
    /// </summary>
    public void UpdateGridTimer()
    {
        if (GM.player.fortress.upgradeGridResetTimer <= 0)
        {
            gridResetTimeText.text = "Now";
            gridResetButton.interactable = true;
        }
        else
        {
            gridResetTimeText.text = DisplayConversions.FormatTime_D_H_M_S(GM.player.fortress.upgradeGridResetTimer, 2);
            gridResetButton.interactable = false;
        }
    }
    /// <summary>
    /// Writes the overlay bonus column one value per line in a fixed order, in green where the
    /// value is past the start of its soft cap. Building 500's production time, foreman training
    /// speed, the gathering bonus and total upgrade points follow, and then the per-tier resource
    /// boxes are refreshed.
    /// </summary>
    public void UpdateOverlayBonuses()
    {
        bool hintBool = false;

        fortressBonusText.text = "\n";

        if (newBuildSpeedBonus > 5)
        {
            hintBool = true;
            fortressBonusText.text += "<color=green>" + DisplayConversions.Xmult(newBuildSpeedBonus, 2) + "</color>\n";
        }
        else
        {
            fortressBonusText.text += DisplayConversions.Xmult(newBuildSpeedBonus, 2) + "\n";
        }

        if (renovateBuildSpeedBonus > 5)
        {
            hintBool = true;
            fortressBonusText.text += "<color=green>" + DisplayConversions.Xmult(renovateBuildSpeedBonus, 2) + "</color>\n";
        }
        else
        {
            fortressBonusText.text += DisplayConversions.Xmult(renovateBuildSpeedBonus, 2) + "\n";
        }

        if (upgradeBuildSpeedBonus > 5)
        {
            hintBool = true;
            fortressBonusText.text += "<color=green>" + DisplayConversions.Xmult(upgradeBuildSpeedBonus, 2) + "</color>\n\n";
        }
        else
        {
            fortressBonusText.text += DisplayConversions.Xmult(upgradeBuildSpeedBonus, 2) + "\n\n";
        }
        if (newBuildEffBonus > 3)
        {
            hintBool = true;
            fortressBonusText.text += "<color=green>" + DisplayConversions.Xmult(newBuildEffBonus, 2) + "</color>\n";
        }
        else
        {
            fortressBonusText.text += DisplayConversions.Xmult(newBuildEffBonus, 2) + "\n";
        }
        if (renovateBuildEffBonus > 3)
        {
            hintBool = true;
            fortressBonusText.text += "<color=green>" + DisplayConversions.Xmult(renovateBuildEffBonus, 2) + "</color>\n";
        }
        else
        {
            fortressBonusText.text += DisplayConversions.Xmult(renovateBuildEffBonus, 2) + "\n";
        }
        if (upgradeBuildEffBonus > 3)
        {
            hintBool = true;
            fortressBonusText.text += "<color=green>" + DisplayConversions.Xmult(upgradeBuildEffBonus, 2) + "</color>\n\n";
        }
        else
        {
            fortressBonusText.text += DisplayConversions.Xmult(upgradeBuildEffBonus, 2) + "\n\n";
        }
        if (workerEffectiveness > 2)
        {
            hintBool = true;
            fortressBonusText.text += "<color=green>" + DisplayConversions.Xmult(workerEffectiveness, 2) + "</color>\n";
        }
        else
        {
            fortressBonusText.text += DisplayConversions.Xmult(workerEffectiveness, 2) + "\n";
        }
        fortressBonusText.text += DisplayConversions.FormatTime_D_H_M_S(GM.player.fortress.GetBuilding(500).productionTime, 2) + "\n\n" + DisplayConversions.Xmult(GM.foremanMgr.foremanTraingSpeedBonus, 2) + "\n\n";
        if (globalGatherBonus > 2)
        {
            hintBool = true;
            fortressBonusText.text += "<color=green>" + DisplayConversions.Xmult(globalGatherBonus, 2) + "</color>\n";
        }
        else
        {
            fortressBonusText.text += DisplayConversions.Xmult(globalGatherBonus, 2) + "\n";
        }

        fortressBonusText.text += GM.player.fortress.GetTotalUpgPoints(GM).ToString();
        Hint h = GM.player.GetHint(9999);
        // The soft cap hint appears once, the first time any value shows in green.
        if (!h.completed & hintBool)
        {
            GM.GenHintBox(ArrowDir.right, 173, 171, "Note the green value(s) - this means the bonus is soft capped.  Further increases will be a little less potent..", "Look\nHere");
            h.CompleteHint();
        }
        ShowFeatureResourceBox(ResourceBasicType.mullets, mulletImages);
        ShowFeatureResourceBox(ResourceBasicType.ooze, oozeImages);
        ShowFeatureResourceBox(ResourceBasicType.wood, woodImages);
        ShowFeatureResourceBox(ResourceBasicType.ore, oreImages);
        ShowFeatureResourceBox(ResourceBasicType.gems, gemsImages);
        ShowFeatureResourceBox(ResourceBasicType.runestones, runestoneImages);
        ShowFeatureResourceBox(ResourceBasicType.blueprints, printsImages);
        ShowFeatureResourceBox(ResourceBasicType.turds, turdsImages);
    }

    /// <summary>
    /// Shown only for built producers. It loads each production row and shows one image and rate
    /// per gainPerSecond entry in the chosen time unit, hiding the remaining images.
    /// </summary>
    public void UpdateProductionPanel()
    {
        if (selectedBuildingData.buildingType == BuildingType.Producer && selectedBuilding.level >= 1)
        {
            prodManagementPanel.gameObject.SetActive(true);
            foreach (ResProdSlot slot in resProdSlots)
            {
                slot.LoadProduction(selectedBuilding, selectedBuildingData);
            }

            int num = 0;
            foreach (Resource res in selectedBuilding.gainPerSecond)
            {
                resDisplayImage[num].gameObject.SetActive(true);
                resDisplayImage[num].sprite = CustomFunx.GetResourceSprite(res.type);

                resDisplayText[num].text = DisplayConversions.Production(res.amount, GM.player.fortress.timerPerSetting);

                num++;
            }

            for (; num < resDisplayImage.Length; num++)
            {
                resDisplayImage[num].gameObject.SetActive(false);
            }
        }
        else
        {
            prodManagementPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the five effect boxes on the left for the selected building, previewing the next level
    /// of upgradeID in green when upgradeSelected is true, and stores upgradeID as
    /// currentSelectedUpgrade. An unbuilt building only shows placeholders and returns early.
    /// </summary>
    public void UpdateLeftSideManageBuildingPanel(bool upgradeSelected, int upgradeID)
    {
        currentSelectedUpgrade = upgradeID;
        //this is all of the upgrades that show up

        Sprite questionMark = Resources.Load<Sprite>("Icons/UI/questionMark");

        string arrow = " <color=green> >> ";
        string closeColor = "</color>";

        int i = 0;
        if (selectedBuilding.level <= 0)
        {
            for (; i < selectedBuildingData.buildingUpgradeData.Count; i++)
            {
                if (i >= 5)
                {
                    break;
                }
                CustomFunx.ShowObject(upgradeEffectImage[i].gameObject);
                upgradeEffectImage[i].color = Color.white;
                upgradeEffectImage[i].sprite = questionMark;
                upgradeEffectText[i].text = "???";
                GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "Construct the building to discover this";
            }

            for (; i < 5; i++)
            {
                CustomFunx.HideObject(upgradeEffectImage[i].gameObject);
                upgradeEffectText[i].text = "";
                GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "";
            }
            if (selectedBuildingData.buildingType == BuildingType.Producer)
            {
                upgradeEffectImage[2].color = Color.clear;
                upgradeEffectText[2].text = "Produceable resources";
                upgradeEffectImage[3].color = Color.clear;
                upgradeEffectText[3].text = "";
            }
            producerIconBox.gameObject.SetActive(false);

            return;
        }

        //THIS IS THE BIG BLOCK THAT HOLDS INFORMATION ABOUT UPGRADEABLE BUILDING STUFF


        if (selectedBuildingData.buildingType == BuildingType.Producer)
        {


            int upgradeAmount;

            for (int j = 0; j < 5; j++)
            {
                CustomFunx.ShowObject(upgradeEffectImage[j].gameObject);
            }


            // Box 0 shows output as upgrade 0's effect times upgrade 3's amount, and previewing
            // either upgrade replaces only its own factor. Example: 2 times 1.5 shows 3x.
            BuildingUpgrade producePerMinute = selectedBuilding.GetBuildingUpgrade(0);
            BuildingUpgrade workSpeed = selectedBuilding.GetBuildingUpgrade(3);

            BuildingUpgradeData producePerMinuteData = selectedBuildingData.GetBuildingUpgradeData(0);
            BuildingUpgradeData workSpeedData = selectedBuildingData.GetBuildingUpgradeData(3);

            upgradeEffectImage[0].sprite = producePerMinuteData.upgradeEffectImage;
            GM.tooltipPopup.tooltips[upgradeEffectImage[0].name] = producePerMinuteData.upgradeEffectDesc;

            upgradeEffectText[0].text = DisplayConversions.Xmult(producePerMinute.effectAmount * selectedBuilding.GetUpgradeAmount(3, false), 2);
            if (upgradeSelected)
            {
                if (upgradeID == 0)
                {  ///     PRODUCE PER MINUTE PRODUCERSS
                    // A maxLevel of 0 means there is no cap, so a preview always shows.
                    if (producePerMinute.level < producePerMinuteData.maxLevel || producePerMinuteData.maxLevel == 0)
                    {
                        upgradeEffectText[0].text += arrow + DisplayConversions.Xmult(producePerMinute.GetNextLevelEffectAmout(producePerMinuteData) * selectedBuilding.GetUpgradeAmount(3, false), 2) + closeColor;
                    }
                }
                else if (upgradeID == 3)
                {
                    if ((workSpeed.level < workSpeedData.maxLevel || workSpeedData.maxLevel == 0))
                    {
                        upgradeEffectText[0].text += arrow + DisplayConversions.Xmult(selectedBuilding.GetUpgradeAmount(0, false) * workSpeed.GetNextLevelEffectAmout(workSpeedData), 2) + closeColor;
                    }
                }
            }


            BuildingUpgrade numProductionSlots = selectedBuilding.GetBuildingUpgrade(1);
            BuildingUpgradeData numProductionSlotsData = selectedBuildingData.GetBuildingUpgradeData(1);

            upgradeEffectImage[1].sprite = numProductionSlotsData.upgradeEffectImage;
            GM.tooltipPopup.tooltips[upgradeEffectImage[1].name] = numProductionSlotsData.upgradeEffectDesc;

            // Box 1 counts production slots; choosing upgrade 1 below its max previews one more.
            upgradeAmount = selectedBuilding.GetProductionSlots();
            if (upgradeID == 1 && numProductionSlots.level < numProductionSlotsData.maxLevel)
            {
                upgradeEffectText[1].text = upgradeAmount.ToString("n0") + arrow + (upgradeAmount + 1).ToString() + closeColor;
            }
            else
            {
                upgradeEffectText[1].text = upgradeAmount.ToString("n0");
            }

            upgradeEffectImage[2].color = Color.clear;
            GM.tooltipPopup.tooltips[upgradeEffectImage[2].name] = "";
            upgradeEffectText[2].text = "Produceable resources";
            upgradeEffectImage[3].color = Color.clear;
            GM.tooltipPopup.tooltips[upgradeEffectImage[3].name] = "";
            upgradeEffectText[3].text = "";


            producerIconBox.gameObject.SetActive(true);
            BuildingUpgrade whichResourseProdSlots = selectedBuilding.GetBuildingUpgrade(2);
            // Icons 0 through upgrade 2's effect amount are shown, so an amount of 1 shows two
            // resources, and resourceProduced needs that many entries.
            for (i = 0; i <= whichResourseProdSlots.effectAmount; i++)
            {
                producerIcons[i].gameObject.SetActive(true);
                producerIcons[i].sprite = CustomFunx.GetResourceSprite(selectedBuildingData.resourceProduced[i]);
                producerIcons[i].name = selectedBuildingData.resourceProduced[i].ToString();
            }

            for (; i < producerIcons.Length; i++)
            { //this makes sure any extra icon spaces are cleared out
                producerIcons[i].gameObject.SetActive(false);
            }

            BuildingUpgrade givenWorkers = selectedBuilding.GetBuildingUpgrade(4);
            // Upgrade 4 stays hidden as question marks until it reaches level 1.
            if (givenWorkers.level <= 0)
            {//for showing workers gained upgrade is not visible
                upgradeEffectImage[4].sprite = questionMark;
                upgradeEffectText[4].text = "???";
                GM.tooltipPopup.tooltips[upgradeEffectImage[4].name] = "Renovate the building to discover this";
            }
            else
            {
                BuildingUpgradeData givenWorkersData = selectedBuildingData.GetBuildingUpgradeData(4);
                upgradeEffectImage[4].sprite = givenWorkersData.upgradeEffectImage;
                GM.tooltipPopup.tooltips[upgradeEffectImage[4].name] = givenWorkersData.upgradeEffectDesc;

                if (upgradeID == 4)
                {   //this is for the 5th upgraded thingie
                    if ((givenWorkersData.maxLevel > givenWorkers.level || givenWorkersData.maxLevel == 0))
                    {
                        upgradeEffectText[4].text = GenerateUpgradeEffectText(upgradeSelected, givenWorkers, givenWorkersData);
                    }
                    else
                    {
                        upgradeEffectText[4].text = GenerateUpgradeEffectText(false, givenWorkers, givenWorkersData);
                    }
                }
                else
                {
                    upgradeEffectText[4].text = GenerateUpgradeEffectText(false, givenWorkers, givenWorkersData);
                }

            }
        }
        else
        {
            upgradeEffectImage[2].color = Color.white;
            upgradeEffectImage[3].color = Color.white;

            producerIconBox.gameObject.SetActive(false);
            // Building 500 uses boxes 0 and 1 for max workers and worker gain time, and hides
            // boxes 2 to 4.
            if (selectedBuilding.id == 500)
            {//GREENHOUSE GARDEN HOUNSE
                if (selectedBuilding.level <= 0)
                {
                    for (i = 0; i < 2; i++)
                    {
                        upgradeEffectImage[i].sprite = questionMark;
                        upgradeEffectText[i].text = "???";
                    }
                }
                else
                {
                    BuildingUpgradeData usePerMinData = selectedBuildingData.GetBuildingUpgradeData(0);

                    upgradeEffectImage[0].sprite = usePerMinData.upgradeEffectImage;
                    GM.tooltipPopup.tooltips[upgradeEffectImage[0].name] = usePerMinData.upgradeEffectDesc;

                    upgradeEffectImage[1].sprite = Resources.Load<Sprite>("Icons/UI/Timer");
                    GM.tooltipPopup.tooltips[upgradeEffectImage[1].name] = "Worker Generation Time";

                    // Box 4 stands for upgrade 5 until upgrade 5 reaches level 5, the same mapping
                    // the right side uses.
                    if ((selectedBuilding.GetBuildingUpgrade(5).level < 5 && upgradeID == 4))
                    {
                        upgradeID = 5;
                    }

                    // Any chosen upgrade other than 5 previews max workers plus the next level's
                    // increaseAmount, and the time DetermineWorkerGainTime returns with its
                    // preview flag.
                    if (upgradeID == 5 || upgradeID == -1 || !upgradeSelected)
                    {
                        upgradeEffectText[0].text = GM.fortressMgr.maxWorkers.ToString("n0");
                        upgradeEffectText[1].text = DisplayConversions.FormatTime_D_H_M_S(selectedBuilding.DetermineWorkerGainTime(GM), 2);
                    }
                    else
                    {
                        BuildingUpgrade selectedUpgrade = selectedBuilding.GetBuildingUpgrade(upgradeID);
                        BuildingUpgradeData upgradeData = selectedBuildingData.GetBuildingUpgradeData(upgradeID);

                        upgradeEffectText[0].text = maxWorkers.ToString() + arrow + (maxWorkers + upgradeData.GetUpgradeCost(selectedUpgrade.level + 1).increaseAmount).ToString() + closeColor;
                        upgradeEffectText[1].text = DisplayConversions.FormatTime_D_H_M_S(selectedBuilding.DetermineWorkerGainTime(GM), 2) + arrow +
                            DisplayConversions.FormatTime_D_H_M_S(selectedBuilding.DetermineWorkerGainTime(GM, true), 2) + closeColor;
                    }
                }
                for (i = 2; i < 5; i++)
                {//hide de rests
                    CustomFunx.HideObject(upgradeEffectImage[i].gameObject);
                    upgradeEffectText[i].text = "";
                }
            }
            else
            {//regular upgr9aed prints
                // Other buildings show each of the five upgrades: hidden when not defined,
                // question marks while locked (level below 0), and otherwise the effect text, with
                // a preview only for the chosen one.
                for (i = 0; i < 5; i++)
                {
                    BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(i);
                    BuildingUpgradeData upgradeData = selectedBuildingData.GetBuildingUpgradeData(i);

                    if (upgrade != null)
                    {
                        CustomFunx.ShowObject(upgradeEffectImage[i].gameObject);
                        if (upgrade.level < 0)
                        {//displays QMs if it HAS an upgrade (aka NOT 3rd and 4th upgrade for utility buildings) but its not unlocked
                            upgradeEffectImage[i].sprite = questionMark;
                            upgradeEffectText[i].text = "???";
                            if (selectedBuilding.level <= 0)
                            {
                                GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "Construct the building to discover this";
                            }
                            else
                            {
                                GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "Renovate the building to discover this";
                            }
                        }
                        else
                        {
                            upgradeEffectImage[i].sprite = upgradeData.upgradeEffectImage;
                            GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = upgradeData.upgradeEffectDesc;
                            if (i == upgradeID)
                            {
                                upgradeEffectText[i].text = GenerateUpgradeEffectText(upgradeSelected, upgrade, upgradeData);
                            }
                            else
                            {
                                upgradeEffectText[i].text = GenerateUpgradeEffectText(false, upgrade, upgradeData);
                            }
                        }
                    }
                    else
                    {
                        CustomFunx.HideObject(upgradeEffectImage[i].gameObject);
                        upgradeEffectText[i].text = "";
                    }
                }
                for (; i < 5; i++)//clear any extra icons that shouldnt show
                {
                    CustomFunx.HideObject(upgradeEffectImage[i].gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Fills the right side. A building that is building shows construction progress and
    /// supercharge; any other shows the chosen upgrade's name, cost and time, then the five upgrade
    /// boxes with the chosen one framed in green.
    /// </summary>
    public void UpdateRightSideManageBuildingPanel(bool upgradeSelected, int upgradeID)//THIS IS THE SECOND BIG UPGRADE THING THAT DOES SHIT
    {//IT HANDLES COST


        // The added build time note shows only while another build is active.
        if (currentBuildEfforts == 0)
        {
            addlBuildTimeBox.gameObject.SetActive(false);
        }
        else
        {
            addlBuildTimeBox.gameObject.SetActive(true);
        }
        //CONSTRUCTION CAROUSEL ON OR OFF
        if (selectedBuilding.currentlyUpgrading >= 0)
        {//THIS TAB IS FOR DISPLAYING NEW CONSTRUCTION INFO
            underConstructionBox.SetActive(true);
            upgradeUnderConstrForemanImage.sprite = Resources.Load<Sprite>("Icons/Foremen/foreman" + selectedBuilding.buildForeman.id);
            if (selectedBuilding.level == 0)
            {
                upgradeUnderConstructionImage.color = Color.clear;
                underConstructionName.text = "";
                underConstructionDesc.text = "";
            }
            else
            {
                upgradeUnderConstructionImage.color = Color.white;
                BuildingUpgradeData tempData = selectedBuildingData.GetBuildingUpgradeData(selectedBuilding.currentlyUpgrading);
                upgradeUnderConstructionImage.sprite = tempData.upgradeImage;
                underConstructionName.text = tempData.upgradeName;
                underConstructionDesc.text = tempData.upgradeDesc;
            }

            // Once buildSuperCharged is set, the label replaces the button. Until then the button
            // is enabled only when the mullets6 cost can be paid.
            if (selectedBuilding.buildSuperCharged)
            {
                superchargeLabel.gameObject.SetActive(true);
                superchargeButton.SetActive(false);
            }
            else
            {
                superchargeLabel.gameObject.SetActive(false);
                superchargeButton.SetActive(true);
                double cost = selectedBuilding.CalculateSuperchargeCost();
                superchargeCostText.text = DisplayConversions.ConvertNumberForDisplay(cost);
                if (!GM.player.CanAffordResource(new Resource(ResourceType.mullets6, cost)))
                {
                    superchargeButton.GetComponent<Button>().interactable = false;
                }
                else
                {
                    superchargeButton.GetComponent<Button>().interactable = true;
                }
            }

            underConstAnimation.Unpause();
            double concurrentBonus;

            if (selectedBuilding.level <= 0)
            {
                concurrentBonus = newBuildSpeedBonus;
            }
            else if (selectedBuilding.currentlyUpgrading == 5)//renovate
            {
                concurrentBonus = renovateBuildSpeedBonus;
            }
            else
            {
                concurrentBonus = upgradeBuildSpeedBonus;
            }

            underConstructionBarText.text = DisplayConversions.FormatTime_D_H_M_S(selectedBuilding.buildTimeToGo / (float)concurrentBonus, 2);
            underConstructionBar.value = (selectedBuilding.buildTime - selectedBuilding.buildTimeToGo) / selectedBuilding.buildTime;
            // The upgrade boxes are not refreshed while the building is under construction.
            return;
        }
        else
        {//THIS TAB IS FOR DISPLAYING UPGRADE INFO
            underConstructionBox.SetActive(false);
            //clear out upgrade upgrade details from CUsomLayoutGroup
            if (upgradeID < 5)
            {
                // Choosing box 4 means upgrade 5 while upgrade 5 is below level 5.
                if ((selectedBuilding.GetBuildingUpgrade(5).level < 5 && upgradeID == 4))
                {
                    upgradeID = 5;
                }

                // Only indices below 5 load a cost. On an unbuilt building the index is ignored
                // and the construction cost is used, and 19 skips this block entirely.
                if (selectedBuilding.level <= 0)
                {
                    selectedUpgradeCost = selectedBuildingData.GetUpgradeCost(5, 1);
                    selectedBuildingUpgrade = selectedBuilding.GetBuildingUpgrade(5);
                    selectedBuildingUpgradeData = selectedBuildingData.GetBuildingUpgradeData(5);
                }
                else
                {
                    selectedBuildingUpgrade = selectedBuilding.GetBuildingUpgrade(upgradeID);
                    selectedBuildingUpgradeData = selectedBuildingData.GetBuildingUpgradeData(upgradeID);
                    selectedUpgradeCost = selectedBuildingData.GetUpgradeCost(upgradeID, selectedBuildingUpgrade.level + 1);
                }

                upgradeNameText.text = selectedBuildingUpgradeData.upgradeName;
                upgradeDescText.text = selectedBuildingUpgradeData.upgradeDesc;

                // A capped upgrade at its max level, or a cost with no build time, hides the time
                // and the button and shows the max level label. maxLevel 0 counts as uncapped.
                if ((selectedBuildingUpgradeData.maxLevel > 0 && selectedBuildingUpgradeData.maxLevel <= selectedBuildingUpgrade.level) || selectedUpgradeCost.timeToComplete <= 0)
                {//if no time to complete, its probably batsh t to upgrade, so just nix it
                    timeToCompleteText.gameObject.SetActive(false);
                    upgradeButton.gameObject.SetActive(false);
                    GM.TabSwitcher(upgradeResourcesPanel, false, false);
                    GM.TabSwitcher(maxLevelLabel.GetComponent<CanvasGroup>(), true, false);
                }
                else
                {

                    GM.TabSwitcher(upgradeResourcesPanel, true, false);
                    GM.TabSwitcher(maxLevelLabel.GetComponent<CanvasGroup>(), false, false);
                    int modifier = 2;
                    if (selectedBuilding.currentlyUpgrading == 5)//upgrade ID 5     RENOVATE
                    {
                        modifier = 1;
                    }
                    // Build time shown is the cost's time divided by GetConstructionSpeedBonus for
                    // the selected foreman.
                    timeToCompleteText.text = DisplayConversions.FormatTime_D_H_M_S(selectedUpgradeCost.timeToComplete / (float)GetConstructionSpeedBonus(selectedForeman, modifier, true), 2);
                    addlBuildTimeBox.gameObject.SetActive(true);
                    UpdateConstructionButton();
                }
            }
        }
        //CLEAR UPGRADABLE RIGT SIDE
        bool extraLocked;
        for (int i = 0; i < 5; i++)
        {
            extraLocked = true;
            int x = i;
            // Box 4 holds upgrade 5, without a level label, until upgrade 5 reaches level 5; after
            // that it holds upgrade 4.
            if (i == 4 && selectedBuilding.GetBuildingUpgrade(5).level < 5)
            {
                x = 5;
                extraLocked = false;
            }
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(x);
            BuildingUpgradeData upgradeData = selectedBuildingData.GetBuildingUpgradeData(x);

            //  HANDLE UPGRADE BOXES
            if (upgrade != null)
            {
                if (upgrade.level < 0)
                {//hides upgrades that are not unlocked yet
                    upgradeItem[i].gameObject.SetActive(false);
                }
                else
                {
                    upgradeItem[i].gameObject.SetActive(true);
                    upgradeImage[i].sprite = upgradeData.upgradeImage;
                    upgradeItem[i].GetComponentInChildren<Button>().interactable = true;
                    //  LEVEL TEXT
                    if (extraLocked)
                    {
                        if (upgradeData.maxLevel == 0)
                        {
                            upgradeLevelText[i].text = "Lv " + upgrade.level;
                        }
                        else
                        {
                            upgradeLevelText[i].text = "Lv " + upgrade.level + "/" + upgradeData.maxLevel;
                        }
                    }
                    else
                    {
                        upgradeLevelText[i].text = "";
                    }
                }

                if (!upgradeSelected)
                {
                    upgradeFrame[i].color = Color.gray4;
                }
                else
                {
                    upgradeFrame[i].color = Color.gray4;
                    if (upgradeID == i)
                    {
                        upgradeFrame[i].color = Color.green;
                    }
                    else if (upgradeID == 5)
                    {
                        // When upgrade 5 is chosen, box 4 gets the green frame.
                        upgradeFrame[4].color = Color.green;
                    }
                }
            }
            else
            {
                upgradeItem[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// SetIsOnWithoutNotify changes the toggle without raising onValueChanged, so listeners bound
    /// to it do not run.
    /// </summary>
    public void UpdateToggles()
    {
        confirmUpgradesToggle.SetIsOnWithoutNotify(GM.player.fortress.confirmUpgrades);
    }

    /// <summary>
    /// Selects upgradeID and redraws both sides of the panel with it selected. The right side runs
    /// first and sets the cost fields that ConstructButtonPressed uses later. Nothing happens
    /// before the game is running.
    /// </summary>
    public void UpdateUpgradeCosts(int upgradeID)
    {
        if (!GM.gameIsRunning)
        {
            return; //don't do it on load up before the game has begun.  just no love for the game, it made it crash
        }

        currentSelectedUpgrade = upgradeID;

        timeToCompleteText.gameObject.SetActive(true);
        upgradeButton.gameObject.SetActive(true);
        UpdateRightSideManageBuildingPanel(true, currentSelectedUpgrade);
        UpdateLeftSideManageBuildingPanel(true, currentSelectedUpgrade);
    }

    /// <summary>
    /// Writes each price into its button; an index with no cost has its button hidden.
    /// </summary>
    public void UpdateUpgradePointPurchases()
    {
        for (int i = 0; i < upgPointPurchaseButtons.Length; i++)
        {
            Resource cost = GM.player.fortress.GetUpgradePointCost(i);
            if (cost != null)
            {
                upgPointPurchaseButtons[i].AddResourceCost(cost);
            }
            else
            {
                upgPointPurchaseButtons[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reads the available points from the fortress, then sets the label, alert icon and alert 3 to
    /// match.
    /// </summary>
    public void UpdateUpgradePoints()
    {
        availableUpgPoints = GM.player.fortress.GetAvailableUpgPoints(GM);
        curentUpgPointsText.text = availableUpgPoints.ToString("n0");
        if (availableUpgPoints > 0)
        {
            fortressAlertIcon.gameObject.SetActive(true);
            fortressFeature.AddAlert(3, "You have fortress upgrade points available to spend!");
        }
        else
        {
            fortressAlertIcon.gameObject.SetActive(false);
            fortressFeature.ClearAlert(3);
        }
    }

    /// <summary>
    /// The worker count and icon appear only after workers are unlocked, and then the header is
    /// refreshed as well.
    /// </summary>
    public void UpdateWorkerText()
    {
        if (GM.player.IsUnlocked(Unlocks.workers))
        {
            foremanWorkers.text = fortressFeature.assignedWorkers.ToString("n0");
            workerImage.gameObject.SetActive(true);
            GM.headerMgr.UpdateWorkerHeaderText();
        }
        else
        {
            workerImage.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the fortress level, XP bar fill and XP text from the feature.
    /// </summary>
    public void UpdateXpBar()
    {
        fortressLevelText.text = fortressFeature.level.ToString("n0");
        fortressXpBar.value = fortressFeature.GetXpPercentage();
        fortressXpText.text = fortressFeature.GetXpString();
    }
    #endregion
}
