using System.Collections.Generic;

/// <summary>
/// The player's research lab: the projects unlocked so far. A project not unlocked is not in the
/// list, so GetResearch returns null for it.
/// </summary>
public class ResearchLab
{
    public List<Research> researches = new List<Research>();
    public List<ResearchTeam> researchTeams = new List<ResearchTeam>();

    public Research GetResearch(int id)
    {
        return researches.Find(r => r.id == id);
    }

    /// <summary>
    /// What a project adds: one per level, 0 while it is not unlocked (project 26 adds a skill
    /// loadout slot per level).
    /// </summary>
    public double GetResearchBonus(int id, GameManager GM)
    {
        Research research = GetResearch(id);
        if (research == null)
        {
            return 0;
        }
        return research.level;
    }

    /// <summary>
    /// Makes a project available (at level 0) unless it already is; unless silent, a popup tells
    /// of it.
    /// </summary>
    public Research UnlockResearch(int id, GameManager GM, bool silent = true)
    {
        Research research = GetResearch(id);
        if (research != null)
            return research;
        research = new Research(id);
        researches.Add(research);
        if (!silent)
            GM.PopUpBox("Research Unlocked", "A new research project is available in the Research Lab!", 2, Feature.research, "Icons/UI/exclamation");
        return research;
    }

    /// <summary>
    /// Opens the research lab with its first project.
    /// </summary>
    public void UnlockResearchLab(GameManager GM)
    {
        GM.player.GetFeature(Feature.research).Unlock(GM);
        UnlockResearch(1, GM);
    }
}
