using System.Collections.Generic;

/// <summary>
/// The player's artifactory: its upgrade grid and the artifacts found.
/// </summary>
public class Artifactory : FeatureUpgradeGrid
{
    public List<Artifact> artifacts = new List<Artifact>();

    /// <summary>
    /// Finds an artifact: the one of id which, or for 0 the next one of the catalogue not yet
    /// found. Returns null when there is none left (or it is already found).
    /// </summary>
    public Artifact UnlockNextArtifact(int which = 0)
    {
        foreach (int id in ArtifactData.artifactIds)
        {
            if ((which == 0 || id == which) && artifacts.Find(a => a.id == id) == null)
            {
                Artifact artifact = new Artifact(id);
                artifacts.Add(artifact);
                return artifact;
            }
        }
        return null;
    }
}
