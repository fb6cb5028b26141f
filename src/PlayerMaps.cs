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
        if (new MapData(level, type).mapName != "")
            list.Add(Map.MakeMap(type, level));
    }
    // The map screen's look-ups: maps by type and level, the highest open world and portal, the
    // next tunnel to clear, and the cooldowns that count down.

    /// <summary>The world the map screen opens on (from 1); 0 when none is chosen.</summary>
    public int defaultOverworld;
    /// <summary>The level of the map the adventure party last entered.</summary>
    public int curMapLevel = 1;
    /// <summary>The highest world and infinity portal this version of the game offers.</summary>
    public int highestMapAvailable = HighestAvailable(MapType.overworld);
    public int highestPortalAvailable = HighestAvailable(MapType.infinity);

    /// <summary>
    /// The highest level of a type whose area MapData defines and offers, counting up from 1.
    /// </summary>
    static int HighestAvailable(MapType type)
    {
        int level = 0;
        for (MapData data = new MapData(1, type); data.mapName != "" && data.currentlyAvailable; data = new MapData(level + 1, type))
            level++;
        return level;
    }

    public List<Map> GetMaps(MapType type)
    {
        switch (type)
        {
            case MapType.overworld: return overworlds;
            case MapType.dungeon: return dungeons;
            case MapType.secret: return secret;
            case MapType.tunnel: return tunnels;
            case MapType.infinity: return infinity;
            default: return new List<Map>();
        }
    }

    public List<Map> GetAllMaps()
    {
        List<Map> all = new List<Map>();
        all.AddRange(overworlds);
        all.AddRange(dungeons);
        all.AddRange(secret);
        all.AddRange(tunnels);
        all.AddRange(infinity);
        return all;
    }

    /// <summary>
    /// The player's map of that type and level; for one the player has no map of, an empty
    /// locked map of level 0, which the map screen hides.
    /// </summary>
    public Map GetMap(MapType type, int level)
    {
        Map map = GetMaps(type).Find(m => m.mapLevel == level);
        return map ?? Map.MakeMap(type, 0);
    }

    /// <summary>
    /// The highest open overworld; the first one when none is open.
    /// </summary>
    public Map GetHighestUnlockedOverworld()
    {
        Map highest = overworlds[0];
        foreach (Map map in overworlds)
        {
            if (map.unlocked && map.mapLevel > highest.mapLevel)
                highest = map;
        }
        return highest;
    }

    /// <summary>The level of the highest open infinity portal; 0 when none is open.</summary>
    public int GetHighestUnlockedPortalLevel()
    {
        int highest = 0;
        foreach (Map map in infinity)
        {
            if (map.unlocked && map.mapLevel > highest)
                highest = map.mapLevel;
        }
        return highest;
    }

    /// <summary>
    /// The next tunnel to clear: the first open one that isn't cleared yet; when every open
    /// tunnel is cleared, the last one opened (the first tunnel when none is open).
    /// </summary>
    public Map GetNextTunnel()
    {
        Map next = tunnels[0];
        foreach (Map tunnel in tunnels)
        {
            if (!tunnel.unlocked || !tunnel.GetData().currentlyAvailable)
                continue;
            next = tunnel;
            if (!tunnel.IsComplete())
                break;
        }
        return next;
    }

    /// <summary>The dungeons' and infinity portals' cooldowns count down by the seconds passed.</summary>
    public void AdvanceCooldowns(float seconds)
    {
        foreach (Map map in dungeons)
            map.ConvertToDungeon().cooldown = System.Math.Max(0f, map.ConvertToDungeon().cooldown - seconds);
        foreach (Map map in infinity)
            map.ConvertToInfinityPortal().cooldown = System.Math.Max(0f, map.ConvertToInfinityPortal().cooldown - seconds);
    }

    /// <summary>
    /// A node of the portal room's upgrade grid (Feature.portalMaster), created at level 0 the
    /// first time it is looked up.
    /// </summary>
    public FeatureUpgrade GetFeatureUpgrade(int id)
    {
        return portalGrid.GetFeatureUpgrade(id);
    }

    readonly FeatureUpgradeGrid portalGrid = new FeatureUpgradeGrid();
}
