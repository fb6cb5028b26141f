using System.Collections.Generic;

/// <summary>
/// The player's reliquary: its upgrade grid and the relics found.
/// </summary>
public class Reliquary : FeatureUpgradeGrid
{
    public bool confirmUpgrades;
    public List<Relic> relics = new List<Relic>();

    /// <summary>
    /// Finds the next relic, numbered after the last.
    /// </summary>
    public Relic UnlockRelic()
    {
        Relic relic = new Relic(relics.Count + 1);
        relics.Add(relic);
        return relic;
    }
}
