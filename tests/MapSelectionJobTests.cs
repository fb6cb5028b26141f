/*
 * Drives the map selection screen and the Portal Room by clicks on a loaded scene, then reads
 * their texts, toggles, tooltips and sprites. Open loads a scene on the map tab. Adventurers sets
 * heroes to adventuring and hands that party to the screen's exploreParty. Tests unlock maps
 * through click paths or by setting fields directly, then click ShowMapDetails, a selection or a
 * tab change so the screen redraws before they read it.
 */
using UnityEngine;
using Xunit;

// The map screen and the Portal Room, through the scene as a player would use them.
public class MapSelectionJobTests
{
    static Scene Open()
    {
        Scene scene = Scene.Load();
        scene.Click("GameManager.ChangeTabs", "mapGroup");
        return scene;
    }

    static MapSelectionManager Msm(Scene scene) => scene.Get<MapSelectionManager>();

    /// <summary>Sets the player's heroes to adventuring (count of them) and lets the map screen see them.</summary>
    static void Adventurers(Scene scene, int count)
    {
        // Heroes are added only up to count, each new id one past its index. Then every hero up to
        // count is set to adventure.
        for (int i = scene.GM.player.heroes.Count; i < count; i++)
            scene.GM.player.heroes.Add(new Hero(i + 1, "Hero" + i, 2, 1));
        for (int i = 0; i < count; i++)
            scene.GM.player.heroes[i].activity = Activities.adventure;
        Msm(scene).exploreParty = scene.GM.heroMgr.GetParty(Activities.adventure);
    }

    /// <summary>
    /// Tooltips are keyed by the component's name.
    /// </summary>
    static string Tip(Scene scene, UnityEngine.Component c) => scene.GM.tooltipPopup.tooltips[c.name];

    [Fact]
    public void TheMapTabShowsWhatIsUnlockedAndTheSelectedMap()
    {
        Scene scene = Open();
        MapSelectionManager msm = Msm(scene);
        // On a new game the tunnels button shows. The portals button, the new portals button and
        // both auto-run toggles are hidden.
        Assert.True(msm.tunnelsButton.gameObject.activeSelf);
        Assert.False(msm.infinityButton.gameObject.activeSelf);
        Assert.False(msm.newPortalsButton.gameObject.activeSelf);
        Assert.False(msm.autoRunOverworldToggle.gameObject.activeSelf);
        Assert.False(msm.autoRunSecretMapsToggle.gameObject.activeSelf);
        Assert.Contains("mapNameText: Turdtorial Area", scene.Show("MapSelectionManager"));
        Assert.Contains("enterAreaButtonText: Explore Overworld", scene.Show("MapSelectionManager"));

        scene.Click("player.Unlock", "infinityPortals");
        // The infinityPortals unlock plus one completion of overworld 1, followed by a fresh visit
        // to the tab, bring out the portals button and the overworld auto-run toggle.
        scene.GM.player.maps.GetMap(MapType.overworld, 1).metrics.GetMetric(MetricType.completions).value = 1;
        scene.Click("GameManager.ChangeTabs", "mapGroup");
        Assert.True(msm.infinityButton.gameObject.activeSelf);
        Assert.True(msm.autoRunOverworldToggle.gameObject.activeSelf);
        // The first visit after a completion turns overworld auto-run on and shows it.
        Assert.True(scene.GM.player.settings.GetSetting(SettingType.autoRunOverworld).value);
        Assert.True(msm.autoRunOverworldToggle.toggle.isOn);
        // Clicking the toggle turns the setting back off.
        scene.Click("MapSelectionManager.autoRunOverworldToggle.ToggleSetting");
        Assert.False(scene.GM.player.settings.GetSetting(SettingType.autoRunOverworld).value);
    }

    [Fact]
    public void PagingMovesBetweenTheOpenWorldsAndWraps()
    {
        Scene scene = Scene.Load();
        scene.Click("player.maps.GetMap(overworld, 2).Unlock");
        // SetupOnStartup after the unlock lets the screen count world 2. Page 1 has no previous
        // button, and the next label reads Next World.
        scene.Click("MapSelectionManager.SetupOnStartup");
        scene.Click("GameManager.ChangeTabs", "mapGroup");
        MapSelectionManager msm = Msm(scene);
        Assert.False(msm.prevAreaButton.gameObject.activeSelf);
        Assert.Equal("Next World", msm.nextAreaLabel.text);
        Assert.True(msm.nextAreaButton.gameObject.activeSelf);

        scene.Click("MapSelectionManager.AdvancePage");
        // On world 2, the highest open world, next is hidden and previous shows.
        Assert.Equal("Slime (West)World", msm.mapNameText.text);
        Assert.Equal("World 2", msm.mapNode.titleText.text);
        Assert.True(msm.prevAreaButton.gameObject.activeSelf);
        Assert.Equal("Prev World", msm.prevAreaLabel.text);
        Assert.False(msm.nextAreaButton.gameObject.activeSelf);

        // The page count runs one past the highest open world (shown locked), then wraps to the first.
        scene.Click("MapSelectionManager.AdvancePage");
        // The third page, world 3, is locked, so its details are hidden. One more turn wraps to
        // world 1, and a turn back lands on World 3.
        Assert.False(msm.mapDetailsContainer.gameObject.activeSelf);
        scene.Click("MapSelectionManager.AdvancePage");
        Assert.Equal("Turdtorial Area", msm.mapNameText.text);
        scene.Click("MapSelectionManager.PreviousPage");
        Assert.Equal("World 3", msm.mapNode.titleText.text);
    }

    [Fact]
    public void ATurnOfPageKeepsTheKindOfMapWhereItIsOpen()
    {
        Scene scene = Scene.Load();
        scene.Click("player.maps.GetMap(overworld, 2).Unlock");
        scene.Click("player.maps.GetMap(dungeon, 1).Unlock");
        scene.Click("MapSelectionManager.SetupOnStartup");
        scene.Click("MapSelectionManager.mapNode.SelectMap", "2");
        // Node 2 selects world 1's dungeon. Turning to world 2, whose dungeon is still locked,
        // falls back to its overworld.
        Assert.Equal("Turdtorial Dungeon", Msm(scene).mapNameText.text);
        scene.Click("MapSelectionManager.AdvancePage");
        Assert.Equal(MapType.overworld, Msm(scene).selectedMap.mapType);
        scene.Click("player.maps.GetMap(dungeon, 2).Unlock");
        // Once world 2's dungeon is opened and selected, turning back to world 1 keeps the dungeon
        // kind selected.
        scene.Click("MapSelectionManager.mapNode.SelectMap", "2");
        scene.Click("MapSelectionManager.PreviousPage");
        Assert.Equal("Turdtorial Dungeon", Msm(scene).mapNameText.text);
        // A locked area's button does nothing.
        scene.Click("MapSelectionManager.mapNode.SelectMap", "3");
        Assert.Equal("Turdtorial Dungeon", Msm(scene).mapNameText.text);
    }

    [Fact]
    public void TheCategoriesSwitchBetweenWorldsTunnelsAndPortals()
    {
        Scene scene = Open();
        MapSelectionManager msm = Msm(scene);
        // Switching to tunnels shows the tunnel nodes and hides the overworld nodes. The tunnels
        // button gives way to the combo button, the explore panel button hides, and the stats
        // panel becomes current.
        scene.Click("MapSelectionManager.SwitchToTunnels");
        Assert.Equal(1f, msm.tunnelNodeHolder.alpha);
        Assert.Equal(0f, msm.overworldNodeHolder.alpha);
        Assert.True(msm.comboButton.gameObject.activeSelf);
        Assert.False(msm.tunnelsButton.gameObject.activeSelf);
        Assert.False(msm.explorePanelBtn.gameObject.activeSelf);
        Assert.Equal(msm.mapStatsPanel, msm.currentInfoPanel);
        Assert.Equal("Barfy Burrow", msm.mapNameText.text);
        Assert.Equal("Clear Tunnel", msm.enterAreaButtonText.text);
        MapNode[] tunnels = msm.tunnelNodeHolder.GetComponentsInChildren<MapNode>();
        // 10 tunnel nodes show. The second, not yet unlocked, reads ???.
        Assert.Equal(10, tunnels.Length);
        Assert.Equal("???", tunnels[1].mapNameTexts[0].text);

        // The portal category needs both the infinityPortals unlock and an unlocked portal. The
        // portals button hides while that category is shown.
        scene.Click("player.Unlock", "infinityPortals");
        scene.Click("player.maps.GetMap(infinity, 1).Unlock");
        scene.Click("MapSelectionManager.SwitchToInfinityPortals");
        Assert.Equal(1f, msm.infinityNodeHolder.alpha);
        Assert.Equal(0f, msm.tunnelNodeHolder.alpha);
        Assert.Equal("Infinite Slime", msm.mapNameText.text);
        Assert.Equal("Probe Infinity", msm.enterAreaButtonText.text);
        Assert.False(msm.infinityButton.gameObject.activeSelf);

        scene.Click("MapSelectionManager.SwitchToRegularMaps");
        Assert.Equal(1f, msm.overworldNodeHolder.alpha);
        Assert.Equal("Turdtorial Area", msm.mapNameText.text);
    }

    [Fact]
    public void TheDetailsShowEachKindOfMap()
    {
        Scene scene = Open();
        MapSelectionManager msm = Msm(scene);
        // Overworld 1's details: level 1, 3 zones, 1.3 sq km, and reward entries reading Unlock
        // and 50.
        Assert.Equal("1", msm.mapLevelText.text);
        Assert.Equal("Zones: 3", msm.mapZonesText.text);
        Assert.Equal("Map size: 1.3 sq km", msm.mapSizeText.text);
        Assert.Equal("Unlock", msm.rewardEntry[0].GetComponentInChildren<TMPro.TMP_Text>().text);
        Assert.Equal("50", msm.rewardEntry[1].GetComponentInChildren<TMPro.TMP_Text>().text);

        scene.Click("player.maps.GetMap(dungeon, 1).Unlock");
        scene.Click("MapSelectionManager.mapNode.SelectMap", "2");
        Assert.Equal("Dive Into Dungeon", msm.enterAreaButtonText.text);
        // The dungeon shows its floors and size, 40 required kills and a one-hour cooldown, and
        // hides the regular map box.
        Assert.Equal("Dimensions:  2 Floors | 7 x 7", msm.dimensionsDungeonText.text);
        Assert.Equal("Kills Required:  40", msm.killsDungeonText.text);
        Assert.Equal("Cooldown: 1h 0m", msm.cooldownText.text);
        Assert.False(msm.regularMapInfoBox.gameObject.activeSelf);

        scene.Click("player.maps.GetMap(secret, 1).Unlock");
        scene.Click("MapSelectionManager.mapNode.SelectMap", "3");
        Assert.Equal("Scout Secret Area", msm.enterAreaButtonText.text);
        Assert.True(msm.mapModificationsBox.gameObject.activeSelf);
        // Secret map 1's one modifier is the tooltip of image 0, and image 1 is hidden.
        Assert.Equal("Enemies are 40% stronger", Tip(scene, msm.mapModifierImages[0]));
        Assert.False(msm.mapModifierImages[1].gameObject.activeSelf);
    }

    [Fact]
    public void ALockedOrEmptySelectionHidesTheDetails()
    {
        Scene scene = Open();
        MapSelectionManager msm = Msm(scene);
        Assert.True(msm.mapDetailsContainer.gameObject.activeSelf);
        // Overworld 4 is locked, so ShowMapDetails hides the container and the name line drops out
        // of the Show output. Overworld 40, beyond the 15 worlds, hides it too.
        msm.selectedMap = scene.GM.player.maps.GetMap(MapType.overworld, 4);
        scene.Click("MapSelectionManager.ShowMapDetails");
        Assert.False(msm.mapDetailsContainer.gameObject.activeSelf);
        Assert.DoesNotContain(scene.Show("MapSelectionManager"), line => line.StartsWith("mapNameText:"));
        msm.selectedMap = scene.GM.player.maps.GetMap(MapType.overworld, 40);
        scene.Click("MapSelectionManager.ShowMapDetails");
        Assert.False(msm.mapDetailsContainer.gameObject.activeSelf);
    }

    [Fact]
    public void TheEnterButtonIsBlockedWithItsReason()
    {
        Scene scene = Open();
        MapSelectionManager msm = Msm(scene);
        // No hero adventures yet, so the button is off, with the reason as its tip.
        Assert.False(msm.enterAreaButton.interactable);
        Assert.StartsWith("You have to have at least 1 hero", Tip(scene, msm.cantEnterMapTipImage));

        Adventurers(scene, 1);
        // With one adventurer, a redraw enables the button and hides the tip image.
        scene.Click("MapSelectionManager.ShowMapDetails");
        Assert.True(msm.enterAreaButton.interactable);
        Assert.False(msm.cantEnterMapTipImage.gameObject.activeSelf);

        scene.Click("player.maps.GetMap(dungeon, 1).Unlock");
        // StartCooldown blocks the dungeon for an hour. Cutting cooldown to 1 and running 1.1
        // seconds lets it run out, and the button comes back.
        scene.Click("player.maps.GetMap(dungeon, 1).ConvertToDungeon().StartCooldown");
        scene.Click("MapSelectionManager.mapNode.SelectMap", "2");
        Assert.False(msm.enterAreaButton.interactable);
        Assert.StartsWith("You cannot enter this dungeon again", Tip(scene, msm.cantEnterMapTipImage));
        Assert.Equal("Dungeon available in\n1h 0m", Tip(scene, msm.dungeonCoolDownImage));
        scene.GM.player.maps.GetMap(MapType.dungeon, 1).ConvertToDungeon().cooldown = 1;
        scene.Run(1.1);
        scene.Click("MapSelectionManager.ShowMapDetails");
        Assert.True(msm.enterAreaButton.interactable);

        // One completion marks the tunnel as cleared and blocks clearing it again.
        scene.GM.player.maps.GetMap(MapType.tunnel, 1).metrics.GetMetric(MetricType.completions).value = 1;
        scene.Click("MapSelectionManager.SwitchToTunnels");
        Assert.Equal("Barfy Burrow", msm.mapNameText.text);
        Assert.True(msm.clearedText.gameObject.activeSelf);
        Assert.StartsWith("You can only clear each tunnel once", Tip(scene, msm.cantEnterMapTipImage));

        scene.Click("player.maps.GetMap(overworld, 7).Unlock");
        scene.Click("player.maps.GetMap(secret, 7).Unlock");
        // Five adventurers are more than the four the secret map allows.
        Adventurers(scene, 5);
        msm.selectedMap = scene.GM.player.maps.GetMap(MapType.secret, 7);
        scene.Click("MapSelectionManager.ShowMapDetails");
        Assert.StartsWith("You have more than 4 heroes", Tip(scene, msm.cantEnterMapTipImage));

        // Setting curMap directly is enough for the screen to count the party as already in a map.
        scene.GM.adventureMgr.curMap = scene.GM.player.maps.GetMap(MapType.overworld, 1);
        scene.Click("MapSelectionManager.ShowMapDetails");
        Assert.StartsWith("You're currently already in a map!", Tip(scene, msm.cantEnterMapTipImage));
    }

    [Fact]
    public void AnInfinityPortalShowsItsBattlesAndItsCooldownBlocksIt()
    {
        Scene scene = Open();
        MapSelectionManager msm = Msm(scene);
        Adventurers(scene, 1);
        scene.Click("player.Unlock", "infinityPortals");
        scene.Click("player.maps.GetMap(infinity, 1).Unlock");
        // highestWaveCompleted 20 covers the thresholds at 10 and 20. Image 1 shows complete and
        // image 2 incomplete, and image 5, past the level-1 portal's five thresholds, is hidden.
        scene.GM.player.maps.GetMap(MapType.infinity, 1).highestWaveCompleted = 20;
        scene.Click("MapSelectionManager.SwitchToInfinityPortals");
        Assert.Equal("Cooldown: 4h 0m", msm.infinityCooldownText.text);
        Assert.Equal("Highest Battle Completed: 20", msm.InfinityHighestWaveText.text);
        // The first threshold reads battle 10 with 1,000 Ooze. The map rewards box is hidden for
        // portals.
        Assert.Equal("Battle 10: 1,000 Ooze", msm.unlockThresholdText[0].text);
        Assert.Equal(msm.complete, msm.unlockThresholdImage[1].sprite);
        Assert.Equal(msm.incomplete, msm.unlockThresholdImage[2].sprite);
        Assert.False(msm.unlockThresholdImage[5].gameObject.activeSelf);
        Assert.False(msm.mapRewardsInfoBox.gameObject.activeSelf);
        Assert.True(msm.enterAreaButton.interactable);

        // Starting the portal's cooldown blocks entry with its own tip.
        scene.Click("player.maps.GetMap(infinity, 1).ConvertToInfinityPortal().StartCooldown");
        scene.Click("MapSelectionManager.ShowMapDetails");
        Assert.StartsWith("You cannot enter this infinity portal again", Tip(scene, msm.cantEnterMapTipImage));
    }

    [Fact]
    public void TheInfoPanelsShowMilestonesStatisticsAndDrops()
    {
        Scene scene = Open();
        MapSelectionManager msm = Msm(scene);
        Assert.Equal(msm.mapExplorePanel, msm.currentInfoPanel);
        // The explore panel shows first. rows[0] holds a milestone's explore amount and rows[1]
        // its effect text.
        Assert.Equal("Map Completions: 0\nExplore Acquired: 0", msm.completionsText.text);
        TMPro.TMP_Text[] rows = msm.mapMilestoneBox.GetComponentsInChildren<TMPro.TMP_Text>();
        Assert.Equal("1", rows[0].text);
        Assert.Equal("Unlocks this world's dungeon", rows[1].text);

        scene.GM.player.maps.GetMap(MapType.overworld, 1).explore = 5;
        scene.Click("MapSelectionManager.SwapAddlInfoPanel", "MapSelectionManager.mapExplorePanel");
        // At explore 5, rows[2] turns green because its milestone is reached. rows[4] stays grey
        // because its milestone is not.
        Assert.Equal(new Color(0.03f, 0.98f, 0.2f), rows[2].color);
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f), rows[4].color);

        scene.Click("MapSelectionManager.SwapAddlInfoPanel", "MapSelectionManager.mapStatsPanel");
        Assert.Equal(0f, msm.mapExplorePanel.alpha);
        // With no runs, both duration lines read Never Attempted and the total reads 0s. The
        // button of the panel being shown is disabled.
        Assert.StartsWith("Never Attempted\nNever Attempted\n0s", msm.mapStatisticsText.text);
        Assert.False(msm.statsPanelBtn.interactable);

        scene.Click("MapSelectionManager.SwapAddlInfoPanel", "MapSelectionManager.mapDropsPanel");
        Assert.Equal(1f, msm.mapDropsPanel.alpha);
        Assert.False(msm.dropsPanelBtn.interactable);
    }

    [Fact]
    public void ThePortalRoomShowsKnowledgeWorkersAndNodes()
    {
        Scene scene = Scene.Load();
        PortalMaster portal = scene.Get<PortalMaster>();
        scene.Click("GameManager.ChangeTabs", "portalRoomGroup");
        // The portal room switches the music to the portals track. The workers box stays hidden
        // until workers are unlocked.
        Assert.Equal(AudioTrack.portals, BGMcontroller.Instance.currentTrack);
        Assert.False(portal.workerBox.gameObject.activeSelf);
        Assert.Equal("0", portal.portalKnowledgeAmt.text);
        Assert.NotEqual("", portal.portalChat.text);
        PortalUpgNode[] nodes = portal.upgNodeContainer.GetComponentsInChildren<PortalUpgNode>();
        Assert.Equal("Cartography", nodes[0].nameText.text);
        // The first node, Cartography, is at 0 / 20 and cannot be bought with 0 knowledge.
        Assert.Equal("0 / 20", nodes[0].levelText.text);
        Assert.False(nodes[0].upgButton.interactable);

        scene.Click("player.Unlock", "workers");
        scene.Click("PortalMaster.ActivateTab");
        Assert.True(portal.workerBox.gameObject.activeSelf);
        scene.Click("PortalMaster.AdjustWorkers", "1");
        // The worker count shows assignedWorkers in n0 format.
        Assert.Equal(scene.GM.player.GetFeature(Feature.portalMaster).assignedWorkers.ToString("n0"), portal.workerAmount.text);
    }

    [Fact]
    public void KnowledgeGainedOverTimeUnlocksTheNextWorlds()
    {
        Scene scene = Scene.Load();
        PortalMaster portal = scene.Get<PortalMaster>();
        scene.Click("GameManager.ChangeTabs", "portalRoomGroup");
        scene.Click("player.GainResource", "portalKnowledge", "12");
        // The knowledge arrives at once, but the worlds it opens are checked on a timer. The check
        // has not run by 59 seconds and has run by 61.
        scene.Run(59);
        Assert.False(scene.GM.player.maps.GetMap(MapType.overworld, 2).unlocked);
        scene.Run(2);
        // Past 1 and 10 all-time knowledge, worlds 2 and 3 open; world 4 needs 35.
        Assert.True(scene.GM.player.maps.GetMap(MapType.overworld, 3).unlocked);
        Assert.False(scene.GM.player.maps.GetMap(MapType.overworld, 4).unlocked);
        Assert.Equal("New World Discovered!", scene.GM.popUpBoxTitle.text);
        Assert.Equal("2 / 25", portal.sliderText.text);
        // With worlds 2 and 3 open, the next requirement is 35.
        Assert.Equal(35, portal.nextMapReq);
        Assert.Equal("12", portal.portalKnowledgeAmt.text);

        PortalUpgNode node = portal.upgNodeContainer.GetComponentsInChildren<PortalUpgNode>()[0];
        Assert.True(node.upgButton.interactable);
        // The upgrade spends 5 knowledge (12 to 7), reaches level 1 of 20 and sets the
        // portalKnowledge global modifier to 1.05.
        node.Upgrade();
        Assert.Equal("7", portal.portalKnowledgeAmt.text);
        Assert.Equal("1 / 20", node.levelText.text);
        Assert.Equal(1.05, scene.GM.GetGlobalModValue(GlobalModTypes.portalKnowledge), 6);

        foreach (Map world in scene.GM.player.maps.overworlds)
            world.unlocked = true;
        // With every world open, no next world remains and the slider reads N/A.
        scene.Click("PortalMaster.UpdateKnowledge");
        Assert.Equal("N/A", portal.sliderText.text);
    }

    [Fact]
    public void EachWorldHasItsKnowledgeThreshold()
    {
        Scene scene = Scene.Load();
        PortalMaster portal = scene.Get<PortalMaster>();
        // req[i] is the knowledge needed for world i + 3. Each pass opens worlds 2 to level − 1,
        // so the next world to unlock is the level itself; for level 3 the requirement is req[0],
        // 10.
        double[] req = { 10, 35, 100, 300, 700, 2000, 5000, 10000, 25000, 50000, 100000, 200000, 500000 };
        for (int level = 3; level <= 15; level++)
        {
            for (int w = 2; w < level; w++)
                scene.GM.player.maps.GetMap(MapType.overworld, w).unlocked = true;
            scene.Click("PortalMaster.UpdateKnowledge");
            Assert.Equal(level, portal.FindNextWorldToUnlock().mapLevel);
            Assert.Equal(req[level - 3], portal.nextMapReq);
        }
    }
}
