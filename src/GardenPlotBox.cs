/*
 * Shows one garden plot, with its activity, timers, harvest figures and a button panel that can be
 * toggled. LoadGardenPlot binds the plot, and UpdateBox advances it by a time step, redrawing when
 * GrowOrEngineer reports a change. The quick actions write this plot and its plant data into the
 * garden manager's selectedPlot and selectedPlantData before harvesting, so the manager acts on
 * this plot. SwapOpenClosed keeps at most one box's button panel open across
 * gardenMgr.gardenPlotBoxes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GardenPlotBox : MonoBehaviour
{
    public GameManager GM;
    GardenPlot gardenPlot;
    PlantData plantData;
    public CanvasGroup buttonPanel;
    public Image activityImage;
    public ImageAnimation gardenAnimation;
    public TMP_Text activityText;
    public TMP_Text durationText;
    public TMP_Text harvestQtyText;
    public TMP_Text harvestPerHourText;
    public Transform alertImage;
    public AdvancedButton OpenPanelButton;
    public Sprite openImage;
    public Sprite closeImage;
    public bool isOpen;
    public void Awake()
    {
        // The unique name is the tooltip key that SetAlert writes under.
        alertImage.gameObject.name = alertImage.gameObject.GetInstanceID().ToString();
        buttonPanel.gameObject.SetActive(true);
        // The panel starts hidden, which matches isOpen defaulting to false.
        GM.TabSwitcher(buttonPanel, false, true);
    }
    public GardenPlot GetPlot()
    {
        return gardenPlot;
    }
    public void HideButtonPanel()
    {
        GM.TabSwitcher(buttonPanel, false);
        OpenPanelButton.GetComponent<Image>().sprite = openImage;
        isOpen = false;
    }
    public void LoadGardenPlot(GardenPlot plot)
    {
        gardenPlot = plot;
        SetNewPlotActivity();
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Idle plots are ignored; a growing plot is harvested first so its crop is collected before
    /// the plot switches to engineering.
    /// </summary>
    public void QuickEngineer()
    {
        if(gardenPlot.currentActivity == GardenPlotFunction.none)
            return;
        if(gardenPlot.currentActivity == GardenPlotFunction.grow)
        {
            GM.gardenMgr.selectedPlot = gardenPlot;
            // plantData is set only in the grow case of SetNewPlotActivity, so it matches the
            // plant currently growing.
            GM.gardenMgr.selectedPlantData = plantData;
            GM.gardenMgr.HarvestSelectedPlot();
        }
        gardenPlot.StartEngineering();
        SwapOpenClosed();
        SetNewPlotActivity();
    }
    /// <summary>
    /// No activity check is made here; the garden manager handles whatever state the plot is in.
    /// </summary>
    public void QuickHarvest()
    {
        GM.gardenMgr.selectedPlot = gardenPlot;
        GM.gardenMgr.selectedPlantData = plantData;
        GM.gardenMgr.HarvestSelectedPlot();
        SetNewPlotActivity();
    }
    /// <summary>
    /// Only growing plots are replanted, but the display refresh and panel toggle happen in every
    /// case.
    /// </summary>
    public void QuickReplant()
    {
        if(gardenPlot.currentActivity == GardenPlotFunction.grow)
        {
            gardenPlot.Replant(GM);
        }
        SetNewPlotActivity();
        SwapOpenClosed();
    }
    public void SetAlert(bool on, float cycles)
    {
        alertImage.gameObject.SetActive(on);
        if(on)
            GM.tooltipPopup.tooltips[alertImage.name] = "This plot is " + cycles.ToString("n1") + " cycles over the optimal growing limit!";
    }
    public void SetNewPlotActivity()
    {
        if(gardenPlot == null)
            return;
        switch(gardenPlot.currentActivity)
        {
            case GardenPlotFunction.engineer:
                // Below 30 the next plant's icon is shown tinted black; otherwise a fixed bonus
                // icon is loaded.
                if(GM.player.garden.highestUnlockedPlant < 30)
                {
                    activityImage.sprite = CustomFunx.GetResourceSprite(PlantData.GetPlantData(GM.player.garden.highestUnlockedPlant + 1).type);
                    activityImage.color = Color.black;
                }
                else
                {
                    activityImage.sprite = Resources.Load<Sprite>("Icons/UI/Garden/gardenBonusesIcon");
                    activityImage.color = Color.white;
                }
                activityText.text = "Bioengineering";
                GM.gardenMgr.UpdateBonuses();
                break;
            case GardenPlotFunction.grow:
                plantData = PlantData.GetPlantData(gardenPlot.currentlyGrowing);
                activityImage.sprite = CustomFunx.GetResourceSprite(plantData.type);
                activityImage.color = Color.white;
                activityText.text = "Growing";
                break;
            case GardenPlotFunction.none:
                // The old sprite is kept but hidden by the clear tint.
                activityImage.color = Color.clear;
                activityText.text = "Idle";
                break;
            case GardenPlotFunction.replant:
                activityImage.sprite = CustomFunx.GetResourceSprite(PlantData.GetPlantData(gardenPlot.currentlyGrowing).type);
                activityImage.color = Color.gray;
                activityText.text = "Replanting";
                break;
            case GardenPlotFunction.transition:
                activityImage.sprite = CustomFunx.GetResourceSprite(PlantData.GetPlantData(gardenPlot.currentlyGrowing).type);
                activityImage.color = Color.gray;
                activityText.text = "Preparing Plot";
                break;
        }
        GM.gardenMgr.SetBioengineeringHeader();
        // The animation is started only while the garden tab is showing.
        if(GM.currentTab == GM.gardenGroup)
        {
            StartAnimation();
        }
    }
    public void ShowButtonPanel()
    {
        GM.TabSwitcher(buttonPanel, true);
        OpenPanelButton.GetComponent<Image>().sprite = closeImage;
        isOpen = true;
    }
    public void ShowManagePlotPanel()
    {
        GM.gardenMgr.ShowManagePlotPanel(gardenPlot);
    }
    public void StartAnimation()
    {
        if(gardenPlot == null)
            return;

        switch (gardenPlot.currentActivity)
        {
            case GardenPlotFunction.engineer:
                gardenAnimation.ChangeAction("engineer");
                // Growing uses spritePerFrame 2, while engineering and preparation use 1; the
                // "none" action keeps whatever value was set before.
                gardenAnimation.spritePerFrame = 1;
                break;
            case GardenPlotFunction.grow:
                gardenAnimation.ChangeAction("grow");
                gardenAnimation.spritePerFrame = 2;
                break;
            case GardenPlotFunction.none:
                gardenAnimation.ChangeAction("none");
                break;
            case GardenPlotFunction.replant:
            case GardenPlotFunction.transition:
                gardenAnimation.ChangeAction("prep");
                gardenAnimation.spritePerFrame = 1;
                break;
        }
        gardenAnimation.Unpause();
    }
    public void StopAnimation()
    {
        gardenAnimation.Pause();
    }
    public void SwapOpenClosed()
    {
        if(isOpen)
            HideButtonPanel();
        else
            ShowButtonPanel();
        // Closes every other open box, so only this one can stay open.
        foreach(GardenPlotBox gpBox in GM.gardenMgr.gardenPlotBoxes)
        {
            if(gpBox == this)
                continue;
            if(gpBox.isOpen)
                gpBox.HideButtonPanel();
        }
    }
    public void UpdateBox(float duration)
    {
        if(gardenPlot == null)
            return;
        // A positive return from GrowOrEngineer makes the box redraw its activity.
        if(gardenPlot.GrowOrEngineer(duration, GM) > 0)
            SetNewPlotActivity();
        switch(gardenPlot.currentActivity)
        {
            case GardenPlotFunction.grow:
                double harvest = gardenPlot.GetCurrentHarvestAmount(GM);
                // Rate per hour is harvest divided by duration in hours; for example, 120 over
                // 7200 seconds gives 60 / hr.
                double hphr = harvest / (gardenPlot.duration / 3600f);
                harvestPerHourText.text = "(" + hphr.ToString("n1") + " / hr)";
                harvestQtyText.text = harvest.ToString("n0");
                durationText.text = DisplayConversions.FormatTime_D_H_M_S(gardenPlot.duration, 2);
                break;
            case GardenPlotFunction.none:
                durationText.text = "for " + DisplayConversions.FormatTime_D_H_M_S(gardenPlot.duration, 2);
                harvestPerHourText.text = "";
                harvestQtyText.text = "";
                break;
            case GardenPlotFunction.engineer:
                durationText.text = "";
                harvestPerHourText.text = "";
                harvestQtyText.text = "";
                break;
            case GardenPlotFunction.replant:
                // Remaining time is duration divided by regrowRedutionMult and multiplied by
                // upgrade value 3; for example, 600, 2 and 1 give 300 seconds. The transition case
                // uses prepRedutionMult in the same way.
                durationText.text = DisplayConversions.FormatTime_D_H_M_S(gardenPlot.duration / (float)GM.gardenMgr.regrowRedutionMult * (float)gardenPlot.GetUpgradeValue(3), 2) + " left";
                harvestPerHourText.text = "";
                harvestQtyText.text = "";
                break;
            case GardenPlotFunction.transition:
                durationText.text = DisplayConversions.FormatTime_D_H_M_S(gardenPlot.duration / (float)GM.gardenMgr.prepRedutionMult * (float)gardenPlot.GetUpgradeValue(3), 2) + " left";
                harvestPerHourText.text = "";
                harvestQtyText.text = "";
                break;
        }
    }
}
