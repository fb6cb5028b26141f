/*
 * Checks dungeon diving through DungeonDiverMgr: starting a dive, choosing its dungeon, letting
 * time pass or jumping it forward with AdvanceProgress, and reading the slots and metric boxes
 * through Show. WithDungeons sets the building level and unlocks dungeons by their 1-based number
 * before it opens the diving tab. DiveInDungeon1 adds the start and selection clicks on top of
 * that. When a dive finishes, what comes next depends on the slot's setting and on which dungeons
 * are unlocked.
 */
using System.Linq;
using Xunit;

public class DivingTests
{
    /// <summary>A new game with the Den built and those dungeons open, on the diving tab.</summary>
    static Scene WithDungeons(params int[] unlocked)
    {
        Scene scene = Scene.Load();
        // The diving tab is opened with building 67 at level 1, and the loop maps dungeon number n
        // to list index n - 1.
        scene.GM.player.fortress.GetBuilding(67).level = 1;
        foreach (int level in unlocked)
            scene.GM.player.maps.dungeons[level - 1].unlocked = true;
        scene.Click("GameManager.ChangeTabs", "dungeonDiveGroup");
        return scene;
    }

    static Scene DiveInDungeon1(params int[] unlocked)
    {
        Scene scene = WithDungeons(unlocked);
        scene.Click("DungeonDiverMgr.StartDive", "1");
        scene.Click("DungeonDiverMgr.SelectDungeon", "1");
        return scene;
    }

    [Fact]
    public void ADiveShowsRunsAndGivesItsRewardsThenGoesUp()
    {
        Scene scene = DiveInDungeon1(1, 2);
        DiverSlot slot = scene.Get<DungeonDiverMgr>().diverSlots[0];
        var shown = scene.Show("DungeonDiverMgr.diverSlotContainer");
        Assert.Contains("dungeonNameText: D1: Turdtorial Dungeon", shown);
        // Dungeon 1 takes 3 h, or 10800 s, the figure that the slider and the advance values below
        // rest on.
        Assert.Contains("durationText: 3h 0m", shown);
        Assert.Equal(3, slot.stdRewardImages.Count(i => i.gameObject.activeSelf));
        Assert.Equal(2, slot.uniqueRewardImages.Count(i => i.gameObject.activeSelf));
        Assert.Equal("Icons/Resources/diving1", slot.uniqueRewardImages[0].sprite.name);

        scene.Run(60);
        Assert.Contains("durationText: 2h 59m", scene.Show("DungeonDiverMgr.diverSlotContainer"));
        // After 60 s the slider holds the share of time elapsed, 60 / 10800.
        Assert.Equal(60f / 10800f, slot.progressSlider.value, 4);

        // 60 + 10739 = 10799 s, one second short of done, so the dive is finished by the 2 s run
        // rather than by the jump.
        scene.Click("DungeonDiverMgr.diverSlots[0].AdvanceProgress", "10739");
        scene.Run(2);
        Player player = scene.GM.player;
        Assert.Equal(100, player.GetResource(ResourceType.mullets).amount);
        Assert.Equal(50, player.GetResource(ResourceType.diving1).amount);
        Assert.Equal(1, player.maps.dungeons[0].metrics.GetMetricValue(MetricType.diveCompletions));
        // With dungeon 2 unlocked and the default continue-upwards setting, the slot moves on to
        // D2, and the finished dive gives one upgrade point.
        Assert.Contains("dungeonNameText: D2: Slime Chute", scene.Show("DungeonDiverMgr.diverSlotContainer"));
        Assert.Equal(1, scene.Get<DungeonDiverMgr>().availableUpgPoints);
        Assert.Empty(scene.errors);
    }

    [Fact]
    public void ToggleSettingRedoesTheSameLevel()
    {
        Scene scene = DiveInDungeon1(1, 2);
        DiverSlot slot = scene.Get<DungeonDiverMgr>().diverSlots[0];
        Assert.Equal(slot.continueUpwards, slot.settingImage.sprite);
        scene.Click("DungeonDiverMgr.diverSlots[0].ToggleSetting");
        Assert.Equal(slot.redoSameLevel, slot.settingImage.sprite);
        // 10800 s finishes the dive exactly, and with redo set the next dive is dungeon 1 again at
        // its full 10800 s.
        scene.Click("DungeonDiverMgr.diverSlots[0].AdvanceProgress", "10800");
        Assert.Equal(1, slot.diveInstance.dungeonID);
        Assert.Equal(10800f, slot.diveInstance.durationLeft);
    }

    [Fact]
    public void OpenDungeonPanelMovesTheDiveToTheChosenDungeon()
    {
        Scene scene = DiveInDungeon1(1, 2);
        scene.Click("DungeonDiverMgr.diverSlots[0].AdvanceProgress", "600");
        scene.Click("DungeonDiverMgr.diverSlots[0].OpenDungeonPanel");
        // The panel lists each unlocked dungeon with its full duration, one per line.
        Assert.Contains("dungeonListText: D1: Turdtorial Dungeon (3h 0m)\nD2: Slime Chute (4h 30m)", scene.Show("DungeonDiverMgr.dungeonSelectionPanel"));
        scene.Click("DungeonDiverMgr.SelectDungeon", "2");
        Assert.Single(scene.GM.player.dungeonDivers.dives);
        // Picking D2 replaces the running dive rather than adding a second one, and D2 shows its
        // full 4h 30m, so the 600 s spent in D1 is not carried over.
        Assert.Contains("dungeonNameText: D2: Slime Chute", scene.Show("DungeonDiverMgr.diverSlotContainer"));
        Assert.Contains("durationText: 4h 30m", scene.Show("DungeonDiverMgr.diverSlotContainer"));
        Assert.Empty(scene.Show("DungeonDiverMgr.dungeonSelectionPanel"));
    }

    [Fact]
    public void MetricBoxShowsDivesAndPointsOnlyForDivedDungeons()
    {
        Scene scene = DiveInDungeon1(1);
        DungeonDiverMgr mgr = scene.Get<DungeonDiverMgr>();
        Assert.All(mgr.diveMetricBoxes, b => Assert.False(b.gameObject.activeSelf));
        scene.GM.player.GetPurchase(197).purchased = 1;
        // 21599 s is two dives of 10800 s less one second, so the 2 s run ends the second dive.
        scene.Click("DungeonDiverMgr.diverSlots[0].AdvanceProgress", "21599");
        scene.Run(2);
        Assert.True(mgr.diveMetricBoxes[0].gameObject.activeSelf);
        Assert.False(mgr.diveMetricBoxes[1].gameObject.activeSelf);
        var shown = scene.Show("DungeonDiverMgr.diveMetricContainer");
        // Dungeon 1's box reads 2 and 4, and the 4 is the same figure the manager holds as upgrade
        // points; dungeon 2 was never dived, so its box stays hidden.
        Assert.Contains("metricsText: 2\n4", shown);
        Assert.Contains(mgr.diveMetricBoxes[0].dungeonImage.name + " tooltip: Dungeon 1\nTurdtorial Dungeon", shown);
        Assert.Equal(4, mgr.availableUpgPoints);
    }

    [Fact]
    public void DiveSpeedShortensTheTimeAndLeftoverTimeGoesIntoTheNextDive()
    {
        Scene scene = WithDungeons(1);
        // A mult of 2 on dive speed halves dungeon 1's 10800 s to 5400 s, shown as 1h 30m; the mod
        // value is read before the dive starts.
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.diveSpeed).SetSource("test", 2, ModType.mult);
        scene.GM.GetGlobalModValue(GlobalModTypes.diveSpeed, true);
        scene.Click("DungeonDiverMgr.StartDive", "1");
        scene.Click("DungeonDiverMgr.SelectDungeon", "1");
        Assert.Contains("durationText: 1h 30m", scene.Show("DungeonDiverMgr.diverSlotContainer"));
        // 5460 s is 60 s past the 5400 s dive, and the click returns 1.
        Assert.Equal(1, scene.Click("DungeonDiverMgr.diverSlots[0].AdvanceProgress", "5460"));
        DiveInstance dive = scene.GM.player.dungeonDivers.dives[0];
        // The 60 s left over count as 120 s of the next dive's unscaled time at double speed,
        // leaving 10680 s; at speed 2 that is 5340 s, or 1h 29m.
        Assert.Equal(10800f - 120f, dive.durationLeft);
        Assert.Contains("durationText: 1h 29m", scene.Show("DungeonDiverMgr.diverSlotContainer"));
    }
}
