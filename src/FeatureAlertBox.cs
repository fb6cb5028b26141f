using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One feature's box on the overview tab: its name, level and XP bar, and an alert icon whose
/// tooltip lists the feature's alerts. A locked feature shows its lock instead.
/// </summary>
public class FeatureAlertBox : MonoBehaviour
{
    public GameManager GM;
    public TMP_Text featureNameText;
    public TMP_Text levelText;
    public Slider xpBar;
    public TMP_Text xpText;
    public Image alertIcon;
    public Image lockImage;
    private GameFeature feature;

    public void LoadFeature(GameFeature gameFeature)
    {
        feature = gameFeature;
        featureNameText.text = feature.DisplayName();
        // Tooltips are found by object name, so each box's alert icon gets its own.
        alertIcon.name = feature.feature.ToString() + "Alerts";
        UpdateXpBar();
        UpdateAlerts();
    }

    public void UpdateXpBar()
    {
        if (feature == null)
            return;
        lockImage.gameObject.SetActive(!feature.unlocked);
        xpBar.gameObject.SetActive(feature.unlocked);
        xpText.gameObject.SetActive(feature.unlocked);
        if (!feature.unlocked)
        {
            levelText.text = "Locked";
            return;
        }
        levelText.text = "Lv " + feature.level.ToString("n0");
        xpBar.value = feature.GetXpPercentage();
        xpText.text = feature.GetXpString();
    }

    /// <summary>
    /// Shows the alert icon while the open feature has alerts, with their texts as its tooltip.
    /// </summary>
    public void UpdateAlerts()
    {
        if (feature == null)
            return;
        bool any = feature.unlocked && feature.alerts.Count > 0;
        alertIcon.gameObject.SetActive(any);
        if (any)
            GM.tooltipPopup.tooltips[alertIcon.name] = string.Join("\n\n", feature.alerts.Select(a => a.alertText));
    }
}
