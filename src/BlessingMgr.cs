using System;
using UnityEngine;

/// <summary>
/// The blessings screen's manager: here, the number of blessing slots the shrine gives.
/// </summary>
public class BlessingMgr : MonoBehaviour
{
    public GameManager GM;
    public int blessingCurrentSlots = 1;

    /// <summary>
    /// The slots follow the shrine's Altars (upgrade 1 of building 40).
    /// </summary>
    public void SetUpOnStartUp()
    {
        Building shrine = GM.player.fortress.GetBuilding(40);
        blessingCurrentSlots = Math.Max(1, Convert.ToInt32(shrine.GetUpgradeAmount(1, false)));
    }
}
