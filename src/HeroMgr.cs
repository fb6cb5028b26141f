using UnityEngine;

/// <summary>
/// Manages the player's heroes and the characters met along the way.
/// </summary>
public class HeroMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// The features that come with a character of their own (the foreman, the barkeep, the
    /// blacksmith, the cartographer...): the player meets each when the feature opens.
    /// </summary>
    private static readonly Feature[] npcFeatures =
    {
        Feature.fortress, Feature.tavern, Feature.quests, Feature.blacksmith, Feature.alchemy, Feature.armory,
        Feature.artifacts, Feature.bazaar, Feature.apothecary, Feature.expedition, Feature.research,
        Feature.blessings, Feature.dungeonDiving, Feature.library, Feature.garden, Feature.computing,
        Feature.relics, Feature.dojo, Feature.marketplace, Feature.portalMaster,
    };

    /// <summary>
    /// Counts the characters met so far for the overview's progress.
    /// </summary>
    public void DisplayNPCs()
    {
        int met = 0;
        foreach (Feature feature in npcFeatures)
        {
            if (GM.player.GetFeature(feature).unlocked)
                met++;
        }
        GM.overviewMgr.NPCsUnlocked = met;
    }
}
