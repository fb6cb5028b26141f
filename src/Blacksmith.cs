/// <summary>
/// The player's blacksmith: its upgrade grid.
/// </summary>
public class Blacksmith : FeatureUpgradeGrid
{
    /// <summary>
    /// With quick salvage on, picking equipment in salvage mode salvages it straight away.
    /// </summary>
    public bool quickSalvage;
}
