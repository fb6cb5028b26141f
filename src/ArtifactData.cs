using UnityEngine;

/// <summary>
/// Catalogue of the artifacts: the constructor fills the definition of one id.
/// </summary>
public class ArtifactData
{
    public int id;
    public string name = "Unknown Artifact";
    public string desc = "";
    public Sprite icon;
    /// <summary>
    /// The dungeon level from which it can be found (0 from the start).
    /// </summary>
    public int dungeonLevel;

    /// <summary>
    /// The artifacts in the order they are found.
    /// </summary>
    public static readonly int[] artifactIds = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

    public ArtifactData(int id)
    {
        this.id = id;
        icon = Resources.Load<Sprite>("Icons/Artifacts/" + id);
        dungeonLevel = (id - 1) / 4;
        switch (id)
        {
            case 1: name = "Rusty Horseshoe"; desc = "Lucky, if you ignore the tetanus"; break;
            case 2: name = "Cracked Crystal Ball"; desc = "Shows the future, but only the boring parts"; break;
            case 3: name = "Petrified Mullet"; desc = "An ancient hairstyle, preserved in stone"; break;
            case 4: name = "Goblet of Moderate Fire"; desc = "Warm to the touch"; break;
            case 5: name = "Singing Skull"; desc = "Knows one song.  Sings it constantly"; break;
            case 6: name = "Boots of Slightly Faster Walking"; desc = "Every little bit helps"; break;
            case 7: name = "Dragon's Toenail"; desc = "Please do not ask how it was obtained"; break;
            case 8: name = "Infinite Sock"; desc = "It has no end.  Or toe"; break;
            case 9: name = "Amulet of Questionable Power"; desc = "It definitely does something"; break;
            case 10: name = "The Omega Mullet's Comb"; desc = "Holy relic of the faithful"; break;
        }
    }
}
