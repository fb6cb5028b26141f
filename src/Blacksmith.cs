/// <summary>
/// The player's blacksmith: its upgrade grid.
/// </summary>
public class Blacksmith : FeatureUpgradeGrid
{
}
