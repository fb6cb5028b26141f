/*
 * Tests the roamer that appears on an adventure map. StartRoamer picks or sets a type and shows
 * the roamer, which then drifts while visible. ClickRoamer grants the type's reward, writes the
 * explore message, bumps metrics and quests, and hides the roamer. Random picks are checked by
 * drawing many times and collecting the types seen, and which types can come up depends on map
 * level, heroes with rez time and unlocked features.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoamerTests
{
    /// <summary>
    /// Starts a random roamer the given number of times and collects every type picked; the draws
    /// are random, so large counts make rare types likely to appear.
    /// </summary>
    static HashSet<RoamerType> Draw(Roamer roamer, int times)
    {
        HashSet<RoamerType> seen = new HashSet<RoamerType>();
        for (int i = 0; i < times; i++)
        {
            roamer.StartRoamer(RoamerType.random);
            seen.Add(roamer.type);
        }
        return seen;
    }

    [Fact]
    public void StartRoamerPicksByMapLevelAndWhatIsUnlocked()
    {
        Scene scene = Adventure.InMap();
        Roamer roamer = scene.GM.adventureMgr.roamer;
        RoamerType[] always = { RoamerType.HP, RoamerType.treasure, RoamerType.mullets, RoamerType.exploreSpeed, RoamerType.buff, RoamerType.combatRewards };
        // On the default map with nothing else set up, exactly these six types come up.
        Assert.Equal(always.OrderBy(t => t), Draw(roamer, 300).OrderBy(t => t));

        // Giving a hero rez time left lets the rez type be drawn.
        scene.GM.player.heroes[0].rezTimer = 10;
        Assert.Contains(RoamerType.rez, Draw(roamer, 300));

        Scene deep = Adventure.InMap("player.maps.overworlds[9]");
        Roamer deepRoamer = deep.GM.adventureMgr.roamer;
        // On the tenth overworld the equipment type joins the draws and particle stays out; diver
        // comes up only once dungeon diving is unlocked.
        HashSet<RoamerType> level10 = Draw(deepRoamer, 600);
        Assert.Contains(RoamerType.equipment, level10);
        Assert.DoesNotContain(RoamerType.particle, level10);
        Assert.DoesNotContain(RoamerType.diver, level10);
        deep.GM.player.GetFeature(Feature.dungeonDiving).unlocked = true;
        Assert.Contains(RoamerType.diver, Draw(deepRoamer, 600));
    }

    [Fact]
    public void ARoamerMovesInsideItsAreaAndStopRoamerHidesIt()
    {
        Scene scene = Adventure.InMap();
        Roamer roamer = scene.GM.adventureMgr.roamer;
        roamer.StartRoamer(RoamerType.HP);
        Assert.Same(roamer.HP, roamer.roamerImage.sprite);
        Vector3 start = roamer.transform.localPosition;
        scene.Run(0.5);
        Assert.NotEqual(start, roamer.transform.localPosition);
        scene.Run(20);
        // After 20 seconds the position is still within the roaming area, -724 to 718 across and
        // -262 to 262 up, allowing 300 of slack either way.
        Assert.InRange(roamer.transform.localPosition.x, -724 - 300, 718 + 300);
        Assert.InRange(roamer.transform.localPosition.y, -262 - 300, 262 + 300);
        scene.Click("AdventureMgr.roamer.StopRoamer");
        Assert.False(roamer.gameObject.activeSelf);
    }

    [Fact]
    public void ClickRoamerGivesItsRewardWithItsMessage()
    {
        Scene scene = Adventure.InMap();
        Roamer roamer = scene.GM.adventureMgr.roamer;
        roamer.StartRoamer(RoamerType.mullets);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        double mullets = scene.GM.player.GetResource(ResourceType.mullets).amount;
        // At map level 1 the base is 0.75 squared, times 9 to 18.
        Assert.InRange(mullets, 9 * 0.5625, 18 * 0.5625);
        Assert.StartsWith("exploreMessageText: +" + mullets.Display_KMBT() + " - ", scene.Show("AdventureMgr.exploreMessageBox")[0]);
        Assert.Same(roamer.mullet, scene.GM.adventureMgr.exploreMessageIcon.sprite);
        // The mullets are also added to the current map's reward tally, and the click counts
        // toward the roamer metric, the roamer quest and plot step 101.
        Assert.Equal(mullets, scene.GM.adventureMgr.curMap.resourceRewards.Find(r => r.type == ResourceType.mullets).amount);
        Assert.False(roamer.gameObject.activeSelf);
        Assert.True(roamer.clicked);
        Assert.Equal(1, scene.GM.player.metrics.GetMetricValue(MetricType.roamers));
        Assert.Equal(1, scene.GM.player.quester.questProgress.Find(q => q.type == QuestType.clickRoamers).amount);
        Assert.True(scene.GM.player.GetPlotProgress(101).unlocked);

        scene.Click("player.artifactory.UnlockArtifactory");
        Artifact artifact = scene.GM.player.artifactory.artifacts[0];
        // Loading the artifact into a charger gives the charge roamer something to act on, and the
        // click adds 120 to 180 charge.
        scene.GM.player.artifactory.chargers[0].artifactId = artifact.id;
        roamer.StartRoamer(RoamerType.artifactCharge);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        Assert.InRange(artifact.charge, 120, 180);
        Assert.Same(roamer.chargeArtifact, scene.GM.adventureMgr.exploreMessageIcon.sprite);

        // A running dive is sped along by 120 to 180 of its duration.
        DiveInstance dive = new DiveInstance(scene.GM.player.heroes[0], 1, scene.GM);
        scene.GM.player.dungeonDivers.dives.Add(dive);
        roamer.StartRoamer(RoamerType.diver);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        Assert.InRange(dive.durationTotal - dive.durationLeft, 120, 180);
        Assert.StartsWith("exploreMessageText: You sped Bob's dive along a little bit!", scene.Show("AdventureMgr.exploreMessageBox")[0]);
    }

    [Fact]
    public void WithNothingToActOnTheRoamerSaysNope()
    {
        Scene scene = Adventure.InMap();
        Roamer roamer = scene.GM.adventureMgr.roamer;
        Dictionary<RoamerType, string> messages = new Dictionary<RoamerType, string>
        {
            [RoamerType.artifactCharge] = "That would have charged an artifact, but you have none charging!",
            [RoamerType.diver] = "You have no divers to speed along the way!",
            [RoamerType.research] = "A project WAS going to have a burst of progress, but you are not doing any research.",
            [RoamerType.exped] = "No expeditions are current running!",
            [RoamerType.rez] = "With no dead heroes, that roamer was pointless!",
            [RoamerType.slurry] = "You found some glop floating through the air",
        };
        // Each type that has nothing to act on shows the nope icon and its own message instead of
        // giving a reward.
        foreach (var nothing in messages)
        {
            roamer.StartRoamer(nothing.Key);
            scene.Click("AdventureMgr.roamer.ClickRoamer");
            Assert.Same(roamer.nope, scene.GM.adventureMgr.exploreMessageIcon.sprite);
            Assert.StartsWith("exploreMessageText: " + nothing.Value, scene.Show("AdventureMgr.exploreMessageBox")[0]);
        }
    }

    [Fact]
    public void TheAutoClickSettingClicksTheRoamer()
    {
        // In a dungeon no wave's fight comes to stop the roamer.
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        AdventureMgr adv = scene.GM.adventureMgr;
        // Pushing the next roamer and event far off keeps them from replacing this roamer during
        // the runs; with auto-click off, the roamer is still showing after 30 seconds.
        adv.timeToNextRoamer = 1000;
        adv.timeToNextEvent = 1000;
        adv.roamer.StartRoamer(RoamerType.exploreSpeed);
        scene.Run(30);
        Assert.True(adv.roamer.gameObject.activeSelf);
        // With auto-click on, the roamer is clicked within 60 seconds, counted once and hidden.
        scene.GM.player.settings.GetSetting(SettingType.autoClickRoamers).value = true;
        adv.roamer.StartRoamer(RoamerType.exploreSpeed);
        scene.Run(60);
        Assert.True(adv.roamer.clicked);
        Assert.False(adv.roamer.gameObject.activeSelf);
        Assert.Equal(1, scene.GM.player.metrics.GetMetricValue(MetricType.roamers));
    }

    [Fact]
    public void RoamersHealHurtAndCoolThePartyHeroes()
    {
        Scene scene = Adventure.InMap();
        Roamer roamer = scene.GM.adventureMgr.roamer;
        Hero bob = scene.GM.player.heroes[0];
        roamer.StartRoamer(RoamerType.damage);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        // The damage roamer takes 15 from the first hero's 100 HP and names the hero in its
        // message.
        Assert.Equal(85, bob.currentHP, 6);
        Assert.StartsWith("exploreMessageText: Bob: 15 damage. ", scene.Show("AdventureMgr.exploreMessageBox")[0]);

        roamer.StartRoamer(RoamerType.HP);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        // Healing adds at least 5 and stays at or below 100, and the hero's note shows the amount
        // healed.
        Assert.InRange(bob.currentHP, 85 + 5, 100);
        Assert.Contains("heroNoteTexts0: +" + (bob.currentHP - 85).Display_KMBT() + " HP", scene.Show("ExploreUI"));

        bob.equippedSkills[0].cooldownLeft = bob.equippedSkills[0].cooldown = 10;
        roamer.StartRoamer(RoamerType.cooldown);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        // The cooldown roamer cuts the skill's 10 seconds left by between 0.165 (0.05 × 0.33 × 10)
        // and 1.5 seconds.
        Assert.InRange(bob.equippedSkills[0].cooldownLeft, 10 - 1.5f, 10 - 0.05f * 0.33f * 10);
    }

    [Fact]
    public void SummoningRoamersBringHelpersThatFight()
    {
        Scene scene = Adventure.InMap();
        Roamer roamer = scene.GM.adventureMgr.roamer;
        roamer.StartRoamer(RoamerType.turret);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        Assert.Contains("summonTexts0: Turret (Bob): 30s", scene.Show("ExploreUI.summonPanel"));
        scene.Click("AdventureMgr.StartEvent", "enemies");
        List<Enemy> enemies = scene.GM.combat.enemies;
        scene.GM.player.heroes[0].actionTimeLeft = 1000;
        // The hero's action timer is pushed far off, so only the turret deals damage in these 3.01
        // seconds, and the enemies' total HP ends 6 × 0.8 = 4.8 below 30 each.
        scene.Run(3.01);
        // The turret hits for 0.6 of Bob's 10 strength, cut by the enemies' block of 2.5.
        Assert.Equal(enemies.Count * 30 - 6 * 0.8, enemies.Sum(e => e.currentHP), 4);
    }

    [Fact]
    public void MonsterAndEventRoamersStartAnEventInsteadOfAMessage()
    {
        Scene scene = Adventure.InMap();
        Roamer roamer = scene.GM.adventureMgr.roamer;
        roamer.StartRoamer(RoamerType.monster);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        // A monster roamer starts a combat event of strength 1.1 and shows no explore message.
        Assert.Equal(1.1, scene.GM.adventureMgr.activeEvent.strength, 6);
        Assert.True(scene.GM.combat.inCombat);
        Assert.Empty(scene.Show("AdventureMgr.exploreMessageBox"));
    }

    [Fact]
    public void ItemRoamersPutTheirFindsInTheInventory()
    {
        Scene scene = Adventure.InMap("player.maps.overworlds[9]");
        Roamer roamer = scene.GM.adventureMgr.roamer;
        Inventory inv = scene.GM.player.inv;
        MapMetrics metrics = scene.GM.adventureMgr.curMap.metrics;
        roamer.StartRoamer(RoamerType.consumable);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        // One consumable is added, and the map's usables metric counts it.
        Assert.Equal(1, inv.consumables.Single().quantity);
        Assert.Equal(1, metrics.GetMetricValue(MetricType.usablesDropped));

        // No material of levels 8 to 10 exists yet: the highest below them drops.
        roamer.StartRoamer(RoamerType.material);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        Item material = inv.materials.Single();
        Assert.Equal(1, material.GetData().level);
        Assert.Equal(material.quantity, metrics.GetMetricValue(MetricType.matsDropped));
        Assert.Equal(material.GetData().image.name, scene.GM.adventureMgr.exploreMessageIcon.sprite.name);

        roamer.StartRoamer(RoamerType.equipment);
        scene.Click("AdventureMgr.roamer.ClickRoamer");
        Equipment found = inv.equipment.Single();
        // The equipment drops at the map's effective level, is named in the message and is counted
        // in the map's equipment metric.
        Assert.Equal(scene.GM.adventureMgr.curMap.GetEffectiveMapLevel(), found.level);
        Assert.StartsWith("exploreMessageText: You found a " + found.GetData().name + " floating around!", scene.Show("AdventureMgr.exploreMessageBox")[0]);
        Assert.Equal(1, metrics.GetMetricValue(MetricType.equipmentDropped));
    }
}
