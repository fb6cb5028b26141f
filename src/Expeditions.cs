using System;
using System.Collections.Generic;

/// <summary>
/// The player's expeditions: the teams that go on them and how many expeditions are offered.
/// </summary>
public class Expeditions
{
    public int numAvailableExpeditions;
    public List<ExpeditionTeam> expeditionTeams = new List<ExpeditionTeam>();

    /// <summary>
    /// Opens expeditions with one team.
    /// </summary>
    public void UnlockExpeditionFeature(GameManager GM)
    {
        GM.player.GetFeature(Feature.expedition).Unlock(GM);
        ConfirmExpeditionValues(GM);
        if (expeditionTeams.Count == 0)
            expeditionTeams.Add(new ExpeditionTeam(1));
    }

    /// <summary>
    /// The expeditions offered follow the Expedition Hall's Map Room (upgrade 0).
    /// </summary>
    public void ConfirmExpeditionValues(GameManager GM)
    {
        Building hall = GM.player.fortress.GetBuilding(30);
        numAvailableExpeditions = Convert.ToInt32(hall.GetUpgradeAmount(0, false));
    }

    /// <summary>
    /// A random team; with no team, a new one on no expedition.
    /// </summary>
    public ExpeditionTeam GetRandomTeam()
    {
        if (expeditionTeams.Count == 0)
            return new ExpeditionTeam(0);
        return CustomFunx.GetRandomItemInList(expeditionTeams);
    }
}
