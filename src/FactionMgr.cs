using UnityEngine;

/// <summary>
/// The factions screen's manager: here, the faction the player belongs to.
/// </summary>
public class FactionMgr : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// Null while the player belongs to no faction (currentFactionID 0).
    /// </summary>
    [System.NonSerialized] public Faction currentFaction;

    public void SetupOnStartup()
    {
        currentFaction = GM.player.currentFactionID != 0 ? new Faction(GM.player.currentFactionID) : null;
    }
}
