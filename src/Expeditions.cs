using System.Collections.Generic;

/// <summary>
/// The player's expeditions: the teams that go on them.
/// </summary>
public class Expeditions
{
    public List<ExpeditionTeam> expeditionTeams = new List<ExpeditionTeam>();

    /// <summary>
    /// A random team; with no team, a new one on no expedition.
    /// </summary>
    public ExpeditionTeam GetRandomTeam()
    {
        if (expeditionTeams.Count == 0)
            return new ExpeditionTeam();
        return CustomFunx.GetRandomItemInList(expeditionTeams);
    }
}
