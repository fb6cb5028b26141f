using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the foremen: ticks their training and recovery, brings in new foremen as the fortress
/// grows, links them to the buildings they build, and fills the foreman details panel and its
/// training boxes.
/// </summary>
public class ForemanMgr : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// The foreman the details panel shows; set by ShowForemanDetails.
    /// </summary>
    [NonSerialized] public Foreman selectedForeman;
    public bool detailsShowing;
    /// <summary>
    /// Every foreman's training goes this many times faster (the global foremanLearnSpeed bonus).
    /// </summary>
    public double foremanTraingSpeedBonus = 1;

    [Header("Foreman Details")]
    public Image foremanPortrait;
    public TMP_Text foremanNameText;
    public TMP_Text foremanDescText;
    public TMP_Text foremanStatusText;
    public TMP_Text foremanStatsText;
    public Transform trainingBoxContainer;
    ForemanTrainingBox[] trainingBoxes;

    float tickTime;
    public readonly float tickPeriod = 1f;

    void Awake()
    {
        trainingBoxes = trainingBoxContainer.GetComponentsInChildren<ForemanTrainingBox>();
    }

    void FixedUpdate()
    {
        if (!GM.gameIsRunning)
            return;
        tickTime += Time.fixedDeltaTime * GM.gameSpeed;
    }

    void Update()
    {
        if (tickTime < tickPeriod)
            return;
        AdvanceForemen(tickTime);
        tickTime = 0f;
    }

    /// <summary>
    /// Passes time for every foreman that has joined, then lets in the foremen the fortress's
    /// level now allows, and refreshes the open details panel.
    /// </summary>
    public void AdvanceForemen(float duration)
    {
        bool selectedTrained = false;
        foreach (Foreman foreman in GM.player.fortress.foremen)
        {
            if (!foreman.unlocked)
                continue;
            int trainingId = foreman.currentlyTraining;
            int gained = foreman.AdvanceActivity(duration, foremanTraingSpeedBonus);
            if (gained > 0)
            {
                ForemanUpgrade upgrade = foreman.GetForemanUpgrade(trainingId);
                GM.PopUpMessage(foreman.GetData().name + " finished training " + new ForemanUpgradeData(trainingId).name + " (level " + upgrade.level + ")!");
                selectedTrained |= foreman == selectedForeman;
            }
        }
        CheckForNewForemen();
        if (detailsShowing && selectedForeman != null)
        {
            // A completed level changes the foreman's values and its box's level: fill them again.
            if (selectedTrained)
            {
                ShowForemanDetails(selectedForeman.id);
                return;
            }
            UpdateForemanStatus();
            foreach (ForemanTrainingBox box in trainingBoxes)
                box.UpdateTimeLeft();
        }
    }

    /// <summary>
    /// A foreman joins once the fortress reaches their level; fortress alert 1 tells of it until
    /// the foreman panel is opened.
    /// </summary>
    public void CheckForNewForemen()
    {
        int fortressLevel = GM.player.GetFeature(Feature.fortress).level;
        foreach (Foreman foreman in GM.player.fortress.foremen)
        {
            if (foreman.unlocked || foreman.GetData().unlockLevel > fortressLevel)
                continue;
            foreman.unlocked = true;
            GM.player.GetFeature(Feature.fortress).AddAlert(1, foreman.GetData().name + " has joined your fortress as a foreman!");
            GM.PopUpBox("New Foreman", foreman.GetData().name + " has joined your fortress!  " + foreman.GetData().desc, 2, Feature.fortress, "Icons/Foremen/foreman" + foreman.id);
        }
    }

    /// <summary>
    /// Links each building under construction with its foreman (foremen record the building they
    /// build). A foreman set to building something that is not under construction goes back to
    /// training.
    /// </summary>
    public void AssignForemen()
    {
        foreach (Building building in GM.player.fortress.buildings)
            building.buildForeman = null;
        foreach (Foreman foreman in GM.player.fortress.foremen)
        {
            if (foreman.foremanMode != ForemanMode.Building)
                continue;
            Building building = GM.player.fortress.GetBuilding(foreman.buildingId);
            if (building != null && building.currentlyUpgrading >= 0)
                building.buildForeman = foreman;
            else
                foreman.foremanMode = ForemanMode.Training;
        }
    }

    /// <summary>
    /// The first foreman who has joined and is not building or recovering, or null.
    /// </summary>
    public Foreman GetIdleForeman()
    {
        return GM.player.fortress.foremen.Find(f => f.unlocked && f.foremanMode == ForemanMode.Training);
    }

    public Sprite GetTrainingSprite(int upgradeId)
    {
        return Resources.Load<Sprite>("Icons/Foremen/Training/" + upgradeId);
    }

    /// <summary>
    /// Shows a foreman's details: who they are, what they are doing, their values, and a training
    /// box for each upgrade they can train (spare boxes are hidden).
    /// </summary>
    public void ShowForemanDetails(int foremanId)
    {
        selectedForeman = GM.player.fortress.GetForeman(foremanId);
        ForemanData data = selectedForeman.GetData();
        foremanPortrait.sprite = Resources.Load<Sprite>("Icons/Foremen/foreman" + foremanId);
        foremanNameText.text = data.name;
        foremanDescText.text = data.desc;
        UpdateForemanStatus();

        string stats = "";
        foreach (int upgradeId in ForemanUpgradeData.upgradeIds)
            stats += new ForemanUpgradeData(upgradeId).upgradeDesc + ": " + selectedForeman.GetUpgradeValue(upgradeId).ToString("0.##") + "\n";
        foremanStatsText.text = stats.TrimEnd('\n');

        float learnSpeed = (float)(foremanTraingSpeedBonus * selectedForeman.GetUpgradeValue(6));
        for (int i = 0; i < trainingBoxes.Length; i++)
        {
            if (i < ForemanUpgradeData.upgradeIds.Length)
            {
                trainingBoxes[i].gameObject.SetActive(true);
                trainingBoxes[i].trainingID = ForemanUpgradeData.upgradeIds[i];
                trainingBoxes[i].AddTraining(learnSpeed);
            }
            else
            {
                trainingBoxes[i].gameObject.SetActive(false);
            }
        }
    }

    void UpdateForemanStatus()
    {
        switch (selectedForeman.foremanMode)
        {
            case ForemanMode.Recovery:
                foremanStatusText.text = "Recovering for " + DisplayConversions.FormatTime_D_H_M_S(selectedForeman.activityTimer, 2);
                break;
            case ForemanMode.Building:
                foremanStatusText.text = "Building the " + selectedForeman.GetBuildingName();
                break;
            default:
                foremanStatusText.text = "Training " + new ForemanUpgradeData(selectedForeman.currentlyTraining).name;
                break;
        }
        if (selectedForeman.queuedBuilds.Count > 0)
            foremanStatusText.text += "\n" + selectedForeman.queuedBuilds.Count + " queued";
    }
}
