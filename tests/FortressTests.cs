/*
 * Checks the fortress rules without going through the fortress screen. Most tests read or drive
 * the model objects (Fortress, Building, BuildingUpgrade, FeatureUpgrade, Foreman) and the static
 * catalogues BuildingDB, BuildingDB2 and FeatureUpgradeData directly. Some still load a Scene for
 * its GameManager, whose global modifiers and player state those objects read, and a few advance
 * time with Run. The tests trace the numbers: cost and time growth per level, multiplicative
 * effects, grid points spent and refunded, and workers limited to the idle count.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The rules under the fortress's jobs that stand without the fortress screen: the building
/// catalogue's costs and effects, the grid's points and values, the foremen's training and queue,
/// the workers.
/// </summary>
public class FortressTests
{
    [Fact]
    public void NewFortressHoldsEveryCatalogueBuildingWithItsUpgrades()
    {
        Fortress fortress = Scene.Load().GM.player.fortress;
        // Every listed catalogue building must have construction upgrade 5 at level 0. Only
        // building 1 starts built (level 0); the rest start at -1.
        foreach (int id in new[] { 1, 2, 7, 8, 13, 15, 20, 25, 30, 35, 40, 45, 48, 49, 50, 51, 52, 55, 60, 65, 67, 71, 75, 500 })
        {
            Building building = fortress.GetBuilding(id);
            Assert.NotNull(building.GetData().GetBuildingUpgradeData(5));
            Assert.Equal(0, building.GetBuildingUpgrade(5).level);
            Assert.Equal(id == 1 ? 0 : -1, building.level);
        }
        // Building 3 can produce six resources, gems first, but starts with a single production
        // slot.
        Assert.Equal(6, fortress.GetBuilding(3).GetData().resourceProduced.Count);
        Assert.Equal(ResourceType.gems, fortress.GetBuilding(3).GetData().resourceProduced[0]);
        Assert.Single(fortress.GetBuilding(3).currentlyProducing);
    }

    [Fact]
    public void ConstructionCostIsListedAndRenovationsAndUpgradesGrow()
    {
        BuildingData tavern = BuildingDB2.GetBuildingData(13);
        // GetUpgradeCost takes the upgrade index, then the level. Index 5 at level 1 is the
        // tavern's construction: 80 wood, 30 s and 5 space.
        UpgradeCost build = tavern.GetUpgradeCost(5, 1);
        Assert.Equal(80, build.resourceCost.Single(c => c.type == ResourceType.wood).amount);
        Assert.Equal(30f, build.timeToComplete);
        Assert.Equal(5, build.spaceUsed);
        // At level 3 the same construction costs 25 times as much (2000 wood) and takes 9 times as
        // long (270 s).
        UpgradeCost renovation = tavern.GetUpgradeCost(5, 3);
        Assert.Equal(80 * 25, renovation.resourceCost[0].amount, 6);
        Assert.Equal(30f * 9, renovation.timeToComplete, 3);
        // Upgrade 0 grows by 1.6 per level from 60. At level 3 it costs 60 × 1.6 × 1.6 = 153.6.
        UpgradeCost level3 = tavern.GetUpgradeCost(0, 3);
        Assert.Equal(60 * 1.6 * 1.6, level3.resourceCost[0].amount, 6);
        // The tavern is found only in BuildingDB2, and building 3 is not found there.
        Assert.Null(BuildingDB2.GetBuildingData(3));
        Assert.Null(BuildingDB.GetBuildingData(13));
    }

    [Fact]
    public void UpgradeEffectsAddOrMultiplyPerLevel()
    {
        Building mill = new Building(BuildingDB.GetBuildingData(1), 1);
        BuildingUpgrade rate = mill.GetBuildingUpgrade(0);
        BuildingUpgrade slots = mill.GetBuildingUpgrade(1);
        rate.level = 1;
        slots.level = 1;
        // Two level-ups take the rate from 1 to 3. With 1.25 per level that is 1.25² = 1.5625, and
        // GetUpgradeAmount with true gives the next level's 1.5625 × 1.25.
        rate.LevelUp(mill.GetData().GetBuildingUpgradeData(0));
        rate.LevelUp(mill.GetData().GetBuildingUpgradeData(0));
        slots.LevelUp(mill.GetData().GetBuildingUpgradeData(1));
        Assert.Equal(1.5625, rate.effectAmount, 6);
        Assert.Equal(2, mill.GetProductionSlots());
        Assert.Equal(1.5625 * 1.25, mill.GetUpgradeAmount(0, true), 6);
        // BuildingLevel adds the upgrade levels: rate 3 plus slots 2 gives 5.
        Assert.Equal(5, mill.BuildingLevel());

        // A corrupt effect amount is put back to 1.5625 when the values are confirmed from the
        // data. The extra slot also gives currentlyProducing two entries.
        rate.effectAmount = 9;
        mill.ConfirmAllBuildingUpgradeValues(mill.GetData());
        Assert.Equal(1.5625, rate.effectAmount, 6);
        Assert.Equal(2, mill.currentlyProducing.Count);
    }

    [Fact]
    public void ConstructionTakesItsTimeAndSuperchargeCostsPerHourLeft()
    {
        Scene scene = Scene.Load();
        Foreman gus = scene.GM.player.fortress.GetForeman(0);
        Building tavern = scene.GM.player.fortress.GetBuilding(13);
        BuildingSlot slot = new UnityEngine.GameObject("slot").AddComponent<BuildingSlot>();
        gus.StartBuilding(13);
        tavern.StartConstruction(gus, slot, tavern.GetData().GetBuildingUpgradeData(5), tavern.GetBuildingUpgrade(5));
        Assert.Equal(30f, tavern.buildTimeToGo);
        Assert.Equal(1, tavern.CalculateSuperchargeCost());
        // MakeConstructionProgress returns the seconds left over past completion. 20 of 30 s
        // returns 0, and 15 more returns the 5 s beyond the end.
        Assert.Equal(0f, tavern.MakeConstructionProgress(20f));
        Assert.Equal(5f, tavern.MakeConstructionProgress(15f));
        // A supercharge costs 1 with under an hour left. Finishing clears currentlyUpgrading and
        // puts Gus into Recovery for about 3 s.
        tavern.SuperchargeConstruction();
        tavern.FinishConstruction();
        Assert.Equal(-1, tavern.currentlyUpgrading);
        Assert.Equal(ForemanMode.Recovery, gus.foremanMode);
        Assert.Equal(3f, gus.activityTimer, 3);
    }

    [Fact]
    public void GridPointsComeFromLevelsAndPurchasesAndNodesFeedTheModifiers()
    {
        Scene scene = Scene.Load();
        GameManager GM = scene.GM;
        Fortress fortress = GM.player.fortress;
        Assert.Equal(0, fortress.GetAvailableUpgPoints(GM));
        // A purchased point costs 500 at index 2 and 1500 after one purchase. Index 6 has no cost
        // at all.
        Assert.Equal(500, fortress.GetUpgradePointCost(2).amount);
        fortress.BuyUpgradePoint(2);
        Assert.Equal(1500, fortress.GetUpgradePointCost(2).amount);
        Assert.Null(fortress.GetUpgradePointCost(6));
        // Fortress level 3 is expected to make 3 points available.
        GM.player.GetFeature(Feature.fortress).level = 3;
        Assert.Equal(3, fortress.GetAvailableUpgPoints(GM));

        Assert.True(fortress.GetFeatureUpgrade(200).unlocked);
        Assert.False(fortress.GetFeatureUpgrade(201).unlocked);
        FeatureUpgradeData space = FeatureUpgradeData.GetFeatureUpgradeData(Feature.fortress, 200);
        // Two levels of node 200 spend 2 points, leaving 1, and raise max building space from 100
        // to 120. This readies node 201, which UnlockReadyNodes unlocks and returns as its only
        // result.
        fortress.GetFeatureUpgrade(200).Upgrade(space);
        fortress.GetFeatureUpgrade(200).Upgrade(space);
        Assert.Equal(1, fortress.GetAvailableUpgPoints(GM));
        Assert.Equal(120, fortress.CalculateMaxBuildingSpace(GM));
        Assert.Single(fortress.UnlockReadyNodes(Feature.fortress));
        Assert.True(fortress.GetFeatureUpgrade(201).unlocked);

        // A node the fortress reads itself (201, new build speed) stays out of the modifier.
        fortress.GetFeatureUpgrade(201).Upgrade(FeatureUpgradeData.GetFeatureUpgradeData(Feature.fortress, 201));
        // Node 201 reports 1.1 at level 1, while the global build speed modifier stays 1.
        Assert.Equal(1.1, fortress.GetFeatureUpgradeValue(201), 6);
        Assert.Equal(1, GM.GetGlobalModValue(GlobalModTypes.buildSpeed));

        // A reset clears the levels, locks node 201 again, returns space to 100 and starts the
        // one-hour (3600 s) reset timer.
        fortress.ResetUpgrades();
        Assert.Equal(0, fortress.GetFeatureUpgrade(200).level);
        Assert.False(fortress.GetFeatureUpgrade(201).unlocked);
        Assert.Equal(100, fortress.CalculateMaxBuildingSpace(GM));
        Assert.Equal(3600f, fortress.upgradeGridResetTimer);
    }

    [Fact]
    public void NodeValuesDecayAndStopAtTheirCap()
    {
        FeatureUpgradeData seminars = FeatureUpgradeData.GetFeatureUpgradeData(Feature.fortress, 301);
        FeatureUpgrade upgrade = new FeatureUpgrade(301);
        // Upgrading before Unlock leaves the level at 0.
        upgrade.Upgrade(seminars);
        Assert.Equal(0, upgrade.level);
        upgrade.Unlock();
        upgrade.Upgrade(seminars);
        upgrade.Upgrade(seminars);
        // Each level adds less: 0.1, then 0.09, and the next value is 0.081, each 0.9 of the one
        // before. At maxLevel a further Upgrade leaves the level unchanged.
        Assert.Equal(1 + 0.1 + 0.09, upgrade.GetValue(seminars), 6);
        Assert.Equal(0.081, seminars.GetNextLevelDecayValue(2), 6);
        upgrade.level = seminars.maxLevel;
        upgrade.Upgrade(seminars);
        Assert.Equal(seminars.maxLevel, upgrade.level);
    }

    [Fact]
    public void OpenForemanDetailsShowTheLevelATrainingCompletes()
    {
        Scene scene = Scene.Load();
        scene.Click("FortressMgr.ShowFormanPanel", "0");
        scene.Click("ForemanMgr.trainingBoxes[1].StartTraining");
        // A speed bonus of 1000 completes the training within two seconds. The open details then
        // show level 1 and build efficiency 1.04.
        scene.Get<ForemanMgr>().foremanTraingSpeedBonus = 1000;
        scene.Run(2);
        Assert.Equal(1, scene.GM.player.fortress.GetForeman(0).GetForemanUpgrade(1).level);
        Assert.Contains("upgradeLevelText: 1", scene.Show("ForemanMgr.trainingBoxes[1]"));
        Assert.Contains("Build efficiency: 1.04", scene.Get<ForemanMgr>().foremanStatsText.text);
    }

    [Fact]
    public void ForemenTrainOverTimeAndJoinAsTheFortressGrows()
    {
        Scene scene = Scene.Load();
        Fortress fortress = scene.GM.player.fortress;
        Foreman gus = fortress.GetForeman(0);
        scene.Click("ForemanMgr.ShowForemanDetails", "0");
        scene.Click("ForemanMgr.trainingBoxes[1].StartTraining");
        Assert.Equal(1, gus.currentlyTraining);
        Assert.True(((ForemanTrainingBox)scene.Resolve("ForemanMgr.trainingBoxes[1]")).currentlyTraining.gameObject.activeSelf);
        // The fortress sets the learn speed from the global modifier on its bonus ticks.
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.foremanLearnSpeed).SetSource("test", 100, ModType.mult);
        // Sets the 100 mult learn-speed source into the manager directly, so the ten seconds of
        // Run finish the training.
        scene.Get<ForemanMgr>().foremanTraingSpeedBonus = scene.GM.GetGlobalModValue(GlobalModTypes.foremanLearnSpeed, true);
        scene.Run(10);
        Assert.Equal(1, gus.GetForemanUpgrade(1).level);
        Assert.Equal(1.04f, gus.GetUpgradeValue(1), 3);
        // The next level's training time is 1.5 times 900 s.
        Assert.Equal(900f * 1.5f, gus.GetForemanUpgrade(1).upgradeTime, 2);

        Assert.False(fortress.GetForeman(1).unlocked);
        // Fortress level 5 unlocks foreman 1 on the next tick, with alert id 1. Gus, who has
        // finished training, is the idle foreman returned.
        scene.GM.player.GetFeature(Feature.fortress).level = 5;
        scene.Run(1);
        Assert.True(fortress.GetForeman(1).unlocked);
        Assert.Contains(scene.GM.player.GetFeature(Feature.fortress).alerts, a => a.id == 1);
        Assert.Equal(gus, scene.Get<ForemanMgr>().GetIdleForeman());
    }

    [Fact]
    public void QueueNeedsTheUnlockARoomySpotAndARestedForeman()
    {
        Scene scene = Scene.Load();
        Foreman gus = scene.GM.player.fortress.GetForeman(0);
        Assert.False(gus.HasQueueAvailable(scene.GM));
        scene.GM.player.Unlock(Unlocks.queuedBuilds);
        Assert.True(gus.HasQueueAvailable(scene.GM));
        // One queued build fills the queue. Starting from it returns building 2.
        gus.QueueBuild(scene.GM, 2, 0);
        Assert.False(gus.HasQueueAvailable(scene.GM));
        Assert.Equal(2, gus.StartBuildingFromQueue().buildingID);
        // Finishing with recovery also keeps the queue unavailable.
        gus.FinishBuilding(100f, true);
        Assert.False(gus.HasQueueAvailable(scene.GM));
    }

    [Fact]
    public void WorkersMoveOnlyWhenIdleOnesAreThere()
    {
        Scene scene = Scene.Load();
        GameManager GM = scene.GM;
        GameFeature bazaar = GM.player.GetFeature(Feature.bazaar);
        GM.player.fortress.workers = 3;
        // Of 3 workers, 1 goes to the mill, so asking the bazaar for 5 gives it only the 2 idle
        // ones. Removing 4 stops at 0.
        GM.player.fortress.GetBuilding(1).ModiftWorkerAmount(1);
        GM.AdjustWokers(bazaar, 5);
        Assert.Equal(2, bazaar.assignedWorkers);
        Assert.Equal(0, GM.player.fortress.GetAvailableWorkers(GM));
        GM.AdjustWokers(bazaar, -4);
        Assert.Equal(0, bazaar.assignedWorkers);
        Assert.Equal(10, GM.player.fortress.GetMaxWorkers(GM));
    }

    [Fact]
    public void BuildingLevelsEarnAchievementTiersOnce()
    {
        Scene scene = Scene.Load();
        Building mill = scene.GM.player.fortress.GetBuilding(1);
        mill.GetBuildingUpgrade(0).level = 4;
        // Achievement 3500 checks building levels. Upgrade levels of 4 alone earn nothing; adding
        // 1 earns one point. A second check does not earn it again.
        scene.Click("CheevMgr.CheckCheevProgress", "3500");
        Assert.Equal(0, scene.GM.pointsEarned);
        mill.GetBuildingUpgrade(1).level = 1;
        scene.Click("CheevMgr.CheckCheevProgress", "3500");
        scene.Click("CheevMgr.CheckCheevProgress", "3500");
        Assert.Equal(1, scene.GM.pointsEarned);
        Assert.Equal("Achievement Unlocked!", scene.GM.popUpBoxTitle.text);
    }

    [Fact]
    public void TavernBringsNewHeroesWhenItsTimerRunsOut()
    {
        Scene scene = Scene.Load();
        TavernMgr tavern = scene.Get<TavernMgr>();
        // The tavern refreshes every 3600 s. Unlocking it and resetting the timer brings 3 heroes
        // within 0.1 s, leaving 3599.9 s on the timer.
        Assert.Equal(3600f, tavern.GetTavernRefreshTime(false));
        scene.GM.player.GetFeature(Feature.tavern).Unlock(scene.GM);
        tavern.ResetNextProductionTime(true);
        scene.Run(0.1);
        Assert.Equal(3, tavern.heroesToHire.Count);
        Assert.Equal(3600f - 0.1f, tavern.nextProductionTime, 1);
        Assert.Equal("New heroes are looking for work at the tavern!", scene.GM.popUpMessageText.text);
    }
}
