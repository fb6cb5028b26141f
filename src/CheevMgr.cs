using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the achievements: adds progress, and when a tier is reached awards a player upgrade
/// point and tells of it.
/// </summary>
public class CheevMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// Adds amount to an achievement, or, for one that follows the game's state (3500, the
    /// fortress's building levels), reads it anew; then awards every tier newly reached.
    /// </summary>
    public void CheckCheevProgress(int cheevId, int amount = 0)
    {
        Cheev cheev = GM.player.GetCheev(cheevId);
        CheevData data = new CheevData(cheevId);
        switch (cheevId)
        {
            case 3500:
                int levels = 0;
                foreach (Building b in GM.player.fortress.buildings)
                    levels += b.BuildingLevel();
                cheev.progress = levels;
                break;
            default:
                cheev.progress += amount;
                break;
        }
        while (cheev.tiersEarned < data.tiers.Length && cheev.progress >= data.tiers[cheev.tiersEarned])
        {
            cheev.tiersEarned++;
            GM.pointsEarned++;
            GM.PopUpBox("Achievement Unlocked!", data.name + ": " + string.Format(data.desc, data.tiers[cheev.tiersEarned - 1].ToString("n0")) + "\n\nYou earned an upgrade point!", 2, Feature.none, "Icons/UI/exclamation");
        }
    }
}
