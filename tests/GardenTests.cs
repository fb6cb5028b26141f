/*
 * Drives the garden screen through a loaded Scene: it clicks named actions, advances time with
 * Run, and checks either the text a box shows through Show or the game state on scene.GM. Garden
 * builds a scene with the garden unlocked and its tab open, and each test starts from it because
 * the plot boxes and panels are read from that tab. Growing puts a plot straight into the grow
 * activity and clicks the tab again so the boxes redraw. TrollSlot turns a troll upgrade id into
 * its slot index from the catalogue's id list, so tests never hard-code slot positions.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GardenTests
{
    /// <summary>
    /// A scene with the garden open on its tab; plots is how many it has.
    /// </summary>
    static Scene Garden(int plots = 1)
    {
        // The garden has to be unlocked before its plots or its tab are used. The loop starts at 1
        // because unlocking already gives plot 0, so Garden(3) clicks UnlockNextPlot twice.
        Scene scene = Scene.Load();
        scene.Click("player.garden.UnlockGarden");
        for (int i = 1; i < plots; i++)
            scene.Click("player.garden.UnlockNextPlot");
        // The tab is opened last so that its boxes are built for every plot unlocked above.
        scene.Click("GameManager.ChangeTabs", "gardenGroup");
        return scene;
    }

    /// <summary>
    /// Sets a plot growing a plant for so many seconds, and lets its box show it.
    /// </summary>
    static GardenPlot Growing(Scene scene, int plot, int plant, float seconds)
    {
        GardenPlot gardenPlot = scene.GM.player.garden.gardenPlots[plot];
        gardenPlot.currentlyGrowing = plant;
        gardenPlot.currentActivity = GardenPlotFunction.grow;
        gardenPlot.duration = seconds;
        // Setting the plot's fields directly does not update its box. Clicking the tab again
        // refreshes the boxes, so a later Show reflects the new activity and duration.
        scene.Click("GameManager.ChangeTabs", "gardenGroup");
        return gardenPlot;
    }

    static int TrollSlot(int id)
    {
        // List.IndexOf gives -1 for an id that is not in the list.
        return GardenUpgradeData.GetUpgradeIdList().IndexOf(id);
    }

    /// <summary>
    /// Planting first prepares the plot for an hour, so 2 s of Run leaves 59m 58s. At game speed
    /// 1000, 9 more seconds of Run (about 9000 game seconds) pass that hour and the plot turns to
    /// growing. The shown rate is 24 over the grow time in hours; for example, 24 / (5400 / 3600) =
    /// 16.0 at 5400 s.
    /// </summary>
    [Fact]
    public void PlotIsPreparedThenGrowsItsHarvest()
    {
        Scene scene = Garden();
        scene.Click("GardenMgr.gardenPlotBoxes[0].ShowManagePlotPanel");
        // The manage panel numbers the unlocked plants, and the "1" passed to PlantSelectedPlot
        // below picks Cobbed Corn from that list.
        Assert.Contains("managePlotText: Activity: Idle\nPlants:\n1: Cobbed Corn", scene.Show("GardenMgr.managePlotPanel"));
        scene.Click("GardenMgr.PlantSelectedPlot", "1");
        scene.Run(2);
        var shown = scene.Show("GardenMgr.gardenPlotBoxes[0]");
        Assert.Contains("activityText: Preparing Plot", shown);
        Assert.Contains("durationText: 59m 58s left", shown);

        scene.GM.gameSpeed = 1000;
        scene.Run(9);
        GardenPlot plot = scene.GM.player.garden.gardenPlots[0];
        Assert.Equal(GardenPlotFunction.grow, plot.currentActivity);
        Assert.InRange(plot.duration, 3600, 5400);
        shown = scene.Show("GardenMgr.gardenPlotBoxes[0]");
        Assert.Contains("activityText: Growing", shown);
        Assert.Contains("harvestQtyText: 24", shown);
        Assert.Contains("harvestPerHourText: (" + (24 / (plot.duration / 3600f)).ToString("n1") + " / hr)", shown);
        Assert.Contains("durationText: " + DisplayConversions.FormatTime_D_H_M_S(plot.duration, 2), shown);
    }

    /// <summary>
    /// Each quick button acts on a plot whose growth is set directly. QuickReplant banks the 24
    /// corn, starts replanting and keeps the box open. QuickEngineer switches the plot to
    /// bioengineering the next plant, and QuickHarvest adds another 24 corn (48 in all) and reports
    /// it in a pop-up.
    /// </summary>
    [Fact]
    public void QuickActionsHarvestReplantAndEngineer()
    {
        Scene scene = Garden();
        GardenPlot plot = Growing(scene, 0, 1, 3600);
        scene.Click("GardenMgr.gardenPlotBoxes[0].QuickReplant");
        Assert.Equal(24, scene.GM.player.GetResource(ResourceType.garden1).amount);
        Assert.Contains("activityText: Replanting", scene.Show("GardenMgr.gardenPlotBoxes[0]"));
        Assert.True(scene.Get<GardenMgr>().gardenPlotBoxes[0].isOpen);

        scene.Click("GardenMgr.gardenPlotBoxes[0].QuickEngineer");
        Assert.Equal(GardenPlotFunction.engineer, plot.currentActivity);
        Assert.Contains("activityText: Bioengineering", scene.Show("GardenMgr.gardenPlotBoxes[0]"));
        Assert.Equal("Bioengineering Mullet Blossom: 0% (1 plot engineering)", scene.Get<GardenMgr>().bioengineeringHeaderText.text);

        Growing(scene, 0, 1, 3600);
        scene.Click("GardenMgr.gardenPlotBoxes[0].QuickHarvest");
        Assert.Equal(48, scene.GM.player.GetResource(ResourceType.garden1).amount);
        Assert.Equal("Harvested 24 Cobbed Corn!", scene.GM.popUpMessageText.text);
        // After a harvest, QuickEngineer is expected to leave the plot with no activity two
        // seconds later, with its box showing "for 1s".
        scene.Click("GardenMgr.gardenPlotBoxes[0].QuickEngineer");
        scene.Run(2);
        Assert.Equal(GardenPlotFunction.none, plot.currentActivity);
        Assert.Contains("durationText: for 1s", scene.Show("GardenMgr.gardenPlotBoxes[0]"));
    }

    /// <summary>
    /// Opening a second plot's button panel closes the first one, which shows as alpha 1 against 0
    /// and as the close sprite on the open button.
    /// </summary>
    [Fact]
    public void OnlyOnePlotPanelStaysOpenAndOvergrownPlotsAlert()
    {
        Scene scene = Garden(2);
        GardenMgr garden = scene.Get<GardenMgr>();
        scene.Click("GardenMgr.gardenPlotBoxes[0].SwapOpenClosed");
        Assert.Equal(1f, garden.gardenPlotBoxes[0].buttonPanel.alpha);
        Assert.Equal(garden.gardenPlotBoxes[0].closeImage, garden.gardenPlotBoxes[0].OpenPanelButton.GetComponent<UnityEngine.UI.Image>().sprite);
        scene.Click("GardenMgr.gardenPlotBoxes[1].SwapOpenClosed");
        Assert.Equal(0f, garden.gardenPlotBoxes[0].buttonPanel.alpha);
        Assert.Equal(1f, garden.gardenPlotBoxes[1].buttonPanel.alpha);

        // 1800 × 12 = 21600 s of growth is expected to put plot 1 2.0 cycles over its optimal
        // limit. Only that plot raises the alert, and its harvest reads 120.
        Growing(scene, 1, 1, 1800 * 12);
        scene.Run(2);
        Assert.False(garden.gardenPlotBoxes[0].alertImage.gameObject.activeSelf);
        Assert.Contains(garden.gardenPlotBoxes[1].alertImage.name + " tooltip: This plot is 2.0 cycles over the optimal growing limit!", scene.Show("GardenMgr.gardenPlotBoxes[1]"));
        Assert.Contains("harvestQtyText: 120", scene.Show("GardenMgr.gardenPlotBoxes[1]"));
    }

    /// <summary>
    /// With no corn owned, Chuck in slot 0 shows level 0, a 1.00x value and a 100 cost in red.
    /// Troll 15 at level 3 is expected to be full, so its cost box is hidden and its button is
    /// disabled. Troll 20 is still locked with the highest plant at 2, so it shows only a masked
    /// name and its level.
    /// </summary>
    [Fact]
    public void UpgradePanelShowsLockedOpenAndFullTrolls()
    {
        Scene scene = Garden();
        // The highest plant is set before UnlockTrolls because the tests expect the trolls that
        // get unlocked to depend on it.
        scene.GM.player.garden.highestUnlockedPlant = 2;
        scene.GM.player.garden.UnlockTrolls();
        scene.GM.player.garden.GetTrollUpgrade(15).level = 3;
        scene.Click("GardenMgr.ShowUpgradePanel");
        var chuck = scene.Show("GardenMgr.upgradeSlots[0]");
        Assert.Contains("upgradeName: Chuck, Armored Troll", chuck);
        Assert.Contains("upgradeLevel: 0", chuck);
        Assert.Contains("upgradeValueText: 1.00x", chuck);
        Assert.Contains("costText: <color=red>100</color>", chuck);
        GardenUpgradeSlot arkur = scene.Get<GardenMgr>().upgradeSlots[TrollSlot(15)];
        Assert.True(arkur.fullBox.gameObject.activeSelf);
        Assert.False(arkur.costBox.gameObject.activeSelf);
        Assert.False(arkur.upgradeButton.interactable);
        Assert.Equal(new List<string> { "upgradeName: ????????", "upgradeLevel: 0" }, scene.Show("GardenMgr.upgradeSlots[" + TrollSlot(20) + "]"));
    }

    /// <summary>
    /// With confirmation turned on, PurchaseUpgrade only opens the confirmation panel.
    /// ConfirmTrollFeeding then spends 100 corn, raises Chuck to level 1, lifts the regular defence
    /// mod to 1.01, clears confirmRecd and empties the panel. The next cost shown is 100 × 1.1 =
    /// 110.
    /// </summary>
    [Fact]
    public void FeedingAsksFirstWhenAskedThenLevelsTheTrollAndItsBonus()
    {
        Scene scene = Garden();
        scene.Click("player.GainResource", "garden1", "1000");
        scene.Click("GardenMgr.SetTrollConfirmation", "true");
        scene.Click("GardenMgr.ShowUpgradePanel");
        scene.Click("GardenMgr.upgradeSlots[0].PurchaseUpgrade");
        Assert.Equal(0, scene.GM.player.garden.GetTrollUpgrade(1).level);
        Assert.Contains("trollConfirmationText: Feed Chuck, Armored Troll 100 Cobbed Corn?", scene.Show("GardenMgr.trollConfirmationPanel"));

        scene.Click("GardenMgr.ConfirmTrollFeeding");
        Assert.Equal(1, scene.GM.player.garden.GetTrollUpgrade(1).level);
        Assert.Equal(900, scene.GM.player.GetResource(ResourceType.garden1).amount);
        Assert.Equal(1.01, scene.GM.GetGlobalModValue(GlobalModTypes.defendRegular), 6);
        Assert.False(scene.Get<GardenMgr>().confirmRecd);
        var shown = scene.Show("GardenMgr.upgradeSlots[0]");
        Assert.Contains("upgradeLevel: 1", shown);
        Assert.Contains("costText: 110", shown);
        Assert.Empty(scene.Show("GardenMgr.trollConfirmationPanel"));
    }

    /// <summary>
    /// Feeding trolls 15, 83 and 270 is expected to grant an artifact, a book and a training item,
    /// each announced in a pop-up box. Raising troll 15 to level 3 leaves three artifacts, one for
    /// each level.
    /// </summary>
    [Fact]
    public void UnlockTrollsFindAnArtifactABookAndATrainingItem()
    {
        Scene scene = Garden();
        scene.GM.player.garden.highestUnlockedPlant = 28;
        scene.GM.player.garden.UnlockTrolls();
        scene.Click("player.GainResource", "garden2", "10000");
        scene.Click("player.GainResource", "garden9", "10000");
        scene.Click("player.GainResource", "garden28", "5000");
        scene.Click("GardenMgr.ShowUpgradePanel");

        scene.Click("GardenMgr.upgradeSlots[" + TrollSlot(15) + "].PurchaseUpgrade");
        Assert.Equal("Artifact Discovered", scene.GM.popUpBoxTitle.text);
        Assert.Contains("Rusty Horseshoe", scene.GM.popUpBoxText.text);
        scene.Click("GardenMgr.upgradeSlots[" + TrollSlot(83) + "].PurchaseUpgrade");
        Assert.Equal("Book Discovered", scene.GM.popUpBoxTitle.text);
        Assert.Single(scene.GM.player.library.books);
        scene.Click("GardenMgr.upgradeSlots[" + TrollSlot(270) + "].PurchaseUpgrade");
        Assert.Equal("Training Item Discovered", scene.GM.popUpBoxTitle.text);
        Assert.Single(scene.GM.player.dojo.trainingItems);
        Assert.Single(scene.GM.player.artifactory.artifacts);
        // The first feed spent all 10000 of garden2. The 60000 added here pays exactly for levels
        // 2 and 3 (20000 + 40000), so UpgradeMax stops at level 3.
        scene.Click("player.GainResource", "garden2", "60000");
        scene.Click("GardenMgr.upgradeSlots[" + TrollSlot(15) + "].UpgradeMax");
        Assert.Equal(3, scene.GM.player.garden.GetTrollUpgrade(15).level);
        Assert.Equal(3, scene.GM.player.artifactory.artifacts.Count);
    }

    /// <summary>
    /// UpgradeMax keeps feeding while the next cost can be paid, and it reports the count even when
    /// that count is zero.
    /// </summary>
    [Fact]
    public void UpgradeMaxFeedsAsOftenAsAffordable()
    {
        Scene scene = Garden();
        scene.Click("player.GainResource", "garden1", "1000");
        scene.Click("GardenMgr.ShowUpgradePanel");
        scene.Click("GardenMgr.upgradeSlots[0].UpgradeMax");
        // 100 + 110 + 121 + 134 + 147 + 162 + 178 = 952; the next costs 195.
        Assert.Equal("That troll was fed 7 times!  Awesome!", scene.GM.popUpMessageText.text);
        // 1000 − 952 = 48 corn left, which is less than the next cost of 195.
        Assert.Equal(48, scene.GM.player.GetResource(ResourceType.garden1).amount);
        Assert.Contains("costText: <color=red>195</color>", scene.Show("GardenMgr.upgradeSlots[0]"));
        // Each of the seven levels adds 0.01 to the regular defence mod.
        Assert.Equal(1.07, scene.GM.GetGlobalModValue(GlobalModTypes.defendRegular), 6);
        scene.Click("GardenMgr.upgradeSlots[0].UpgradeMax");
        Assert.Equal("That troll was fed 0 times!  Awesome!", scene.GM.popUpMessageText.text);
    }

    /// <summary>
    /// Chuck's cost is rounded up before it is compared, and Arkur's is compared exactly as
    /// returned. The expected lists are a growth of 1.1 per level from 100 and a doubling from
    /// 10000.
    /// </summary>
    [Fact]
    public void CostsGrowByTheirMultipleWithoutFloatError()
    {
        GardenUpgrade chuck = new GardenUpgrade(1);
        GardenUpgrade arkur = new GardenUpgrade(15);
        var costs = new List<double>();
        for (int level = 0; level < 3; level++)
        {
            chuck.level = arkur.level = level;
            costs.Add(System.Math.Ceiling(chuck.GetNextLevelCost()));
            costs.Add(arkur.GetNextLevelCost());
        }
        Assert.Equal(new List<double> { 100, 10000, 110, 20000, 121, 40000 }, costs);
    }

    /// <summary>
    /// Engineering starts on a plot whose growth has already ended (duration 0). At speed 1000, 7 s
    /// of Run is 7000 game seconds, enough for the time noted below. The test expects plant 2 to be
    /// unlocked with its troll 15 but not troll 20, a pop-up box, the next plant's sprite on the
    /// box, and a header that moves on to Neon Mushroom.
    /// </summary>
    [Fact]
    public void EngineeringUnlocksTheNextPlantAndItsTrolls()
    {
        Scene scene = Garden();
        GardenPlot plot = Growing(scene, 0, 1, 0);
        scene.Click("GardenMgr.gardenPlotBoxes[0].QuickEngineer");
        scene.GM.gameSpeed = 1000;
        // Mullet Blossom takes twice its 45 minutes.
        scene.Run(7);
        Garden garden = scene.GM.player.garden;
        Assert.Equal(2, garden.highestUnlockedPlant);
        Assert.NotNull(garden.GetTrollUpgrade(15));
        Assert.Null(garden.GetTrollUpgrade(20));
        Assert.Equal("New Plant Engineered", scene.GM.popUpBoxTitle.text);
        Assert.Equal("Icons/Resources/garden3", scene.Get<GardenMgr>().gardenPlotBoxes[0].activityImage.sprite.name);
        Assert.StartsWith("Bioengineering Neon Mushroom: ", scene.Get<GardenMgr>().bioengineeringHeaderText.text);
    }

    /// <summary>
    /// Troll 161 is paid in plant 17's harvest. One feed sets the prep reduction multiplier to
    /// 1.02, and planting then prepares for less than the full hour.
    /// </summary>
    [Fact]
    public void FeedingThePrepTrollShortensPreparing()
    {
        Scene scene = Garden();
        scene.GM.player.garden.highestUnlockedPlant = 17;
        scene.GM.player.garden.UnlockTrolls();
        scene.Click("player.GainResource", "garden17", "100");
        scene.Click("GardenMgr.ShowUpgradePanel");
        scene.Click("GardenMgr.upgradeSlots[" + TrollSlot(161) + "].PurchaseUpgrade");
        Assert.Equal(1.02, scene.Get<GardenMgr>().prepRedutionMult, 6);
        scene.Click("GardenMgr.gardenPlotBoxes[0].ShowManagePlotPanel");
        scene.Click("GardenMgr.PlantSelectedPlot", "1");
        scene.Run(2);
        // 3600 s / 1.02 = 3529.4 s, less the first tick (1.02 s).
        Assert.Contains("durationText: 58m 48s left", scene.Show("GardenMgr.gardenPlotBoxes[0]"));
    }
}
