/*
 * Runs fights in the first overworld through the Scene harness. InFight starts an enemy event with
 * Bob plus any extra heroes and puts every combatant's turn far off. Act then gives one character
 * its turn and runs the scene briefly, so the damage asserted comes from that one action. Facts
 * cover delayed effects and their on-screen boxes, rewards and wipeouts, skill windups, party
 * buffs, status effects, revival, weapon, shield and bag-item damage. Expected hits are mostly
 * built from the game's own multipliers (defense, block, elemental), so the tests check how those
 * combine rather than fixed numbers.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// A fight in the first overworld, Bob and these heroes against its enemies, nobody's turn
    /// near.
    /// </summary>
    static Scene InFight(params Hero[] more)
    {
        Scene scene = Adventure.InMap();
        // Extra heroes must be on adventure and in the roster before the event starts, or the
        // fight does not draw them in.
        foreach (Hero h in more)
        {
            h.activity = Activities.adventure;
            scene.GM.player.heroes.Add(h);
        }
        scene.Click("AdventureMgr.StartEvent", "enemies");
        // A turn 1000 s away keeps every combatant idle, so only characters handed a turn through
        // Act or a test's own setting act.
        foreach (Hero h in scene.GM.combat.heroes)
            h.actionTimeLeft = 1000;
        foreach (Enemy e in scene.GM.combat.enemies)
            e.actionTimeLeft = 1000;
        return scene;
    }

    /// <summary>
    /// Two enemies of the map with 1000 HP each instead of those the fight drew.
    /// </summary>
    static List<Enemy> TwoEnemies(Scene scene)
    {
        MapData map = scene.GM.adventureMgr.curMap.GetData();
        List<Enemy> two = new List<Enemy> { new Enemy(map.GetRandomEnemyID(), map, 1), new Enemy(map.GetRandomEnemyID(), map, 1) };
        foreach (Enemy e in two)
        {
            // The chained assignment sets current and max HP together, so hits that scale with max
            // HP, such as the rock's 5%, give round numbers.
            e.currentHP = e.maxHP = 1000;
            e.actionTimeLeft = 1000;
        }
        // Replacing the list removes the enemies the fight drew, so only these two can be hit or
        // act.
        scene.GM.combat.enemies = two;
        return two;
    }

    /// <summary>
    /// The piece, rolled, goes into the inventory and on the hero, as the hero details do.
    /// </summary>
    static Equipment Wear(Scene scene, Hero hero, int id)
    {
        Equipment piece = new Equipment(id, Rarity.common);
        // Stats are rolled before equipping, since the wearer's damage and block are read from the
        // equipped piece.
        piece.RollStats(scene.GM);
        scene.GM.inventoryMgr.GainItem(piece);
        // EquipItem is given no hero; setting the selected hero first is how the test picks the
        // wearer.
        scene.GM.heroMgr.selectedHero = hero;
        scene.GM.inventoryMgr.EquipItem(piece);
        return piece;
    }

    /// <summary>
    /// The character's turn comes now and the scene runs on for seconds more.
    /// </summary>
    static void Act(Scene scene, Character c, double seconds = 0.02)
    {
        // A turn 0.01 s off comes due within the default 0.02 s run while everyone else stays at
        // 1000.
        c.actionTimeLeft = 0.01f;
        scene.Run(seconds);
    }

    static DelayedCombatEffect Blast(Scene scene, float delay, int replications)
    {
        // Half of the source hero's strength as damage to adversaries; seven targets cover every
        // enemy in these fights.
        CombatEffect hit = new CombatEffect(CombatEffectType.damage, TargetType.adversary, 0.5) { targets = 7 };
        // Fired by Bob with the given replications: 2 replications give three hits in all.
        return new DelayedCombatEffect(new List<CombatEffect> { hit }, delay, scene.GM.player.heroes[0], null, null, replications, null);
    }

    static double EnemyHP(Scene scene)
    {
        return scene.GM.combat.enemies.Sum(e => e.currentHP);
    }

    static int Boxes(Scene scene)
    {
        // Only boxes still holding an effect are counted; a box that has fired can linger with a
        // null effect until it is removed.
        return scene.GM.combat.delayedEffectBox.GetComponentsInChildren<DelayedEffectBox>().Count(b => b.effect != null);
    }

    [Fact]
    public void ADelayedEffectCountsDownAtGameSpeedAndFiresAtZero()
    {
        Scene scene = InFight();
        double hp = EnemyHP(scene);
        // At game speed 2, 0.4 s of real time takes 0.8 s off the 1.0 s timer, leaving 0.2 s.
        scene.GM.gameSpeed = 2;
        scene.GM.combat.InstantiateDelayedEffect(Blast(scene, 1f, 0));
        Assert.Contains("timerText: 1.0s", scene.Show("Combat.delayedEffectBox"));
        scene.Run(0.4);
        Assert.Contains("timerText: 0.2s", scene.Show("Combat.delayedEffectBox"));
        Assert.Equal(hp, EnemyHP(scene));
        // The next 0.12 s is 0.24 s of game time, past zero, so the effect fires.
        scene.Run(0.12);
        // 0.5 of Bob's 10 strength on every enemy, cut by their block to 4 each.
        Assert.Equal(hp - 4 * scene.GM.combat.enemies.Count, EnemyHP(scene), 4);
        // Right after firing the box holds no effect, but the object itself is only gone after the
        // further 0.6 s.
        Assert.Equal(0, Boxes(scene));
        Assert.Empty(scene.Show("Combat.delayedEffectBox"));
        scene.Run(0.6);
        Assert.Empty(scene.GM.combat.delayedEffectBox.GetComponentsInChildren<DelayedEffectBox>());
    }

    [Fact]
    public void ADelayedEffectRepeatsForItsReplicationsThenByChance()
    {
        Scene scene = InFight();
        foreach (Enemy e in scene.GM.combat.enemies)
            e.currentHP = e.maxHP = 1000;
        double hp = EnemyHP(scene);
        int count = scene.GM.combat.enemies.Count;
        scene.GM.combat.InstantiateDelayedEffect(Blast(scene, 0.5f, 2));
        // After the first 0.5 s the effect has fired once and a box remains with a fresh 0.5 s
        // timer.
        scene.Run(0.52);
        Assert.Equal(1, Boxes(scene));
        Assert.Contains("timerText: 0.5s", scene.Show("Combat.delayedEffectBox"));
        scene.Run(1.2);
        // Three hits of 4 on each enemy, 12 per enemy.
        Assert.Equal(hp - 3 * 4 * count, EnemyHP(scene), 4);
        Assert.Equal(0, Boxes(scene));

        SkillData sure = new SkillData(22);
        // Reflection sets the skill's replication chance to 1, so a repeat always follows once the
        // fixed replications are spent.
        typeof(SkillData).GetField("replicateChance").SetValue(sure, 1f);
        DelayedCombatEffect skill = Blast(scene, 0.5f, 0);
        skill.skillData = sure;
        scene.GM.combat.InstantiateDelayedEffect(skill);
        // After 1.6 s, three delays, a box still holds the effect: the chance-based repeat keeps
        // it going.
        scene.Run(1.6);
        Assert.Equal(1, Boxes(scene));
    }

    [Fact]
    public void ADelayedEffectWaitsWhileCombatIsPausedOrTheRewardsShow()
    {
        Scene scene = InFight();
        double hp = EnemyHP(scene);
        Combat combat = scene.GM.combat;
        combat.InstantiateDelayedEffect(Blast(scene, 0.2f, 0));
        // With combat marked inactive the effect neither fires nor loses its box for a whole
        // second.
        combat.inCombat = false;
        scene.Run(1);
        Assert.Equal(hp, EnemyHP(scene));
        Assert.Equal(1, Boxes(scene));
        combat.inCombat = true;
        // A running rewards timer holds the effect too.
        combat.rewardsTimerLeft = 100;
        scene.Run(1);
        Assert.Equal(hp, EnemyHP(scene));
        combat.rewardsTimerLeft = 0;
        // Once the rewards timer is cleared the held effect lands within 0.02 s.
        scene.Run(0.02);
        Assert.True(EnemyHP(scene) < hp);
    }

    [Fact]
    public void ADelayedEffectBoxClosesWhenTheEventEndsOrItsRewardsShow()
    {
        Scene scene = InFight();
        double hp = EnemyHP(scene);
        scene.GM.combat.InstantiateDelayedEffect(Blast(scene, 0.2f, 0));
        // Flagging the event's reward window removes the box without its damage ever landing.
        scene.GM.adventureMgr.activeEvent.rewardWindowActive = true;
        scene.Run(0.5);
        Assert.Empty(scene.GM.combat.delayedEffectBox.GetComponentsInChildren<DelayedEffectBox>());
        Assert.Equal(hp, EnemyHP(scene));
    }

    [Fact]
    public void AWonFightGivesItsRewardsAndAfterTheWindowExploringGoesOn()
    {
        Scene scene = InFight();
        int count = scene.GM.combat.enemies.Count;
        foreach (Enemy e in scene.GM.combat.enemies)
            e.TakeDamage(1000, DamageType.pure, DamageSource.attack, scene.GM);
        scene.Run(0.02);
        Assert.True(scene.GM.adventureMgr.activeEvent.rewardWindowActive);
        // Each kill gives 5 mullets and 2 ooze and counts once in the map's kill metric.
        Assert.Equal(5 * count, scene.GM.player.GetResource(ResourceType.mullets).amount);
        Assert.Equal(2 * count, scene.GM.player.GetResource(ResourceType.ooze).amount);
        Assert.Equal(count, scene.GM.adventureMgr.curMap.metrics.GetMetricValue(MetricType.kills));
        Assert.StartsWith("exploreMessageText: Victory!  +" + (5 * count), scene.Show("AdventureMgr.exploreMessageBox")[0]);
        // Once the rewards window has run out the event clears and combat ends.
        scene.Run(scene.GM.combat.rewardsWindowTime + 0.02);
        Assert.Null(scene.GM.adventureMgr.activeEvent);
        Assert.False(scene.GM.combat.inCombat);
    }

    [Fact]
    public void APartyThatFallsInAFightIsWipedOut()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        bob.currentHP = 1;
        foreach (Enemy e in scene.GM.combat.enemies)
            e.actionTimeLeft = 0.01f;
        scene.Run(0.04);
        Assert.False(bob.IsAlive());
        Assert.True(scene.GM.adventureMgr.wipedOut);
        Assert.False(scene.GM.combat.inCombat);
        Assert.Contains("wipeoutTimerText: Your party has been wiped out!\nBack in 60s", scene.Show("AdventureMgr.wipeoutPanel"));
    }

    [Fact]
    public void HeroesWindUpTheirReadySkillsThenAttack()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        Skill slash = bob.equippedSkills[0];
        foreach (Enemy e in scene.GM.combat.enemies)
            e.currentHP = e.maxHP = 1000;
        // Bob's turn starts Slash's windup instead of a hit, so no enemy loses HP yet.
        bob.actionTimeLeft = 0.01f;
        scene.Run(0.02);
        // Slash winds up an action time before it goes off.
        Assert.Same(slash, bob.windup);
        Assert.Equal(1000, scene.GM.combat.enemies.Min(e => e.currentHP));
        scene.Run(2.02);
        // Bob the warrior slashes: 1.2 times his 10 strength, cut by the block to 9.6.
        Assert.Equal(1000 - 9.6, scene.GM.combat.enemies.Min(e => e.currentHP), 4);
        Assert.Null(bob.windup);
        // The cooldown left matches what SetCooldown reports for Bob, to one decimal place.
        Assert.Equal(slash.SetCooldown(scene.GM, bob, true), slash.cooldownLeft, 1);
        scene.Run(2.02);
        // While Slash cools down, Bob's next turn is a plain hit: 10 strength cut by the same 0.8
        // to 8.
        Assert.Equal(1000 * scene.GM.combat.enemies.Count - 9.6 - 8, scene.GM.combat.enemies.Sum(e => e.currentHP), 4);
    }

    [Fact]
    public void BuffsForAllHeroesLastTheirBattlesOrTheirTime()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        // The strength buff has no time but one battle; the mullets buff below has 60 s and no
        // battles.
        scene.GM.player.AddBuff(new Buff(GlobalModTypes.strength, 1.5, 0, 1, EffectSource.roamer, UpgradeDisplayType.xMultiplier), true, scene.GM);
        scene.GM.player.AddBuff(new Buff(GlobalModTypes.combatMullets, 2, 60, 0, EffectSource.roamer, UpgradeDisplayType.xMultiplier), true, scene.GM);
        // Bob's 10 strength times 1.5 is 15 while the battle lasts.
        Assert.Equal(15, bob.GetEffectiveStat(Stats.strength, scene.GM), 6);
        int count = scene.GM.combat.enemies.Count;
        foreach (Enemy e in scene.GM.combat.enemies)
            e.TakeDamage(1000, DamageType.pure, DamageSource.attack, scene.GM);
        scene.Run(0.02);
        // The mullets buff doubles 5 per kill to 10.
        Assert.Equal(10 * count, scene.GM.player.GetResource(ResourceType.mullets).amount);
        // The battle is over, so the strength buff has gone and Bob is back to 10.
        Assert.Equal(10, bob.GetEffectiveStat(Stats.strength, scene.GM), 6);
        Assert.Equal(2, scene.GM.GetGlobalModValue(GlobalModTypes.combatMullets));
        scene.Run(60);
        // After its 60 s the mullets buff has gone and the modifier is back to 1.
        Assert.Equal(1, scene.GM.GetGlobalModValue(GlobalModTypes.combatMullets));
    }

    [Fact]
    public void StatusEffectsHurtSlowAndWearOff()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        bob.AddStatus(new StatusEffect(StatusEffects.poison, 3, 1));
        bob.AddStatus(new StatusEffect(StatusEffects.slow, 3, 1));
        bob.AddStatus(new StatusEffect(StatusEffects.slow, 2, 1));
        Assert.Equal(1 / 1.5f, bob.GetActionSpeed(), 5);
        // Three effects on one hero still count as one hero with a bad status.
        Assert.Single(scene.GM.adventureMgr.adventureParty.WhoHasBadStatus());
        scene.Run(1);
        // 1% of max HP a second per stack: 3, then fewer as the stacks wear off (one per 3 s).
        Assert.InRange(bob.currentHP, 100 - 3, 100 - 2.5);
        // The cleanse leaves a single effect.
        bob.CleanseStatus(scene.GM, 10, 1);
        Assert.Single(bob.statusEffects);
        // Fifteen more seconds let every remaining effect wear off.
        scene.Run(15);
        Assert.Empty(bob.statusEffects);
        Assert.Empty(scene.GM.adventureMgr.adventureParty.WhoHasBadStatus());
    }

    [Fact]
    public void AFallenHeroComesBackAfterItsRezTimer()
    {
        Scene scene = Adventure.InMap();
        Hero bob = scene.GM.player.heroes[0];
        Hero ann = new Hero(2, "Ann", 3, 2) { activity = Activities.adventure };
        scene.GM.player.heroes.Add(ann);
        ann.TakeDamage(1000, DamageType.pure, DamageSource.attack, scene.GM);
        // A fallen hero starts with a 30 s revival timer.
        Assert.Equal(30, ann.rezTimer);
        scene.Run(29.9);
        Assert.False(ann.IsAlive());
        // Bob still stands, so one fallen hero does not wipe the party out.
        Assert.False(scene.GM.adventureMgr.wipedOut);
        scene.Run(0.2);
        Assert.True(ann.IsAlive());
        // The hero comes back at full HP.
        Assert.Equal(ann.maxHP, ann.currentHP);
    }

    [Fact]
    public void HeroesWearingWeaponsHitForTheirWeaponsDamageAndABareHandOnlyWithStrength()
    {
        Hero ann = new Hero(2, "Ann", 1, 2), cid = new Hero(3, "Cid", 1, 3);
        ann.equippedSkills.Clear();
        cid.equippedSkills.Clear();
        Scene scene = InFight(ann, cid);
        Hero bob = scene.GM.player.heroes[0];
        List<Enemy> two = TwoEnemies(scene);
        // Both enemies were built the same way, so one defense multiplier serves for either.
        double defense = two[0].GetDefenseMult(scene.GM);
        // Ann's Short Bow attacks twice, one enemy at a time, within 20%.
        ItemData bow = Wear(scene, ann, 101).GetData();
        // A bow hit is Ann's damage stat times the enemy's defense multiplier.
        double bowHit = ann.GetEffectiveStat(Stats.damage, scene.GM) * defense;
        Act(scene, ann);
        // Two hits within the bow's variance either way, summed over both enemies.
        Assert.InRange(2000 - two.Sum(e => e.currentHP), 2 * bowHit * (1 - bow.variance), 2 * bowHit * (1 + bow.variance));
        // After attacking, Ann's next turn is the bow's attack speed away.
        Assert.Equal(bow.attackSpeed, ann.actionTimeLeft, 1);

        // Cid's Apprentice Wand strikes both with fire, within 25%.
        foreach (Enemy e in two)
            e.currentHP = 1000;
        ItemData wand = Wear(scene, cid, 102).GetData();
        // The wand adds Cid's elemental multiplier to his damage and defense.
        double wandHit = cid.GetEffectiveStat(Stats.damage, scene.GM) * cid.GetElementalMult(null) * defense;
        Act(scene, cid);
        foreach (Enemy e in two)
            Assert.InRange(1000 - e.currentHP, wandHit * (1 - wand.variance), wandHit * (1 + wand.variance));

        foreach (Enemy e in two)
            e.currentHP = 1000;
        bob.equippedSkills.Clear();
        Act(scene, bob);
        // With no skills and no weapon Bob hits once for his 10 strength times the defense.
        Assert.Equal(10 * defense, 2000 - two.Sum(e => e.currentHP), 4);
    }

    [Fact]
    public void AnEnemysHitLosesTheBlockWithinTheShieldsVarianceNeverBelowZeroAndADeflectTakesAll()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        Enemy e = TwoEnemies(scene)[0];
        // One enemy is left, so only it can act and hit Bob.
        scene.GM.combat.enemies.RemoveAt(1);
        e.damage = 20;
        Equipment shield = Wear(scene, bob, 103);
        ItemData data = shield.GetData();
        // Reflection sets the shield's deflect chance to 0, so block and variance alone decide the
        // hit.
        typeof(ItemData).GetField("splashOrDeflectChance").SetValue(data, 0f);
        double block = bob.GetEffectiveStat(Stats.block, scene.GM);
        double hit = e.GetEffectiveStat(Stats.strength, scene.GM) * e.GetDamageMult(scene.GM), defense = bob.GetDefenseMult(scene.GM);
        // The hit must beat the largest block, or the range below would be clamped at 0.
        Assert.True(block > 0 && hit > block * (1 + data.variance));
        Act(scene, e);
        // Loss is the hit minus the block within its variance, times Bob's defense; the largest
        // block gives the smallest loss.
        Assert.InRange(100 - bob.currentHP, (hit - block * (1 + data.variance)) * defense, (hit - block * (1 - data.variance)) * defense);
        // A hit under the block costs 0, never a negative amount.
        Assert.Equal(0, bob.BlockHit(block / 2, scene.GM));

        typeof(ItemData).GetField("splashOrDeflectChance").SetValue(data, 1f);
        // With a deflect chance of 1 even a hit of 100 is taken whole.
        Assert.Equal(0, bob.BlockHit(100, scene.GM));
    }

    [Fact]
    public void APotionAndARockInTheBagHealTheHurtAndHitAnEnemyThenCoolDown()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        List<Enemy> two = TwoEnemies(scene);
        scene.GM.inventoryMgr.GainItem(new Item(1090, 2));
        scene.GM.inventoryMgr.GainItem(new Item(1070, 1));
        // Both clicks go to the first consumable slot; the potion is then read back from the front
        // of the adventure bag.
        scene.Click("InventoryUI.consumableSlots[0].UseItem");
        scene.Click("InventoryUI.consumableSlots[0].UseItem");
        Item potion = scene.GM.player.inv.advBag[0];
        bob.currentHP = 50;

        // The potion goes off after its use delay, half an action time: 20% of Max HP, more than 10.
        Act(scene, bob);
        // Right after Bob's turn his HP is unchanged but the potion's 10 s cooldown has already
        // started.
        Assert.Equal(50, bob.currentHP);
        Assert.Equal(10, potion.useCooldown, 1);
        Assert.Contains("cooldownText: 10", scene.Show("InventoryUI.bagSlotBox"));
        scene.Run(1.02);
        // 20% of Bob's 100 max HP heals 20, from 50 to 70.
        Assert.Equal(70, bob.currentHP, 4);
        Assert.Contains("cooldownText: 9", scene.Show("InventoryUI.bagSlotBox"));

        // Next the rock, used up: 5% of the enemy's 1000 Max HP, more than 5, cut by its defense.
        Act(scene, bob, 1.04);
        // One rock hit: 5% of 1000 is 50, times the defense, on one of the two enemies.
        Assert.Equal(50 * two[0].GetDefenseMult(scene.GM), 2000 - two.Sum(e => e.currentHP), 4);
        // The only rock was used, so it has left the bag.
        Assert.DoesNotContain(scene.GM.player.inv.advBag, i => i.id == 1070);

        // Off cooldown, the potion's slot shows no count.
        bob.actionTimeLeft = 1000;
        // Bob's turn is put far off so nothing else is used while the cooldown runs out.
        scene.Run(potion.useCooldown + 0.04);
        Assert.DoesNotContain(scene.Show("InventoryUI.bagSlotBox"), line => line.StartsWith("cooldownText"));
    }

    [Fact]
    public void ARockTakesItsFiveFromASmallEnemyWithoutItsThrowersWandAffinity()
    {
        Hero cid = new Hero(3, "Cid", 1, 3);
        cid.equippedSkills.Clear();
        Scene scene = InFight(cid);
        List<Enemy> two = TwoEnemies(scene);
        foreach (Enemy e in two)
            e.currentHP = e.maxHP = 40;
        Wear(scene, cid, 102);
        Assert.True(cid.GetElementalMult(null) > 1);
        // Gaining with true puts the rock straight into the adventure bag, so no slot click is
        // needed.
        scene.GM.inventoryMgr.GainItem(new Item(1070, 1), true);
        Act(scene, cid, 1.04);
        // The wand's elemental multiplier, above 1, does not raise the rock's damage: it stays 5
        // times the defense.
        Assert.Equal(5 * two[0].GetDefenseMult(scene.GM), 80 - two.Sum(e => e.currentHP), 4);
    }

    [Fact]
    public void BagItemsCooldownAndConsumptionFollowTheirBonuses()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        TwoEnemies(scene);
        scene.GM.GetGlobalMod(GlobalModTypes.itemItemCooldown).SetSource("test", 2, ModType.mult);
        scene.GM.GetGlobalMod(GlobalModTypes.itemConsumeChance).SetSource("test", 0, ModType.mult);
        // Each value is read with true after its source is set; the results are discarded, so the
        // calls are made for their effect on the mods.
        scene.GM.GetGlobalModValue(GlobalModTypes.itemItemCooldown, true);
        scene.GM.GetGlobalModValue(GlobalModTypes.itemConsumeChance, true);
        scene.GM.inventoryMgr.GainItem(new Item(1070, 2), true);
        Item rocks = scene.GM.player.inv.advBag.Single();
        Act(scene, bob);
        // Cooldown doubled by the bonus to 4 s; a consume chance of 0 keeps both rocks.
        Assert.Equal(4, rocks.useCooldown, 1);
        Assert.Equal(2, rocks.quantity);

        // On cooldown the rocks wait: Bob winds up his skill instead.
        scene.Run(3);
        // Three seconds into the 4 s cooldown, the rocks are still not ready.
        Act(scene, bob);
        Assert.NotNull(bob.windup);
        Assert.Equal(2, rocks.quantity);
    }
}
