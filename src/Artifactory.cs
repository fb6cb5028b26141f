using System.Collections.Generic;

/// <summary>
/// The player's artifactory: its upgrade grid and the artifacts.
/// </summary>
public class Artifactory : FeatureUpgradeGrid
{
    public List<Artifact> artifacts = new List<Artifact>();

    /// <summary>
    /// A random artifact that is charging, or null when none is.
    /// </summary>
    public Artifact GetRandomChargingArtifact()
    {
        List<Artifact> charging = artifacts.FindAll(a => a.charging);
        if (charging.Count == 0)
            return null;
        return CustomFunx.GetRandomItemInList(charging);
    }
}
