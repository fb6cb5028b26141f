/*
 * Checks map definitions built by constructing MapData from a level and a MapType: names, enemy
 * lists, drop tables, milestones, modifiers, wave thresholds and the rolls drawn from them. Most
 * tests construct MapData directly. The tests that roll random enemies or item drops call
 * Scene.Load first, and one test reads maps from a loaded scene's player and clicks a GetData
 * path. The expected counts and values are fixed by each map's definition, so a change to a map's
 * tables must be matched here.
 */
using System.Collections.Generic;
using Xunit;

public class MapDataTests
{
    [Fact]
    public void EachLevelOneAreaHasItsDefinition()
    {
        // Level-1 name for each of the six map types the loop checks; each entry also gets its
        // enemy list and usable-drop table checked below.
        var names = new Dictionary<MapType, string>
        {
            [MapType.overworld] = "Turdtorial Area", [MapType.dungeon] = "Turdtorial Dungeon",
            [MapType.secret] = "Secret Turdtorial", [MapType.tunnel] = "Barfy Burrow",
            [MapType.infinity] = "Infinite Slime", [MapType.trial] = "ALPHA MULLET Trial",
        };
        foreach (var (type, name) in names)
        {
            MapData data = new MapData(1, type);
            Assert.Equal(name, data.mapName);
            Assert.NotEmpty(data.enemiesEncountered);
            // Only the trial has an empty usable-drop table. Both sides are true for the trial and
            // both false for every other type, so the equality holds in each case.
            Assert.Equal(type == MapType.trial, data.usableDrops.drops.Count == 0);
        }
        // A level-1 trial reports map level 10, so mapLevel is not simply the level passed to the
        // constructor for every type.
        Assert.Equal(10, new MapData(1, MapType.trial).mapLevel);
        MapData overworld = new MapData(1, MapType.overworld);
        Assert.Equal(6, overworld.equipDrops.drops.Count);
        Assert.Equal(12, overworld.milestones.Count);
        Assert.Equal(3, overworld.completionRewards.Count);
        Assert.Equal(5, new MapData(1, MapType.infinity).waveThresholds.Count);
        Assert.Equal(10800f, new MapData(1, MapType.dungeon).baseDiveTime);
        Assert.Equal(50, new MapData(1, MapType.tunnel).spaceAwarded);
    }

    [Fact]
    public void AnUndefinedAreaIsEmpty()
    {
        // No level-16 overworld is defined, yet the constructor does not throw: it leaves an empty
        // name and empty lists, and currentlyAvailable stays true.
        MapData none = new MapData(16, MapType.overworld);
        Assert.Equal("", none.mapName);
        Assert.True(none.currentlyAvailable);
        Assert.Empty(none.enemiesEncountered);
        Assert.Empty(none.boss);
        Assert.Empty(none.milestones);
        Assert.Empty(none.rareEnemies.drops);
        // With no modifiers the strength multiplier is 1, and HasEnemy finds nothing in the empty
        // lists.
        Assert.Equal(1, none.GetMonsterStrengthMod());
        Assert.False(none.HasEnemy(100));

        // A level-12 tunnel also has an empty name but, unlike the level-16 overworld, reports
        // itself not available.
        MapData closed = new MapData(12, MapType.tunnel);
        Assert.Equal("", closed.mapName);
        Assert.False(closed.currentlyAvailable);
    }

    [Fact]
    public void ANewGameHasEachDefinedMapWithTheFirstWorldOpen()
    {
        // A new game builds 15 overworlds, 15 dungeons, 15 secret maps, 11 tunnels and 13 portals,
        // and only the first overworld starts unlocked.
        Scene scene = Scene.Load();
        PlayerMaps maps = scene.GM.player.maps;
        Assert.Equal(15, maps.overworlds.Count);
        Assert.Equal(15, maps.dungeons.Count);
        Assert.Equal(15, maps.secret.Count);
        Assert.Equal(11, maps.tunnels.Count);
        Assert.Equal(13, maps.infinity.Count);
        Assert.True(maps.overworlds[0].unlocked);
        // GetRange(1, 14) covers overworlds at indices 1 to 14, every world but the first.
        Assert.DoesNotContain(maps.overworlds.GetRange(1, 14), m => m.unlocked);
        Assert.DoesNotContain(maps.dungeons, m => m.unlocked);

        // Clicking GetData on the dungeon at index 2 returns level-3 data. The two Same checks
        // show that the map keeps this instance in its data field and that a later GetData returns
        // the same object.
        MapData data = (MapData)scene.Click("player.maps.dungeons[2].GetData");
        Assert.Equal(3, data.mapLevel);
        Assert.Same(data, maps.dungeons[2].data);
        Assert.Same(data, maps.dungeons[2].GetData());
    }

    [Fact]
    public void ModifiersPairWithTheirValues()
    {
        MapData data = new MapData(1, MapType.secret);
        // -1 marks a modifier the map lacks. After AddMapModifier the value 0.5 is returned for
        // it.
        Assert.Equal(-1, data.CheckForModifier(MapModifier.noBlock));
        data.AddMapModifier(MapModifier.noBlock, 0.5);
        Assert.Equal(0.5, data.CheckForModifier(MapModifier.noBlock));
        // This secret map already carries strongerEnemies at 0.4, and the strength multiplier
        // reads 1.4, matching 1 + 0.4.
        Assert.Equal(0.4, data.CheckForModifier(MapModifier.strongerEnemies));
        Assert.Equal(1.4, data.GetMonsterStrengthMod());
    }

    [Fact]
    public void MilestonesCountOnceExplorationReachesThem()
    {
        MapData data = new MapData(1, MapType.overworld);
        // An incCompRewards milestone counts only once explore reaches it. At 9.9 none counts and
        // the value is 1. At 10 one counts, giving 1.2. At 50 a second one gives 1.44, equal to
        // 1.2 × 1.2.
        Assert.Equal(1, data.GetMilestoneValue(ExploreMilestoneType.incCompRewards, 9.9f));
        Assert.Equal(1.2, data.GetMilestoneValue(ExploreMilestoneType.incCompRewards, 10f), 5);
        Assert.Equal(1.44, data.GetMilestoneValue(ExploreMilestoneType.incCompRewards, 50f), 5);
        // unlockSecret is a yes/no milestone, met at explore 5 and not at 4.
        Assert.False(data.GetMilestoneUnlock(ExploreMilestoneType.unlockSecret, 4f));
        Assert.True(data.GetMilestoneUnlock(ExploreMilestoneType.unlockSecret, 5f));

        // The level-1 dungeon's fifth milestone (index 4) carries an equipment drop: item 120 with
        // levelHigh 2.
        MapExploreMilestone equipment = new MapData(1, MapType.dungeon).milestones[4];
        Assert.Equal(120, equipment.drop.itemID);
        Assert.Equal(2, equipment.drop.levelHigh);
        Assert.Equal(ExploreMilestoneType.unlockEquipment, new MapData(8, MapType.dungeon).milestones[2].type);
    }

    [Fact]
    public void PortalBattlesFollowTheThresholds()
    {
        MapData portal = new MapData(1, MapType.infinity);
        // The level-1 portal's thresholds end at 50. GetNextThreshold returns the first threshold
        // above the given wave (20 for wave 11) and returns 0 once past the last.
        Assert.Equal(50, portal.GetMaxThreshold());
        Assert.Equal(20, portal.GetNextThreshold(11));
        Assert.Equal(0, portal.GetNextThreshold(51));
        // Wave 15 is not a threshold, so it is a plain fight. Wave 20, a threshold below the last,
        // brings a miniboss, and wave 50, the last, a boss. Past 50 the pattern goes on: 55 gives
        // a miniboss and 60 a boss.
        Assert.Equal(EventType.enemies, portal.DeterminePortalBattleEnemyType(15));
        Assert.Equal(EventType.miniboss, portal.DeterminePortalBattleEnemyType(20));
        Assert.Equal(EventType.boss, portal.DeterminePortalBattleEnemyType(50));
        Assert.Equal(EventType.miniboss, portal.DeterminePortalBattleEnemyType(55));
        Assert.Equal(EventType.boss, portal.DeterminePortalBattleEnemyType(60));
    }

    [Fact]
    public void LevelsScaleEventsAndEnemyChances()
    {
        // A level-10 dungeon's event level is 12.5, and a trial's is 0.
        Assert.Equal(12.5, new MapData(10, MapType.dungeon).GetEventLevel());
        Assert.Equal(0, new MapData(1, MapType.trial).GetEventLevel());
        // Level 5 gives no boost. Level 7 gives 1.1025, which equals 1.05 squared.
        Assert.Equal(1f, new MapData(5, MapType.overworld).GetEnemyChanceBoost());
        Assert.Equal(1.1025f, new MapData(7, MapType.overworld).GetEnemyChanceBoost(), 4);
    }

    [Fact]
    public void RandomEnemiesComeFromTheMapsLists()
    {
        // The random rolls below run after a scene is loaded.
        Scene.Load();
        MapData dungeon = new MapData(1, MapType.dungeon);
        Assert.Contains(dungeon.GetRandomEnemyID(), dungeon.enemiesEncountered);
        // The level-1 dungeon rolls 180 for its miniboss and 195 for its boss every time, so both
        // rolls are asserted as exact values.
        Assert.Equal(180, dungeon.GetRandomMinibossID());
        Assert.Equal(195, dungeon.GetRandomBossId());
        // The dungeon's rare roll comes from its encountered list. The portal's rare roll returns
        // 5000, which is checked as an exact value instead.
        Assert.Contains(dungeon.GetRandomRareEnemyID(), dungeon.enemiesEncountered);
        Assert.Equal(5000, new MapData(1, MapType.infinity).GetRandomRareEnemyID());
        int equipment = dungeon.equipDrops.GetRandomDrop();
        Assert.Contains(dungeon.equipDrops.drops, d => d.itemID == equipment);
        // A trial's empty equipment table rolls 0.
        Assert.Equal(0, new MapData(1, MapType.trial).equipDrops.GetRandomDrop());
    }

    [Fact]
    public void BossMinionsCountAsTheMapsEnemies()
    {
        MapData dungeon = new MapData(1, MapType.dungeon);
        // 190 appears in the dungeon's boss fight alongside 195, and HasEnemy counts it, as well
        // as 180. It does not count 290, and the overworld does not count 190.
        Assert.True(dungeon.HasEnemy(190));
        Assert.True(dungeon.HasEnemy(180));
        Assert.False(dungeon.HasEnemy(290));
        Assert.False(new MapData(1, MapType.overworld).HasEnemy(190));
        // An id missing from EnemyDB (999) yields a default entry with id 0 and an empty drop
        // table, so callers can read it without a null check.
        Assert.Empty(EnemyDB.GetEnemyData(190).minionID);
        Assert.Equal(0, EnemyDB.GetEnemyData(999).id);
        Assert.Empty(EnemyDB.GetEnemyData(999).dropTable.drops);
    }

    [Fact]
    public void MassBattlesGiveTheFlooredExpectedDrops()
    {
        MapData dungeon = new MapData(1, MapType.dungeon);
        // 40 kills with 2 as the second argument give two entries with whole quantities, 4 of item
        // 1070 and 6 of item 1090. 14 kills with the default leave a single entry, item 1090.
        List<Drop> drops = dungeon.GetMassBattlesConsumableDrops(40, 2);
        Assert.Equal(2, drops.Count);
        Assert.Equal((1070, 4), (drops[0].itemID, drops[0].quantity));
        Assert.Equal((1090, 6), (drops[1].itemID, drops[1].quantity));
        Assert.Equal(1090, Assert.Single(dungeon.GetMassBattlesConsumableDrops(14)).itemID);
    }

    [Fact]
    public void SingleBattlesRollEachKill()
    {
        Scene.Load();
        MapData overworld = new MapData(1, MapType.overworld);
        // A chance of 0 yields no drops even over 100 kills. Five kills at 50 give exactly 5
        // drops. 1000 kills at the default chance land between 5 and 50.
        Assert.Empty(overworld.GetSingleBattleItemDrops(100, 0));
        Assert.Equal(5, overworld.GetSingleBattleItemDrops(5, 50).Count);
        int rolled = overworld.GetSingleBattleItemDrops(1000).Count;
        Assert.InRange(rolled, 5, 50);
    }
}
