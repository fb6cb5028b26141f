/*
 * Tests of the dungeon diver upgrade tree, run through a Scene. Each test builds its game with
 * WithPoints, buys nodes by clicking their UpgradeConfirmation (or sets upgrade levels directly),
 * and then checks the node's shown text, the points left, the global mod values and the player's
 * state. Points come from the first dungeon's dive completions less the points spent, so 20
 * completions leave 19 after a 1-point level. Node finds nodes by upgrade id, so the tests don't
 * rely on their order in upgradeNodes.
 */
using System;
using Xunit;

public class DiverTreeTests
{
    /// <summary>A new game with the Den built, whose first dungeon has that many dive completions, on the diving tab.</summary>
    static Scene WithPoints(int points)
    {
        Scene scene = Scene.Load();
        scene.GM.player.fortress.GetBuilding(67).level = 1;
        scene.GM.player.maps.dungeons[0].metrics.GetMetric(MetricType.diveCompletions).value = points;
        scene.Click("GameManager.ChangeTabs", "dungeonDiveGroup");
        return scene;
    }

    static string Node(Scene scene, int id)
    {
        // FindIndex gives -1 when no node has that id, which yields the path "upgradeNodes[-1]".
        return "DungeonDiverMgr.upgradeNodes[" + Array.FindIndex(scene.Get<DungeonDiverMgr>().upgradeNodes, n => n.upgrade.id == id) + "]";
    }

    [Fact]
    public void BuyingALevelSpendsPointsAppliesTheBonusAndUnlocksTheNextNodes()
    {
        Scene scene = WithPoints(20);
        Assert.Contains("levelText: 0 / 100", scene.Show(Node(scene, 1)));
        Assert.Contains("levelText: Locked", scene.Show(Node(scene, 1000)));
        // The "true" argument buys a single level here; "false" buys upgradePerClick levels, as
        // the later tests show.
        scene.Click(Node(scene, 1) + ".UpgradeConfirmation", "true");
        var shown = scene.Show(Node(scene, 1));
        Assert.Contains("levelText: 1 / 100", shown);
        Assert.Contains("costTest: 2", shown);
        Assert.Equal("19", scene.Get<DungeonDiverMgr>().pointsText.text);
        // One level of the 0.5% root node gives 1 + 0.005.
        Assert.Equal(1.005, scene.GM.GetGlobalModValue(GlobalModTypes.diveBoost), 6);
        Assert.Contains("levelText: 0 / 10", scene.Show(Node(scene, 1000)));
        Assert.Equal("Upgrade Node Unlocked", scene.GM.popUpBoxTitle.text);
    }

    [Fact]
    public void NodesShowLockedShortMaxedAndTheirTooltip()
    {
        Scene scene = WithPoints(10);
        DiverUpgradeNode root = (DiverUpgradeNode)scene.Resolve(Node(scene, 1));
        DiverUpgradeNode extraDiver = (DiverUpgradeNode)scene.Resolve(Node(scene, 5000));
        // Level n costs n points, so the root's 100 levels cost 1+2+…+100 = 5050, and 5 levels
        // cost 1+2+3+4+5 = 15.
        Assert.Contains(root.name + " tooltip: <smallcaps>Generic Total Diving Boost</smallcaps>\n\n0.5% total diving boost (rewards, speed, per completion increase, floor, etc)"
            + "\n\nCurrent value: 0%\n\nNext Level Cost: 1\nCost For 5 Levels: 15\nCost For 10 Levels: 55\nCost To Max: 5050", scene.Show(Node(scene, 1)));
        Assert.Contains("\n\nRequires 1 level in <smallcaps>Generic Total Diving Boost</smallcaps>\n\n<b>This upgrade is permanent - it cannot be reset</b>",
            scene.GM.tooltipPopup.tooltips[extraDiver.name]);

        scene.Click(Node(scene, 1) + ".UpgradeConfirmation", "true");
        Assert.Equal(UnityEngine.Color.red, extraDiver.costTest.color);
        Assert.False(extraDiver.upgButton.interactable);
        Assert.Equal(UnityEngine.Color.white, root.costTest.color);

        // 11 completions less the 1 point spent leaves 10 points, enough to enable the node where
        // 9 were not. Run lets a frame refresh the button before the check.
        scene.GM.player.maps.dungeons[0].metrics.GetMetric(MetricType.diveCompletions).value = 11;
        scene.Run(0.02);
        Assert.True(extraDiver.upgButton.interactable);
        scene.Click(Node(scene, 5000) + ".UpgradeConfirmation", "true");
        Assert.Contains("levelText: 1 / 1", scene.Show(Node(scene, 5000)));
        Assert.True(extraDiver.maxedText.gameObject.activeSelf);
        Assert.False(extraDiver.costObject.gameObject.activeSelf);
        Assert.Equal(2, scene.Get<DungeonDiverMgr>().maxDivers);
    }

    [Fact]
    public void ConfirmationBoxBuysUpgradePerClickLevels()
    {
        Scene scene = WithPoints(20);
        scene.Click("DungeonDiverMgr.ToggleUpgradeConfirmation");
        // With the confirmation box on, a click only opens the box, so the level stays 0 until
        // ConfirmUpgrade.
        scene.Click(Node(scene, 1) + ".UpgradeConfirmation", "false");
        Assert.Contains("upgConfirmationText: Buy 5 levels of <smallcaps>Generic Total Diving Boost</smallcaps> for 15 points?",
            scene.Show("DungeonDiverMgr.upgConfirmationPanel"));
        Assert.Equal(0, scene.GM.player.dungeonDivers.GetDiverUpgrade(1).level);
        scene.Click("DungeonDiverMgr.ConfirmUpgrade");
        Assert.Equal(5, scene.GM.player.dungeonDivers.GetDiverUpgrade(1).level);
        Assert.Equal(5, scene.Get<DungeonDiverMgr>().availableUpgPoints);
        Assert.Empty(scene.Show("DungeonDiverMgr.upgConfirmationPanel"));
    }

    [Fact]
    public void SeveralLevelsStopWhenThePointsRunShort()
    {
        Scene scene = WithPoints(20);
        scene.Get<DungeonDiverMgr>().upgradePerClick = 10;
        scene.Click(Node(scene, 1) + ".UpgradeConfirmation", "false");
        // With 20 points, 5 levels cost 15 and a sixth would cost 6 more (21 in total), so buying
        // stops at 5 and leaves 5 points, not the 10 levels asked for.
        Assert.Equal(5, scene.GM.player.dungeonDivers.GetDiverUpgrade(1).level);
        Assert.Equal(5, scene.Get<DungeonDiverMgr>().availableUpgPoints);
        Assert.Equal(15, scene.GM.player.dungeonDivers.spentUpgradePoints);
    }

    [Fact]
    public void ANodeNeedsEveryRequiredNodeAtItsLevel()
    {
        Scene scene = WithPoints(0);
        DungeonDivers divers = scene.GM.player.dungeonDivers;
        // Levels are set directly and CheckForUnlocks is called by hand. Node 2000 stays locked
        // until both 1010 and 3010 reach 5, and 3010 at 4 is not enough.
        divers.GetDiverUpgrade(1010).level = 5;
        scene.Get<DungeonDiverMgr>().CheckForUnlocks();
        Assert.False(divers.GetDiverUpgrade(2000).unlocked);
        divers.GetDiverUpgrade(3010).level = 4;
        scene.Get<DungeonDiverMgr>().CheckForUnlocks();
        Assert.False(divers.GetDiverUpgrade(2000).unlocked);
        divers.GetDiverUpgrade(3010).level = 5;
        scene.Get<DungeonDiverMgr>().CheckForUnlocks();
        Assert.True(divers.GetDiverUpgrade(2000).unlocked);
    }

    [Fact]
    public void ResourceCapNodeRaisesTheCaps()
    {
        Scene scene = WithPoints(10);
        // Unlock skips the node's requirements, and ActivateTab then refreshes the nodes so the
        // locked one can be bought.
        scene.GM.player.dungeonDivers.GetDiverUpgrade(2021).Unlock();
        scene.Click("DungeonDiverMgr.ActivateTab");
        scene.Click(Node(scene, 2021) + ".UpgradeConfirmation", "true");
        Assert.Equal(1040, scene.GM.player.GetResource(ResourceType.wood).cap, 3);
    }

    [Fact]
    public void NodesRaiseWhatTheirTextNamesAndPointNodesAddWholePoints()
    {
        Scene scene = WithPoints(110);
        scene.GM.player.dungeonDivers.GetDiverUpgrade(1096).Unlock();
        scene.GM.player.dungeonDivers.GetDiverUpgrade(1027).Unlock();
        scene.Click("DungeonDiverMgr.ActivateTab");
        scene.Click(Node(scene, 1096) + ".UpgradeConfirmation", "true");
        // The flat value and the full value both equal 1, so this node adds a whole point rather
        // than a percentage.
        Assert.Equal(1, scene.GM.GetGlobalModValue(GlobalModTypes.relicUpgPoints, false, ModType.flat));
        Assert.Equal(1, scene.GM.GetGlobalModValue(GlobalModTypes.relicUpgPoints));
        scene.Click(Node(scene, 1027) + ".UpgradeConfirmation", "true");
        // Only the mod named by the node moves; fusionQuality stays at its neutral 1.
        Assert.Equal(1.02, scene.GM.GetGlobalModValue(GlobalModTypes.fusionSpeed), 6);
        Assert.Equal(1, scene.GM.GetGlobalModValue(GlobalModTypes.fusionQuality), 6);
    }

    [Fact]
    public void ArtifactNodeFindsTheNextArtifact()
    {
        Scene scene = WithPoints(300);
        scene.GM.player.dungeonDivers.GetDiverUpgrade(1034).Unlock();
        scene.Click("DungeonDiverMgr.ActivateTab");
        scene.Click(Node(scene, 1034) + ".UpgradeConfirmation", "true");
        Assert.Single(scene.GM.player.artifactory.artifacts);
        Assert.Equal("That Diver Upgrade unlocked a new artifact, Rusty Horseshoe!", scene.GM.popUpBoxText.text);
        // 300 points less 50 left means the node cost 250.
        Assert.Equal(50, scene.Get<DungeonDiverMgr>().availableUpgPoints);
    }
}
