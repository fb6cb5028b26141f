using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the research lab's teams.
/// </summary>
public class ResearchMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// A random team working on a project, or null when none is.
    /// </summary>
    public ResearchTeam GetRandomCurrentResearchTeam()
    {
        List<ResearchTeam> working = GM.player.researchLab.researchTeams.FindAll(t => t.researchID > 0);
        if (working.Count == 0)
            return null;
        return CustomFunx.GetRandomItemInList(working);
    }
}
