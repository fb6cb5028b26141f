using System;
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

    // What the map screen and the Portal Room ask of a map: unlocking, completion, exploring,
    // rewards, drop tables and its kind. Each type of map is its own kind (Overworld, Dungeon,
    // HiddenMap, InfinityPortal); tunnels and the trial are plain maps.

    /// <summary>An infinity portal's highest battle completed; 0 for the other kinds.</summary>
    public int highestWaveCompleted;

    /// <summary>
    /// A map of the kind its type calls for.
    /// </summary>
    public static Map MakeMap(MapType mapType, int mapLevel)
    {
        switch (mapType)
        {
            case MapType.overworld: return new Overworld(mapLevel);
            case MapType.dungeon: return new Dungeon(mapLevel);
            case MapType.secret: return new HiddenMap(mapLevel);
            case MapType.infinity: return new InfinityPortal(mapLevel);
            default: return new Map(mapType, mapLevel);
        }
    }

    /// <summary>
    /// Opens the map; with announce, a popup tells of it. A map already open is left as it is.
    /// </summary>
    public void Unlock(GameManager GM, bool announce = false)
    {
        if (unlocked)
            return;
        unlocked = true;
        if (!announce)
            return;
        string title;
        switch (mapType)
        {
            case MapType.overworld: title = "New World Discovered!"; break;
            case MapType.dungeon: title = "Dungeon Discovered!"; break;
            case MapType.secret: title = "Secret Area Discovered!"; break;
            case MapType.tunnel: title = "Tunnel Discovered!"; break;
            case MapType.infinity: title = "Infinity Portal Discovered!"; break;
            default: title = "New Area Discovered!"; break;
        }
        GM.PopUpBox(title, GetData().mapName + " is now open on the map screen.  " + RandGen.GetCongrats(), 3, Feature.adventure, "Maps/Types/" + mapType.ToString());
    }

    /// <summary>Completed at least once (for a tunnel: cleared).</summary>
    public bool IsComplete()
    {
        return metrics.GetMetricValue(MetricType.completions) >= 1;
    }

    /// <summary>
    /// This map's share of the explore boost that every map gets: the product of its worldBoost
    /// milestones reached (1 when none is).
    /// </summary>
    public double GetPerCompleteExploreGlobalGain(GameManager GM)
    {
        return GetData().GetMilestoneValue(ExploreMilestoneType.worldBoost, explore);
    }

    /// <summary>
    /// The explore a completion of this map gives: 1, times every map's share of the explore
    /// boost (this map's own included).
    /// </summary>
    public double GetPerCompleteExploreGain(GameManager GM)
    {
        double gain = 1;
        foreach (Map map in GM.player.maps.GetAllMaps())
            gain *= map.GetPerCompleteExploreGlobalGain(GM);
        return gain;
    }

    /// <summary>
    /// A new list of the completion rewards, so the caller may change it. withBonuses raises
    /// each by the map's incCompRewards milestones and the global mapCompletionRewards bonus.
    /// </summary>
    public List<Resource> GetCompletionRewards(GameManager GM, bool withBonuses)
    {
        double bonus = 1;
        if (withBonuses)
            bonus = GetData().GetMilestoneValue(ExploreMilestoneType.incCompRewards, explore) * GM.GetGlobalModValue(GlobalModTypes.mapCompletionRewards);
        List<Resource> rewards = new List<Resource>();
        foreach (Resource reward in GetData().completionRewards)
            rewards.Add(new Resource(reward.type, reward.amount * bonus));
        return rewards;
    }

    /// <summary>
    /// A new table of the map's equipment drops, with the equipment its reached unlockEquipment
    /// milestones add.
    /// </summary>
    public DropTable GetEquipmentDroptable()
    {
        DropTable table = new DropTable();
        table.drops.AddRange(GetData().equipDrops.drops);
        foreach (MapExploreMilestone milestone in GetData().milestones)
        {
            if (milestone.type == ExploreMilestoneType.unlockEquipment && milestone.drop != null && explore >= milestone.requiredExplore)
                table.drops.Add(milestone.drop);
        }
        return table;
    }

    /// <summary>
    /// The highest rarity of material the map drops: its default, raised by the unlockDrop
    /// milestones reached.
    /// </summary>
    public Rarity GetHighestDropRarity()
    {
        Rarity highest = GetData().highestDefaultAvailableDrop;
        foreach (MapExploreMilestone milestone in GetData().milestones)
        {
            if (explore < milestone.requiredExplore)
                continue;
            Rarity unlocked = highest;
            switch (milestone.type)
            {
                case ExploreMilestoneType.unlockDropUber: unlocked = Rarity.uber; break;
                case ExploreMilestoneType.unlockDropEpic: unlocked = Rarity.epic; break;
                case ExploreMilestoneType.unlockDropLeg: unlocked = Rarity.legendary; break;
                case ExploreMilestoneType.unlockDropMythic: unlocked = Rarity.mythic; break;
                case ExploreMilestoneType.unlockDropDivine: unlocked = Rarity.divine; break;
            }
            if (unlocked > highest)
                highest = unlocked;
        }
        return highest;
    }

    /// <summary>
    /// A new table of the map's materials: one per rarity from common up to the highest it
    /// drops, id dropStartID + rarity, the chance halving with each rarity from baseMatDrop. A map
    /// with no baseMatDrop drops none.
    /// </summary>
    public DropTable GetMatDropTable()
    {
        DropTable table = new DropTable();
        MapData mapData = GetData();
        if (mapData.baseMatDrop <= 0)
            return table;
        for (Rarity rarity = Rarity.common; rarity <= GetHighestDropRarity(); rarity++)
            table.drops.Add(new Drop(mapData.dropStartID + (int)rarity, mapData.baseMatDrop * Math.Pow(0.5, rarity - Rarity.common), 1));
        return table;
    }

    /// <summary>The map as the dungeon it is.</summary>
    public Dungeon ConvertToDungeon()
    {
        return (Dungeon)this;
    }

    /// <summary>The map as the secret area it is.</summary>
    public HiddenMap ConvertToHiddenMap()
    {
        return (HiddenMap)this;
    }

    /// <summary>The map as the infinity portal it is.</summary>
    public InfinityPortal ConvertToInfinityPortal()
    {
        return (InfinityPortal)this;
    }

    /// <summary>The map as the overworld it is.</summary>
    public Overworld ConvertToOverworld()
    {
        return (Overworld)this;
    }

    /// <summary>
    /// What the current run in this area has gained, one entry per resource type.
    /// </summary>
    public List<Resource> resourceRewards = new List<Resource>();

    public void AddToResourceRewards(Resource reward)
    {
        CustomFunx.FindOrAdd(resourceRewards, r => r.type == reward.type, () => new Resource(reward.type)).amount += reward.amount;
    }

    /// <summary>
    /// The level its enemies and finds count as: the area's event level (raised for the harder
    /// kinds of area), rounded, at least 1.
    /// </summary>
    public int GetEffectiveMapLevel()
    {
        return Math.Max(1, (int)Math.Round(GetData().GetEventLevel()));
    }
}
