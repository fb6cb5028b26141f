using System.Collections.Generic;

/// <summary>
/// The player's whole state; the constructor builds a new game.
/// </summary>
public class Player
{
    public List<Unlocks> unlocks = new List<Unlocks>();
    public Blacksmith blacksmith = new Blacksmith();
    public Artifactory artifactory = new Artifactory();
    public Quester quester = new Quester();
    public ResearchLab researchLab = new ResearchLab();
    public Fortress fortress = new Fortress();

    public bool IsUnlocked(Unlocks unlock)
    {
        return unlocks.Contains(unlock);
    }

    public void Unlock(Unlocks unlock)
    {
        if (!unlocks.Contains(unlock))
            unlocks.Add(unlock);
    }
}
