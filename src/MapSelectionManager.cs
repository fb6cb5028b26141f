/*
 * Drives the map-selection screen: it pages through overworld worlds and infinity portals, lists
 * tunnel nodes, and fills a details panel plus one of three side panels (explore milestones,
 * drops, statistics) for whichever map is held in selectedMap. Awake caches child component arrays
 * and hands the node holders and side panels to GM.TabSwitcher. SetupOnStartup then sets the page
 * limits, the adventure party and the starting page. The Switch* and paging methods change
 * currentMapTypeDisplay, mapPage or portalPage and selectedMap, then call the Display* methods,
 * which redraw through SwapAddlInfoPanel, UpdateHeaderLabels and ShowMapDetails. ShowMapDetails
 * also decides whether the enter button is usable and puts the reason into the shared tooltip
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using static GameManager;

/// <summary>
/// Public fields are wired in the Unity inspector; the private arrays are filled from child objects
/// in Awake, and the private selections are filled by the Switch methods.
/// </summary>
public class MapSelectionManager : MonoBehaviour
{
    public GameManager GM;
    public Party exploreParty;
    public Map selectedMap;
    /// <summary>
    /// Remembers the last infinity portal and the last tunnel, so switching back to those views
    /// restores the previous choice instead of starting over.
    /// </summary>
    Map selectedPortal;
    Map selectedTunnel;

    [Header("Header")]
    public Button prevAreaButton;
    public TMP_Text nextAreaLabel;
    public Button nextAreaButton;
    public TMP_Text prevAreaLabel;
    /// <summary>
    /// mapPage is zero-based, so the world shown is level mapPage + 1. maxMapPage holds the highest
    /// unlocked overworld's mapLevel but is compared against mapPage directly: with maxMapPage 3,
    /// AdvancePage steps mapPage through 0, 1, 2, 3 and then wraps back to 0.
    /// </summary>
    int mapPage;
    int maxMapPage;
    /// <summary>
    /// Same scheme for infinity portals: portal level is portalPage + 1, and portalMaxPage comes
    /// from GetHighestUnlockedPortalLevel.
    /// </summary>
    int portalPage;
    int portalMaxPage;

    [Header("Main Window")]
    public Transform tunnelsButton;
    public Transform infinityButton;
    public Transform comboButton;
    public Transform newPortalsButton;

    /// <summary>
    /// Picks the branch that paging, header labels and access buttons take. Only the three Switch
    /// methods change it, and it starts as overworld.
    /// </summary>
    MapType currentMapTypeDisplay = MapType.overworld;
    public CanvasGroup overworldNodeHolder;
    public MapNode mapNode;
    public CanvasGroup tunnelNodeHolder;
    /// <summary>
    /// Filled in Awake in hierarchy order. SwitchToTunnels indexes it by mapLevel - 1, so the node
    /// for tunnel level n must be the n-th MapNode child.
    /// </summary>
    private MapNode[] tunnelNodes;
    public CanvasGroup infinityNodeHolder;
    public MapNode infinityNode;
    public MapType lastSelectedMapType;
    public Transform cantEnterMapTipImage;
    public SettingsBox autoRunSecretMapsToggle;
    public SettingsBox autoRunOverworldToggle;

    [Header("Map Details Panel")]
    public Transform mapDetailsPanel;
    public Transform mapDetailsContainer;
    public TMP_Text mapNameText;
    public TMP_Text mapLevelText;
    public TMP_Text enemyDamageText;
    public TMP_Text enemyBlockText;
    public TMP_Text enemyStatsText;
    public TMP_Text mapDescText;
    public TMP_Text mapZonesText;
    public TMP_Text mapSizeText;
    public TMP_Text mapCompleteLabel;
    public Transform mapEnvHeroBox;
    /// <summary>
    /// Unity's GetComponentsInChildren also returns a matching component on the box object itself.
    /// ShowMapDetails indexes this array by property count with no bounds check, so the box needs
    /// at least as many Image slots as any map has hero properties.
    /// </summary>
    UnityEngine.UI.Image[] mapEnvironmentImageHero;
    public TMP_Text noneLabelHero;
    public Transform mapEnvEnemyBox;
    UnityEngine.UI.Image[] mapEnvironmentImageEnemy;
    public TMP_Text noneLabelEnemy;
    public Transform mapRewardsInfoBox;
    public TMP_Text mapRewardsLabelText;
    /// <summary>
    /// Completion reward slots. On a first completion, slot 0 holds the unlock or building-space
    /// entry and resource rewards start at slot 1; surplus rewards are dropped once the slots run
    /// out.
    /// </summary>
    public Transform[] rewardEntry;
    public Button enterAreaButton;
    public Image enterAreaButtonImage;
    public TMP_Text enterAreaButtonText;

    public Transform regularMapInfoBox;
    public Transform exploreBox;
    public TMP_Text totalExploreText;
    public TMP_Text explorePerCompleteText;
    public TMP_Text exploreGlobalPerCompleteText;

    [Header("Secret Details Only")]
    public Transform mapModificationsBox;
    /// <summary>
    /// ShowMapDetails hides slots up to index 4, so this array is expected to hold at least five
    /// images.
    /// </summary>
    public UnityEngine.UI.Image[] mapModifierImages;

    [Header("Dungeon and Tunnel Details Only")]
    public Transform dungeonMapInfoBox;
    public TMP_Text cooldownText;
    public TMP_Text dimensionsDungeonText;
    public TMP_Text tilesDungeonText;
    public TMP_Text explorationDungeonText;
    public TMP_Text killsDungeonText;
    public TMP_Text bossKillDungeonText;
    public UnityEngine.UI.Image dungeonCoolDownImage;

    [Header("Tunnel Only")]
    public Transform clearedText;

    [Header("Infinity Details Only")]
    public Transform infinityMapInfoBox;
    public TMP_Text infinityCooldownText;
    public TMP_Text enemyPowerIncPerMinText;
    public TMP_Text InfinityHighestWaveText;
    public TMP_Text perWaveFirstBonusText;
    public TMP_Text perWaveRepeatBonusText;
    public UnityEngine.UI.Image perWaveFirstBonusImage;
    public UnityEngine.UI.Image perWaveRepeatBonusImage;
    /// <summary>
    /// Indexed in step with unlockThresholdText and with the map's waveThresholds and
    /// thresholdDescription lists.
    /// </summary>
    public UnityEngine.UI.Image[] unlockThresholdImage;
    public TMP_Text[] unlockThresholdText;


    [Header("Additional Info Panel")]
    public Transform addlInfoPanel;
    /// <summary>
    /// The side panel now shown, or null for none. Only SwapAddlInfoPanel assigns it, and it
    /// compares the old value against the new one to decide whether to switch.
    /// </summary>
    public CanvasGroup currentInfoPanel;
    public Button explorePanelBtn;
    public Button statsPanelBtn;
    public Button dropsPanelBtn;

    [Header("Map Explore Panel")]
    public CanvasGroup mapExplorePanel;
    public TMP_Text completionsLabel;
    public TMP_Text completionsText;
    public Transform mapMilestoneBox;
    /// <summary>
    /// mapMilestoneText holds two texts per milestone entry (required explore, then description),
    /// so entry k uses texts 2k and 2k + 1. This relies on the hierarchy order of the Button and
    /// TMP_Text children.
    /// </summary>
    private Button[] mapMilestoneEntry;
    private TMP_Text[] mapMilestoneText;

    [Header("Map Drops Panel")]
    public CanvasGroup mapDropsPanel;
    public Transform consumableFoundBox;
    private InventorySlot[] itemsFoundBoxes;
    public Transform materialsFoundBox;
    private InventorySlot[] materialsFoundBoxes;
    public Transform equipmentFoundBox;
    private InventorySlot[] equipmentFoundBoxes;

    [Header("Map Stats Panel")]
    public CanvasGroup mapStatsPanel;
    public TMP_Text mapStatisticsText;
    public Transform mobsContainer;
    private InventorySlot[] mobsBoxes;

    [Header("Cached Sprites")]
    public Sprite complete;
    public Sprite incomplete;
    public Sprite locked;
    public Sprite overworldSprite;
    public Sprite dungeonSprite;
    public Sprite secretSprite;
    public Sprite infinitySprite;
    public Sprite tunnelSprite;

    private void Awake()
    {
        // Every cached array is indexed later without null checks, so this must run before any
        // Display or Update method.
        mapEnvironmentImageHero = mapEnvHeroBox.GetComponentsInChildren<UnityEngine.UI.Image>();
        mapEnvironmentImageEnemy = mapEnvEnemyBox.GetComponentsInChildren<UnityEngine.UI.Image>();

        mapMilestoneText = mapMilestoneBox.GetComponentsInChildren<TMP_Text>();
        mapMilestoneEntry = mapMilestoneBox.GetComponentsInChildren<Button>();

        itemsFoundBoxes = consumableFoundBox.GetComponentsInChildren<InventorySlot>();
        materialsFoundBoxes = materialsFoundBox.GetComponentsInChildren<InventorySlot>();
        equipmentFoundBoxes = equipmentFoundBox.GetComponentsInChildren<InventorySlot>();
        mobsBoxes = mobsContainer.GetComponentsInChildren<InventorySlot>();
        tunnelNodes = tunnelNodeHolder.GetComponentsInChildren<MapNode>();

        // Details stay hidden until a map is chosen and ShowMapDetails turns them back on.
        mapDetailsContainer.gameObject.SetActive(false);
        // Each holder and panel is made active here and then passed to GM.TabSwitcher with false.
        // From here on, these objects are shown and hidden only through TabSwitcher and never
        // through SetActive.
        tunnelNodeHolder.gameObject.SetActive(true);
        overworldNodeHolder.gameObject.SetActive(true);
        infinityNodeHolder.gameObject.SetActive(true);
        mapExplorePanel.gameObject.SetActive(true);
        mapDropsPanel.gameObject.SetActive(true);
        mapStatsPanel.gameObject.SetActive(true);

        GM.TabSwitcher(tunnelNodeHolder, false, true);
        GM.TabSwitcher(overworldNodeHolder, false, true);
        GM.TabSwitcher(infinityNodeHolder, false, true);
        GM.TabSwitcher(mapExplorePanel, false, true);
        GM.TabSwitcher(mapDropsPanel, false, true);
        GM.TabSwitcher(mapStatsPanel, false, true);
    }

    public void SetupOnStartup()
    {
        // Both page limits are read from the player's map unlocks. UpdateHeaderLabels refreshes
        // maxMapPage each time the header is drawn, and SwitchToInfinityPortals refreshes
        // portalMaxPage.
        maxMapPage = GM.player.maps.GetHighestUnlockedOverworld().mapLevel;
        portalMaxPage = GM.player.maps.GetHighestUnlockedPortalLevel();
        // Must be set before SwitchToRegularMaps below, because that call reaches ShowMapDetails,
        // which reads exploreParty.heroes.Count.
        exploreParty = GM.heroMgr.GetParty(Activities.adventure);

        comboButton.gameObject.SetActive(false);
        // Runs while mapPage is still its default 0, so it first selects world 1. The branches
        // below then set the real page and redraw it.
        SwitchToRegularMaps();

        // Page choice in order of priority: the map the adventure is in now (its mapLevel whatever
        // its type), then the saved defaultOverworld, then page 0. Example: curMap level 4 sets
        // mapPage 3 and loads world 4. A curMap of level 0 would give -1, which DisplayWorldNode
        // clamps to 0.
        if (GM.adventureMgr.curMap != null)
        {
            mapPage = (GM.adventureMgr.curMap.mapLevel - 1);
            DisplayWorldNode();
            mapNode.SelectMap(1);
        }
        else if (GM.player.maps.defaultOverworld > 0)
        {
            // defaultOverworld is 1-based, so a value of 2 opens page 1. The > 0 test treats 0 as
            // no default being set.
            mapPage = GM.player.maps.defaultOverworld - 1;
            DisplayWorldNode();
            mapNode.SelectMap(1);
        }
        else
        {
            mapPage = 0;
            DisplayWorldNode();
            // With no map to pre-select, passing null closes any open side panel and leaves all
            // three panel buttons clickable.
            SwapAddlInfoPanel(null);
        }

        UpdateHeaderLabels();

        exploreParty = GM.heroMgr.GetParty(Activities.adventure);
        // Makes both toggles show the stored setting values.
        autoRunSecretMapsToggle.LoadSetting();
        autoRunOverworldToggle.LoadSetting();
    }

    public void ActivateTab()
    {
        // Music is swapped each time this runs, using the player's saved volume.
        BGMcontroller.Instance.SwapMusic(AudioTrack.mapSelection, GM.player.settings.audioVolume);
        // The tunnels and infinity buttons are re-checked here so that unlocks gained while the
        // tab was hidden show up on return.
        if(GM.player.GetFeature(Feature.fortress).unlocked)
            tunnelsButton.gameObject.SetActive(true);
        else
            tunnelsButton.gameObject.SetActive(false);

        if (GM.player.IsUnlocked(Unlocks.infinityPortals))
            infinityButton.gameObject.SetActive(true);
        else
            infinityButton.gameObject.SetActive(false);

        // Falls back to overworld 1 so the type switch below always has a map to work from.
        if (selectedMap == null)
            selectedMap = GM.player.maps.GetMap(MapType.overworld, 1);

        // Dungeon, secret and trial maps are drawn on the world-node page, so they redraw the same
        // way as overworlds. The tunnel branch only refreshes the nodes and does not redraw the
        // details.
        switch (selectedMap.mapType)
        {
            case MapType.overworld:
            case MapType.dungeon:
            case MapType.secret:
            case MapType.trial:
                DisplayWorldNode();
                break;
            case MapType.infinity:
                DisplayInfinityNode();
                break;
            case MapType.tunnel:
                DisplayTunnelNodes();
                break;
        }

        // The new-portals button depends on fortress building 15 having at least level 1.
        if (GM.player.fortress.GetBuilding(15).level > 0)
            newPortalsButton.gameObject.SetActive(true);
        else
            newPortalsButton.gameObject.SetActive(false);

        // The auto-run overworld toggle appears only after overworld 1 has been completed.
        if (GM.player.maps.GetMap(MapType.overworld, 1).IsComplete())
            autoRunOverworldToggle.gameObject.SetActive(true);
        else
            autoRunOverworldToggle.gameObject.SetActive(false);

        // The auto-run secret maps toggle depends on purchase 251 having been bought at least
        // once.
        if (GM.player.GetPurchase(251).purchased > 0)
            GM.mapSelectionMgr.autoRunSecretMapsToggle.gameObject.SetActive(true);
        else
            GM.mapSelectionMgr.autoRunSecretMapsToggle.gameObject.SetActive(false);

        // Hint 4 appears only after hint 3 is completed and is marked done once shown, so it
        // appears once.
        Hint h = GM.player.GetHint(4);
        if (!h.completed && GM.player.GetHint(3).completed)
        {
            GM.GenHintBox(ArrowDir.left, 218, 185, "Once you discover an area's dungeon, the lock icon disappears and you can delve into that dungeon", "Click\nHere", 0);
            h.CompleteHint();
        }

        h = GM.player.GetHint(42);
        // Hint 42 waits until no hint box is open and the map tab is the current tab. Before
        // showing it, the auto-run overworld setting is forced on and the toggle is reloaded, so
        // the control the hint points at already shows the new value.
        if (!h.completed && GM.player.maps.GetMap(MapType.overworld, 1).IsComplete() && !GM.hintBoxActive && GM.currentTab == GM.mapGroup)
        {
            GM.player.settings.GetSetting(SettingType.autoRunOverworld).value = true;
            autoRunOverworldToggle.LoadSetting();
            Debug.Log("Trace");
            GM.GenHintBox(ArrowDir.down, -106, 19, "By default, the adventure party will grind maps repeatedly for XP and resources.  Turn this off to have them stop and chill once a map is complete.", "Look\nHere", 0);
            h.CompleteHint();
        }

    }

    public void AdvancePage()
    {
        switch (currentMapTypeDisplay)
        {
            case MapType.overworld:
                // Wraps from the last page to the first; see maxMapPage for how far the page can
                // go.
                if (mapPage == maxMapPage)
                    mapPage = 0;
                else
                    mapPage++;

                // DisplayWorldNode draws details for the old selectedMap. The map is then
                // re-chosen and ShowMapDetails runs again for the new page.
                DisplayWorldNode();
                // Keeps the same map type on the new world where possible. Example: viewing the
                // dungeon of world 2 and advancing to page 2 selects dungeon 3 if it is unlocked,
                // otherwise overworld 3.
                Map m = GM.player.maps.GetMap(selectedMap.mapType, mapPage + 1);
                if (!m.unlocked)
                    m = GM.player.maps.GetMap(MapType.overworld, mapPage + 1);
                selectedMap = m;
                ShowMapDetails();
                break;
            case MapType.infinity:
                if (portalPage == portalMaxPage)
                    portalPage = 0;
                else
                    portalPage++;

                // DisplayInfinityNode chooses selectedMap from portalPage itself, so nothing else
                // is needed here. Other display types ignore paging.
                DisplayInfinityNode();
                break;
        }
    }

    public string CalculateMapSize(MapData mapData)
    {
        // Effort adds baseWaveEffort times (1 + 1.1 × wave) for each zero-based wave, and the
        // total is divided by 200. Example: 4 waves at base 100 give 100 + 210 + 320 + 430 = 1060,
        // which is 5.3 and displays as "5.3 sq km". A map with 0 waves gives "0.0 sq km".
        double effort = 0;

        for (int wave = 0; wave < mapData.waves; wave++)
        {
            effort = effort + (mapData.baseWaveEffort * (1 + (wave * 1.1)));
        }

        double squareKM = effort / 200;
        return squareKM.ToString("n1") + " sq km";
    }

    public void DisplayInfinityNode()
    {
        selectedMap = GM.player.maps.GetMap(MapType.infinity, portalPage + 1);
        selectedPortal = selectedMap;
        infinityNode.LoadInfinityMap(selectedMap);
        SwapAddlInfoPanel(currentInfoPanel);
        UpdateHeaderLabels();
        ShowMapDetails();
    }

    public void DisplayWorldNode()
    {
        if (mapPage == -1)
            mapPage = 0;
        mapNode.LoadMaps(mapPage + 1);
        SwapAddlInfoPanel(currentInfoPanel);
        UpdateHeaderLabels();
        ShowMapDetails();
    }

    public void DisplayTunnelNodes()
    {
        GM.player.maps.GetMap(MapType.tunnel, 1).Unlock(GM);

        foreach (MapNode n in tunnelNodes)
        {
            MapData m = new MapData(n.world, MapType.tunnel);
            if (m == null)
                n.gameObject.SetActive(false);
            else
            {
                if (!m.currentlyAvailable)
                    n.gameObject.SetActive(false);
                else
                    n.LoadTunnelMap(GM.player.maps.GetMap(MapType.tunnel, n.world));
            }
        }
    }

    public string FormatMapStats(Map map)
    {
        // Builds nine lines in a fixed order: best, last, total duration, offline time, then
        // "total | per-hour" lines for kills, exp, equipment, usables and materials. Each case
        // fills every position, so the line order never shifts.
        System.Text.StringBuilder s = new System.Text.StringBuilder();

        double duration = map.metrics.GetMetricValue(MetricType.durationTotal);
        double best = map.metrics.GetMetricValue(MetricType.durationBest);
        double last = map.metrics.GetMetricValue(MetricType.durationLast);
        double offline = map.metrics.GetMetricValue(MetricType.durationOffline);

        // Durations of 1 or less count as never attempted. A map with total duration 0.5 therefore
        // prints "Never Attempted", yet still gets computed rates below because that test is > 0.
        if (duration > 1)
        {
            s.AppendLine(DisplayConversions.FormatTime_D_H_M_S((float)best, 3));
            s.AppendLine(DisplayConversions.FormatTime_D_H_M_S((float)last, 3));
            s.AppendLine(DisplayConversions.FormatTime_D_H_M_S((float)duration, 3));
        }
        else
        {
            s.AppendLine("Never Attempted");
            s.AppendLine("Never Attempted");
            s.AppendLine("0s");
        }

        if (offline > 1)
        {
            s.AppendLine(DisplayConversions.FormatTime_D_H_M_S((float)offline, 3));
        }
        else
        {
            s.AppendLine("0s");
        }

        // The > 0 guard keeps the divisions below from dividing by zero. Each rate is the metric
        // total divided by durationTotal, handed to Production with perHour for display.
        if (duration > 0)
        {
            double kills = map.metrics.GetMetricValue(MetricType.kills);
            s.Append(DisplayConversions.Display_KMBT(kills)).Append(" | ").AppendLine(DisplayConversions.Production(kills / duration, TimePerSettings.perHour));

            double exp = map.metrics.GetMetricValue(MetricType.exp);
            s.Append(DisplayConversions.Display_KMBT(exp)).Append(" | ").AppendLine(DisplayConversions.Production(exp / duration, TimePerSettings.perHour));

            double equips = map.metrics.GetMetricValue(MetricType.equipmentDropped);
            s.Append(DisplayConversions.Display_KMBT(equips)).Append(" | ").AppendLine(DisplayConversions.Production(equips / duration, TimePerSettings.perHour));

            double items = map.metrics.GetMetricValue(MetricType.usablesDropped);
            s.Append(DisplayConversions.Display_KMBT(items)).Append(" | ").AppendLine(DisplayConversions.Production(items / duration, TimePerSettings.perHour));

            double mats = map.metrics.GetMetricValue(MetricType.matsDropped);
            s.Append(DisplayConversions.Display_KMBT(mats)).Append(" | ").AppendLine(DisplayConversions.Production(mats / duration, TimePerSettings.perHour));
        }
        else
        {
            s.AppendLine("0");
            s.AppendLine("0");
            s.AppendLine("0");
            s.AppendLine("0");
            s.AppendLine("0");
        }

        return s.ToString();
    }

    public void PreviousPage()
    {
        switch (currentMapTypeDisplay)
        {
            case MapType.overworld:
                // Mirrors AdvancePage: from page 0 it wraps to maxMapPage.
                if (mapPage == 0)
                    mapPage = maxMapPage;
                else
                    mapPage--;

                DisplayWorldNode();
                // Same rule as in AdvancePage: keep the current map type on the new world if it is
                // unlocked, otherwise fall back to that world's overworld.
                Map m = GM.player.maps.GetMap(selectedMap.mapType, mapPage + 1);
                if (!m.unlocked)
                    m = GM.player.maps.GetMap(MapType.overworld, mapPage + 1);
                selectedMap = m;
                ShowMapDetails();
                break;
            case MapType.infinity:
                if (portalPage == 0)
                    portalPage = portalMaxPage;
                else
                    portalPage--;

                DisplayInfinityNode();
                break;
        }
    }

    public void SetMapAccessButtons()
    {
        // Sets which view-switch buttons appear for the current display type. The dungeon case
        // leaves the buttons unchanged.
        switch (currentMapTypeDisplay)
        {
            case MapType.overworld:
                comboButton.gameObject.SetActive(false);

                if (!GM.player.GetFeature(Feature.fortress).unlocked)
                    tunnelsButton.gameObject.SetActive(false);
                else
                    tunnelsButton.gameObject.SetActive(true);

                if (GM.player.IsUnlocked(Unlocks.infinityPortals))
                    infinityButton.gameObject.SetActive(true);
                else
                    infinityButton.gameObject.SetActive(false);

                break;
            // Tunnel view hides its own button and shows the combo button in its place; the
            // infinity button still depends on the unlock.
            case MapType.tunnel:
                comboButton.gameObject.SetActive(true);
                tunnelsButton.gameObject.SetActive(false);

                if (GM.player.IsUnlocked(Unlocks.infinityPortals))
                    infinityButton.gameObject.SetActive(true);
                else
                    infinityButton.gameObject.SetActive(false);

                break;
            case MapType.dungeon:
                break;
            case MapType.infinity:
                comboButton.gameObject.SetActive(true);
                tunnelsButton.gameObject.SetActive(true);
                infinityButton.gameObject.SetActive(false);

                break;
        }
    }

    public void ShowMapDetails()
    {
        // Three early exits hide the details: no selection, a level-0 map, or a locked map. Only
        // the locked case also closes the side panel.
        if (selectedMap == null)
        {
            mapDetailsContainer.gameObject.SetActive(false);
            return;
        }

        if (selectedMap.mapLevel == 0)
        {
            mapDetailsContainer.gameObject.SetActive(false);
            return;
        }

        if (!selectedMap.unlocked)
        {
            mapDetailsContainer.gameObject.SetActive(false);
            SwapAddlInfoPanel(null);
            return;
        }
        else
            mapDetailsContainer.gameObject.SetActive(true);

        // Hint 41 is shown once, after overworld 1 has at least one completion, and only when a
        // dungeon is selected.
        Hint h = GM.player.GetHint(41);
        if (!h.completed && GM.player.maps.GetMap(MapType.overworld, 1).metrics.GetMetricValue(MetricType.completions) >= 1 && selectedMap.GetData().mapType == MapType.dungeon)
        {
            GM.GenHintBox(ArrowDir.right, 11f, -108f, "Dungeons have tougher enemies than overworlds and work completely differently, hence the different info here", "Look\nHere", 30);
            h.CompleteHint();
        }


        // The explore panel is the default when no side panel is open. Otherwise the open panel is
        // refreshed for this map.
        if (currentInfoPanel == null)
            SwapAddlInfoPanel(mapExplorePanel);
        else
            SwapAddlInfoPanel(currentInfoPanel);

        mapLevelText.text = selectedMap.mapLevel.ToString("n0");

        // Values below 10 keep one decimal and larger ones are rounded. For example, 7.5 shows
        // "7.5" and 12.6 shows "13". For secret maps these texts are overwritten further down.
        float damage = selectedMap.GetData().baseDamage;
        if (damage < 10)
            enemyDamageText.text = damage.ToString("n1");
        else
            enemyDamageText.text = damage.ToString("n0");

        float block = selectedMap.GetData().baseBlock;
        if (block < 10)
            enemyBlockText.text = block.ToString("n1");
        else
            enemyBlockText.text = block.ToString("n0");

        enemyStatsText.text = selectedMap.data.baseEnemyStats.ToString("n0");
        mapNameText.text = selectedMap.data.mapName;
        mapDescText.text = selectedMap.data.mapDesc;

        int counter = 0;

        // Used as a float divisor for the hero affliction chance. Example: activationChance 0.3
        // with afflictTime 1.5 gives 0.2 for Percentage. Float division means a value of 0 gives
        // Infinity or NaN rather than throwing.
        float afflictTime = (float)selectedMap.GetData().GetMilestoneValue(ExploreMilestoneType.decreaseAffliction, selectedMap.explore);

        foreach (SpecialProperty sp in selectedMap.GetData().defaultHeroProperties)
        {
            mapEnvironmentImageHero[counter].gameObject.SetActive(true);
            mapEnvironmentImageHero[counter].sprite = CustomFunx.GetGlobalModIcon(sp.bonus);

            // Tooltip text is keyed by the image's GameObject name, so each environment image
            // needs a distinct name or entries overwrite each other.
            GM.tooltipPopup.tooltips[mapEnvironmentImageHero[counter].name] = "Heroes have a " + DisplayConversions.Percentage(sp.activationChance / afflictTime) + " chance to start combat afflicted with 1 stack of " + DisplayConversions.SpawnDisplay(sp.bonus) + "\n\n";
            counter++;
        }
        // The "none" label appears only when the map has no hero properties. The loop after it
        // hides the unused slots left over from a previous map.
        if (counter == 0)
            noneLabelHero.gameObject.SetActive(true);
        else
            noneLabelHero.gameObject.SetActive(false);
        for (; counter < mapEnvironmentImageHero.Length; counter++)
        {
            mapEnvironmentImageHero[counter].gameObject.SetActive(false);
        }

        counter = 0;

        foreach (SpecialProperty sp in selectedMap.data.defaultEnemyProperties)
        {
            mapEnvironmentImageEnemy[counter].gameObject.SetActive(true);
            mapEnvironmentImageEnemy[counter].sprite = CustomFunx.GetGlobalModIcon(sp.bonus);

            string desc = "Enemies Have \n\n";

            // Values above 2 are shown as "Nearly Complete" instead of a percentage. So 0.4 goes
            // through Percentage, while 3 reads "Nearly Complete".
            if (sp.value > 2)
                desc += "Nearly Complete ";
            else
                desc += DisplayConversions.Percentage(sp.value) + " ";

            desc += CustomFunx.GetGlobalModDescription(sp.bonus) + "\n\n";

            GM.tooltipPopup.tooltips[mapEnvironmentImageEnemy[counter].name] = desc;
            counter++;
        }
        if (counter == 0)
            noneLabelEnemy.gameObject.SetActive(true);
        else
            noneLabelEnemy.gameObject.SetActive(false);
        for (; counter < mapEnvironmentImageEnemy.Length; counter++)
        {
            mapEnvironmentImageEnemy[counter].gameObject.SetActive(false);
        }

        mapZonesText.text = "Zones: " + selectedMap.data.waves.ToString("n0");
        mapSizeText.text = "Map size: " + CalculateMapSize(selectedMap.data);

        int completions = Convert.ToInt32(selectedMap.metrics.GetMetricValue(MetricType.completions));
        // Writes into the map: a map with completions but zero explore gets explore set to its
        // completion count. For example, 5 completions and explore 0 become explore 5, and the
        // explore panel and drop rates below read that value.
        if (completions > 0 && selectedMap.explore == 0)
            selectedMap.explore = completions;

        // This label survives only for infinity maps. For every other type, the rewards block
        // below replaces it with a reward heading.
        mapCompleteLabel.text = "Completions: " + completions.ToString();


        bool canEnterMap = true;
        string noEnterReason = "";

        // Infinity maps skip the explore and completion-reward block entirely.
        if (selectedMap.data.mapType != MapType.infinity)
        {
            mapRewardsInfoBox.gameObject.SetActive(true);

            totalExploreText.text = DisplayConversions.Display_KMBT(selectedMap.explore);

            double perCompExpGain = selectedMap.GetPerCompleteExploreGain(GM);
            // An exact gain of 1 shows as "1" rather than "1.0"; any other value keeps one
            // decimal, such as "1.5".
            if (perCompExpGain == 1)
                explorePerCompleteText.text = "1";
            else
                explorePerCompleteText.text = explorePerCompleteText.text = perCompExpGain.ToString("n1");


            exploreGlobalPerCompleteText.text = (selectedMap.GetPerCompleteExploreGlobalGain(GM)).ToString("n1");


            if (completions == 0)
                mapCompleteLabel.text = "First Time Completion Reward";
            else
                mapCompleteLabel.text = "Completion Reward";
            counter = 0;

            // Before the first completion, an extra leading entry shows what completing grants.
            // Tunnels show the building space awarded; every other type shows the locked sprite
            // with "Unlock".
            if (completions == 0)
            {
                rewardEntry[counter].gameObject.SetActive(true);

                if (selectedMap.mapType == MapType.tunnel)
                {
                    rewardEntry[counter].GetComponentInChildren<Image>().sprite = CustomFunx.GetGlobalModIcon(GlobalModTypes.buildingSpace);
                    rewardEntry[counter].GetComponentInChildren<TMP_Text>().text = selectedMap.data.spaceAwarded.ToString("n0");
                }
                else
                {
                    rewardEntry[counter].GetComponentInChildren<Image>().sprite = locked;
                    rewardEntry[counter].GetComponentInChildren<TMP_Text>().text = "Unlock";
                }


                counter++;
            }

            // The displayed amount is the value GainResource returns for each reward when called
            // with its last argument true, not the raw amount from the reward list.
            List<Resource> rewards = selectedMap.GetCompletionRewards(GM, true);

            foreach (Resource r in rewards)
            {
                r.amount = GM.player.GainResource(r.type, r.amount, GM, true);
            }

            foreach (Resource rsrc in rewards)
            {
                // Rewards beyond the slot count are not shown, and the loop after it hides the
                // slots left empty.
                if (counter >= rewardEntry.Count())
                    break;
                rewardEntry[counter].gameObject.SetActive(true);
                rewardEntry[counter].GetComponentInChildren<Image>().sprite = CustomFunx.GetResourceSprite(rsrc.type);
                rewardEntry[counter].GetComponentInChildren<TMP_Text>().text = DisplayConversions.Display_KMBT(rsrc.amount);
                counter++;
            }
            for (; counter < rewardEntry.Count(); counter++)
            {
                rewardEntry[counter].gameObject.SetActive(false);
            }
        }

        // For infinity, the rewards box is hidden here because the block above that turns it on is
        // skipped, and it may still be visible from the previously shown map.
        switch (selectedMap.mapType)
        {
            case MapType.tunnel:
                exploreBox.gameObject.SetActive(false);
                break;
            case MapType.infinity:
                exploreBox.gameObject.SetActive(false);
                mapRewardsInfoBox.gameObject.SetActive(false);
                break;
            default:
                exploreBox.gameObject.SetActive(true);
                break;
        }

        // Picks which info box is visible, what the enter button says, and the type-specific
        // reasons that block entry.
        switch (selectedMap.data.mapType)
        {
            case MapType.dungeon:
            case MapType.tunnel:
                dungeonMapInfoBox.gameObject.SetActive(true);
                regularMapInfoBox.gameObject.SetActive(false);
                infinityMapInfoBox.gameObject.SetActive(false);
                mapModificationsBox.gameObject.SetActive(false);

                dimensionsDungeonText.text = "Dimensions:  " + selectedMap.data.floors.ToString() + " Floors | " + selectedMap.data.max_x.ToString() + " x " + selectedMap.data.max_y.ToString();
                // Tile range runs from max_x × max_y × floors × minPercentageCellsPerFloor up to
                // max_x × max_y × floors. Example: 10 × 10 with 3 floors and 0.6 shows "180 -
                // 300".
                tilesDungeonText.text = "Total Tiles:  " + ((selectedMap.data.max_x * selectedMap.data.max_y * selectedMap.data.floors) * selectedMap.data.minPercentageCellsPerFloor).ToString("n0")
                    + " - " + (selectedMap.data.max_x * selectedMap.data.max_y * selectedMap.data.floors).ToString("n0");
                explorationDungeonText.text = "Exploration Required:  " + DisplayConversions.Percentage(selectedMap.data.explorePrecentRequired);
                killsDungeonText.text = "Kills Required:  " + selectedMap.data.killsRequired.ToString("n0");
                if (selectedMap.data.bossKillRequired)
                    bossKillDungeonText.text = "Boss Kill Required:  Yes";
                else
                    bossKillDungeonText.text = "Boss Kill Required:  No";

                if (selectedMap.mapType == MapType.dungeon)
                {
                    // The label shows the value from GetCooldown(GM). Entry is blocked by the
                    // separate remaining cooldown field read just below.
                    cooldownText.text = "Cooldown: " + DisplayConversions.FormatTime_D_H_M_S(selectedMap.ConvertToDungeon().GetCooldown(GM));
                    dungeonCoolDownImage.gameObject.SetActive(true);
                    clearedText.gameObject.SetActive(false);
                    enterAreaButtonText.text = "Dive Into Dungeon";
                    enterAreaButtonImage.sprite = dungeonSprite;

                    // Any remaining cooldown above zero blocks entry and shows the time left in
                    // the cooldown image's tooltip.
                    float cdSecondsLeft = selectedMap.ConvertToDungeon().cooldown;
                    if (cdSecondsLeft > 0)
                    {
                        canEnterMap = false;
                        noEnterReason = "You cannot enter this dungeon again until the cooldown time has elapsed!";
                        GM.tooltipPopup.tooltips[dungeonCoolDownImage.name] = "Dungeon available in\n" + DisplayConversions.FormatTime_D_H_M_S(cdSecondsLeft);
                    } else             
                    {
                        canEnterMap = true;
                        GM.tooltipPopup.tooltips["DungeonCooldownImage"] = "Dungeon available right meow!";
                    }
                }
                else
                {
                    cooldownText.text = "";
                    dungeonCoolDownImage.gameObject.SetActive(false);
                    enterAreaButtonText.text = "Clear Tunnel";
                    enterAreaButtonImage.sprite = tunnelSprite;

                    // A cleared tunnel blanks the dungeon stats, shows the cleared marker, hides
                    // rewards and blocks entry, so each tunnel can be run only once.
                    if (selectedMap.IsComplete())
                    {
                        dimensionsDungeonText.text = "";
                        tilesDungeonText.text = "";
                        explorationDungeonText.text = "";
                        killsDungeonText.text = "";
                        bossKillDungeonText.text = "";
                        clearedText.gameObject.SetActive(true);
                        
                        canEnterMap = false;
                        noEnterReason = "You can only clear each tunnel once!  After that there are no enemies and you're putting buildings there, duh!";

                        mapRewardsInfoBox.gameObject.SetActive(false);
                    }
                    else
                        clearedText.gameObject.SetActive(false);
                }
                break;
            case MapType.secret:
                // Hint 4100 is shown once, the first time a secret map is displayed.
                Hint h2 = GM.player.GetHint(4100);
                if (!h2.completed)
                {
                    GM.GenHintBox(ArrowDir.right, 104, -171, "Secret maps are different - they may have handicaps that add to the challenge and enemies get stronger each time you complete it", "Look\nHere", 2200);
                    h2.CompleteHint();
                }

                dungeonMapInfoBox.gameObject.SetActive(false);
                regularMapInfoBox.gameObject.SetActive(true);
                infinityMapInfoBox.gameObject.SetActive(false);
                enterAreaButtonText.text = "Scout Secret Area";
                enterAreaButtonImage.sprite = secretSprite;

                mapModificationsBox.gameObject.SetActive(true);
                // Called on the hidden-map form of the selected map before the three lines below
                // read GM.adventureMgr.secretEnemyStatBonus.
                selectedMap.ConvertToHiddenMap().CalcEnemyStatIncr(GM);
                // With bonus b, stats scale by b, damage by 1 + (b - 1)/2 and block by 1 + (b -
                // 1)/4. Example: b = 3 turns stats 100 into 300, damage 10 into 20 and block 8
                // into 12.
                enemyStatsText.text = (selectedMap.data.baseEnemyStats * GM.adventureMgr.secretEnemyStatBonus).ToString("n0");
                enemyDamageText.text = ((selectedMap.data.baseDamage * ((GM.adventureMgr.secretEnemyStatBonus - 1) / 2)) + selectedMap.data.baseDamage).ToString("n1");
                enemyBlockText.text = ((selectedMap.data.baseBlock * ((GM.adventureMgr.secretEnemyStatBonus - 1) / 4)) + selectedMap.data.baseBlock).ToString("n1");

                counter = 0;

                // Each modifier fills one image. Its tooltip value comes from modifierValue at the
                // same index, so the two lists run in step.
                foreach (MapModifier mod in selectedMap.data.mapModifier)
                {
                    mapModifierImages[counter].gameObject.SetActive(true);
                    mapModifierImages[counter].sprite = CustomFunx.GetMapModIcon(mod);
                    GM.tooltipPopup.tooltips[mapModifierImages[counter].name] = CustomFunx.GetMapModDesc(mod, selectedMap.data.modifierValue[counter]);

                    counter++;

                    // Party-size modifiers block entry when GM.adventureMgr.adventureParty has
                    // more heroes than allowed. If several fail, the reason from the last failing
                    // modifier is kept.
                    if (mod == MapModifier.only4heroes && GM.adventureMgr.adventureParty.heroes.Count > 4)
                    {
                        canEnterMap = false;
                        noEnterReason = "You have more than 4 heroes in your adventure party!  This map requires 4 or fewer.";
                    }
                    else if (mod == MapModifier.only3heroes && GM.adventureMgr.adventureParty.heroes.Count > 3)
                    {
                        canEnterMap = false;
                        noEnterReason = "You have more than 3 heroes in your adventure party!  This map requires 3 or fewer.";
                    }
                    else if (mod == MapModifier.only2heroes && GM.adventureMgr.adventureParty.heroes.Count > 2)
                    {
                        canEnterMap = false;
                        noEnterReason = "You have more than 2 heroes in your adventure party!  This map requires 2 or fewer.";
                    }
                    else if (mod == MapModifier.only1hero && GM.adventureMgr.adventureParty.heroes.Count > 1)
                    {
                        canEnterMap = false;
                        noEnterReason = "You have more than 1 hero in your adventure party!  This map requires only 1 hero.";
                    }

                }
                // Hides the remaining slots through index 4, so more than five modifiers would
                // index past the array.
                for (; counter < 5; counter++)
                {
                    mapModifierImages[counter].gameObject.SetActive(false);
                }
                break;
            case MapType.overworld:
                dungeonMapInfoBox.gameObject.SetActive(false);
                regularMapInfoBox.gameObject.SetActive(true);
                infinityMapInfoBox.gameObject.SetActive(false);
                mapModificationsBox.gameObject.SetActive(false);
                enterAreaButtonText.text = "Explore Overworld";
                enterAreaButtonImage.sprite = overworldSprite;
                enterAreaButton.interactable = true;
                break;

            case MapType.infinity:
                dungeonMapInfoBox.gameObject.SetActive(false);
                infinityMapInfoBox.gameObject.SetActive(true);
                regularMapInfoBox.gameObject.SetActive(false);
                // The cooldown label uses the value returned by SetCooldown(GM). Whether entry is
                // allowed depends on the cooldown field checked further down.
                infinityCooldownText.text = "Cooldown: " + DisplayConversions.FormatTime_D_H_M_S(selectedMap.ConvertToInfinityPortal().SetCooldown(GM));
                enemyPowerIncPerMinText.text = "Enemy Power Increase per Battle: " + DisplayConversions.Xmult(selectedMap.data.powerIncreasePerBattle);
                InfinityHighestWaveText.text = "Highest Battle Completed: " + selectedMap.highestWaveCompleted.ToString("n0");

                perWaveFirstBonusText.text = DisplayConversions.Display_KMBT(selectedMap.data.perNewBattleBonus.amount);
                perWaveFirstBonusImage.sprite = CustomFunx.GetResourceSprite(selectedMap.data.perNewBattleBonus.type);
                perWaveRepeatBonusText.text = DisplayConversions.Display_KMBT(selectedMap.data.perRepeatBattleBonus.amount);
                perWaveRepeatBonusImage.sprite = CustomFunx.GetResourceSprite(selectedMap.data.perRepeatBattleBonus.type);

                counter = 0;

                // A threshold is marked complete once highestWaveCompleted reaches it. Example:
                // threshold 50 with highest 60 shows the complete sprite. Each description comes
                // from thresholdDescription at the same index.
                foreach (int i in selectedMap.data.waveThresholds)
                {

                    unlockThresholdImage[counter].gameObject.SetActive(true);
                    if (selectedMap.highestWaveCompleted >= i)
                        unlockThresholdImage[counter].sprite = complete;
                    else
                        unlockThresholdImage[counter].sprite = incomplete;
                    
                    unlockThresholdText[counter].text = "Battle " + i.ToString() + ": " + selectedMap.data.thresholdDescription[counter];

                    counter++;
                }
                for (; counter < unlockThresholdImage.Length; counter++)
                {
                    unlockThresholdImage[counter].gameObject.SetActive(false);
                }
                enterAreaButtonText.text = "Probe Infinity";
                enterAreaButtonImage.sprite = infinitySprite;

                // A portal with remaining cooldown cannot be entered, and the tooltip shows the
                // time left.
                float portalSecondsLeft = selectedMap.ConvertToInfinityPortal().cooldown;
                if (portalSecondsLeft > 0)
                {
                    canEnterMap = false;
                    noEnterReason = "You cannot enter this infinity portal again until the cooldown time has elapsed!";
                    GM.tooltipPopup.tooltips["PortalCooldownImage"] = "Infinity Portal available in\n<smallcaps>" + DisplayConversions.FormatTime_D_H_M_S(portalSecondsLeft) + "</smallcaps>";
                }
                else
                {
                    canEnterMap = true;
                    GM.tooltipPopup.tooltips["PortalCooldownImage"] = "Infinity Portal available right meow!";
                }
                break;
        }

        // These two checks run after every type-specific check and override them. Because the
        // in-map check comes last, having no heroes while also in a map shows the "already in a
        // map" reason.
        if (exploreParty.heroes.Count <= 0)
        {
            canEnterMap = false;
            noEnterReason = "You have to have at least 1 hero set to adventuring before you can enter a map, genius!";
        }
        if (GM.adventureMgr.InMap())
        {
            canEnterMap = false;
            noEnterReason = "You're currently already in a map!  Flee that map if you want to enter a different one, doi!";
        }

        // Applies the result: a blocked map disables the button and shows a tip image with the
        // reason; otherwise the tip is hidden and its tooltip is emptied.
        if (!canEnterMap)
        {
            enterAreaButton.interactable = false;
            cantEnterMapTipImage.gameObject.SetActive(true);
            GM.tooltipPopup.tooltips[cantEnterMapTipImage.name] = noEnterReason;
        } else
        {
            enterAreaButton.interactable = true;
            cantEnterMapTipImage.gameObject.SetActive(false);
            GM.tooltipPopup.tooltips[cantEnterMapTipImage.name] = "";
        }

    }

    public void SwapAddlInfoPanel(CanvasGroup panelToSwitchTo)
    {
        // The panel is only switched when it changes, but the refresh below runs every time. That
        // lets callers pass currentInfoPanel just to redraw it for a new map.
        if (panelToSwitchTo != currentInfoPanel)
        {
            if (currentInfoPanel != null)
                GM.TabSwitcher(currentInfoPanel, false);
            if (panelToSwitchTo != null)
                GM.TabSwitcher(panelToSwitchTo, true);

            currentInfoPanel = panelToSwitchTo;
        }

        // The button for the panel now shown is disabled so it reads as the active one. Passing
        // null, or any other panel, leaves all three buttons clickable.
        if (panelToSwitchTo == mapStatsPanel)
        {
            UpdateMapStatsPanel();
            statsPanelBtn.interactable = false;
            explorePanelBtn.interactable = true;
            dropsPanelBtn.interactable = true;
        }
        else if (panelToSwitchTo == mapExplorePanel)
        {
            UpdateExplorePanel();
            statsPanelBtn.interactable = true;
            explorePanelBtn.interactable = false;
            dropsPanelBtn.interactable = true;
        }
        else if (panelToSwitchTo == mapDropsPanel)
        {
            UpdateMapDropsPanel();
            statsPanelBtn.interactable = true;
            explorePanelBtn.interactable = true;
            dropsPanelBtn.interactable = false;
        }
        else
        {
            statsPanelBtn.interactable = true;
            explorePanelBtn.interactable = true;
            dropsPanelBtn.interactable = true;
        }
    }

    public void SwitchToInfinityPortals()
    {
        // Re-reads the limit so portals unlocked since startup can be paged to.
        portalMaxPage = GM.player.maps.GetHighestUnlockedPortalLevel();
        GM.TabSwitcher(tunnelNodeHolder, false);
        GM.TabSwitcher(overworldNodeHolder, false);
        GM.TabSwitcher(infinityNodeHolder, true);
        currentMapTypeDisplay = MapType.infinity;
        SetMapAccessButtons();
        // Sets selectedMap and selectedPortal from portalPage. The fallback below applies only
        // when that lookup gave null or a level-0 map.
        DisplayInfinityNode();

        if (selectedPortal == null)
            selectedPortal = GM.player.maps.GetMap(MapType.infinity, GM.player.maps.GetHighestUnlockedPortalLevel());
        else if (selectedPortal.mapLevel == 0)
            selectedPortal = GM.player.maps.GetMap(MapType.infinity, GM.player.maps.GetHighestUnlockedPortalLevel());

        selectedMap = selectedPortal;
        explorePanelBtn.gameObject.SetActive(true);
        SwapAddlInfoPanel(currentInfoPanel);
        ShowMapDetails();
    }

    public void SwitchToRegularMaps()
    {
        GM.TabSwitcher(tunnelNodeHolder, false);
        GM.TabSwitcher(infinityNodeHolder, false);
        GM.TabSwitcher(overworldNodeHolder, true);
        currentMapTypeDisplay = MapType.overworld;

        // Selects the overworld for the current page before DisplayWorldNode draws its details.
        selectedMap = GM.player.maps.GetMap(MapType.overworld, mapPage + 1);

        SetMapAccessButtons();
        DisplayWorldNode();
        SwapAddlInfoPanel(currentInfoPanel);
        // Shows the explore panel button again, since SwitchToTunnels hides it.
        explorePanelBtn.gameObject.SetActive(true);
    }

    public void SwitchToTunnels()
    {
        GM.TabSwitcher(overworldNodeHolder, false);
        GM.TabSwitcher(infinityNodeHolder, false);
        GM.TabSwitcher(tunnelNodeHolder, true);
        currentMapTypeDisplay = MapType.tunnel;

        SetMapAccessButtons();
        UpdateHeaderLabels();
        // Refreshes and unlocks tunnel nodes before a tunnel is picked, so the first tunnel is
        // available.
        DisplayTunnelNodes();

        // Falls back to GetNextTunnel when nothing was remembered or the remembered tunnel has
        // level 0.
        if (selectedTunnel == null)
            selectedTunnel = GM.player.maps.GetNextTunnel();
        else if (selectedTunnel.mapLevel == 0)
            selectedTunnel = GM.player.maps.GetNextTunnel();

        selectedMap = selectedTunnel;

        // Tunnel level n maps to node n - 1; tunnel 1 uses node 0.
        tunnelNodes[selectedMap.mapLevel- 1].tunnelButton.Select();

        // Tunnels do not use the explore panel: if it was open, the view switches to the stats
        // panel, and its button is hidden below.
        if (currentInfoPanel == mapExplorePanel)
            SwapAddlInfoPanel(mapStatsPanel);
        else
            SwapAddlInfoPanel(currentInfoPanel);

        ShowMapDetails();
        explorePanelBtn.gameObject.SetActive(false);
    }

    public void UpdateExplorePanel()
    {
        if (selectedMap == null)
            return;

        // The dungeon branch leaves completionsLabel as whatever an earlier branch last wrote.
        // Infinity reuses explore as the wave count.
        switch (selectedMap.mapType) 
        {
            case MapType.dungeon:
                completionsText.text = "Map Completions: " + DisplayConversions.Display_KMBT(selectedMap.metrics.GetMetricValue(MetricType.completions)) + "  |  Dives: " + DisplayConversions.Display_KMBT(selectedMap.metrics.GetMetricValue(MetricType.diveCompletions)) + "\nExplore Acquired: " + DisplayConversions.Display_KMBT(selectedMap.explore);
                break;
            case MapType.infinity:
                completionsText.text = "Total Waves Cleared: " + DisplayConversions.Display_KMBT(selectedMap.explore);
                completionsLabel.text = "Waves\nReq'd";
                break;
            default:
                completionsText.text = "Map Completions: " + DisplayConversions.Display_KMBT(selectedMap.metrics.GetMetric(MetricType.completions).value) + "\nExplore Acquired: " + DisplayConversions.Display_KMBT(selectedMap.explore);
                completionsLabel.text = "Explore\nReq'd";
                break;
        }

        int index = 0;
        int counter = 0;
        foreach (MapExploreMilestone m in selectedMap.GetData().milestones)
        {
            mapMilestoneEntry[counter].gameObject.SetActive(true);
            // A milestone turns green once explore reaches its requirement and stays grey
            // otherwise. Example: requiredExplore 50 with explore 60 shows green.
            if (m.requiredExplore <= selectedMap.explore)
            {
                mapMilestoneText[index].color = new UnityEngine.Color(0.03f, 0.98f, 0.2f);
                mapMilestoneText[index + 1].color = new UnityEngine.Color(0.03f, 0.98f, 0.2f);
            }
            else
            {
                mapMilestoneText[index].color = new UnityEngine.Color(0.6f, 0.6f, 0.6f);
                mapMilestoneText[index + 1].color = new UnityEngine.Color(0.6f, 0.6f, 0.6f);
            }
            mapMilestoneText[index].text = DisplayConversions.Display_KMBT(m.requiredExplore);
            mapMilestoneText[index + 1].text = DisplayConversions.FormatMapMilestone(m);

            // The text index moves two per milestone, so the third milestone uses texts 4 and 5.
            index = index + 2;
            counter++;
        }
        for (; counter < mapMilestoneEntry.Length; counter++)
        {
            mapMilestoneEntry[counter].gameObject.SetActive(false);
        }
    }

    public void UpdateHeaderLabels()
    {
        // Worlds opened during play (the portal room) count as soon as the header is drawn.
        maxMapPage = GM.player.maps.GetHighestUnlockedOverworld().mapLevel;
        switch (currentMapTypeDisplay)
        {
            case MapType.overworld:
                // The previous button is hidden on the first page rather than wrapping, even
                // though PreviousPage itself wraps.
                if (mapPage == 0)
                    prevAreaButton.gameObject.SetActive(false);
                else
                {
                    prevAreaButton.gameObject.SetActive(true);
                    prevAreaLabel.text = "Prev World";
                }

                // mapPage + 2 is the level of the next world. Example: on page 2 (world 3) with
                // highestMapAvailable 3, the check 4 > 3 hides the next button.
                if (mapPage + 2 > GM.player.maps.highestMapAvailable)
                    nextAreaButton.gameObject.SetActive(false);
                else
                {
                    // Even within the available range, the next button stays hidden if the next
                    // world is locked or the page has reached maxMapPage.
                    if (!GM.player.maps.GetMap(MapType.overworld, mapPage + 2).unlocked || mapPage == maxMapPage)
                        nextAreaButton.gameObject.SetActive(false);
                    else
                    {
                        nextAreaButton.gameObject.SetActive(true);
                        nextAreaLabel.text = "Next World";
                    }
                }
                break;
            case MapType.tunnel:
                nextAreaButton.gameObject.SetActive(false);
                prevAreaButton.gameObject.SetActive(false);
                break;
            case MapType.dungeon:
                break;
            case MapType.infinity:
                if (portalPage == 0)
                    prevAreaButton.gameObject.SetActive(false);
                else
                {
                    prevAreaButton.gameObject.SetActive(true);
                    prevAreaLabel.text = "Prev Portal";
                }

                // For portals, the next button depends only on highestPortalAvailable, with no
                // unlock check on the next portal.
                if (portalPage + 2 > GM.player.maps.highestPortalAvailable)
                    nextAreaButton.gameObject.SetActive(false);
                else
                {
                    nextAreaButton.gameObject.SetActive(true);
                    nextAreaLabel.text = "Next Portal";
                }
                break;
        }
    }

    public void UpdateMapDropsPanel()
    {

        if (selectedMap == null) { return; }

        // Bonuses are read once and applied to every drop below. Only the equipment call passes
        // true as its second argument.
        double equipChanceBonus = GM.adventureMgr.GetDropChanceBonus(ItemType.equipment, true, true);
        double itemChanceBonus = GM.adventureMgr.GetDropChanceBonus(ItemType.item, false, true);
        double matChanceBonus = GM.adventureMgr.GetDropChanceBonus(ItemType.material, false, true);

        int equipCounter = 0;
        int itemCounter = 0;
        int matCounter = 0;

        // Runs before any AddMapDrop call so that every slot filled below sees the refreshed
        // bonus.
        GM.player.inv.UpdateEquipLvlDropBonus(GM);

        //GO THROUGH ENCOUNTERS
        foreach (int id in selectedMap.GetData().enemiesEncountered)
        {
            // Each drop of every encountered enemy is sorted into the equipment, item or material
            // slots and flagged true. The map's own tables follow, flagged false. Repeated items
            // are not merged, so each drop takes its own slot.
            foreach (Drop drop in EnemyDB.GetEnemyData(id).dropTable.drops)
            {
                ItemData item = new ItemData(drop.itemID);

                switch (item.type)
                {
                    case ItemType.equipment:
                        // This break leaves only the switch, not the loops. A full equipment group
                        // skips further equipment, but items and materials keep filling.
                        if (equipCounter >= equipmentFoundBoxes.Length)
                            break;
                        equipmentFoundBoxes[equipCounter].gameObject.SetActive(true);
                        // Chance is dropChance × bonus × milestone value, and for equipment it is
                        // also divided by 40. Example: 0.02 × 1.5 × 2 = 0.06, which becomes 0.0015
                        // for equipment.
                        equipmentFoundBoxes[equipCounter].AddMapDrop(new ItemData(drop.itemID), (drop.dropChance * equipChanceBonus) * selectedMap.GetData().GetMilestoneValue(ExploreMilestoneType.dropChanceEquip, selectedMap.explore) / 40, true, drop.levelLow, drop.levelHigh);
                        equipCounter++;
                        break;
                    case ItemType.item:
                        if (itemCounter >= itemsFoundBoxes.Length)
                            break;
                        itemsFoundBoxes[itemCounter].gameObject.SetActive(true);
                        itemsFoundBoxes[itemCounter].AddMapDrop(new ItemData(drop.itemID), (drop.dropChance * itemChanceBonus) * selectedMap.GetData().GetMilestoneValue(ExploreMilestoneType.dropChanceItem, selectedMap.explore), true);
                        itemCounter++;
                        break;

                    case ItemType.material:
                        if (matCounter >= materialsFoundBoxes.Length)
                            break;
                        materialsFoundBoxes[matCounter].gameObject.SetActive(true);
                        materialsFoundBoxes[matCounter].AddMapDrop(new ItemData(drop.itemID), (drop.dropChance * matChanceBonus) * selectedMap.GetData().GetMilestoneValue(ExploreMilestoneType.dropChanceMat, selectedMap.explore), true);
                        matCounter++;
                        break;
                }
            }
        }
        //ADD ON MAP EQUIPMENT DROPS
        foreach (Drop drop in selectedMap.GetEquipmentDroptable().drops.ToList())
        {
            // Map equipment drops continue in the slots after the enemy drops, and whatever is
            // left is hidden by the loop after.
            if (equipCounter >= equipmentFoundBoxes.Length)
                break;

            equipmentFoundBoxes[equipCounter].gameObject.SetActive(true);
            equipmentFoundBoxes[equipCounter].AddMapDrop(new ItemData(drop.itemID), (drop.dropChance * equipChanceBonus) * selectedMap.GetData().GetMilestoneValue(ExploreMilestoneType.dropChanceEquip, selectedMap.explore) / 40, false, drop.levelLow, drop.levelHigh);
            equipCounter++;
        }
        for (; equipCounter < equipmentFoundBoxes.Length; equipCounter++)
        {
            equipmentFoundBoxes[equipCounter].gameObject.SetActive(false);
        }
        // Usable drops from the map's data fill the item slots after the enemy items.
        foreach (Drop drop in selectedMap.GetData().usableDrops.drops.ToList())
        {
            if (itemCounter >= itemsFoundBoxes.Length)
                break;

            itemsFoundBoxes[itemCounter].gameObject.SetActive(true);
            itemsFoundBoxes[itemCounter].AddMapDrop(new ItemData(drop.itemID), (drop.dropChance * itemChanceBonus) * selectedMap.GetData().GetMilestoneValue(ExploreMilestoneType.dropChanceItem, selectedMap.explore), false);
            itemCounter++;
        }
        for (; itemCounter < itemsFoundBoxes.Length; itemCounter++)
        {
            itemsFoundBoxes[itemCounter].gameObject.SetActive(false);
        }
        // Like the equipment and item loops above, this loop stops once the material slots are full.
        foreach (Drop drop in selectedMap.GetMatDropTable().drops.ToList())
        {
            if (matCounter >= materialsFoundBoxes.Length)
                break;

            materialsFoundBoxes[matCounter].gameObject.SetActive(true);
            materialsFoundBoxes[matCounter].AddMapDrop(new ItemData(drop.itemID), (drop.dropChance * matChanceBonus) * selectedMap.GetData().GetMilestoneValue(ExploreMilestoneType.dropChanceMat, selectedMap.explore), false);
            matCounter++;
        }
        for (; matCounter < materialsFoundBoxes.Length; matCounter++)
        {
            materialsFoundBoxes[matCounter].gameObject.SetActive(false);
        }
    }

    public List<int> AddToEnemyList(List<int> list, int id)
    {
        // Linear scan that keeps first-seen order. It changes the passed list in place and returns
        // that same list. Example: [3, 5] plus 5 stays [3, 5]; plus 7 gives [3, 5, 7].
        foreach (int i in list)
        {
            if (i == id)
                return list;
        }
        list.Add(id);
        return list;
    }

    public void UpdateMapStatsPanel()
    {
        if (selectedMap == null)
            return;

        // The statistics text is rebuilt from the map's metrics each time the panel is refreshed.
        mapStatisticsText.text = FormatMapStats(selectedMap);

        List<int> enemyList = new List<int>();

        //populate enemies based on enemies faced

        foreach (int id in selectedMap.GetData().enemiesEncountered)
        {
            enemyList = AddToEnemyList(enemyList, id);
        }

        // Mini-bosses come after regular encounters, so the slot order is regular enemies,
        // mini-bosses, then each boss's minions followed by the boss, then rare enemies.
        foreach (int id in selectedMap.data.miniBossesEncountered)
        {
            enemyList = AddToEnemyList(enemyList, id);
        }

        foreach (int id in selectedMap.data.boss)
        {
            foreach (int id2 in EnemyDB.GetEnemyData(id).minionID)
            {
                enemyList = AddToEnemyList(enemyList, id2);
            }
            enemyList = AddToEnemyList(enemyList, id);
        }

        // Rare enemies are stored as a drop table whose itemID values are used here as enemy ids.
        foreach (Drop drop in selectedMap.data.rareEnemies.drops)
        {
            enemyList = AddToEnemyList(enemyList, drop.itemID);
        }

        int counter = 0;
        foreach (int id in enemyList)
        {
            // Enemies beyond the slot count are not shown. The loop after it hides the slots left
            // empty.
            if (counter >= mobsBoxes.Length)
                break;
            mobsBoxes[counter].AddEnemy(EnemyDB.GetEnemyData(id));
            counter++;
        }
        for (; counter < mobsBoxes.Length; counter++)
        {
            mobsBoxes[counter].gameObject.SetActive(false);
        }
    }
}
