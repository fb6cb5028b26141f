using System.Collections.Generic;

/// <summary>
/// The player's artifactory: its upgrade grid, its artifact chargers and the artifacts found.
/// </summary>
public class Artifactory : FeatureUpgradeGrid
{
    public bool confirmUpgrades;
    public List<ArtifactCharger> chargers = new List<ArtifactCharger>();
    public List<Artifact> artifacts = new List<Artifact>();

    /// <summary>
    /// Opens the artifactory with one charger, its first artifact and its grid's open nodes.
    /// </summary>
    public void UnlockArtifactory(GameManager GM)
    {
        GM.player.GetFeature(Feature.artifacts).Unlock(GM);
        if (chargers.Count == 0)
            UnlockNextCharger(GM);
        if (artifacts.Count == 0)
            UnlockNextArtifact();
        UnlockReadyNodes(Feature.artifacts);
    }

    public ArtifactCharger UnlockNextCharger(GameManager GM)
    {
        ArtifactCharger charger = new ArtifactCharger(chargers.Count + 1);
        chargers.Add(charger);
        return charger;
    }

    /// <summary>
    /// Finds the next artifact of the catalogue not yet found whose dungeon level is at most
    /// maxDungeonLevel (no limit by default). Returns null when there is none left.
    /// </summary>
    public Artifact UnlockNextArtifact(int maxDungeonLevel = int.MaxValue)
    {
        foreach (int id in ArtifactData.artifactIds)
        {
            if (new ArtifactData(id).dungeonLevel <= maxDungeonLevel && artifacts.Find(a => a.id == id) == null)
            {
                Artifact artifact = new Artifact(id);
                artifacts.Add(artifact);
                return artifact;
            }
        }
        return null;
    }

    /// <summary>
    /// A random artifact that sits in a charger, or null when none does.
    /// </summary>
    public Artifact GetRandomChargingArtifact()
    {
        List<Artifact> charging = artifacts.FindAll(a => chargers.Exists(c => c.artifactId == a.id));
        if (charging.Count == 0)
            return null;
        return CustomFunx.GetRandomItemInList(charging);
    }
}
