using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The dungeon diving tab: a slot per running dive, advanced with the time that passes, the
/// dungeon picker, the dive metrics of each dungeon, and the diver tree bought with the points
/// that dive completions earn.
/// </summary>
public class DungeonDiverMgr : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// The dive whose dungeon the picker changes; null when the picker starts a new dive.
    /// </summary>
    [NonSerialized] public DiveInstance selectedInstance;
    [NonSerialized] public int availableUpgPoints;
    [NonSerialized] public int earnedUpgPoints;
    public int maxDivers;
    /// <summary>
    /// Whether the last node click buys one level, or upgradePerClick levels.
    /// </summary>
    [NonSerialized] public bool singleClick = true;
    public int upgradePerClick = 5;

    [Header("Divers")]
    public TMP_Text diversText;
    public Transform diverSlotContainer;
    [NonSerialized] public DiverSlot[] diverSlots;

    [Header("Dungeon Selection")]
    public CanvasGroup dungeonSelectionPanel;
    public TMP_Text dungeonSelectionTitle;
    public TMP_Text dungeonListText;
    [NonSerialized] public Hero selectedHero;

    [Header("Upgrades")]
    public TMP_Text pointsText;
    public Image pointsImage;
    public TMP_Text bonusesText;
    public Transform upgradeNodeContainer;
    [NonSerialized] public DiverUpgradeNode[] upgradeNodes;

    [Header("Upgrade Confirmation")]
    public CanvasGroup upgConfirmationPanel;
    public TMP_Text upgConfirmationText;
    [NonSerialized] public DiverUpgradeNode nodeToConfirm;

    [Header("Metrics")]
    public Transform diveMetricContainer;
    [NonSerialized] public DiveMetricBox[] diveMetricBoxes;

    void Start()
    {
        // Collected once, while every slot and box is still active; they hide themselves later.
        diverSlots = diverSlotContainer.GetComponentsInChildren<DiverSlot>();
        diveMetricBoxes = diveMetricContainer.GetComponentsInChildren<DiveMetricBox>();
        upgradeNodes = upgradeNodeContainer.GetComponentsInChildren<DiverUpgradeNode>();
        GM.TabSwitcher(dungeonSelectionPanel, false, true);
        GM.TabSwitcher(upgConfirmationPanel, false, true);
    }

    public void SetupOnStartup()
    {
        GM.player.dungeonDivers.CalculateSpentUpgradePoints(GM);
        UpdateBonuses();
        GM.player.dungeonDivers.CalculateMaxDivers(GM);
        LoadDiverSlots();
        LoadDiveMetrics();
        UpdatePointsAvailable();
        UpdateUpgradeTip();
        foreach (DiverUpgradeNode node in upgradeNodes)
            node.LoadUpgrade();
    }

    public void ActivateTab()
    {
        SetupOnStartup();
    }

    /// <summary>
    /// The dives go on with the time that passes, on the tab or not. A finished dive earns points.
    /// </summary>
    void Update()
    {
        if (!GM.gameIsRunning)
            return;
        List<DiveInstance> dives = GM.player.dungeonDivers.dives;
        for (int i = 0; i < dives.Count; i++)
        {
            if (i < diverSlots.Length)
            {
                if (diverSlots[i].diveInstance != dives[i])
                    diverSlots[i].LoadInstance(dives[i]);
                diverSlots[i].AdvanceProgress(Time.deltaTime);
            }
            else
            {
                dives[i].AdvanceProgress(Time.deltaTime, GM);
            }
        }
        // Dives also finish outside this loop (a roamer speeds one along), so the points tell.
        if (GM.player.dungeonDivers.CalculateEarnedUpgradePoints(GM) != earnedUpgPoints)
        {
            LoadDiveMetrics();
            UpdatePointsAvailable();
            UpdateUpgradeTip();
            UpdateAffordability();
        }
    }

    /// <summary>
    /// A slot per running dive; the spare slots are hidden.
    /// </summary>
    public void LoadDiverSlots()
    {
        List<DiveInstance> dives = GM.player.dungeonDivers.dives;
        for (int i = 0; i < diverSlots.Length; i++)
        {
            if (i < dives.Count)
                diverSlots[i].LoadInstance(dives[i]);
            else
                diverSlots[i].HideSlot();
        }
        diversText.text = "Divers: " + dives.Count + " / " + maxDivers;
    }

    /// <summary>
    /// Opens the dungeon picker to start a new dive with that hero, while a diver place is free
    /// and the hero isn't diving already.
    /// </summary>
    public void StartDive(int heroID)
    {
        Hero hero = GM.player.heroes.Find(h => h.id == heroID);
        if (hero == null)
            return;
        if (GM.player.dungeonDivers.dives.Exists(d => d.hero == hero))
        {
            GM.PopUpMessage(hero.name + " is diving already");
            return;
        }
        if (GM.player.dungeonDivers.dives.Count >= maxDivers)
        {
            GM.PopUpMessage("Every diver place is taken");
            return;
        }
        selectedInstance = null;
        ShowDungeonSelectionPanel(hero);
    }

    /// <summary>
    /// Lists the unlocked dungeons with their dive times for the hero.
    /// </summary>
    public void ShowDungeonSelectionPanel(Hero hero)
    {
        selectedHero = hero;
        dungeonSelectionTitle.text = "Choose a dungeon for " + hero.name;
        string list = "";
        foreach (Map dungeon in GM.player.maps.dungeons)
        {
            if (dungeon.unlocked)
                list += "D" + dungeon.mapLevel + ": " + dungeon.GetData().mapName + " ("
                    + DisplayConversions.FormatTime_D_H_M_S(dungeon.GetData().baseDiveTime / DiveInstance.GetSpeed(GM), 2) + ")\n";
        }
        dungeonListText.text = list == "" ? "No dungeon unlocked yet" : list.TrimEnd('\n');
        GM.TabSwitcher(dungeonSelectionPanel, true);
    }

    /// <summary>
    /// The picker's choice: the selected dive starts over in that dungeon, or a new dive starts
    /// there with the selected hero.
    /// </summary>
    public void SelectDungeon(int dungeonLevel)
    {
        if (!GM.player.maps.GetMap(MapType.dungeon, dungeonLevel).unlocked)
        {
            GM.PopUpMessage("That dungeon isn't unlocked yet");
            return;
        }
        if (selectedInstance != null)
            selectedInstance.SetDungeon(dungeonLevel, GM);
        else if (selectedHero != null && GM.player.dungeonDivers.dives.Count < maxDivers)
            GM.player.dungeonDivers.dives.Add(new DiveInstance(selectedHero, dungeonLevel, GM));
        CloseDungeonSelectionPanel();
        LoadDiverSlots();
    }

    public void CloseDungeonSelectionPanel()
    {
        selectedInstance = null;
        selectedHero = null;
        GM.TabSwitcher(dungeonSelectionPanel, false);
    }

    /// <summary>
    /// A metric box per dungeon, in level order; the spare boxes are hidden.
    /// </summary>
    public void LoadDiveMetrics()
    {
        List<Map> dungeons = GM.player.maps.dungeons;
        for (int i = 0; i < diveMetricBoxes.Length; i++)
        {
            if (i < dungeons.Count)
                diveMetricBoxes[i].LoadDungeon(dungeons[i], GM);
            diveMetricBoxes[i].UpdateMetric();
        }
    }

    /// <summary>
    /// The points earned by dive completions less the points spent in the tree.
    /// </summary>
    public void UpdatePointsAvailable()
    {
        DungeonDivers divers = GM.player.dungeonDivers;
        earnedUpgPoints = divers.CalculateEarnedUpgradePoints(GM);
        availableUpgPoints = earnedUpgPoints - divers.spentUpgradePoints;
        pointsText.text = availableUpgPoints.ToString("n0");
    }

    /// <summary>
    /// The points' tooltip: where they come from and how many are spent.
    /// </summary>
    public void UpdateUpgradeTip()
    {
        DungeonDivers divers = GM.player.dungeonDivers;
        GM.tooltipPopup.tooltips[pointsImage.name] = "Each dive completion earns upgrade points for the diver tree"
            + "\n\nEarned: " + earnedUpgPoints.ToString("n0")
            + "\nSpent: " + divers.spentUpgradePoints.ToString("n0")
            + "\nAvailable: " + availableUpgPoints.ToString("n0");
    }

    /// <summary>
    /// Shows the diving bonuses on the banner.
    /// </summary>
    public void UpdateBonuses()
    {
        bonusesText.text = "Dive speed: " + DisplayConversions.FormatImprovementPercentage(GM.GetGlobalModValue(GlobalModTypes.diveSpeed))
            + "\nDive rewards: " + DisplayConversions.FormatImprovementPercentage(GM.GetGlobalModValue(GlobalModTypes.diveNormalRewards))
            + "\nUnique dive rewards: " + DisplayConversions.FormatImprovementPercentage(GM.GetGlobalModValue(GlobalModTypes.diveSpecialRewards))
            + "\nTotal diving boost: " + DisplayConversions.FormatImprovementPercentage(GM.GetGlobalModValue(GlobalModTypes.diveBoost));
    }

    /// <summary>
    /// Loads each locked node again, which unlocks it once its required nodes reach their levels.
    /// </summary>
    public void CheckForUnlocks()
    {
        foreach (DiverUpgradeNode node in upgradeNodes)
        {
            if (node.upgrade != null && !node.upgrade.unlocked)
                node.LoadUpgrade();
        }
    }

    /// <summary>
    /// Shows each shown node as affordable or not with the points now available.
    /// </summary>
    public void UpdateAffordability()
    {
        foreach (DiverUpgradeNode node in upgradeNodes)
        {
            if (node.upgrade != null && node.gameObject.activeSelf)
                node.UpdateStatus();
        }
    }

    /// <summary>
    /// Asks before buying one level of the node, or upgradePerClick levels (fewer near the cap).
    /// </summary>
    public void ShowConfirmationBox(DiverUpgradeNode node, bool single)
    {
        nodeToConfirm = node;
        int levels = Math.Min(single ? 1 : upgradePerClick, node.data.maxLevel - node.upgrade.level);
        int cost = node.data.CalcCostForMultipleLevels(node.upgrade.level, levels);
        upgConfirmationText.text = "Buy " + levels + " level" + CustomFunx.PluralOrNot(levels) + " of <smallcaps>" + node.data.name
            + "</smallcaps> for " + cost.ToString("n0") + " point" + CustomFunx.PluralOrNot(cost) + "?";
        GM.TabSwitcher(upgConfirmationPanel, true);
    }

    /// <summary>
    /// The confirmation box's yes: buys the levels asked for, stopping when the points run short.
    /// </summary>
    public void ConfirmUpgrade()
    {
        int levels = singleClick ? 1 : upgradePerClick;
        for (int i = 0; nodeToConfirm != null && i < levels; i++)
        {
            if (!nodeToConfirm.Upgrade())
                break;
        }
        CancelUpgrade();
    }

    public void CancelUpgrade()
    {
        nodeToConfirm = null;
        GM.TabSwitcher(upgConfirmationPanel, false);
    }

    /// <summary>
    /// The setting that makes buying a node's levels ask through the confirmation box first.
    /// </summary>
    public void ToggleUpgradeConfirmation()
    {
        GM.player.dungeonDivers.confirmUpgrades = !GM.player.dungeonDivers.confirmUpgrades;
    }
}
