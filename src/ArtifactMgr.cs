using TMPro;
using UnityEngine;

/// <summary>
/// The artifact screen's manager: here, its chargers display, its upgrade points and the bonuses
/// its grid and building give.
/// </summary>
public class ArtifactMgr : MonoBehaviour
{
    public GameManager GM;
    public int availableUpgPoints;
    /// <summary>
    /// Every artifact's effect is multiplied by this.
    /// </summary>
    public double artifactPowerBonus = 1;
    /// <summary>
    /// Artifacts charge this many times faster.
    /// </summary>
    public double chargeSpeedBonus = 1;

    [Header("Artifacts")]
    public TMP_Text chargersText;
    public TMP_Text artifactsText;

    [Header("Upgrade Overlay")]
    public CanvasGroup featureOverlayPanel;
    public TMP_Text upgradePointsText;
    public TMP_Text overlayBonusText;
    public TMP_Text overlayChargerText;
    /// <summary>
    /// The grid's nodes, one child per node of the artifactory's grid.
    /// </summary>
    public Transform upgradeNodeContainer;
    FeatureUpgradeNode[] featureUpgradeNodes;
    bool overlayOpen;

    void Start()
    {
        featureUpgradeNodes = upgradeNodeContainer.GetComponentsInChildren<FeatureUpgradeNode>();
        GM.TabSwitcher(featureOverlayPanel, false, true);
    }

    /// <summary>
    /// Opens the upgrade overlay with the grid's nodes, the points left, the bonuses and the
    /// chargers, or closes it.
    /// </summary>
    public void ToggleFeatureOverlay()
    {
        overlayOpen = GM.ToggleGridOverlay(featureOverlayPanel, overlayOpen, featureUpgradeNodes);
        if (!overlayOpen)
            return;
        UpdateUpgradePoints();
        UpdateBonuses();
        UpdateOverlayBonuses();
        UpdateOverlayChargerBox();
    }

    /// <summary>
    /// Shows the chargers and artifacts the player has, with the current points and bonuses.
    /// </summary>
    public void SetupOnStartup()
    {
        chargersText.text = GM.player.artifactory.chargers.Count.ToString("n0") + " Charger" + CustomFunx.PluralOrNot(GM.player.artifactory.chargers.Count);
        artifactsText.text = GM.player.artifactory.artifacts.Count.ToString("n0") + " Artifact" + CustomFunx.PluralOrNot(GM.player.artifactory.artifacts.Count) + " Found";
        UpdateUpgradePoints();
        UpdateBonuses();
    }

    /// <summary>
    /// Unlocks the grid nodes whose requirements the upgrade of that id has just met.
    /// </summary>
    public void CheckForUnlocks(int id)
    {
        GM.UnlockGridNodes(GM.player.artifactory, Feature.artifacts);
    }

    /// <summary>
    /// A point for each artifactory level above the first, plus the flat artifact point bonuses,
    /// less the points spent on the grid.
    /// </summary>
    public void UpdateUpgradePoints()
    {
        int total = System.Math.Max(0, GM.player.GetFeature(Feature.artifacts).level - 1)
            + (int)GM.GetGlobalModValue(GlobalModTypes.artUpgradePoints, false, ModType.flat);
        availableUpgPoints = total - GM.player.artifactory.GetSpentPoints();
        upgradePointsText.text = availableUpgPoints.ToString("n0");
    }

    /// <summary>
    /// Artifact power and charge speed: the global bonuses times the artifactory's Display Cases
    /// (upgrade 0) and Charging Coils (upgrade 1); while the Metaphysical Page (page 31) is held,
    /// 1.069 times the power and twice the speed.
    /// </summary>
    public void UpdateBonuses()
    {
        Building artifactory = GM.player.fortress.GetBuilding(25);
        bool page = GM.pageMgr.IsPageUnlocked(31);
        artifactPowerBonus = GM.GetGlobalModValue(GlobalModTypes.artifactPower) * artifactory.GetUpgradeAmount(0, false) * (page ? 1.069 : 1);
        chargeSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.artSlotChargeSpeed) * artifactory.GetUpgradeAmount(1, false) * (page ? 2 : 1);
    }

    public void UpdateOverlayBonuses()
    {
        overlayBonusText.text = "Artifact Power: " + DisplayConversions.Xmult(artifactPowerBonus, 2) + "\nCharge Speed: " + DisplayConversions.Xmult(chargeSpeedBonus, 2);
    }

    public void UpdateOverlayChargerBox()
    {
        overlayChargerText.text = GM.player.artifactory.chargers.Count.ToString("n0") + " / " + GM.player.artifactory.artifacts.Count.ToString("n0");
    }

    /// <summary>
    /// A grid node waiting for the player's yes goes to GameManager's confirmation box.
    /// </summary>
    public void ShowUpgradeConfirmationBox(FeatureUpgradeNode node)
    {
        GM.ShowUpgradeConfirmationBox(node);
    }
}
