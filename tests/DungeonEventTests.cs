/*
 * Plays dungeon events inside a map run and checks what each chosen consequence does to resources,
 * items, the run's cells and floors, the heroes and the event timer. Take restarts an event of the
 * given type until one of its offered choices matches, forces the outcome through that choice's
 * success and fail chances, and clicks it. Held reads the amount of one resource. Each test starts
 * in dungeon 1 through Adventure.InMap, and the numbers asserted follow from that map's rewards,
 * its floor size and the choice's auxValue.
 */
using System;
using System.Linq;
using Xunit;

// What a dungeon event's choice gives, costs and changes in the run.
public class DungeonEventTests
{
    /// <summary>
    /// Offers the event until one of its choices matches, and takes that choice with its outcome
    /// forced (0 success, 1 neutral, 2 failure).
    /// </summary>
    static DungeonChoice Take(Scene scene, DungeonEventType type, Predicate<DungeonChoice> match, int outcome)
    {
        AdventureMgr adv = scene.GM.adventureMgr;
        DungeonChoice choice;
        do
        {
            // Each start offers a new set of choices, so the loop repeats until one of them
            // matches.
            scene.Click("AdventureMgr.StartDungeonEvent", type.ToString());
            choice = adv.activeEvent.choices.Find(match);
        } while (choice == null);
        // Success 2 with fail 0 forces success, fail 2 with success 0 forces failure, and both at
        // 0 leave the neutral outcome.
        choice.successChance = outcome == 0 ? 2 : 0;
        choice.failChance = outcome == 2 ? 2 : 0;
        // The choice is clicked by its index in the event's list, which is looked up on the same
        // active event it was found in.
        scene.Click("AdventureMgr.ChooseOption", adv.activeEvent.choices.IndexOf(choice).ToString());
        return choice;
    }

    static double Held(Scene scene, ResourceType type)
    {
        return scene.GM.player.GetResource(type).amount;
    }

    [Fact]
    public void AChestsTreasuresGiveTheMapsRewardsByTheirSizeAndALairAMaterial()
    {
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        // Wood is read before the chest because the test checks the change, not the amount held.
        double wood = Held(scene, ResourceType.wood);
        // Dungeon 1 pays 100 mullets, 50 ooze and 25 oak logs: a treasure gives aux percent of each.
        DungeonChoice big = Take(scene, DungeonEventType.cursedChest, c => c.posConsequence.Contains(Consequences.bigTreasure), 0);
        Assert.Equal(big.auxValue, Held(scene, ResourceType.mullets), 4);
        Assert.Equal(big.auxValue / 4, Held(scene, ResourceType.wood) - wood, 4);
        Assert.Contains("\n+" + (big.auxValue / 2).Display_KMBT() + " Ooze", scene.GM.adventureMgr.exploreMessageText.text);
        // The ooze share is checked in the message and in the map's resourceRewards, where it is
        // auxValue / 2.
        Assert.Equal(big.auxValue / 2, scene.GM.adventureMgr.curMap.resourceRewards.Find(r => r.type == ResourceType.ooze).amount, 4);

        // A lair's getItem gives exactly one material, one Barfy Goo with id 10101.
        Take(scene, DungeonEventType.lair, c => c.posConsequence.Contains(Consequences.getItem), 0);
        Item goo = scene.GM.player.inv.materials.Single();
        Assert.Equal((10101, 1), (goo.id, goo.quantity));
        Assert.EndsWith("\n+1 Barfy Goo", scene.GM.adventureMgr.exploreMessageText.text);
    }

    [Fact]
    public void TheBridgesTollIsPaidInFullCheaperOrNotAtAll()
    {
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        scene.Click("player.GainResource", "mullets", "40");
        Predicate<DungeonChoice> pay = c => c.neutralConsequence.Contains(Consequences.payToll);
        // The toll is a quarter of the 100 mullets the dungeon pays.
        Take(scene, DungeonEventType.bridgeCrossing, pay, 1);
        // The neutral outcome pays the full 25: 40 - 25 = 15.
        Assert.Equal(15, Held(scene, ResourceType.mullets));
        Assert.EndsWith("\n-25 Golden Mullets", scene.GM.adventureMgr.exploreMessageText.text);
        Take(scene, DungeonEventType.bridgeCrossing, pay, 0);
        // Success pays a cheaper toll, 12.5 here or half of 25, leaving 2.5.
        Assert.Equal(2.5, Held(scene, ResourceType.mullets));
        // A choice whose only success consequence is voidCost changes nothing held, ends the event
        // and starts no fight.
        Take(scene, DungeonEventType.bridgeCrossing, c => c.posConsequence.SequenceEqual(new[] { Consequences.voidCost }), 0);
        Assert.Equal(2.5, Held(scene, ResourceType.mullets));
        Assert.Null(scene.GM.adventureMgr.activeEvent);
        Assert.False(scene.GM.combat.inCombat);
        // A toll takes no more than is held.
        Take(scene, DungeonEventType.bridgeCrossing, pay, 1);
        Assert.Equal(0, Held(scene, ResourceType.mullets));
        // The message names the 2.5 actually taken, not the 25 that was owed.
        Assert.EndsWith("\n-2.5 Golden Mullets", scene.GM.adventureMgr.exploreMessageText.text);
    }

    [Fact]
    public void TheOrbAndAShortcutMoveTheRunAndAKeptRetreatComesBack()
    {
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        AdventureMgr adv = scene.GM.adventureMgr;
        // Two rings of cells around the party: 24 of them.
        Take(scene, DungeonEventType.orb, c => c.posConsequence.Contains(Consequences.revealMap) && c.auxValue == 2, 0);
        // Only the first floor's count rises, and the second floor stays at 0.
        Assert.Equal(new[] { 24, 0 }, adv.curRun.cellsExplored);
        Assert.StartsWith("Floor 1 of 2 | Explored: 24", adv.exploreText.text);
        // Half of the 25 cells left on the floor.
        Take(scene, DungeonEventType.secretPassage, c => c.posConsequence.Contains(Consequences.shortcut), 0);
        // Half of 25 is taken as 12, so 24 + 12 = 37 cells of the 49-cell floor.
        Assert.Equal(new[] { 37, 0 }, adv.curRun.cellsExplored);

        // A neutral retreat ends the event without combat but keeps the event for later.
        Take(scene, DungeonEventType.bridgeCrossing, c => c.neutralConsequence.Contains(Consequences.retreat), 1);
        Assert.Null(adv.activeEvent);
        Assert.False(scene.GM.combat.inCombat);
        // Setting the timer almost to zero lets the short run start the next event.
        adv.timeToNextEvent = 0.01f;
        scene.Run(0.1);
        Assert.Equal(DungeonEventType.bridgeCrossing, adv.activeEvent.dungeonEventType);
        // The kept bridge crossing comes back as the next event and is removed from eventsKept.
        Assert.Empty(adv.curRun.eventsKept);
    }

    [Fact]
    public void AdvancingGoesUpAFloorButNotPastTheLast()
    {
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        MapRun run = scene.GM.adventureMgr.curRun;
        Predicate<DungeonChoice> sneak = c => c.posConsequence.Contains(Consequences.advance);
        Take(scene, DungeonEventType.distractedEnemies, sneak, 0);
        // Advancing on the first floor fills its 49 cells and moves run.floor to 1.
        Assert.Equal((1, 49), (run.floor, run.cellsExplored[0]));
        // Sneaking past leaves the event standing.
        Assert.Equal(new[] { DungeonEventType.distractedEnemies }, run.eventsKept);
        Take(scene, DungeonEventType.cursedChest, sneak, 0);
        // A second advance leaves the counts unchanged, with the second floor still at 0.
        Assert.Equal(new[] { 49, 0 }, run.cellsExplored);
    }

    [Fact]
    public void VoidsCancelTheFindsAndTheCostTheyName()
    {
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        scene.Click("player.GainResource", "mullets", "10");
        scene.Click("AdventureMgr.StartDungeonEvent", "lair");
        DungeonChoice choice = scene.GM.adventureMgr.activeEvent.choices[0];
        // Each find is paired with its void: voidItem cancels getItem, voidResource cancels
        // bigTreasure and getResource, and voidCost cancels payToll.
        choice.posConsequence = new System.Collections.Generic.List<Consequences>
        {
            Consequences.getItem, Consequences.voidItem, Consequences.bigTreasure, Consequences.getResource, Consequences.voidResource, Consequences.payToll, Consequences.voidCost,
        };
        choice.successChance = 2;
        scene.Click("AdventureMgr.ChooseOption", "0");
        Assert.Empty(scene.GM.player.inv.materials);
        Assert.Equal(10, Held(scene, ResourceType.mullets));
        // No material is gained, mullets stay at 10, and no resource other than wood and mullets
        // is above 0.
        Assert.DoesNotContain(scene.GM.player.resources, r => r.amount > 0 && r.type != ResourceType.wood && r.type != ResourceType.mullets);
    }

    [Fact]
    public void AVendorSellsEquipmentAndARefusalGivesATicketWhileATraderGivesAResource()
    {
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        scene.Click("player.GainResource", "mullets", "100");
        DungeonChoice buy = Take(scene, DungeonEventType.equipmentVendor, c => c.posConsequence.SequenceEqual(new[] { Consequences.payCheaperToll, Consequences.getItem }), 0);
        // The buy pays 25 mullets per auxValue as a cheaper toll, and the item it gives is one of
        // the map's equipment drops.
        Assert.Equal(100 - 25 * buy.auxValue, Held(scene, ResourceType.mullets), 4);
        Assert.Contains(scene.GM.player.inv.equipment.Single().id, scene.GM.adventureMgr.curMap.GetData().equipDrops.drops.Select(d => d.itemID));

        // Refusing the vendor gives one ticket, which is shown at the end of the explore text.
        Take(scene, DungeonEventType.equipmentVendor, c => c.posConsequence.Contains(Consequences.ticket), 0);
        Assert.Equal(1, scene.GM.adventureMgr.curRun.tickets);
        Assert.EndsWith("\nTickets: 1", scene.GM.adventureMgr.exploreText.text);

        double held = scene.GM.player.resources.Sum(r => r.amount);
        Take(scene, DungeonEventType.resourceTrader, c => c.posConsequence.Contains(Consequences.getResource), 0);
        // The trader's resource type varies, so the test compares the total held and expects a
        // +amount entry in the message.
        Assert.True(scene.GM.player.resources.Sum(r => r.amount) > held);
        Assert.Matches("\n\\+[0-9.]+ ", scene.GM.adventureMgr.exploreMessageText.text);
    }

    [Fact]
    public void EventsWeakenTheRunsFightsBoostTheHeroesAndHoldTheNextEventBack()
    {
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        AdventureMgr adv = scene.GM.adventureMgr;
        Take(scene, DungeonEventType.crystal, c => c.posConsequence.Contains(Consequences.weakenEnemies), 0);
        scene.Click("AdventureMgr.StartEvent", "miniboss");
        MapData data = adv.curMap.GetData();
        // Weakening makes the miniboss's max HP 90% of that of an unweakened Enemy(180, data,
        // 1.5).
        Assert.Equal(new Enemy(180, data, 1.5).maxHP * 0.9, scene.GM.combat.enemies.Single().maxHP, 6);
        // The fight is ended by hand so that the next event can start.
        adv.EndEvent();

        Hero bob = scene.GM.player.heroes[0];
        Take(scene, DungeonEventType.orb, c => c.posConsequence.Contains(Consequences.boost), 0);
        Buff boost = bob.buffs.Single();
        // The boost lasts one battle, with a multiplier between 1.05 and 1.15.
        Assert.Equal(1, boost.battlesRemaining);
        Assert.InRange(boost.modAmount, 1.05, 1.15);

        DungeonChoice repel = Take(scene, DungeonEventType.crystal, c => c.posConsequence.Contains(Consequences.repelEnemies) && c.auxValue > 0, 0);
        // A repel with auxValue above 0 shifts the next event's timer up by auxValue above the
        // usual min to max range.
        Assert.InRange(adv.timeToNextEvent, adv.minEventTime + repel.auxValue, adv.maxEventTime + repel.auxValue);
    }

    [Fact]
    public void TheCrystalsSmashHoldsTheNextEventBack()
    {
        Scene scene = Adventure.InMap("player.maps.dungeons[0]");
        AdventureMgr adv = scene.GM.adventureMgr;
        adv.minEventTime = adv.maxEventTime = 20;
        Take(scene, DungeonEventType.crystal, c => c.posConsequence.Contains(Consequences.repelEnemies) && c.auxValue == 0, 0);
        // With min and max both at 20 the timer is exact: the smash with auxValue 0 adds 15,
        // giving 35.
        Assert.Equal(20 + 15, adv.timeToNextEvent, 4);
    }
}
