using System.Collections.Generic;

/// <summary>
/// The player's own record of one area: which area it is, whether it is open and how far it is
/// explored. What the area holds comes from MapData, built when first asked for.
/// </summary>
public class Map
{
    public MapType mapType;
    public int mapLevel;
    public bool unlocked;
    /// <summary>The exploration that the area's milestones are measured against.</summary>
    public float explore;
    /// <summary>Null until GetData fills it.</summary>
    public MapData data;
    public MapMetrics metrics = new MapMetrics();

    public Map(MapType mapType, int mapLevel)
    {
        this.mapType = mapType;
        this.mapLevel = mapLevel;
    }

    public MapData GetData()
    {
        if (data == null)
            data = new MapData(mapLevel, mapType);
        return data;
    }

    /// <summary>
    /// What the current run in this area has gained, one entry per resource type.
    /// </summary>
    public List<Resource> resourceRewards = new List<Resource>();

    public void AddToResourceRewards(Resource reward)
    {
        Resource held = resourceRewards.Find(r => r.type == reward.type);
        if (held == null)
            resourceRewards.Add(new Resource(reward.type, reward.amount));
        else
            held.amount += reward.amount;
    }

    /// <summary>
    /// The level its enemies and finds count as: the area's event level (raised for the harder
    /// kinds of area), rounded, at least 1.
    /// </summary>
    public int GetEffectiveMapLevel()
    {
        return System.Math.Max(1, (int)System.Math.Round(GetData().GetEventLevel()));
    }

    /// <summary>
    /// This area as an overworld, or null when it is another kind.
    /// </summary>
    public Overworld ConvertToOverworld()
    {
        return this as Overworld;
    }

    /// <summary>
    /// This area as a secret (hidden) area, or null when it is another kind.
    /// </summary>
    public HiddenMap ConvertToHiddenMap()
    {
        return this as HiddenMap;
    }
}
