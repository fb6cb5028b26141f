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
        dungeonDiverMgr.SetupOnStartup();
        ChangeTabs(overviewGroup);
    }

    private CanvasGroup[] Tabs()
    {
        return new[] { overviewGroup, fortressGroup, tavernGroup, portalRoomGroup, blacksmithGroup, artifactsGroup,
            expeditionGroup, researchGroup, blessingsGroup, libraryGroup, gardenGroup, dojoGroup, marketplaceGroup,
            computingGroup, dungeonDiveGroup, heroesGroup, towerGroup, mapGroup };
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
        else if (group == dungeonDiveGroup)
            dungeonDiverMgr.ActivateTab();
    }

    /// <summary>
    /// The value of a global modifier: its multiplier (1 when nothing raises it) or, for
    /// ModType.flat, its flat amount (0 when nothing adds to it). recalculate works it out again
    /// from the modifier's sources; otherwise the last worked-out value is given.
    /// </summary>
    public double GetGlobalModValue(GlobalModTypes type, bool recalculate = false, ModType modType = ModType.mult)
    {
        GlobalModifier modifier = globalMods.Find(m => m.modifier == type);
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
        resourceCap = (baseResourceCap + GetGlobalModValue(GlobalModTypes.resourceCap, true, ModType.flat))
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

    [Header("Dungeon Diving")]
    public DungeonDiverMgr dungeonDiverMgr;
}
