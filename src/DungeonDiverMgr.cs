using System;
using UnityEngine;

/// <summary>
/// The dungeon diving screen's manager: here, how many divers the Den has room for.
/// </summary>
public class DungeonDiverMgr : MonoBehaviour
{
    public GameManager GM;
    public int maxDivers;

    /// <summary>
    /// The divers follow the Den's Diving Boards (upgrade 0 of building 67) once it is built,
    /// plus the flat numDivers bonuses.
    /// </summary>
    public void SetupOnStartup()
    {
        Building den = GM.player.fortress.GetBuilding(67);
        double divers = den.level > 0 ? den.GetUpgradeAmount(0, false) : 0;
        maxDivers = Convert.ToInt32(divers + GM.GetGlobalModValue(GlobalModTypes.numDivers, false, ModType.flat));
    }
}
