using System.Collections.Generic;

/// <summary>
/// The player's dungeon diving: the running dives.
/// </summary>
public class DungeonDivers
{
    public List<DiveInstance> dives = new List<DiveInstance>();

    /// <summary>
    /// A random running dive, or null when there is none.
    /// </summary>
    public DiveInstance GetRandomDive()
    {
        if (dives.Count == 0)
            return null;
        return CustomFunx.GetRandomItemInList(dives);
    }
}
