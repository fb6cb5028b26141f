using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's central behaviour: it starts a new game, starts each manager, switches the tabs and
/// shows the popups.
/// </summary>
public class GameManager : MonoBehaviour
{
    [NonSerialized] public Player player;
    [NonSerialized] public bool gameIsRunning;
    public float gameSpeed = 1f;
    /// <summary>
    /// Every global modifier, one per GlobalModTypes, built by the new game.
    /// </summary>
    [NonSerialized] public List<GlobalModifier> globalMods = new List<GlobalModifier>();
    /// <summary>
    /// The cap of the capped resources before the resourceCap modifiers.
    /// </summary>
    public double baseResourceCap = 1000;
    [NonSerialized] public double resourceCap;

    [Header("Managers")]
    public TooltipPopup tooltipPopup;
    public PageMgr pageMgr;
    public ComputingMgr computingMgr;
    public OverviewManager overviewMgr;
    public HeroMgr heroMgr;
    public BlacksmithMgr blacksmithMgr;
    public ApothecaryMgr apothecaryMgr;
    public InventoryMgr inventoryMgr;
    public DojoMgr dojoMgr;
    public SkillManager skillMgr;
    public AdventureMgr adventureMgr;
    public InventoryUI inventoryUI;
    public MarketplaceMgr marketplaceMgr;
    public ArmoryMgr armoryMgr;
    public BazaarMgr bazaarMgr;
    public FortressMgr fortressMgr;
    public HeaderMgr headerMgr;
    public MapSelectionManager mapSelectionMgr;
    public PortalMaster portalMaster;

    [Header("Tabs")]
    [NonSerialized] public CanvasGroup currentTab;
    public CanvasGroup overviewGroup;
    public CanvasGroup fortressGroup;
    public CanvasGroup tavernGroup;
    public CanvasGroup portalRoomGroup;
    public CanvasGroup blacksmithGroup;
    public CanvasGroup artifactsGroup;
    public CanvasGroup expeditionGroup;
    public CanvasGroup researchGroup;
    public CanvasGroup blessingsGroup;
    public CanvasGroup libraryGroup;
    public CanvasGroup gardenGroup;
    public CanvasGroup dojoGroup;
    public CanvasGroup marketplaceGroup;
    public CanvasGroup computingGroup;
    public CanvasGroup dungeonDiveGroup;
    public CanvasGroup heroesGroup;
    public CanvasGroup towerGroup;
    public CanvasGroup mapGroup;

    [Header("Popups")]
    public TMP_Text popUpMessageText;
    public CanvasGroup popUpBox;
    public TMP_Text popUpBoxTitle;
    public TMP_Text popUpBoxText;
    public Image popUpBoxIcon;

    [Header("Hints")]
    [NonSerialized] public bool hintBoxActive;
    public CanvasGroup hintBox;
    public TMP_Text hintText;
    public TMP_Text hintArrowText;

    [Header("Plots")]
    public CanvasGroup plotBox;
    public TMP_Text plotBoxTitle;
    public TMP_Text plotBoxText;

    /// <summary>
    /// Runs after every other behaviour's Start, as the managers' SetupOnStartup reads what their
    /// Start collected.
    /// </summary>
    public void Start()
    {
        player = new Player();
        globalMods = new List<GlobalModifier>();
        foreach (GlobalModTypes type in Enum.GetValues(typeof(GlobalModTypes)))
            globalMods.Add(new GlobalModifier(type));
        UpdateResourceCaps();
        gameIsRunning = true;
        TabSwitcher(popUpBox, false, true);
        TabSwitcher(hintBox, false, true);
        TabSwitcher(plotBox, false, true);
        foreach (CanvasGroup tab in Tabs())
            TabSwitcher(tab, false, true);
        overviewMgr.SetupOnStartup();
        heroMgr.SetUpOnStartup();
        skillMgr.SetupOnStartup();
        dojoMgr.SetupOnStartup();
        heroMgr.CalculateMaxHeroes();
        factionMgr.SetupOnStartup();
        artifactMgr.SetupOnStartup();
        blessingMgr.SetUpOnStartUp();
        dungeonDiverMgr.SetupOnStartup();
        presitgeMgr.SetupOnStartup();
        fortressMgr.SetUpOnStartup();
        headerMgr.SetupOnStartup();
        mapSelectionMgr.SetupOnStartup();
        portalMaster.SetUpOnStartUp();
        marketplaceMgr.SetupOnStartup();
        armoryMgr.SetupOnStartup();
        bazaarMgr.SetupOnStartup();
        inventoryUI.SetupOnStartup();
        adventureMgr.SetUpOnStartup();
        gardenMgr.SetupOnStartup();
        computingMgr.SetUpOnStartup();
        apothecaryMgr.SetUpOnStartup();
        blacksmithMgr.SetUpOnStartup();
        ChangeTabs(overviewGroup);
    }

    private CanvasGroup[] Tabs()
    {
        return new[] { overviewGroup, fortressGroup, tavernGroup, portalRoomGroup, blacksmithGroup, artifactsGroup,
            expeditionGroup, researchGroup, blessingsGroup, libraryGroup, gardenGroup, dojoGroup, marketplaceGroup,
            computingGroup, dungeonDiveGroup, heroesGroup, towerGroup, mapGroup, apothecaryGroup };
    }

    /// <summary>
    /// Shows or hides a panel through its CanvasGroup, leaving the object active so its children
    /// stay findable. initial marks the first hide at startup; with no fading here it acts the same.
    /// </summary>
    public void TabSwitcher(CanvasGroup group, bool show, bool initial = false)
    {
        group.alpha = show ? 1f : 0f;
        group.interactable = show;
        group.blocksRaycasts = show;
    }

    /// <summary>
    /// Shows the chosen tab, hides the last one and lets the managers on that tab refresh.
    /// </summary>
    public void ChangeTabs(CanvasGroup group)
    {
        if (currentTab != null && currentTab != group)
        {
            TabSwitcher(currentTab, false);
        }
        currentTab = group;
        TabSwitcher(group, true);
        if (group == overviewGroup)
            overviewMgr.ActivateTab();
        else if (group == heroesGroup)
            heroMgr.ActivateTab();
        else if (group == dojoGroup)
            dojoMgr.SetupOnStartup();
        else if (group == tavernGroup)
            tavern.ShowHeroesToHire();
        else if (group == fortressGroup)
            fortressMgr.ActivateTab();
        else if (group == mapGroup)
        {
            mapSelectionMgr.ActivateTab();
            adventureMgr.SetWindowDisplay();
        }
        else if (group == portalRoomGroup)
            portalMaster.ActivateTab();
        else if (group == marketplaceGroup)
        {
            armoryMgr.ActivateTab();
            bazaarMgr.ActivatePage();
        }
        else if (group == dungeonDiveGroup)
            dungeonDiverMgr.ActivateTab();
        else if (group == gardenGroup)
            gardenMgr.ActivateTab();
        else if (group == computingGroup)
            computingMgr.ActivateTab();
        else if (group == apothecaryGroup)
            apothecaryMgr.ActivateTab();
        else if (group == blacksmithGroup)
            blacksmithMgr.ActivateTab();
    }

    /// <summary>
    /// The global modifier of that type, or null.
    /// </summary>
    public GlobalModifier GetGlobalMod(GlobalModTypes type)
    {
        return globalMods.Find(m => m.modifier == type);
    }

    /// <summary>
    /// The value of a global modifier: its multiplier (1 when nothing raises it) or, for
    /// ModType.flat, its flat amount (0 when nothing adds to it). recalculate works it out again
    /// from the modifier's sources; otherwise the last worked-out value is given.
    /// </summary>
    public double GetGlobalModValue(GlobalModTypes type, bool recalculate = false, ModType modType = ModType.mult)
    {
        GlobalModifier modifier = GetGlobalMod(type);
        if (modifier == null)
            return modType == ModType.mult ? 1 : 0;
        return modType == ModType.mult ? modifier.GetMultValue(recalculate, this) : modifier.GetAddValue(recalculate, this);
    }

    /// <summary>
    /// Works out the resource cap (the base plus the flat resourceCap bonus, times its multiplier)
    /// and sets each resource's cap from it.
    /// </summary>
    public void UpdateResourceCaps()
    {
        resourceCap = (GetBaseResourceCap() + GetGlobalModValue(GlobalModTypes.resourceCap, true, ModType.flat))
            * GetGlobalModValue(GlobalModTypes.resourceCap, true, ModType.mult);
        foreach (Resource resource in player.resources)
            resource.cap = resource.GetCap(resourceCap);
    }

    public void PopUpBox(string title, string text, int importance, Feature feature, string icon = "", Sprite sprite = null)
    {
        popUpBoxTitle.text = title;
        popUpBoxText.text = text;
        if (sprite != null)
            popUpBoxIcon.sprite = sprite;
        else if (icon != "")
            popUpBoxIcon.sprite = Resources.Load<Sprite>(icon);
        TabSwitcher(popUpBox, true);
        // The overview keeps the last 20 for its popups window.
        overviewMgr.savedPopUpList.Add(title + ": " + text);
        if (overviewMgr.savedPopUpList.Count > 20)
            overviewMgr.savedPopUpList.RemoveAt(0);
    }

    public void ClosePopUpBox()
    {
        TabSwitcher(popUpBox, false);
    }

    public void PopUpMessage(string message)
    {
        popUpMessageText.text = message;
    }

    /// <summary>
    /// Shows a tutorial hint at (x, y) with an arrow pointing arrowDir, arrowOffset further out
    /// from the box, labelled arrowText; ArrowDir.none shows no arrow.
    /// </summary>
    public void GenHintBox(ArrowDir arrowDir, float x, float y, string text, string arrowText, int arrowOffset = 0)
    {
        hintBox.transform.localPosition = new Vector3(x, y, 0f);
        hintText.text = text;
        hintArrowText.text = arrowText;
        hintArrowText.gameObject.SetActive(arrowDir != ArrowDir.none);
        Vector3 direction = Vector3.zero;
        switch (arrowDir)
        {
            case ArrowDir.up: direction = new Vector3(0f, 1f, 0f); break;
            case ArrowDir.upLeft: direction = new Vector3(-0.7071f, 0.7071f, 0f); break;
            case ArrowDir.left: direction = new Vector3(-1f, 0f, 0f); break;
            case ArrowDir.right: direction = new Vector3(1f, 0f, 0f); break;
            case ArrowDir.down: direction = new Vector3(0f, -1f, 0f); break;
        }
        hintArrowText.transform.localPosition = direction * (100f + arrowOffset);
        TabSwitcher(hintBox, true);
        hintBoxActive = true;
    }

    public void CloseHintBox()
    {
        TabSwitcher(hintBox, false);
        hintBoxActive = false;
    }

    /// <summary>
    /// Shows a story step and marks it reached. A step already reached is shown again only with
    /// replay (as from the overview's story review list).
    /// </summary>
    public void GeneratePlotBox(int id, bool replay = false)
    {
        PlotProgress plot = player.GetPlotProgress(id);
        if (plot.unlocked && !replay)
            return;
        plot.unlocked = true;
        plotBoxTitle.text = plot.GetTitle();
        plotBoxText.text = plot.GetText();
        TabSwitcher(plotBox, true);
    }

    public void ClosePlotBox()
    {
        TabSwitcher(plotBox, false);
    }

    // THE FORTRESS AND THE HEADER: their managers, workers, time mullets, particle milestones,
    // and the points, overlay and confirmation box of the player's own upgrade grid.
    [Header("Fortress Managers")]
    public ForemanMgr foremanMgr;
    public ArtifactMgr artifactMgr;
    public RelicMgr relicMgr;
    public FactionMgr factionMgr;
    public CheevMgr cheevMgr;
    public TavernMgr tavern;
    public ExpeditionMgr expeditionMgr;
    public BlessingMgr blessingMgr;
    public DungeonDiverMgr dungeonDiverMgr;
    public PrestigeMgr presitgeMgr;
    public ExploreUI exploreUI;

    [Header("Header")]
    /// <summary>
    /// Shows how far the startup has got (the fortress writes its steps here).
    /// </summary>
    public TMP_Text borkIndexText;
    public Sprite empty;
    [NonSerialized] public List<ParticleMilestone> particleMilestones = ParticleMilestone.GetParticleMilestones();

    /// <summary>
    /// The player's time mullets switch (the header's button flips it).
    /// </summary>
    public Setting timeMulletsActive
    {
        get { return player.settings.GetSetting(SettingType.timeMulletsActive); }
    }

    [Header("Player Upgrades")]
    /// <summary>
    /// Points for the player's own grid: earned through achievements, used on its levels.
    /// </summary>
    public int pointsEarned;
    public int pointsUsed;
    [NonSerialized] public bool overlayOpen;
    public CanvasGroup playerOverlayPanel;
    public TMP_Text playerPointsText;
    public CanvasGroup upgConfirmationPanel;
    public TMP_Text upgConfirmationText;

    /// <summary>
    /// Moves workers to (or, for a negative amount, from) a feature: no more than are idle, and
    /// no fewer than the feature has.
    /// </summary>
    public void AdjustWokers(GameFeature feature, int amount)
    {
        if (amount > 0)
            amount = Math.Min(amount, player.fortress.GetAvailableWorkers(this));
        else
            amount = Math.Max(amount, -feature.assignedWorkers);
        if (amount > 0 || amount < 0)
            feature.assignedWorkers += amount;
    }

    /// <summary>
    /// After a node of the player's grid is bought: unlocks the nodes whose requirements are now
    /// met.
    /// </summary>
    public void CheckForUnlocks(int id)
    {
        UnlockGridNodes(player.playerUpgrades, Feature.none);
    }

    /// <summary>
    /// Unlocks a grid's nodes whose requirements are met, with a popup for each.
    /// </summary>
    public void UnlockGridNodes(FeatureUpgradeGrid grid, Feature feature)
    {
        foreach (FeatureUpgradeData data in grid.UnlockReadyNodes(feature))
            PopUpBox("Upgrade Unlocked", "<smallcaps>" + data.name + "</smallcaps> has been unlocked!", 2, feature, "Icons/UI/exclamation");
    }

    /// <summary>
    /// Opens or closes the player's upgrade overlay; opening counts the points used and shows the
    /// points left.
    /// </summary>
    public void ToggleOverlay()
    {
        if (overlayOpen)
        {
            TabSwitcher(playerOverlayPanel, false);
        }
        else
        {
            pointsUsed = player.playerUpgrades.GetSpentPoints();
            playerPointsText.text = (pointsEarned - pointsUsed).ToString("n0");
            TabSwitcher(playerOverlayPanel, true);
        }
        overlayOpen = !overlayOpen;
    }

    /// <summary>
    /// Opens a feature's upgrade overlay, loading its grid's nodes, or closes it; returns whether
    /// it is open now.
    /// </summary>
    public bool ToggleGridOverlay(CanvasGroup panel, bool open, FeatureUpgradeNode[] nodes)
    {
        TabSwitcher(panel, !open);
        if (!open)
        {
            foreach (FeatureUpgradeNode node in nodes)
                node.LoadUpgrade();
        }
        return !open;
    }

    /// <summary>
    /// The node waiting in the confirmation box, for any of the four grids.
    /// </summary>
    FeatureUpgradeNode selectedUpgNode;

    public void ShowUpgradeConfirmationBox(FeatureUpgradeNode node)
    {
        selectedUpgNode = node;
        upgConfirmationText.text = "Confirm upgrading\n\n<smallcaps>" + node.data.name + "</smallcaps>\n(" + node.data.desc + ")?";
        TabSwitcher(upgConfirmationPanel, true);
    }

    public void ConfirmUpgradeConfirmation()
    {
        CancelUpgradeConfirmation();
        if (selectedUpgNode != null)
            selectedUpgNode.Upgrade();
        selectedUpgNode = null;
    }

    public void CancelUpgradeConfirmation()
    {
        TabSwitcher(upgConfirmationPanel, false);
    }

    /// <summary>
    /// What the player's upgrade grids and reached particle milestones add to one global
    /// modifier: a product of multipliers, or a sum of flat amounts.
    /// </summary>
    public double GetUpgradeModValue(GlobalModTypes type, ModType modType)
    {
        double value = player.GetUpgradeGridModValue(type, modType);
        if (modType == ModType.mult)
        {
            double particles = player.GetResource(ResourceType.particles).amount;
            foreach (ParticleMilestone milestone in particleMilestones)
            {
                if (milestone.bonusType == type && particles >= milestone.particlesRequired)
                    value *= milestone.bonusAmount;
            }
        }
        return value;
    }

    /// <summary>
    /// The resource cap before its modifiers: the Storage's Warehouse (upgrade 1 of building 60)
    /// once it is built, baseResourceCap before.
    /// </summary>
    public double GetBaseResourceCap()
    {
        Building storage = player.fortress.GetBuilding(60);
        if (storage != null && storage.level > 0)
            return storage.GetUpgradeAmount(1, false);
        return baseResourceCap;
    }

    // Dungeon diving, the garden, the distillers, the forges and the foundries: the bonuses a
    // feature keeps its own copy of, the garden's manager and the apothecary's tab.
    public GardenMgr gardenMgr;
    /// <summary>
    /// The apothecary's tab, with its distillers.
    /// </summary>
    public CanvasGroup apothecaryGroup;

    /// <summary>
    /// After a bonus source changed: the trolls' bonuses are set as sources again, every global
    /// modifier is worked out again, and the feature that keeps its own copy of the bonuses reads
    /// them again.
    /// </summary>
    public void UpdateFeatureBonuses(Feature feature)
    {
        player.garden.SetTrollSources(this);
        foreach (GlobalModifier mod in globalMods)
            mod.Recalculate();
        switch (feature)
        {
            case Feature.fortress:
                fortressMgr.UpdateBonuses();
                UpdateResourceCaps();
                break;
            case Feature.apothecary:
                apothecaryMgr.UpdateBonuses();
                break;
            case Feature.blacksmith:
                blacksmithMgr.UpdateBonuses();
                break;
            case Feature.garden:
                gardenMgr.UpdateBonuses();
                break;
            case Feature.computing:
                computingMgr.UpdateBonuses();
                break;
            case Feature.dojo:
                dojoMgr.SetupOnStartup();
                break;
        }
    }

    [Header("Adventure")]
    public Combat combat;
    public ResearchMgr researchMgr;
}
