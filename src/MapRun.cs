using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One run of the adventure party through a map, toward the targets the map screen shows, kept
/// apart from the map's explore (which completions earn). An overworld or secret area is crossed
/// wave by wave: each wave's effort, as the map screen counts its size, then the fight that closes
/// it (the last one against a boss). A dungeon or tunnel is explored cell by cell, floor by floor,
/// its finds collected on the way, until its share of cells, kills, collections and boss are met.
/// An infinity portal is probed battle by battle up to its last threshold, and past it.
/// </summary>
public class MapRun
{
    public Map map;
    MapData data;
    /// <summary>Seconds since the run started.</summary>
    public float duration;

    /// <summary>Waves (an infinity portal's battles) cleared, and the effort made toward the next.</summary>
    public int wavesCleared;
    public float effort;

    /// <summary>
    /// A dungeon's or tunnel's floor being explored (from 0; floors when all are done) and the
    /// cells explored on each floor; the kills, the finds collected and whether its boss fell.
    /// </summary>
    public int floor;
    public int[] cellsExplored;
    public int kills;
    public int collections;
    public bool bossKilled;
    /// <summary>
    /// The finds still lying in the unexplored cells: enough that exploring the required share
    /// finds, on average, the collections required.
    /// </summary>
    public int findsLeft;
    /// <summary>Dungeon tickets its events have given.</summary>
    public int tickets;
    /// <summary>How strong its coming fights are: weakened by its dungeon events.</summary>
    public double enemyStrength = 1;
    /// <summary>The dungeon events left standing, met again as its next events.</summary>
    public List<DungeonEventType> eventsKept = new List<DungeonEventType>();
    /// <summary>
    /// Its completion is counted: an infinity portal's run goes on past its last threshold.
    /// </summary>
    public bool completed;

    public MapRun(Map map)
    {
        this.map = map;
        data = map.GetData();
        cellsExplored = new int[Math.Max(data.floors, 0)];
        if (data.collectionRequired > 0)
            findsLeft = Math.Min(TotalCells(), (int)Math.Ceiling(data.collectionRequired / Math.Max(data.explorePrecentRequired, 0.01f)));
    }

    /// <summary>True for the maps crossed in waves or battles, false for the grids.</summary>
    public bool InWaves()
    {
        return map.mapType == MapType.overworld || map.mapType == MapType.secret || map.mapType == MapType.infinity;
    }

    public int CellsPerFloor()
    {
        return data.max_x * data.max_y;
    }

    public int TotalCells()
    {
        return CellsPerFloor() * cellsExplored.Length;
    }

    /// <summary>The share of the dungeon's cells explored (1 for a map with none).</summary>
    public double ExploredShare()
    {
        return TotalCells() == 0 ? 1 : cellsExplored.Sum() / (double)TotalCells();
    }

    /// <summary>The cells still unexplored on the party's floor (0 past the last).</summary>
    public int CellsLeftOnFloor()
    {
        return floor < cellsExplored.Length ? CellsPerFloor() - cellsExplored[floor] : 0;
    }

    /// <summary>
    /// The effort the next wave needs: each wave more than the one before, as the map screen's
    /// size counts it; each of an infinity portal's battles the base.
    /// </summary>
    public float WaveEffort()
    {
        return map.mapType == MapType.infinity ? data.baseWaveEffort : data.baseWaveEffort * (1 + wavesCleared * 1.1f);
    }

    /// <summary>
    /// The party explores with that much effort: toward the next wave (true once its effort is
    /// made and its fight is due), or through the grid's cells, cellEffort each.
    /// </summary>
    public bool Explore(float amount, float cellEffort)
    {
        if (InWaves())
        {
            effort = Math.Min(effort + amount, WaveEffort());
            return WaveEffortMade();
        }
        effort += amount;
        for (; effort >= cellEffort && floor < cellsExplored.Length; effort -= cellEffort)
            ExploreCells(1);
        return false;
    }

    public bool WaveEffortMade()
    {
        return InWaves() && effort >= WaveEffort();
    }

    /// <summary>
    /// Explores up to count more cells of the floor the party is on, collecting the finds they
    /// hold (each cell as likely as the next to hold one of those left), and goes down a floor
    /// when it is done.
    /// </summary>
    public void ExploreCells(int count)
    {
        for (; count > 0 && floor < cellsExplored.Length; count--)
        {
            if (UnityEngine.Random.Range(0, TotalCells() - cellsExplored.Sum()) < findsLeft)
            {
                findsLeft--;
                collections++;
            }
            if (++cellsExplored[floor] >= CellsPerFloor())
                floor++;
        }
    }

    /// <summary>
    /// The fight that closes the wave: an infinity portal's battle by its number, an area's last
    /// wave against its boss, the others against its enemies. The moreBosses modifier adds boss
    /// waves before the last by its share of that one boss (1 for 100% more: the last two).
    /// </summary>
    public EventType WaveFight()
    {
        if (map.mapType == MapType.infinity)
            return data.DeterminePortalBattleEnemyType(wavesCleared + 1);
        int bossWaves = 1 + (int)Math.Round(Math.Max(0, data.CheckForModifier(MapModifier.moreBosses)));
        return wavesCleared + bossWaves >= data.waves ? EventType.boss : EventType.enemies;
    }

    /// <summary>
    /// How strong the wave's enemies are: an infinity portal's grow by its power increase each
    /// battle, slowed by its slowEnemyGrowth milestones.
    /// </summary>
    public double WaveStrength()
    {
        if (map.mapType != MapType.infinity)
            return 1;
        return Math.Pow(data.powerIncreasePerBattle, wavesCleared / data.GetMilestoneValue(ExploreMilestoneType.slowEnemyGrowth, map.explore));
    }

    /// <summary>
    /// The wave's fight is won: the wave is cleared. An infinity portal's battle counts for its
    /// explore (its total battles won) and its highest battle, and pays its bonus: the one for a
    /// new battle or the smaller one for a repeat, raised by the perWaveRewards milestones.
    /// </summary>
    public void ClearWave(GameManager GM)
    {
        effort = 0;
        wavesCleared++;
        if (map.mapType != MapType.infinity)
            return;
        Resource bonus = wavesCleared > map.highestWaveCompleted ? data.perNewBattleBonus : data.perRepeatBattleBonus;
        double gained = GM.player.GainResource(bonus.type, bonus.amount * data.GetMilestoneValue(ExploreMilestoneType.perWaveRewards, map.explore), GM);
        map.AddToResourceRewards(new Resource(bonus.type, gained));
        map.explore++;
        map.highestWaveCompleted = Math.Max(map.highestWaveCompleted, wavesCleared);
    }

    /// <summary>A fight won: its kills count, and a boss fight slays the boss.</summary>
    public void CountKills(int count, bool boss)
    {
        kills += count;
        bossKilled |= boss;
    }

    /// <summary>
    /// The map's targets are met: every wave cleared, an infinity portal's last threshold reached,
    /// a grid's share of cells, kills, collections and (where required) boss.
    /// </summary>
    public bool TargetsMet()
    {
        if (map.mapType == MapType.infinity)
            return data.waveThresholds.Count > 0 && wavesCleared >= data.GetMaxThreshold();
        if (InWaves())
            return wavesCleared >= data.waves;
        return ExploredShare() >= data.explorePrecentRequired && kills >= data.killsRequired
            && collections >= data.collectionRequired && (bossKilled || !data.bossKillRequired);
    }

    /// <summary>The run's progress as the exploration screen shows it.</summary>
    public string Describe()
    {
        if (map.mapType == MapType.infinity)
            return "Battles won: " + wavesCleared.ToString("n0") + " / " + (data.waveThresholds.Count > 0 ? data.GetMaxThreshold() : 0).ToString("n0")
                + "\nNext battle: " + effort.ToString("n0") + " / " + WaveEffort().ToString("n0");
        if (InWaves())
            return "Waves cleared: " + wavesCleared + " / " + data.waves + "\nNext wave: " + effort.ToString("n0") + " / " + WaveEffort().ToString("n0")
                + (WaveEffortMade() ? " (fighting for it)" : "");
        string text = "Floor " + Math.Min(floor + 1, cellsExplored.Length) + " of " + cellsExplored.Length
            + " | Explored: " + DisplayConversions.Percentage(ExploredShare()) + " / " + DisplayConversions.Percentage(data.explorePrecentRequired)
            + "\nKills: " + kills + " / " + data.killsRequired + " | Collections: " + collections + " / " + data.collectionRequired;
        if (data.bossKillRequired)
            text += "\nBoss: " + (bossKilled ? "slain" : "not yet");
        if (tickets > 0)
            text += "\nTickets: " + tickets;
        return text;
    }
}
