/// <summary>
/// The player's artifactory: its upgrade grid.
/// </summary>
public class Artifactory : FeatureUpgradeGrid
{
}
