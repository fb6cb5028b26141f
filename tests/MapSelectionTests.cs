/*
 * Checks how the player's map collection hands out maps and how those maps behave once found.
 * GetMap picks the map subclass by MapType, and past the last level it returns an empty, locked,
 * level-0 map. The highest-unlocked and next-tunnel lookups follow Unlock calls and completion
 * metrics. Rewards, drop tables, cooldowns and secret-map scaling respond to global modifiers,
 * explore, elapsed time and completions. Each test loads its own Scene, so state from one test
 * does not reach another.
 */
using System.Collections.Generic;
using Xunit;

public class MapSelectionTests
{
    [Fact]
    public void MapsAreFoundByTypeAndLevelWithAnEmptyOneForNone()
    {
        Scene scene = Scene.Load();
        PlayerMaps maps = scene.GM.player.maps;
        Assert.IsType<Overworld>(maps.GetMap(MapType.overworld, 2));
        Assert.IsType<Dungeon>(maps.GetMap(MapType.dungeon, 2));
        Assert.IsType<HiddenMap>(maps.GetMap(MapType.secret, 2));
        Assert.IsType<InfinityPortal>(maps.GetMap(MapType.infinity, 2));
        // Level 16 is one past highestMapAvailable of 15, so the lookup falls back to an empty map
        // instead of failing.
        Map none = maps.GetMap(MapType.overworld, 16);
        Assert.Equal(0, none.mapLevel);
        Assert.False(none.unlocked);
        Assert.Equal(15, maps.highestMapAvailable);
        Assert.Equal(6, maps.highestPortalAvailable);
    }

    [Fact]
    public void TheHighestOpenWorldAndPortalAndTheNextTunnel()
    {
        Scene scene = Scene.Load();
        PlayerMaps maps = scene.GM.player.maps;
        Assert.Equal(1, maps.GetHighestUnlockedOverworld().mapLevel);
        // With no portal unlocked the portal lookup gives 0, while the overworld lookup starts at
        // level 1.
        Assert.Equal(0, maps.GetHighestUnlockedPortalLevel());
        scene.Click("player.maps.GetMap(overworld, 3).Unlock");
        scene.Click("player.maps.GetMap(infinity, 2).Unlock");
        Assert.Equal(3, maps.GetHighestUnlockedOverworld().mapLevel);
        Assert.Equal(2, maps.GetHighestUnlockedPortalLevel());

        // The next tunnel is level 1 before any unlock, and it stays 1 after that tunnel is
        // completed while level 2 is locked. It becomes 2 once 2 is unlocked, and it is the last
        // one, level 10, once every tunnel is unlocked and completed.
        Assert.Equal(1, maps.GetNextTunnel().mapLevel);
        maps.GetMap(MapType.tunnel, 1).Unlock(scene.GM);
        maps.GetMap(MapType.tunnel, 1).metrics.GetMetric(MetricType.completions).value = 1;
        Assert.Equal(1, maps.GetNextTunnel().mapLevel);
        maps.GetMap(MapType.tunnel, 2).Unlock(scene.GM);
        Assert.Equal(2, maps.GetNextTunnel().mapLevel);
        foreach (Map tunnel in maps.tunnels)
        {
            tunnel.Unlock(scene.GM);
            tunnel.metrics.GetMetric(MetricType.completions).value = 1;
        }
        Assert.Equal(10, maps.GetNextTunnel().mapLevel);
    }

    [Fact]
    public void UnlockingAnnouncedShowsAPopupOnce()
    {
        Scene scene = Scene.Load();
        // The argument "true" asks for an announcement popup; unlocking the already open map again
        // shows none, so the blanked title stays empty.
        scene.Click("player.maps.GetMap(overworld, 2).Unlock", "true");
        Assert.Equal("New World Discovered!", scene.GM.popUpBoxTitle.text);
        Assert.StartsWith("Slime (West)World is now open", scene.GM.popUpBoxText.text);
        scene.GM.popUpBoxTitle.text = "";
        scene.Click("player.maps.GetMap(overworld, 2).Unlock", "true");
        Assert.Equal("", scene.GM.popUpBoxTitle.text);
    }

    [Fact]
    public void CompletionRewardsAreANewListRaisedByTheBonuses()
    {
        Scene scene = Scene.Load();
        Map map = scene.GM.player.maps.GetMap(MapType.overworld, 1);
        List<Resource> rewards = map.GetCompletionRewards(scene.GM, true);
        // Overwriting the first returned reward does not change the next call's result, so each
        // call builds its own list with the base of 50.
        rewards[0].amount = 1;
        Assert.Equal(50, map.GetCompletionRewards(scene.GM, true)[0].amount);
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.mapCompletionRewards).SetSource("test", 2, ModType.mult);
        // The modifier value is cached, so passing true recalculates it and the 2x source is seen,
        // giving 50 × 2 = 100; passing false to GetCompletionRewards skips the bonus and keeps 50.
        scene.GM.GetGlobalModValue(GlobalModTypes.mapCompletionRewards, true);
        Assert.Equal(100, map.GetCompletionRewards(scene.GM, true)[0].amount, 6);
        Assert.Equal(50, map.GetCompletionRewards(scene.GM, false)[0].amount);
    }

    [Fact]
    public void DropTablesGrowWithExplore()
    {
        Scene scene = Scene.Load();
        Map map = scene.GM.player.maps.GetMap(MapType.overworld, 2);
        Assert.Equal(6, map.GetEquipmentDroptable().drops.Count);
        List<Drop> mats = map.GetMatDropTable().drops;
        Assert.Equal(new[] { 10201, 10202, 10203 }, mats.ConvertAll(d => d.itemID));
        // Material chances halve from one entry to the next: 0.025, 0.0125, 0.00625.
        Assert.Equal(new[] { 0.025, 0.0125, 0.00625 }, mats.ConvertAll(d => d.dropChance));
        // Raising explore to 15 adds entries: a seventh equipment drop with item 2 and a fifth
        // material, while the level 1 map's table has no item 2.
        map.explore = 15;
        Assert.Equal(2, map.GetEquipmentDroptable().drops[6].itemID);
        Assert.Equal(10205, map.GetMatDropTable().drops[4].itemID);
        Assert.Empty(scene.GM.player.maps.GetMap(MapType.overworld, 1).GetEquipmentDroptable().drops.FindAll(d => d.itemID == 2));
    }

    [Fact]
    public void CooldownsCountDownAndSecretEnemiesGrowWithCompletions()
    {
        Scene scene = Scene.Load();
        Dungeon dungeon = scene.GM.player.maps.GetMap(MapType.dungeon, 1).ConvertToDungeon();
        dungeon.StartCooldown(scene.GM);
        Assert.Equal(3600f, dungeon.cooldown);
        InfinityPortal portal = scene.GM.player.maps.GetMap(MapType.infinity, 1).ConvertToInfinityPortal();
        portal.StartCooldown(scene.GM);
        // Ten seconds of run time take about 10 off each cooldown: 3600 becomes about 3590 and the
        // portal's becomes about 14390.
        scene.Run(10);
        Assert.InRange(dungeon.cooldown, 3589.9f, 3590.1f);
        Assert.InRange(portal.cooldown, 14389.5f, 14390.5f);

        HiddenMap secret = scene.GM.player.maps.GetMap(MapType.secret, 1).ConvertToHiddenMap();
        Assert.Equal(1, secret.CalcEnemyStatIncr(scene.GM));
        // With no completions the stat increase is 1; two completions give 1.1 squared, 1.21,
        // which the call stores on the adventure manager.
        secret.metrics.GetMetric(MetricType.completions).value = 2;
        secret.CalcEnemyStatIncr(scene.GM);
        Assert.Equal(1.21, scene.GM.adventureMgr.secretEnemyStatBonus, 6);
    }
}
