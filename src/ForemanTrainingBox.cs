/*
 * Fills one training option for the foreman currently selected in the foreman manager and lets the
 * player start it. AddTraining must run first: it caches the foreman's upgrade for trainingID and
 * the learn speed, which UpdateTimeLeft needs and skips without.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ForemanTrainingBox : MonoBehaviour
{
    public GameManager GM;
    public int trainingID;
    public Image trainingImage;
    public Slider trainingProgressSlider;
    public TMP_Text trainingNameLabel;
    public TMP_Text trainerLabel;
    public TMP_Text trainingFor;
    public TMP_Text trainingProgressLabel;
    public TMP_Text upgradeLevelText;
    public Transform startTrainingButton;
    public Transform currentlyTraining;
    public Image tooltipImage;
    public ForemanUpgrade upgrade;
    float learnSpeed;
    public void Awake()
    {
        // The unique name is the key for this box's tooltip.
        tooltipImage.name = tooltipImage.GetInstanceID().ToString();
    }
    public void AddTraining(float learnSpeed)
    {
        upgrade = GM.foremanMgr.selectedForeman.GetForemanUpgrade(trainingID);
        this.learnSpeed = learnSpeed;
        trainingImage.sprite = GM.foremanMgr.GetTrainingSprite(upgrade.id);
        FillTrainingData();
        if(GM.foremanMgr.selectedForeman.currentlyTraining == upgrade.id)
        {
            startTrainingButton.gameObject.SetActive(false);
            currentlyTraining.gameObject.SetActive(true);
        }
        else
        {
            startTrainingButton.gameObject.SetActive(true);
            currentlyTraining.gameObject.SetActive(false);
        }

        upgradeLevelText.text = upgrade.level.ToString("n0");
        UpdateTimeLeft();
    }
    public void UpdateTimeLeft()
    {
        if(upgrade == null)
            return;
        
        // Dividing both times by learnSpeed leaves the slider ratio unchanged, and only the label
        // reflects speed. Example: upgradeTime 100, upgradeTimeLeft 25 and speed 2 give total 50,
        // left 12.5, slider 0.75.
        float totalTime = upgrade.upgradeTime / learnSpeed;
        float timeLeft = upgrade.upgradeTimeLeft / learnSpeed;
        trainingProgressSlider.value = 1f - timeLeft / totalTime;
        trainingProgressLabel.text = DisplayConversions.FormatTime_D_H_M_S(timeLeft, 2);
    }
    public void FillTrainingData()
    {
        ForemanUpgradeData fud = new ForemanUpgradeData(trainingID);
        trainerLabel.text = "By: " + fud.author;
        trainingNameLabel.text = fud.name;
        trainingFor.text = fud.upgradeDesc;
        GM.tooltipPopup.tooltips[tooltipImage.name] = fud.desc;
    }
    public void StartTraining()
    {
        // The details panel is shown again afterwards so that it reflects the newly started
        // training.
        GM.foremanMgr.selectedForeman.StartTraining(upgrade.id);
        GM.foremanMgr.ShowForemanDetails(GM.foremanMgr.selectedForeman.id);
    }
}
