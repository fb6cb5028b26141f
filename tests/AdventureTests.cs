/*
 * Exercises adventuring through the Scene test harness, which drives the game by clicking UI
 * methods named by path with string arguments, advances time with Run, and reads panels through
 * Show as "field: text" lines. Every test except the map screen one starts from Adventure.InMap,
 * with the first hero adventuring inside an unlocked map. The tests cover the roamer and event
 * timers, entering and fleeing a map, how dungeon choices are generated and resolved, and the
 * wipeout with its ghosts and timer. Adventure.Retreats is the shared predicate for telling
 * whether a choice can send the party into retreat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A scene with the first hero set to adventuring, in a map (unlocked for the test).
/// </summary>
static class Adventure
{
    public static Scene InMap(string map = "player.maps.overworlds[0]")
    {
        Scene scene = Scene.Load();
        // The hero must already be adventuring when EnterMap is clicked; the map screen test shows
        // that entering with no adventuring hero leaves the party outside any map.
        scene.Click("HeroMgr.SetHeroActivity", "player.heroes[0]", "adventure");
        ((Map)scene.Resolve(map)).unlocked = true;
        // The same path string is resolved to unlock the map and then passed to EnterMap, so any
        // path that resolves to a Map can be given.
        scene.Click("AdventureMgr.EnterMap", map);
        return scene;
    }

    /// <summary>
    /// A choice counts as retreating if any of its positive, neutral or negative consequence lists
    /// holds retreat; it is passed as a predicate to Assert.Contains and DoesNotContain.
    /// </summary>
    public static bool Retreats(DungeonChoice c)
    {
        return c.posConsequence.Contains(Consequences.retreat) || c.neutralConsequence.Contains(Consequences.retreat) || c.negConsequence.Contains(Consequences.retreat);
    }
}

public class AdventureTests
{
    [Fact]
    public void ExploringAMapBringsRoamersThenAnEvent()
    {
        Scene scene = Adventure.InMap();
        AdventureMgr adv = scene.GM.adventureMgr;
        Assert.Contains("mapNameText: Turdtorial Area", scene.Show("AdventureMgr.adventureWindow"));
        Assert.Equal(1f, adv.adventureWindow.alpha);
        Assert.True(scene.GM.exploreUI.gameObject.activeSelf);
        Hero bob = scene.GM.player.heroes[0];
        bob.currentHP = 50;
        // The roamer is due after 1 s and the event after 3 s, so the first Run lands between the
        // two.
        adv.timeToNextRoamer = 1;
        adv.timeToNextEvent = 3;
        // 1.1 s passes the roamer's timer but not the event's; the healing then comes to 50 + 2 ×
        // 1.1 = 52.2, which puts Bob's max HP at 100.
        scene.Run(1.1);
        Assert.True(adv.roamer.gameObject.activeSelf);
        // Exploring heals 2% of max HP a second.
        Assert.Equal(52.2, bob.currentHP, 3);
        Assert.Null(adv.activeEvent);
        // The total reaches 3.1 s, past the event timer; the event starts a fight and the roamer
        // is hidden again.
        scene.Run(2);
        Assert.NotNull(adv.activeEvent);
        Assert.True(scene.GM.combat.inCombat);
        Assert.False(adv.roamer.gameObject.activeSelf);
        // Effort follows the run's elapsed time, about 3.1 s by now, while the map's own explore
        // value stays at 0.
        Assert.InRange(adv.curRun.effort, 2.9f, 3.1f);
        Assert.Equal(0, adv.curMap.explore);
    }

    [Fact]
    public void TheMapScreensEnterButtonSetsThePartyOutOnlyWhenItCanBePressed()
    {
        Scene scene = Scene.Load();
        scene.Click("GameManager.ChangeTabs", "mapGroup");
        scene.Click("MapSelectionManager.mapNode.SelectMap", "1");
        // With no hero set to adventure, the enter button does nothing, so the party stays out of
        // the map.
        scene.Click("AdventureMgr.EnterSelectedMap");
        Assert.False(scene.GM.adventureMgr.InMap());
        scene.Click("HeroMgr.SetHeroActivity", "player.heroes[0]", "adventure");
        // The map has to be selected again before the second press.
        scene.Click("MapSelectionManager.mapNode.SelectMap", "1");
        scene.Click("AdventureMgr.EnterSelectedMap");
        Assert.Same(scene.GM.player.maps.overworlds[0], scene.GM.adventureMgr.curMap);
        // Level 1 follows the node "1" that was selected.
        Assert.Equal(1, scene.GM.player.maps.curMapLevel);
        // Fleeing brings back the map selection screen, and the adventure window then shows no
        // lines.
        scene.Click("AdventureMgr.FleeMap");
        Assert.False(scene.GM.adventureMgr.InMap());
        Assert.True(scene.Get<MapSelectionManager>().gameObject.activeSelf);
        Assert.Empty(scene.Show("AdventureMgr.adventureWindow"));
    }

    [Fact]
    public void EachDungeonEventOffersChoicesTestingNewStats()
    {
        Scene scene = Adventure.InMap();
        Hero bob = scene.GM.player.heroes[0];
        // Runs every value of DungeonEventType, so any event type that is added is checked as
        // well.
        foreach (DungeonEventType type in Enum.GetValues(typeof(DungeonEventType)))
        {
            scene.Click("AdventureMgr.StartDungeonEvent", type.ToString());
            DungeonEvent ev = scene.GM.adventureMgr.activeEvent;
            Assert.Same(bob, ev.choosingHero);
            // Each event offers at least three choices, and exactly three distinct stat checks
            // appear among them.
            Assert.Equal(3, ev.choices.Select(c => c.statCheck).Distinct().Count());
            Assert.All(ev.choices, c => Assert.All(c.affectedHeroes, h => Assert.Same(bob, h)));
            List<string> shown = scene.Show("AdventureMgr.eventPanel");
            // The line rendered for the third choice names that choice's stat check in its text.
            Assert.Contains(shown, l => l.StartsWith("choiceTexts2: ") && l.Contains(DisplayConversions.StatDisplayText(ev.choices[2].statCheck) + " check: "));
        }
    }

    [Fact]
    public void ChoiceTextsNameTheChoosingHero()
    {
        Scene scene = Adventure.InMap();
        Hero bob = scene.GM.player.heroes[0];
        DungeonEvent ev = new DungeonEvent(EventType.random, 1);
        HashSet<string> texts = new HashSet<string>();
        // 300 rounds of random draws over the two types, gathered into a set, make it likely that
        // every text variant shows up at least once.
        for (int i = 0; i < 300; i++)
        {
            foreach (DungeonEventType type in new[] { DungeonEventType.normalEnemies, DungeonEventType.orb })
            {
                DungeonChoice c = ev.GetDungeonChoice(type, new List<DungeonChoice>(), scene.GM, bob, false);
                texts.UnionWith(c.neutralResultDesc.Concat(c.failResultDesc));
            }
        }
        // The choosing hero's name replaces the hero placeholder inside the result texts.
        Assert.Contains("Maybe Bob isn't smart enough, but their strategy didn't hurt you either.  Let's fight!", texts);
        Assert.Contains("Bob found a brick and heaved it at the enemies.  But Bob never played sports and clubbed a hero with that brick on accident!", texts);
        Assert.Contains(texts, t => t.StartsWith("Apparently Bob didn't know"));
    }

    [Fact]
    public void AutomatedEventsLeaveOutRetreatsAndChooseAtOnce()
    {
        Scene scene = Adventure.InMap();
        Hero bob = scene.GM.player.heroes[0];
        DungeonEvent ev = new DungeonEvent(EventType.random, 1);
        foreach (DungeonEventType type in new[] { DungeonEventType.bridgeCrossing, DungeonEventType.investigateNoise, DungeonEventType.normalEnemies, DungeonEventType.trap })
        {
            List<DungeonChoice> manual = new List<DungeonChoice>(), automated = new List<DungeonChoice>();
            // 100 draws per type: manual draws (last argument false) must include a retreat at
            // least once, and automated ones (true) must include none.
            for (int i = 0; i < 100; i++)
            {
                manual.Add(ev.GetDungeonChoice(type, new List<DungeonChoice>(), scene.GM, bob, false));
                automated.Add(ev.GetDungeonChoice(type, new List<DungeonChoice>(), scene.GM, bob, true));
            }
            Assert.Contains(manual, Adventure.Retreats);
            Assert.DoesNotContain(automated, Adventure.Retreats);
        }

        // With the skip toggle on, an event is settled without showing its panel.
        scene.Click("AdventureMgr.skipEventsToggle.ToggleSetting");
        for (int i = 0; i < 20; i++)
        {
            scene.Click("AdventureMgr.StartDungeonEvent", "trap");
            // No choice text may offer to go around the trap.
            Assert.DoesNotContain(scene.GM.adventureMgr.choiceTexts, t => t.text.Contains("go the other way") || t.text.Contains("Avoid this trap"));
            DungeonEvent taken = scene.GM.adventureMgr.activeEvent;
            // Either the event has already finished, or it has a chosen option set.
            Assert.True(taken == null || taken.chosen != null);
            Assert.Empty(scene.Show("AdventureMgr.eventPanel"));
        }
    }

    [Fact]
    public void TradersAndBossesOpenWithTheirFixedChoiceThenShuffle()
    {
        Scene scene = Adventure.InMap();
        Hero bob = scene.GM.player.heroes[0];
        DungeonEvent ev = new DungeonEvent(EventType.random, 1);
        foreach (DungeonEventType type in new[] { DungeonEventType.equipmentVendor, DungeonEventType.finalBoss, DungeonEventType.miniBoss, DungeonEventType.resourceTrader })
        {
            DungeonChoice first = ev.GetDungeonChoice(type, new List<DungeonChoice>(), scene.GM, bob, false);
            HashSet<string> seconds = new HashSet<string>();
            for (int i = 0; i < 50; i++)
            {
                // With no earlier choices, these types always open with the same description,
                // checked over 50 draws.
                Assert.Equal(first.choiceDesc, ev.GetDungeonChoice(type, new List<DungeonChoice>(), scene.GM, bob, false).choiceDesc);
                // Given the first choice, the second never repeats its stat check, and across
                // draws it varies, so more than one description has to come up.
                DungeonChoice second = ev.GetDungeonChoice(type, new List<DungeonChoice> { first }, scene.GM, bob, false);
                Assert.NotEqual(first.statCheck, second.statCheck);
                seconds.Add(second.choiceDesc[0]);
            }
            Assert.True(seconds.Count > 1);
        }
    }

    [Fact]
    public void OnlyTheFirstTwoEarlierChoicesAreKeptFromRepeating()
    {
        Scene scene = Adventure.InMap();
        DungeonEvent ev = new DungeonEvent(EventType.random, 1);
        // The third earlier entry holds spirit; if it were excluded too, spirit could not be
        // drawn.
        List<DungeonChoice> earlier = new List<DungeonChoice>
        {
            new DungeonChoice { statCheck = Stats.strength }, new DungeonChoice { statCheck = Stats.perception }, new DungeonChoice { statCheck = Stats.spirit },
        };
        // Spirit in each of 20 draws shows that only strength and perception are ruled out.
        for (int i = 0; i < 20; i++)
            Assert.Equal(Stats.spirit, ev.GetDungeonChoice(DungeonEventType.secretPassage, earlier, scene.GM, scene.GM.player.heroes[0], false).statCheck);
    }

    [Fact]
    public void AFightingChoiceStartsItsFightAndAPeacefulOneEndsTheEvent()
    {
        Scene scene = Adventure.InMap();
        AdventureMgr adv = scene.GM.adventureMgr;
        Hero bob = scene.GM.player.heroes[0];
        scene.Click("AdventureMgr.StartDungeonEvent", "campsite");
        // The choice picked is the one whose only positive consequence is rest and whose auxValue
        // is 120.
        DungeonChoice rest = adv.activeEvent.choices.Find(c => c.posConsequence.SequenceEqual(new[] { Consequences.rest }) && c.auxValue == 120);
        bob.currentHP = 10;
        // A success chance of 1 makes the outcome certain, so the result can be checked.
        rest.successChance = 1;
        scene.Click("AdventureMgr.ChooseOption", adv.activeEvent.choices.IndexOf(rest).ToString());
        // The rest brings Bob from 10 back to his max of 100, and the event closes.
        Assert.Equal(100, bob.currentHP);
        Assert.Null(adv.activeEvent);
        // The label prefix is cut off the message box's first line, and what remains must be one
        // of the choice's success texts.
        Assert.Contains(scene.Show("AdventureMgr.exploreMessageBox")[0].Substring("exploreMessageText: ".Length), rest.successResultDesc);

        scene.Click("AdventureMgr.StartDungeonEvent", "lair");
        DungeonChoice fight = adv.activeEvent.choices.Find(c => c.negConsequence.Contains(Consequences.miniboss));
        // Success 0 and fail 1 force the negative outcome, which holds the miniboss fight.
        fight.successChance = 0;
        fight.failChance = 1;
        scene.Click("AdventureMgr.ChooseOption", adv.activeEvent.choices.IndexOf(fight).ToString());
        Assert.Equal(EventType.miniboss, adv.activeEvent.eventType);
        Assert.True(scene.GM.combat.inCombat);
        Assert.Single(scene.GM.combat.enemies);
        // The ambush delays Bob's first action to the base action time multiplied by (1 +
        // ambushTime), and it also leaves status effects on him.
        Assert.Equal(scene.GM.combat.heroActionTime * (1 + fight.ambushTime), bob.actionTimeLeft, 4);
        Assert.NotEmpty(bob.statusEffects);
        Assert.Empty(scene.Show("AdventureMgr.eventPanel"));
    }

    [Fact]
    public void GhostsDriftAndFadeAway()
    {
        Scene scene = Adventure.InMap();
        scene.Click("AdventureMgr.Wipeout");
        // Wiping out shows the panel with a 60 s countdown.
        Assert.Contains("wipeoutTimerText: Your party has been wiped out!\nBack in 60s", scene.Show("AdventureMgr.wipeoutPanel"));
        // A short run lets the first ghost spawn, so its starting position can be recorded.
        scene.Run(0.02);
        GhostNinja ghost = scene.GM.adventureMgr.ghostBox.GetComponentsInChildren<GhostNinja>()[0];
        Vector3 start = ghost.transform.localPosition;
        Image image = ghost.GetComponent<Image>();
        scene.Run(0.5);
        // It steps every third frame (0.06 s): by its velocity, and a step's share of its fade.
        float steps = (ghost.transform.localPosition.y - start.y) / ghost.y_vel;
        // Trace: 0.5 s at 0.02 s a frame is 25 frames, which makes 8 whole steps of three frames
        // each.
        Assert.Equal(8, steps, 3);
        Assert.Equal(start.x + 8 * ghost.x_vel, ghost.transform.localPosition.x, 2);
        // After eight steps the alpha has dropped from 1 by 8 × 0.06 / timeToFade.
        Assert.Equal(1 - 8 * 0.06f / ghost.timeToFade, image.color.a, 4);
        scene.Run(ghost.timeToFade);
        // A destroyed Unity object evaluates as false, so this checks that the ghost is gone once
        // its fade time has passed.
        Assert.False(ghost);
    }

    [Fact]
    public void ClickingGhostsMovesTheTimerAndAtZeroTheAdventureRestarts()
    {
        Scene scene = Adventure.InMap();
        Hero bob = scene.GM.player.heroes[0];
        // 1000 pure damage kills Bob, and the following run triggers the wipeout.
        bob.TakeDamage(1000, DamageType.pure, DamageSource.attack, scene.GM);
        scene.Run(0.5);
        Assert.True(scene.GM.adventureMgr.wipedOut);
        GhostNinja ghost = scene.GM.adventureMgr.ghostBox.GetComponentsInChildren<GhostNinja>()[0];
        float timer = scene.GM.player.wipeoutTimer;
        // An "add" ghost adds 5 s to the wipeout timer when clicked and disappears.
        ghost.mode = "add";
        scene.Click("GhostNinja.ClickMe");
        Assert.Equal(timer + 5, scene.GM.player.wipeoutTimer);
        Assert.False(ghost);

        // With the timer set to 15, the test relies on one "subtract" click taking it to zero.
        scene.GM.player.wipeoutTimer = 15;
        GhostNinja angel = scene.GM.adventureMgr.ghostBox.GetComponentsInChildren<GhostNinja>()[0];
        angel.mode = "subtract";
        scene.Click("GhostNinja.ClickMe");
        // At zero the wipeout ends: the panel closes, Bob is revived at full HP, and the ghosts
        // are cleared.
        Assert.False(scene.GM.adventureMgr.wipedOut);
        Assert.Empty(scene.Show("AdventureMgr.wipeoutPanel"));
        Assert.True(bob.IsAlive());
        Assert.Equal(bob.maxHP, bob.currentHP);
        Assert.Empty(scene.GM.adventureMgr.ghostBox.GetComponentsInChildren<GhostNinja>());
    }

    [Fact]
    public void AWipeoutEndsOnItsOwnAfterItsTime()
    {
        Scene scene = Adventure.InMap();
        scene.Click("AdventureMgr.Wipeout");
        // At speed 2 the 60 s countdown runs out after 30 s of real time, so it is still running
        // at 29.9 s and finished by 30.1 s.
        scene.GM.gameSpeed = 2;
        scene.Run(29.9);
        Assert.True(scene.GM.adventureMgr.wipedOut);
        scene.Run(0.2);
        Assert.False(scene.GM.adventureMgr.wipedOut);
        Assert.Empty(scene.Show("AdventureMgr.wipeoutPanel"));
        // Once the wipeout ends, the adventure window is shown again.
        Assert.NotEmpty(scene.Show("AdventureMgr.adventureWindow"));
    }
}
