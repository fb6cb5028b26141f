using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The garden tab: a box per plot, ticked with the time that passes, the bioengineering header, a
/// plot's manage panel, and the trolls' upgrade panel with its feeding confirmation.
/// </summary>
public class GardenMgr : MonoBehaviour
{
    public GameManager GM;
    [NonSerialized] public GardenPlot selectedPlot;
    [NonSerialized] public PlantData selectedPlantData;
    /// <summary>
    /// Set by the feeding confirmation for the one purchase it confirms.
    /// </summary>
    [NonSerialized] public bool confirmRecd;
    /// <summary>
    /// Replanting goes this many times faster (the global replant time bonus).
    /// </summary>
    [NonSerialized] public double regrowRedutionMult = 1;
    /// <summary>
    /// Preparing a plot goes this many times faster (the global prep time bonus).
    /// </summary>
    [NonSerialized] public double prepRedutionMult = 1;
    /// <summary>
    /// The plots move on once per tickPeriod of game time.
    /// </summary>
    public float tickPeriod = 1f;
    float tickTime;
    GardenUpgradeSlot trollToFeed;

    [Header("Plots")]
    public TMP_Text bioengineeringHeaderText;
    public Transform gardenPlotBoxesBox;
    public GardenPlotBox[] gardenPlotBoxes;

    [Header("Manage Plot Panel")]
    public CanvasGroup managePlotPanel;
    public TMP_Text managePlotTitle;
    public TMP_Text managePlotText;

    [Header("Troll Upgrades")]
    /// <summary>
    /// The trolls' grid is large, so it is switched off while closed.
    /// </summary>
    public Transform upgradePanel;
    public Transform upgradeSlotsBox;
    public GardenUpgradeSlot[] upgradeSlots;

    [Header("Troll Confirmation")]
    public CanvasGroup trollConfirmationPanel;
    public TMP_Text trollConfirmationText;

    void Start()
    {
        // Collected once, while every box is still active; the boxes without a plot are hidden.
        gardenPlotBoxes = gardenPlotBoxesBox.GetComponentsInChildren<GardenPlotBox>();
        upgradeSlots = upgradeSlotsBox.GetComponentsInChildren<GardenUpgradeSlot>();
        GM.TabSwitcher(managePlotPanel, false, true);
        upgradePanel.gameObject.SetActive(false);
        GM.TabSwitcher(trollConfirmationPanel, false, true);
    }

    public void SetupOnStartup()
    {
        UpdateBonuses();
        LoadPlots();
    }

    public void ActivateTab()
    {
        LoadPlots();
    }

    void FixedUpdate()
    {
        if (!GM.gameIsRunning || !GM.player.GetFeature(Feature.garden).unlocked)
            return;
        tickTime += Time.fixedDeltaTime * GM.gameSpeed;
    }

    void Update()
    {
        if (tickTime >= tickPeriod * GM.gameSpeed)
        {
            TickPlots(tickTime);
            tickTime = 0f;
        }
    }

    /// <summary>
    /// Loads each plot into its box and hides the boxes left over.
    /// </summary>
    public void LoadPlots()
    {
        List<GardenPlot> plots = GM.player.garden.gardenPlots;
        for (int i = 0; i < gardenPlotBoxes.Length; i++)
        {
            if (i < plots.Count)
            {
                gardenPlotBoxes[i].LoadGardenPlot(plots[i]);
                SetPlotAlert(gardenPlotBoxes[i]);
            }
            else
            {
                gardenPlotBoxes[i].gameObject.SetActive(false);
            }
        }
        SetBioengineeringHeader();
    }

    /// <summary>
    /// Moves every plot on by duration seconds through its box, and marks the plots grown past
    /// their optimal limit. A plant (or bonus level) engineered redraws every box.
    /// </summary>
    public void TickPlots(float duration)
    {
        Garden garden = GM.player.garden;
        int plant = garden.highestUnlockedPlant, bonusLevel = garden.bonusEngineeringLevel;
        for (int i = 0; i < gardenPlotBoxes.Length && i < garden.gardenPlots.Count; i++)
        {
            GardenPlotBox box = gardenPlotBoxes[i];
            if (box.GetPlot() != garden.gardenPlots[i])
                box.LoadGardenPlot(garden.gardenPlots[i]);
            box.UpdateBox(duration);
            SetPlotAlert(box);
        }
        if (garden.highestUnlockedPlant > plant)
        {
            GM.PopUpBox("New Plant Engineered", "Your garden has engineered " + PlantData.GetPlantData(garden.highestUnlockedPlant).displayName + "!  Plant it in any plot!", 2, Feature.garden, "", CustomFunx.GetResourceSprite(PlantData.GetPlantData(garden.highestUnlockedPlant).type));
        }
        if (garden.highestUnlockedPlant > plant || garden.bonusEngineeringLevel > bonusLevel)
        {
            foreach (GardenPlotBox box in gardenPlotBoxes)
                box.SetNewPlotActivity();
        }
        SetBioengineeringHeader();
    }

    /// <summary>
    /// Marks a plot grown past its optimal limit, with how many cycles past it.
    /// </summary>
    void SetPlotAlert(GardenPlotBox box)
    {
        GardenPlot plot = box.GetPlot();
        double over = plot.currentActivity == GardenPlotFunction.grow ? plot.GetCycles(GM) - plot.GetOptimalCycles(GM) : 0;
        box.SetAlert(over > 0, (float)over);
    }

    /// <summary>
    /// The garden's bonuses: the replant and prep reductions from the global modifiers, and the
    /// bonus engineering levels as a source of the harvest bonus.
    /// </summary>
    public void UpdateBonuses()
    {
        GM.GetGlobalMod(GlobalModTypes.gardenHarvestAmount)
            .SetSource("Bioengineering", 1 + 0.01 * GM.player.garden.bonusEngineeringLevel, ModType.mult);
        GM.GetGlobalModValue(GlobalModTypes.gardenHarvestAmount, true);
        regrowRedutionMult = GM.GetGlobalModValue(GlobalModTypes.gardenReplantTime, true);
        prepRedutionMult = GM.GetGlobalModValue(GlobalModTypes.gardenPrepTime, true);
    }

    /// <summary>
    /// Tells what the engineering plots are working on and how far they are.
    /// </summary>
    public void SetBioengineeringHeader()
    {
        Garden garden = GM.player.garden;
        int engineers = garden.gardenPlots.FindAll(p => p.currentActivity == GardenPlotFunction.engineer).Count;
        string target = garden.highestUnlockedPlant < 30
            ? PlantData.GetPlantData(garden.highestUnlockedPlant + 1).displayName
            : "Garden Bonus Level " + (garden.bonusEngineeringLevel + 1).ToString("n0");
        string progress = DisplayConversions.Percentage(garden.engineeringProgress / garden.GetEngineeringTimeRequired(), 0);
        if (engineers == 0)
            bioengineeringHeaderText.text = "Bioengineering " + target + ": " + progress + " (no plots engineering)";
        else
            bioengineeringHeaderText.text = "Bioengineering " + target + ": " + progress + " (" + engineers + " plot" + CustomFunx.PluralOrNot(engineers, false) + "engineering)";
    }

    /// <summary>
    /// Gives the player the selected plot's crop, when it is growing.
    /// </summary>
    public void HarvestSelectedPlot()
    {
        if (selectedPlot == null || selectedPlot.currentActivity != GardenPlotFunction.grow)
            return;
        PlantData plant = selectedPlantData ?? PlantData.GetPlantData(selectedPlot.currentlyGrowing);
        double gained = selectedPlot.Harvest(GM);
        GM.PopUpMessage("Harvested " + gained.ToString("n0") + " " + plant.displayName + "!");
        if (managePlotPanel.alpha > 0)
            ShowManagePlotPanel(selectedPlot);
    }

    /// <summary>
    /// Opens a plot's panel: what it does, and the plants it can be given.
    /// </summary>
    public void ShowManagePlotPanel(GardenPlot plot)
    {
        selectedPlot = plot;
        selectedPlantData = PlantData.GetPlantData(plot.currentlyGrowing);
        managePlotTitle.text = "Plot " + plot.id.ToString();
        string[] activities = { "Idle", "Growing", "Bioengineering", "Replanting", "Preparing Plot" };
        string text = "Activity: " + activities[(int)plot.currentActivity];
        if (selectedPlantData != null)
            text += "\nPlant: " + selectedPlantData.displayName;
        if (plot.currentActivity == GardenPlotFunction.grow)
            text += "\nHarvest: " + plot.GetCurrentHarvestAmount(GM).ToString("n0") + " (" + plot.GetCycles(GM).ToString("n1") + " of " + plot.GetOptimalCycles(GM).ToString("n1") + " cycles)";
        text += "\nPlants:";
        for (int id = 1; id <= GM.player.garden.highestUnlockedPlant; id++)
            text += "\n" + id + ": " + PlantData.GetPlantData(id).displayName;
        managePlotText.text = text;
        GM.TabSwitcher(managePlotPanel, true);
    }

    /// <summary>
    /// Plants one of the engineered plants in the selected plot (harvesting its crop first).
    /// </summary>
    public void PlantSelectedPlot(int plantId)
    {
        if (selectedPlot == null)
            return;
        if (plantId < 1 || plantId > GM.player.garden.highestUnlockedPlant)
        {
            GM.PopUpMessage("That plant hasn't been engineered yet!");
            return;
        }
        HarvestSelectedPlot();
        selectedPlot.Plant(plantId);
        selectedPlantData = PlantData.GetPlantData(plantId);
        foreach (GardenPlotBox box in gardenPlotBoxes)
        {
            if (box.GetPlot() == selectedPlot)
                box.SetNewPlotActivity();
        }
        CloseManagePlotPanel();
    }

    public void CloseManagePlotPanel()
    {
        GM.TabSwitcher(managePlotPanel, false);
    }

    /// <summary>
    /// Opens (or redraws) the trolls: a slot per troll of the catalogue, in its order, locked
    /// while the troll is not met.
    /// </summary>
    public void ShowUpgradePanel()
    {
        upgradePanel.gameObject.SetActive(true);
        List<int> ids = GardenUpgradeData.GetUpgradeIdList();
        for (int i = 0; i < upgradeSlots.Length && i < ids.Count; i++)
            upgradeSlots[i].LoadUpgrade(GM.player.garden.GetTrollUpgrade(ids[i]), GardenUpgradeData.GetGardenUpgradeData(ids[i]));
    }

    public void CloseUpgradePanel()
    {
        upgradePanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// The player's choice of being asked before each feeding.
    /// </summary>
    public void SetTrollConfirmation(bool on)
    {
        GM.player.garden.confirmTrollFeeding = on;
    }

    /// <summary>
    /// Asks whether to feed the troll of that slot its cost.
    /// </summary>
    public void ShowTrollConfirmation(GardenUpgradeSlot slot, Resource cost)
    {
        trollToFeed = slot;
        trollConfirmationText.text = "Feed " + slot.data.name + " " + cost.amount.ToString("n0") + " " + PlantData.GetPlantData(cost.type - ResourceType.garden1 + 1).displayName + "?";
        GM.TabSwitcher(trollConfirmationPanel, true);
    }

    public void ConfirmTrollFeeding()
    {
        GM.TabSwitcher(trollConfirmationPanel, false);
        if (trollToFeed == null)
            return;
        confirmRecd = true;
        trollToFeed.PurchaseUpgrade();
        trollToFeed = null;
    }

    public void CancelTrollFeeding()
    {
        GM.TabSwitcher(trollConfirmationPanel, false);
        trollToFeed = null;
        confirmRecd = false;
    }
}
