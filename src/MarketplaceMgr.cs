using System;
using UnityEngine;

/// <summary>
/// The marketplace, home of the armory and the bazaar: the fortress building it stands in.
/// </summary>
public class MarketplaceMgr : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// The fortress's marketplace building (51); its upgrades speed the bazaar's restocks and
    /// trade resets.
    /// </summary>
    [NonSerialized] public Building marketBuilding;

    /// <summary>
    /// Finds the marketplace building; until the fortress has it, it stands unbuilt (level 0).
    /// </summary>
    public void SetupOnStartup()
    {
        marketBuilding = GM.player.fortress.GetBuilding(51);
        if (marketBuilding == null)
        {
            marketBuilding = new Building(51);
            GM.player.fortress.buildings.Add(marketBuilding);
        }
    }

    /// <summary>
    /// The marketplace building is finished: the marketplace opens with its armory and bazaar.
    /// </summary>
    public void UnlockMarket()
    {
        GM.player.GetFeature(Feature.marketplace).Unlock(GM);
        GM.player.GetFeature(Feature.armory).Unlock(GM);
        GM.player.GetFeature(Feature.bazaar).Unlock(GM);
        SetupOnStartup();
    }
}
