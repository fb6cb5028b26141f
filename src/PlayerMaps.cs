using System.Collections.Generic;

/// <summary>
/// The player's maps of each type, one per level that MapData defines, in level order.
/// </summary>
public class PlayerMaps
{
    public List<Map> overworlds = new List<Map>();
    public List<Map> dungeons = new List<Map>();
    public List<Map> secret = new List<Map>();
    public List<Map> tunnels = new List<Map>();
    public List<Map> infinity = new List<Map>();
    /// <summary>
    /// The level of the map the party is in (or was last in).
    /// </summary>
    public int curMapLevel;

    /// <summary>
    /// A new game: the levels run up to the last world with an overworld, and a level gets a map
    /// of each type that MapData names there. Only the first overworld starts unlocked.
    /// </summary>
    public PlayerMaps()
    {
        for (int level = 1; new MapData(level, MapType.overworld).mapName != ""; level++)
        {
            AddIfDefined(overworlds, MapType.overworld, level);
            AddIfDefined(dungeons, MapType.dungeon, level);
            AddIfDefined(secret, MapType.secret, level);
            AddIfDefined(tunnels, MapType.tunnel, level);
            AddIfDefined(infinity, MapType.infinity, level);
        }
        overworlds[0].unlocked = true;
    }

    void AddIfDefined(List<Map> list, MapType type, int level)
    {
        if (new MapData(level, type).mapName == "")
            return;
        if (type == MapType.overworld)
            list.Add(new Overworld(level));
        else if (type == MapType.secret)
            list.Add(new HiddenMap(level));
        else
            list.Add(new Map(type, level));
    }
}
