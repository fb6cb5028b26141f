/*
 * Plays maps through AdventureMgr and MapRun and checks the results: an overworld and a dungeon
 * run to completion at raised game speed, secret-map enemy strength, each map type's targets, and
 * what a completion grants and starts. RunToTheEnd advances the clock, and WinAFight forces fights
 * to a win. Complete pushes a run's counters past every target so the next frame completes it.
 * Several tests also read the map screen's texts after a run.
 */
using System.Linq;
using Xunit;

// A run through a map toward its targets, its completion, and the map screen beside it.
public class MapRunTests
{
    /// <summary>Runs the scene (at a raised game speed) until the party has left its map.</summary>
    static void RunToTheEnd(Scene scene, double limit)
    {
        // Steps half a second at a time until the party leaves or limit seconds pass. The assert
        // fails if the party is still in the map.
        for (double t = 0; t < limit && scene.GM.adventureMgr.InMap(); t += 0.5)
            scene.Run(0.5);
        Assert.False(scene.GM.adventureMgr.InMap());
    }

    /// <summary>A fight of the map's normal enemies, won at once; its rewards window closes.</summary>
    static void WinAFight(Scene scene)
    {
        scene.Click("AdventureMgr.StartEvent", "enemies");
        foreach (Enemy e in scene.GM.combat.enemies)
            e.TakeDamage(1e6, DamageType.pure, DamageSource.attack, scene.GM);
        scene.Run(0.02);
        scene.Run(scene.GM.combat.rewardsWindowTime / scene.GM.gameSpeed + 0.04);
    }

    [Fact]
    public void AHeroAdventuringInOverworldOneCompletesIt()
    {
        Scene scene = Adventure.InMap();
        Map map = scene.GM.player.maps.overworlds[0];
        // 20× speed lets the 60-second limit cover the whole map.
        scene.GM.gameSpeed = 20;
        RunToTheEnd(scene, 60);
        Assert.Equal(1, map.metrics.GetMetricValue(MetricType.completions));
        Assert.Equal(1, map.explore);
        // The completion pays 50 Golden Mullets, 10 Ooze and 5 Oak Logs, so wood stands at 5.
        Assert.Equal(5, scene.GM.player.GetResource(ResourceType.wood).amount);
        Assert.Equal("Map Complete!", scene.GM.popUpBoxTitle.text);
        Assert.EndsWith("+50 Golden Mullets\n+10 Ooze\n+5 Oak Logs", scene.GM.popUpBoxText.text);
        // The first explore opens the world's dungeon.
        Assert.True(scene.GM.player.maps.dungeons[0].unlocked);

        scene.Click("GameManager.ChangeTabs", "mapGroup");
        Assert.StartsWith("By default, the adventure party will grind maps", scene.GM.hintText.text);
        scene.Click("MapSelectionManager.SwapAddlInfoPanel", "MapSelectionManager.mapStatsPanel");
        string[] stats = scene.Get<MapSelectionManager>().mapStatisticsText.text.Split('\n');
        // After one run, the first two stats lines both show the last duration, formatted to three
        // parts. The fifth line starts with the kill count.
        string time = DisplayConversions.FormatTime_D_H_M_S(map.metrics.GetMetricValue(MetricType.durationLast), 3);
        Assert.Equal(new[] { time, time }, stats.Take(2));
        Assert.StartsWith(map.metrics.GetMetricValue(MetricType.kills) + " | ", stats[4]);
        Assert.True(map.metrics.GetMetricValue(MetricType.kills) > 0);
    }

    [Fact]
    public void DungeonOneCompletesWhenItsTargetsAreMetAndCoolsDown()
    {
        Scene scene = Scene.Load();
        AdventureMgr adv = scene.GM.adventureMgr;
        // With both event times at 1e6, no event starts by itself, so every kill comes from
        // WinAFight.
        adv.minEventTime = adv.maxEventTime = 1e6f;
        scene.Click("HeroMgr.SetHeroActivity", "player.heroes[0]", "adventure");
        scene.Click("player.maps.GetMap(dungeon, 1).Unlock");
        scene.Click("GameManager.ChangeTabs", "mapGroup");
        // Node 2 on the world's map node is the dungeon.
        scene.Click("MapSelectionManager.mapNode.SelectMap", "2");
        scene.Click("AdventureMgr.EnterSelectedMap");
        Map dungeon = adv.curMap;
        Assert.Equal(MapType.dungeon, dungeon.mapType);
        scene.GM.gameSpeed = 20;
        while (adv.curRun.kills < 40)
            WinAFight(scene);
        // 40 kills alone do not end the run. The explore text shows kills out of 40 while the
        // other targets are still being met.
        Assert.True(adv.InMap());
        Assert.Contains("Kills: " + adv.curRun.kills + " / 40", adv.exploreText.text);
        RunToTheEnd(scene, 40);
        Assert.Equal(1, dungeon.metrics.GetMetricValue(MetricType.completions));
        // The dungeon's cooldown is one hour. InRange allows up to a second to have ticked off
        // during the last frame.
        Assert.InRange(dungeon.ConvertToDungeon().cooldown, 3599, 3600);

        scene.Click("MapSelectionManager.mapNode.SelectMap", "2");
        // Selecting the dungeon again shows the blocked tip, and EnterSelectedMap leaves the party
        // outside.
        Assert.StartsWith("You cannot enter this dungeon again", scene.GM.tooltipPopup.tooltips[scene.Get<MapSelectionManager>().cantEnterMapTipImage.name]);
        scene.Click("AdventureMgr.EnterSelectedMap");
        Assert.False(adv.InMap());
    }

    [Fact]
    public void SecretMapOnesEnemiesAreFortyPercentStronger()
    {
        Scene scene = Adventure.InMap("player.maps.secret[0]");
        MapData data = scene.GM.adventureMgr.curMap.GetData();
        scene.Click("AdventureMgr.StartEvent", "enemies");
        Assert.All(scene.GM.combat.enemies, e =>
        {
            Assert.Contains(e.data.id, data.enemiesEncountered);
            // Each enemy's max HP is 1.4 × that of the same enemy built from this map data with 1
            // as the last argument.
            Assert.Equal(new Enemy(e.data.id, data, 1).maxHP * 1.4, e.maxHP, 6);
        });
        scene.Click("AdventureMgr.StartEvent", "boss");
        // The boss fight is boss 195 with 190 and 191. The boss's HP is baseEnemyStats × 10 × 1.4
        // × 2.5.
        Assert.Equal(new[] { 195, 190, 191 }, scene.GM.combat.enemies.Select(e => e.data.id));
        Assert.Equal(data.baseEnemyStats * 10 * 1.4 * 2.5, scene.GM.combat.enemies[0].maxHP, 6);
        // A completion makes them 10% stronger still.
        scene.GM.adventureMgr.curMap.metrics.UpdateMetric(MetricType.completions);
        scene.Click("AdventureMgr.StartEvent", "miniboss");
        Assert.Equal(180, scene.GM.combat.enemies.Single().data.id);
        // The lone miniboss 180 uses factor 2 where the boss used 2.5, times 1.1 for the one
        // completion.
        Assert.Equal(data.baseEnemyStats * 10 * 1.4 * 1.1 * 2, scene.GM.combat.enemies[0].maxHP, 6);
    }

    [Fact]
    public void TheMapTabOpensInAMapAndPagesToWorldsOpenedInPlay()
    {
        Scene scene = Adventure.InMap();
        MapSelectionManager msm = scene.Get<MapSelectionManager>();
        scene.Click("GameManager.ChangeTabs", "mapGroup");
        // While the party is in a map, the enter button is disabled with a tip saying so.
        Assert.False(msm.enterAreaButton.interactable);
        Assert.StartsWith("You're currently already in a map!", scene.GM.tooltipPopup.tooltips[msm.cantEnterMapTipImage.name]);

        // Gaining 12 knowledge and visiting the portal room tab opens further worlds, so two page
        // turns from World 1 reach World 3.
        scene.Click("player.GainResource", "portalKnowledge", "12");
        scene.Click("GameManager.ChangeTabs", "portalRoomGroup");
        scene.Click("GameManager.ChangeTabs", "mapGroup");
        scene.Click("MapSelectionManager.AdvancePage");
        scene.Click("MapSelectionManager.AdvancePage");
        Assert.Equal("World 3", msm.mapNode.titleText.text);
        Assert.Equal("The Five Lands", msm.mapNameText.text);
    }

    [Fact]
    public void EachKindOfMapHasItsTargets()
    {
        Scene scene = Scene.Load();
        PlayerMaps maps = scene.GM.player.maps;
        // An overworld's waves cost more each, as the map screen's size counts them; the last ends with its boss.
        MapRun run = new MapRun(maps.GetMap(MapType.overworld, 2));
        // The first 249 effort falls short of 250. Adding 10 crosses it, yet effort reads 250
        // rather than 259.
        Assert.False(run.Explore(249, 5));
        Assert.True(run.Explore(10, 5));
        Assert.Equal(250, run.effort);
        Assert.Equal(EventType.enemies, run.WaveFight());
        run.ClearWave(scene.GM);
        // The second wave costs 525. After it the third wave, the last, is a boss; clearing it
        // meets the targets.
        Assert.Equal(525, run.WaveEffort());
        run.ClearWave(scene.GM);
        Assert.Equal(EventType.boss, run.WaveFight());
        run.ClearWave(scene.GM);
        Assert.True(run.TargetsMet());

        // A dungeon: half of its 2 floors of 7 x 7 cells, 40 kills and 6 finds.
        run = new MapRun(maps.GetMap(MapType.dungeon, 1));
        // findsLeft starts at 12.
        Assert.Equal(12, run.findsLeft);
        // 5 × 49 effort at 5 per cell fills floor 1's 49 cells. The floor becomes 2 only when
        // ExploreCells adds more. The 12 collections then gathered plus 40 kills meet the targets.
        run.Explore(5 * 49, 5);
        Assert.Equal(new[] { 49, 0 }, run.cellsExplored);
        Assert.Equal(1, run.floor);
        run.CountKills(40, false);
        run.ExploreCells(100);
        Assert.Equal(2, run.floor);
        Assert.Equal(12, run.collections);
        Assert.True(run.TargetsMet());
        // One kill short of 40 fails the targets again, even with the cells and finds done.
        run.kills = 39;
        Assert.False(run.TargetsMet());

        // A tunnel needs 90% of its cells and 60 kills, no finds.
        run = new MapRun(maps.GetMap(MapType.tunnel, 1));
        run.CountKills(60, false);
        // For the level-1 tunnel, 50 explored cells fall short of its 90%. The 51st cell meets it,
        // with 60 kills already counted.
        run.ExploreCells(50);
        Assert.False(run.TargetsMet());
        run.ExploreCells(1);
        Assert.True(run.TargetsMet());

        // An infinity portal's battles grow in power up to its last threshold, a boss; each won counts for its explore.
        Map portal = maps.GetMap(MapType.infinity, 1);
        run = new MapRun(portal);
        // Each portal wave costs 10 effort. With 9 waves cleared, the tenth is a threshold, a
        // miniboss, fought at strength 1.05^9.
        Assert.Equal(10, run.WaveEffort());
        run.wavesCleared = 9;
        Assert.Equal(EventType.miniboss, run.WaveFight());
        Assert.Equal(System.Math.Pow(1.05, 9), run.WaveStrength(), 6);
        run.ClearWave(scene.GM);
        // Clearing wave 10 records it as the highest, adds 1 explore and pays 5 mullets5.
        Assert.Equal(10, portal.highestWaveCompleted);
        Assert.Equal(1, portal.explore);
        Assert.Equal(5, scene.GM.player.GetResource(ResourceType.mullets5).amount);
        run.wavesCleared = 49;
        // Wave 50 is the last threshold, a boss; clearing it meets the run's targets.
        Assert.Equal(EventType.boss, run.WaveFight());
        run.ClearWave(scene.GM);
        Assert.True(run.TargetsMet());
    }

    /// <summary>The run in the party's map has cleared every wave: the next frame completes it.</summary>
    static Map Complete(Scene scene, string map)
    {
        if (!scene.GM.adventureMgr.InMap())
            scene.Click("AdventureMgr.EnterMap", map);
        MapRun run = scene.GM.adventureMgr.curRun;
        // 100 waves, full floors from CellsPerFloor, 1000 kills and 1000 collections exceed the
        // targets of every map Complete is used on here.
        run.wavesCleared = 100;
        run.cellsExplored = run.cellsExplored.Select(c => run.CellsPerFloor()).ToArray();
        run.CountKills(1000, true);
        run.collections = 1000;
        scene.Run(0.02);
        return run.map;
    }

    [Fact]
    public void CompletionsRaiseExploreAndOpenTheWorldsAreas()
    {
        Scene scene = Adventure.InMap();
        Map world = scene.GM.player.maps.overworlds[0];
        // Explore 4 plus this completion reaches 5, which opens the world's secret map.
        world.explore = 4;
        Complete(scene, "player.maps.overworlds[0]");
        Assert.True(scene.GM.player.maps.secret[0].unlocked);
        // Past 10 explore the completion rewards are 20% more; worldBoost milestones raise every map's gain.
        world.explore = 99.5f;
        Complete(scene, "player.maps.overworlds[0]");
        // Wood was 5 after the first completion. The second pays 5 × 1.2 × 1.2 = 7.2 more, and
        // explore goes from 99.5 to 100.5.
        Assert.Equal(5 + 5 * 1.2 * 1.2, scene.GM.player.GetResource(ResourceType.wood).amount, 4);
        Assert.Equal(100.5f, world.explore);
        Map dungeon = scene.GM.player.maps.dungeons[0];
        dungeon.unlocked = true;
        Complete(scene, "player.maps.dungeons[0]");
        // The dungeon's one completion gives 1.1 explore, and it leaves the world's completion
        // count at 2.
        Assert.Equal(1.1f, dungeon.explore, 4);
        Assert.Equal(2, world.metrics.GetMetricValue(MetricType.completions));
    }

    [Fact]
    public void CompletionsStartCooldownsOrRunAgainAsSet()
    {
        Scene scene = Adventure.InMap();
        // An overworld with auto-run on is run again from the start.
        scene.GM.player.settings.GetSetting(SettingType.autoRunOverworld).value = true;
        Complete(scene, "player.maps.overworlds[0]");
        // With auto-run on, the completion restarts the run: the party is still in the map and
        // wavesCleared is back to 0.
        Assert.True(scene.GM.adventureMgr.InMap());
        Assert.Equal(0, scene.GM.adventureMgr.curRun.wavesCleared);
        scene.Click("AdventureMgr.FleeMap");

        // A tunnel is cleared once, for its building space.
        double space = scene.GM.player.fortress.CalculateMaxBuildingSpace(scene.GM);
        Map tunnel = scene.GM.player.maps.tunnels[0];
        tunnel.unlocked = true;
        Complete(scene, "player.maps.tunnels[0]");
        Assert.False(scene.GM.adventureMgr.InMap());
        // Max building space grows by 50, the tunnel's spaceAwarded, and the party leaves the
        // tunnel.
        Assert.Equal(space + 50, scene.GM.player.fortress.CalculateMaxBuildingSpace(scene.GM));
        Assert.True(tunnel.IsComplete());

        // A portal's cooldown follows its fasterCooldown milestones.
        Map portal = scene.GM.player.maps.infinity[0];
        portal.unlocked = true;
        portal.explore = 100;
        Complete(scene, "player.maps.infinity[0]");
        // At explore 100 the portal's cooldown is 14400 seconds divided by 1.1. Its explore stays
        // at 100, because completing the run adds none.
        Assert.Equal(14400 / 1.1, portal.ConvertToInfinityPortal().cooldown, 0);
        Assert.Equal(100, portal.explore);
    }
}
