using System.Collections.Generic;

/// <summary>
/// The player's blacksmith: its upgrade grid and its forges.
/// </summary>
public class Blacksmith : FeatureUpgradeGrid
{
    public List<BlacksmithForge> forges = new List<BlacksmithForge>();

    public BlacksmithForge UnlockNextForge()
    {
        BlacksmithForge forge = new BlacksmithForge(forges.Count + 1);
        forges.Add(forge);
        return forge;
    }
}
