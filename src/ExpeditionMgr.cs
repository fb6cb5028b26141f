using UnityEngine;

/// <summary>
/// The expeditions screen's manager: here, it sends out the teams the Expedition Hall recruits.
/// </summary>
public class ExpeditionMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// Adds a new team, numbered after the last.
    /// </summary>
    public void DeployNewExpeditionTeam()
    {
        Expeditions expeditions = GM.player.expeditions;
        expeditions.expeditionTeams.Add(new ExpeditionTeam(expeditions.expeditionTeams.Count + 1));
    }
}
