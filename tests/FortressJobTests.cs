/*
 * Plays the fortress screen and the header as a player would. Each test loads a Scene, opens tabs
 * and panels by clicking named paths, advances time with Run, and checks the model, the texts from
 * Show, tooltips and popups. OpenFortress and OpenPanel are the shared steps: most tests first
 * switch to the fortress tab, then open a building's manage panel by id before pressing its
 * buttons. Several tests grant resources or unlocks directly on the player so that a button has
 * something to act on.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The fortress's and the header's jobs, played through the scene as a player would.
/// </summary>
public class FortressJobTests
{
    /// <summary>
    /// Switches to the fortress tab, which is also the first visit. The startup test shows that
    /// this first visit grants the 80 wood the tavern build needs.
    /// </summary>
    static Scene OpenFortress()
    {
        Scene scene = Scene.Load();
        scene.Click("GameManager.ChangeTabs", "fortressGroup");
        return scene;
    }

    /// <summary>
    /// Opens the manage panel of the slot for building id. Later clicks such as
    /// ConstructButtonPressed act on the building opened here.
    /// </summary>
    static void OpenPanel(Scene scene, int id)
    {
        scene.Click("FortressMgr.GetBuildingSlot(" + id + ").ManageBuilding");
    }

    [Fact]
    public void StartupAndFirstVisitGiveWoodHintAndTheTavern()
    {
        Scene scene = Scene.Load();
        Assert.Equal("9j", scene.GM.borkIndexText.text);
        // Level -1 means the tavern is not built yet. The first fortress visit below only shows
        // its slot.
        Assert.Equal(-1, scene.GM.player.fortress.GetBuilding(13).level);
        scene.Click("GameManager.ChangeTabs", "fortressGroup");
        // The first visit to the fortress tab grants 80 wood and shows the foremen hint.
        Assert.Equal(80, scene.GM.player.GetResource(ResourceType.wood).amount);
        Assert.StartsWith("Your foremen are here", scene.GM.hintText.text);
        Assert.Contains("buildingNameText: Tavern", scene.Show("FortressMgr.GetBuildingSlot(13)"));
        Assert.Equal(AudioTrack.fortress, scene.Get<BGMcontroller>().currentTrack);
        // A second visit must not grant the wood again, so the amount stays at 80.
        scene.Click("GameManager.ChangeTabs", "fortressGroup");
        Assert.Equal(80, scene.GM.player.GetResource(ResourceType.wood).amount);
    }

    [Fact]
    public void BuildingTheTavernSpendsItsCostAndUnlocksIt()
    {
        Scene scene = OpenFortress();
        OpenPanel(scene, 13);
        var shown = scene.Show("FortressMgr.manageBuildingPanel");
        Assert.Contains("buildingDetailsName: Tavern", shown);
        // The button names the foreman who will build. The tavern's build takes 30 s, matching the
        // construction cost checked in FortressTests.
        Assert.Contains("upgradeButtonText: Build with Gus", scene.Show("FortressMgr"));
        Assert.Contains("timeToCompleteText: 30s", scene.Show("FortressMgr"));
        scene.Click("FortressMgr.ConstructButtonPressed");
        // Building spends all 80 wood and takes 5 units of fortress space. Foreman 0 switches to
        // Building mode.
        Assert.Equal(0, scene.GM.player.GetResource(ResourceType.wood).amount);
        Assert.Equal(5, scene.GM.player.fortress.fortressSpaceUsed);
        Assert.Equal(ForemanMode.Building, scene.GM.player.fortress.GetForeman(0).foremanMode);
        // 31 seconds is just past the 30 s build time. By then the tavern is level 1, the tavern
        // feature is unlocked, three heroes are offered, one particle is granted, and a completion
        // popup is saved.
        scene.Run(31);
        Assert.Equal(1, scene.GM.player.fortress.GetBuilding(13).level);
        Assert.True(scene.GM.player.GetFeature(Feature.tavern).unlocked);
        Assert.Equal(3, scene.Get<TavernMgr>().heroesToHire.Count);
        Assert.Equal(1, scene.GM.player.GetResource(ResourceType.particles).amount);
        Assert.Contains(scene.Get<OverviewManager>().savedPopUpList, p => p.StartsWith("Construction Complete: Gus has finished initial construction on Tavern"));
    }

    [Fact]
    public void CantBuildListsItsReasons()
    {
        Scene scene = OpenFortress();
        // Spends all the wood first, so the panel cannot afford the tavern. The button turns
        // non-interactable with a "lack resources" tooltip.
        scene.GM.player.SpendResource(ResourceType.wood, 80);
        OpenPanel(scene, 13);
        Assert.Contains("upgradeButtonText: Can't Build!", scene.Show("FortressMgr"));
        Assert.Equal("You lack resources!", scene.GM.tooltipPopup.tooltips[scene.Get<FortressMgr>().upgradeButton.name]);
        Assert.False(scene.Get<FortressMgr>().upgradeButton.interactable);
    }

    [Fact]
    public void ForemanCyclesAndABusyForemanQueues()
    {
        Scene scene = OpenFortress();
        Fortress fortress = scene.GM.player.fortress;
        // Unlocks a second foreman and queued builds, and grants 500 mullets. After foreman 0
        // starts building 1, the panel for 13 offers the second foreman.
        fortress.GetForeman(1).unlocked = true;
        scene.GM.player.Unlock(Unlocks.queuedBuilds);
        scene.Click("player.GainResource", "mullets", "500");
        OpenPanel(scene, 1);
        scene.Click("FortressMgr.ConstructButtonPressed");
        OpenPanel(scene, 13);
        Assert.Contains("upgradeButtonText: Build with Marge", scene.Show("FortressMgr"));
        // Pushes used space far past any limit. Selecting the next foreman then shows "Can't
        // Build!". Taking the 1000 back restores the count before the queue is tried.
        fortress.fortressSpaceUsed += 1000;
        scene.Click("FortressMgr.UpdateBuildingSpace");
        scene.Click("FortressMgr.ChangeSelectedForeman");
        Assert.Contains("upgradeButtonText: Can't Build!", scene.Show("FortressMgr"));
        fortress.fortressSpaceUsed -= 1000;
        scene.Click("FortressMgr.UpdateBuildingSpace");
        // The "-1" argument selects construction again after the foreman changes. The button now
        // offers to queue the build on Gus, who is still busy with building 1.
        scene.Click("FortressMgr.UpdateUpgradeCosts", "-1");
        Assert.Contains("upgradeButtonText: Add to Gus's Queue", scene.Show("FortressMgr"));
        scene.Click("FortressMgr.ConstructButtonPressed");
        // A queued build puts one entry on the foreman but starts nothing, so the tavern's
        // currentlyUpgrading stays -1.
        Assert.Single(fortress.GetForeman(0).queuedBuilds);
        Assert.Equal(-1, fortress.GetBuilding(13).currentlyUpgrading);
        // 61 s finishes building 1's 60 s construction. Gus then takes the queued tavern: his
        // queue empties, his buildingId becomes 13, and the tavern's currentlyUpgrading becomes 5,
        // the construction upgrade index.
        scene.Run(61);
        Assert.Equal(1, fortress.GetBuilding(1).level);
        Assert.Equal(5, fortress.GetBuilding(13).currentlyUpgrading);
        Assert.Empty(fortress.GetForeman(0).queuedBuilds);
        Assert.Equal(13, fortress.GetForeman(0).buildingId);
    }

    [Fact]
    public void UpgradingAProducerRaisesItsProductionAndSuperchargeSpeedsItUp()
    {
        Scene scene = OpenFortress();
        scene.Click("player.GainResource", "mullets", "900");
        OpenPanel(scene, 1);
        scene.Click("FortressMgr.ConstructButtonPressed");
        scene.Run(61);
        Building mill = scene.GM.player.fortress.GetBuilding(1);
        // The built mill produces a single resource at 0.5 per second.
        Assert.Equal(0.5, mill.gainPerSecond.Single().amount, 6);
        OpenPanel(scene, 1);
        // Upgrade index 0 is the production rate. The panel shows it going from 1.00x to 1.25x.
        scene.Click("FortressMgr.UpdateUpgradeCosts", "0");
        Assert.Contains("upgradeEffectText0: 1.00x <color=green> >> 1.25x</color>", scene.Show("FortressMgr.manageBuildingPanel"));
        scene.Click("FortressMgr.ConstructButtonPressed");
        // Starting that upgrade halves the mill's output to 0.25 per second while the work is
        // under way.
        Assert.Equal(0.25, mill.gainPerSecond.Single().amount, 6);
        OpenPanel(scene, 1);
        scene.Click("player.GainResource", "mullets6", "3");
        // Supercharging costs one mullets6 (3 left 2) and shortens the rest. After 21 more seconds
        // the upgrade is level 2, and the output is 0.5 × 1.25 = 0.625 per second.
        scene.Click("FortressMgr.SuperChargeConstruction");
        Assert.Equal(2, scene.GM.player.GetResource(ResourceType.mullets6).amount);
        scene.Run(21);
        Assert.Equal(2, mill.GetBuildingUpgrade(0).level);
        Assert.Equal(0.625, mill.gainPerSecond.Single().amount, 6);
        // After finishing, the foreman goes into Recovery rather than straight back to idle.
        Assert.Equal(ForemanMode.Recovery, scene.GM.player.fortress.GetForeman(0).foremanMode);
    }

    [Fact]
    public void WorkersAndProductionSettings()
    {
        Scene scene = OpenFortress();
        scene.Click("player.GainResource", "mullets", "500");
        OpenPanel(scene, 1);
        scene.Click("FortressMgr.ConstructButtonPressed");
        scene.Run(61);
        // Two workers exist, so of the three +1 clicks below only two take effect. The mill ends
        // with 2 workers and 0.6 per second instead of 0.5.
        scene.GM.player.fortress.workers = 2;
        scene.GM.player.Unlock(Unlocks.workers);
        // Re-runs the header setup so that the newly unlocked workers display appears. Its text
        // then reads 2 of 10 assigned and 0 idle.
        scene.Click("HeaderMgr.SetupOnStartup");
        OpenPanel(scene, 1);
        scene.Click("FortressMgr.BuildingAdjustWorker", "1");
        scene.Click("FortressMgr.BuildingAdjustWorker", "1");
        scene.Click("FortressMgr.BuildingAdjustWorker", "1");
        Building mill = scene.GM.player.fortress.GetBuilding(1);
        Assert.Equal(2, mill.workersAssigned);
        Assert.Equal(0.6, mill.gainPerSecond.Single().amount, 6);
        Assert.Equal("2 / 10\n<color=green>0</color> idle", scene.Get<HeaderMgr>().workerText.text);
        // Removing one worker leaves one idle worker, which raises general alert 3. The next click
        // assigns that worker to the fortress feature.
        scene.Click("FortressMgr.BuildingAdjustWorker", "-1");
        Assert.Contains("1 worker sitting around", scene.Get<OverviewManager>().GetGeneralAlert(3).alertText);
        scene.Click("FortressMgr.AdjustWorkers", "1");
        Assert.Equal(1, scene.GM.player.GetFeature(Feature.fortress).assignedWorkers);
        scene.Click("FortressMgr.SetProductionDisplay", "minute");
        // Per minute, the one-worker mill shows 33.0 Oak Logs, which is 0.55 per second times 60.
        Assert.Contains("productionText: Oak Logs 33.0/min", scene.Show("FortressMgr.GetBuildingSlot(1)"));
        // Adds a second production slot making resource index 3. SetAllProduction(1) sets both
        // slots to 1, and the output collapses to a single wood entry.
        mill.currentlyProducing.Add(3);
        scene.Click("FortressMgr.SetAllProduction", "1");
        Assert.Equal(new[] { 1, 1 }, mill.currentlyProducing);
        Assert.Equal(ResourceType.wood, mill.gainPerSecond.Single().type);
    }

    [Fact]
    public void GridNodeBuysAPointWithConfirmationAndUnlocksItsChildren()
    {
        Scene scene = OpenFortress();
        FortressMgr fortressMgr = scene.Get<FortressMgr>();
        // Gives the fortress upgrade-points modifier a flat source of 4. The following call with
        // true recomputes it so that the overlay shows 4 points.
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.fortressUpgPoints).SetSource("test", 4, ModType.flat);
        scene.GM.GetGlobalModValue(GlobalModTypes.fortressUpgPoints, true, ModType.flat);
        scene.Click("FortressMgr.ToggleFeatureOverlay");
        Assert.Contains("curentUpgPointsText: 4", scene.Show("FortressMgr.featureOverlayPanel"));
        // Turns confirmation on, so the node click opens a prompt. Cancelling leaves node 100 at
        // level 0, and confirming buys level 1.
        scene.Click("FortressMgr.ToggleConfirmUpgrades");
        scene.Click("FortressMgr.featureUpgradeNodes[0].UpgradeConfirmation");
        Assert.Contains("confirmationText: Confirm upgrading\n\n<smallcaps>Penny Pinching</smallcaps>\n(+5% build efficiency for every kind of construction)?", scene.Show("FortressMgr.confirmationPanel"));
        scene.Click("FortressMgr.CancelAction");
        Assert.Equal(0, scene.GM.player.fortress.GetFeatureUpgrade(100).level);
        scene.Click("FortressMgr.featureUpgradeNodes[0].UpgradeConfirmation");
        scene.Click("FortressMgr.ConfirmAction");
        // With confirmation off again, each node click buys a level straight away. Node 100
        // reaches level 3 and 3 of the 4 points are spent.
        scene.Click("FortressMgr.ToggleConfirmUpgrades");
        scene.Click("FortressMgr.featureUpgradeNodes[0].UpgradeConfirmation");
        scene.Click("FortressMgr.featureUpgradeNodes[0].UpgradeConfirmation");
        // Three levels at 5% each give a build efficiency of 1.15. Reaching them also unlocks node
        // 102 with an "Upgrade Unlocked" popup.
        Assert.Equal(3, scene.GM.player.fortress.GetFeatureUpgrade(100).level);
        Assert.True(scene.GM.player.fortress.GetFeatureUpgrade(102).unlocked);
        Assert.Equal("Upgrade Unlocked", scene.GM.popUpBoxTitle.text);
        Assert.Equal(1.15, scene.GM.GetGlobalModValue(GlobalModTypes.buildEfficiency), 6);
        Assert.Contains("curentUpgPointsText: 1", scene.Show("FortressMgr.featureOverlayPanel"));
        // Only one point is left, so of two clicks on node 102 just one buys a level. That level
        // gives workers 1.05 effectiveness.
        scene.Click("FortressMgr.featureUpgradeNodes[2].UpgradeConfirmation");
        scene.Click("FortressMgr.featureUpgradeNodes[2].UpgradeConfirmation");
        Assert.Equal(1, scene.GM.player.fortress.GetFeatureUpgrade(102).level);
        Assert.Equal(1.05, fortressMgr.workerEffectiveness, 6);
    }

    [Fact]
    public void ResetGridOnceItsTimerIsOut()
    {
        Scene scene = OpenFortress();
        // A level set by hand is enough for the reset to have something to clear. The timer reads
        // "Now", so the reset is allowed.
        scene.GM.player.fortress.GetFeatureUpgrade(200).level = 2;
        scene.Click("FortressMgr.ToggleFeatureOverlay");
        Assert.Contains("gridResetTimeText: Now", scene.Show("FortressMgr.featureOverlayPanel"));
        scene.Click("FortressMgr.ResetUpgradeGrid");
        Assert.Equal(0, scene.GM.player.fortress.GetFeatureUpgrade(200).level);
        Assert.Equal("Your Fortress upgrade grid has been reset!", scene.GM.popUpMessageText.text);
        // After a reset the timer restarts at one hour. The button stays disabled until it runs
        // out.
        Assert.Contains("gridResetTimeText: 1h 0m", scene.Show("FortressMgr.featureOverlayPanel"));
        Assert.False(scene.Get<FortressMgr>().gridResetButton.interactable);
    }

    [Fact]
    public void ForemanSlotShowsActivityQueueAndTooltip()
    {
        Scene scene = OpenFortress();
        // With queued builds unlocked, the slot shows one queue spot, active and using the empty
        // sprite. The second spot and foreman 1's slot stay hidden.
        scene.GM.player.Unlock(Unlocks.queuedBuilds);
        OpenPanel(scene, 13);
        scene.Click("FortressMgr.ConstructButtonPressed");
        // One tick lets the slot refresh to the build sprite and the "Building | Tavern" tooltip.
        scene.Run(1);
        ForemanSlot slot = scene.Get<FortressMgr>().foremanSlot[0];
        Assert.Equal(slot.buildImage, slot.actyImage.sprite);
        Assert.Equal("Building | Tavern", scene.GM.tooltipPopup.tooltips[slot.actyImage.name]);
        Assert.True(slot.queueImage[0].gameObject.activeSelf);
        Assert.Equal(slot.emptyQueue, slot.queueImage[0].sprite);
        Assert.False(slot.queueImage[1].gameObject.activeSelf);
        Assert.False(scene.Get<FortressMgr>().foremanSlot[1].gameObject.activeSelf);
        scene.Click("FortressMgr.foremanSlot[0].ShowForemanDetails");
        Assert.Contains("foremanStatusText: Building the Tavern", scene.Show("ForemanMgr"));
    }

    [Fact]
    public void PanelsSwapAndGoToTheirFeature()
    {
        Scene scene = OpenFortress();
        // Showing the utility page makes its panel fully opaque, hides the production panel, and
        // disables the utility button that is already in use.
        scene.Click("FortressMgr.SwapBuildingPage", "utility");
        Assert.Equal(1, scene.Get<FortressMgr>().utilityPanel.alpha);
        Assert.Equal(0, scene.Get<FortressMgr>().productionPanel.alpha);
        Assert.False(scene.Get<FortressMgr>().utilityButton.interactable);
        scene.Click("FortressMgr.ShowResourceCapPanel");
        // The resource cap panel is expected to list a 1K wood cap at level 0.
        Assert.Contains("0: 1K", scene.Show("FortressMgr.woodCapBox"));
        scene.Click("FortressMgr.HideResourceCapPanel");
        // Marks the tavern as built, so its panel offers "Enter Tavern" and the button moves to
        // the tavern tab.
        scene.GM.player.fortress.GetBuilding(13).level = 1;
        OpenPanel(scene, 13);
        Assert.Contains("goToFeatureText: Enter Tavern", scene.Show("FortressMgr"));
        scene.Click("FortressMgr.GoToFeatureButtonPressed");
        Assert.Equal(scene.GM.tavernGroup, scene.GM.currentTab);
        scene.Click("FortressMgr.RandomFortressName");
        Assert.NotEqual("Castle Mulletmore", scene.GM.player.fortress.fortressName);
        // Clearing tunnels switches to the map tab with the tunnel nodes shown. Once a current map
        // is set, the same click reports "Cannot Start a Tunnel" instead.
        scene.Click("FortressMgr.ShowClearTunnelsWindow");
        Assert.Equal(scene.GM.mapGroup, scene.GM.currentTab);
        Assert.Equal(1f, scene.Get<MapSelectionManager>().tunnelNodeHolder.alpha);
        Assert.True(scene.Get<MapSelectionManager>().gameObject.activeSelf);
        scene.Get<AdventureMgr>().curMap = scene.GM.player.maps.overworlds[0];
        scene.Click("FortressMgr.ShowClearTunnelsWindow");
        Assert.Equal("Cannot Start a Tunnel", scene.GM.popUpBoxTitle.text);
    }

    [Fact]
    public void HeaderRotatesTimeMulletsAndParticles()
    {
        Scene scene = Scene.Load();
        scene.GM.player.Unlock(Unlocks.mullets);
        scene.Click("HeaderMgr.SetupOnStartup");
        // Giving ooze an all-time gain makes its header container visible after rotation, with an
        // amount of 0.
        scene.GM.player.GetResource(ResourceType.ooze).gainedAllTime = 1;
        scene.Click("HeaderMgr.ManualRotate");
        Assert.Equal(1, scene.GM.player.settings.lockedHeaderTab);
        Assert.Contains("amountText: 0", scene.Show("HeaderMgr.stdResContainer2"));
        Assert.Empty(scene.Show("HeaderMgr.stdResContainer1"));
        // After eight rotations in total, the locked header tab is back at 0.
        for (int i = 0; i < 7; i++)
            scene.Click("HeaderMgr.ManualRotate");
        Assert.Equal(0, scene.GM.player.settings.lockedHeaderTab);
        // The first toggle raises game speed to 1.5 and labels the button "On". The second toggle
        // puts it back to 1.
        scene.Click("HeaderMgr.ToggleTimeMullets", "false");
        Assert.Equal(1.5f, scene.GM.gameSpeed);
        Assert.Equal("On", scene.Get<HeaderMgr>().timeMulletsButtonText.text);
        scene.Click("HeaderMgr.ToggleTimeMullets", "false");
        Assert.Equal(1f, scene.GM.gameSpeed);
        // With 30 particles, the milestone panel names 50 as the next requirement.
        scene.GM.player.GetResource(ResourceType.particles).amount = 30;
        scene.Click("HeaderMgr.ShowParticleMilestonePanel");
        var shown = scene.Show("HeaderMgr.particlePanel");
        Assert.Contains("requiredText: 50 Particles", shown);
        // The test expects fortress production times build speed to equal 1.05 × 1.1.
        Assert.Equal(1.05 * 1.1, scene.GM.GetGlobalModValue(GlobalModTypes.allFortressProduction) * scene.GM.GetGlobalModValue(GlobalModTypes.buildSpeed), 6);
        scene.Click("HeaderMgr.HideParticleMilestonePanel");
        Assert.Empty(scene.Show("HeaderMgr.particlePanel"));
    }
}
