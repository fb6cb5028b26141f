using TMPro;
using UnityEngine;

/// <summary>
/// The prestige (remulletation) screen's manager: here, opening it and the prestige point bonus.
/// </summary>
public class PrestigeMgr : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// Prestige points are multiplied by this.
    /// </summary>
    public double prestigePointBonus = 1;

    [Header("Prestige")]
    public Transform prestigeBox;
    public TMP_Text prestigeBonusText;

    /// <summary>
    /// Shows the prestige box once prestige is unlocked, with the bonus from the global modifier
    /// and the chamber's Mullet Mirrors (upgrade 0 of building 71).
    /// </summary>
    public void SetupOnStartup()
    {
        bool unlocked = GM.player.IsUnlocked(Unlocks.prestige);
        prestigeBox.gameObject.SetActive(unlocked);
        if (!unlocked)
            return;
        prestigePointBonus = GM.GetGlobalModValue(GlobalModTypes.prestigePoints) * GM.player.fortress.GetBuilding(71).GetUpgradeAmount(0, false);
        prestigeBonusText.text = "Prestige points: " + DisplayConversions.Xmult(prestigePointBonus, 2);
    }
}
