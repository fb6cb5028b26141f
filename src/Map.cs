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
}
