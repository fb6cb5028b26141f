using TMPro;
using UnityEngine;

/// <summary>
/// The reliquary screen's manager: here, opening the reliquary, its upgrade points and the bonuses
/// its grid and building give.
/// </summary>
public class RelicMgr : MonoBehaviour
{
    public GameManager GM;
    public int availableUpgPoints;
    /// <summary>
    /// Every relic's effect is multiplied by this.
    /// </summary>
    public double relicPowerBonus = 1;

    [Header("Upgrade Overlay")]
    public TMP_Text upgradePointsText;
    public TMP_Text overlayBonusText;

    /// <summary>
    /// Opens the reliquary with its first relic.
    /// </summary>
    public void UnlockReliquary()
    {
        GM.player.GetFeature(Feature.relics).Unlock(GM);
        if (GM.player.reliquary.relics.Count == 0)
            GM.player.reliquary.UnlockRelic();
        UpdateRelicUpgradePoints();
        UpdateBonuses();
    }

    /// <summary>
    /// Unlocks the grid nodes whose requirements the upgrade of that id has just met.
    /// </summary>
    public void CheckForUnlocks(int id)
    {
        GM.UnlockGridNodes(GM.player.reliquary, Feature.relics);
    }

    /// <summary>
    /// A point for each reliquary level above the first, plus the flat relic point bonuses, less
    /// the points spent on the grid.
    /// </summary>
    public void UpdateRelicUpgradePoints()
    {
        int total = System.Math.Max(0, GM.player.GetFeature(Feature.relics).level - 1)
            + (int)GM.GetGlobalModValue(GlobalModTypes.relicUpgPoints, false, ModType.flat);
        availableUpgPoints = total - GM.player.reliquary.GetSpentPoints();
        upgradePointsText.text = availableUpgPoints.ToString("n0");
    }

    /// <summary>
    /// Relic power: the global bonus times the reliquary's Velvet Cushions (upgrade 0).
    /// </summary>
    public void UpdateBonuses()
    {
        relicPowerBonus = GM.GetGlobalModValue(GlobalModTypes.relicPower) * GM.player.fortress.GetBuilding(50).GetUpgradeAmount(0, false);
    }

    public void UpdateOverlayBonuses()
    {
        overlayBonusText.text = "Relic Power: " + DisplayConversions.Xmult(relicPowerBonus, 2) + "\nRelics Found: " + GM.player.reliquary.relics.Count;
    }

    /// <summary>
    /// A grid node waiting for the player's yes goes to GameManager's confirmation box.
    /// </summary>
    public void ShowUpgradeConfirmationBox(FeatureUpgradeNode node)
    {
        GM.ShowUpgradeConfirmationBox(node);
    }
}
