/*
 * Puts a party into secret maps and a portal through Adventure.InMap and the scene clock, then
 * measures how each map's modifiers change healing, actions, event timing, boss waves, blocking
 * and a portal run. In pushes the next event and roamer far out, so only what a test starts will
 * happen. BobsTurn starts a fight, gives every enemy 1000 HP and a long wait, then lets the first
 * hero act once. Each test picks the secret map index whose modifier it measures.
 */
using System.Linq;
using Xunit;

// A map's modifiers acting on the party in it, and an infinity portal's run past its last threshold.
public class MapModifierTests
{
    /// <summary>Bob in the map, with no event or roamer coming.</summary>
    static Scene In(string map)
    {
        Scene scene = Adventure.InMap(map);
        // 1e6 seconds keeps random events and roamers from starting during the few seconds a test
        // runs.
        scene.GM.adventureMgr.timeToNextEvent = scene.GM.adventureMgr.timeToNextRoamer = 1e6f;
        return scene;
    }

    /// <summary>
    /// A fight of the map's enemies with 1000 HP each, and Bob's turn now.
    /// </summary>
    static Hero BobsTurn(Scene scene)
    {
        scene.Click("AdventureMgr.StartEvent", "enemies");
        foreach (Enemy e in scene.GM.combat.enemies)
        {
            // Fixed HP makes the damage Bob deals readable as 1000 minus current HP. The
            // 1000-second action time keeps every enemy from acting.
            e.currentHP = e.maxHP = 1000;
            e.actionTimeLeft = 1000;
        }
        Hero bob = scene.GM.player.heroes[0];
        // An action time of 0.01 followed by a 0.02 run gives Bob exactly one action before
        // anything else moves.
        bob.actionTimeLeft = 0.01f;
        scene.Run(0.02);
        return bob;
    }

    static double HealedInFiveSeconds(string map)
    {
        Scene scene = In(map);
        Hero bob = scene.GM.player.heroes[0];
        // Starting at 50 HP leaves room to heal; the return value is the HP gained in five
        // seconds.
        bob.currentHP = 50;
        scene.Run(5);
        return bob.currentHP - 50;
    }

    [Fact]
    public void HeroesRegenerateSeventyPercentLessInSecretMapTwo()
    {
        double overworld = HealedInFiveSeconds("player.maps.overworlds[1]");
        // Overworld 2 heals 10 in five seconds. Secret map 2 heals 30% of that, which is 70% less.
        Assert.Equal(10, overworld, 1);
        Assert.Equal(overworld * 0.3, HealedInFiveSeconds("player.maps.secret[1]"), 4);
    }

    [Fact]
    public void WithNoSkillsAndNoItemsHeroesOnlyAttack()
    {
        Scene scene = In("player.maps.secret[7]");
        // An item is placed in the bag to show it goes unused: its quantity stays 1. The enemies
        // lose a single basic hit of 10, scaled by the defence multiplier.
        scene.GM.inventoryMgr.GainItem(new Item(1070, 1), true);
        Hero bob = BobsTurn(scene);
        Assert.Null(bob.windup);
        Assert.Null(bob.itemInUse);
        Assert.Equal(1, scene.GM.player.inv.advBag.Single().quantity);
        Assert.Equal(1000 * scene.GM.combat.enemies.Count - 10 * scene.GM.combat.enemies[0].GetDefenseMult(scene.GM), scene.GM.combat.enemies.Sum(e => e.currentHP), 4);
    }

    [Fact]
    public void FewerEventsAndFewerRoamersComeLessOften()
    {
        Scene scene = Adventure.InMap("player.maps.secret[6]");
        AdventureMgr adv = scene.GM.adventureMgr;
        // Half as many events: twice the wait.
        Assert.InRange(adv.timeToNextEvent, 2 * adv.minEventTime, 2 * adv.maxEventTime);
        // Secret map 7 (index 6) keeps the normal roamer range. Secret map 3 (index 2) doubles it.
        Assert.InRange(adv.timeToNextRoamer, adv.minRoamerTime, adv.maxRoamerTime);
        scene.Click("AdventureMgr.FleeMap");
        // Entering needs the map unlocked, so the flag is set directly.
        scene.GM.player.maps.secret[2].unlocked = true;
        scene.Click("AdventureMgr.EnterMap", "player.maps.secret[2]");
        Assert.InRange(adv.timeToNextRoamer, 2 * adv.minRoamerTime, 2 * adv.maxRoamerTime);
    }

    [Fact]
    public void LowerDamageLessensTheHeroesHits()
    {
        Scene scene = In("player.maps.secret[12]");
        Hero bob = scene.GM.player.heroes[0];
        // Clearing skills makes Bob's action a plain attack. Its damage comes out as 10 × 0.31 ×
        // the defence multiplier, which is 31% of a normal hit.
        bob.equippedSkills.Clear();
        bob = BobsTurn(scene);
        Enemy hit = scene.GM.combat.enemies.Single(e => e.currentHP < 1000);
        Assert.Equal(10 * 0.31 * hit.GetDefenseMult(scene.GM), 1000 - hit.currentHP, 4);
    }

    [Fact]
    public void MoreBossesBringsABossWaveBeforeTheLast()
    {
        Scene scene = In("player.maps.secret[5]");
        MapRun run = scene.GM.adventureMgr.curRun;
        // Four waves, 100% more bosses: the last two.
        run.wavesCleared = 1;
        // wavesCleared counts finished waves. At 1 the next is the second wave, a plain fight. At
        // 2 the next is the third wave, the first of the two boss waves.
        Assert.Equal(EventType.enemies, run.WaveFight());
        run.wavesCleared = 2;
        Assert.Equal(EventType.boss, run.WaveFight());
    }

    [Fact]
    public void SlowerModifiersLengthenTheAttacksRecoveryAndTheSkillsWindupRecoveryAndCooldown()
    {
        Scene scene = In("player.maps.secret[9]");
        Hero bob = BobsTurn(scene);
        Skill slash = bob.windup;
        float action = scene.GM.combat.heroActionTime;
        // After the first action Bob is winding up a skill, and his recovery is 1.25 × the normal
        // hero action time.
        Assert.Equal(action * 1.25f, bob.actionTimeLeft, 3);
        // The windup, the skill's recovery and its cooldown are a quarter longer.
        scene.Run(action * 1.25f + 0.02);
        Assert.Null(bob.windup);
        Assert.Equal(action * 1.25f, bob.actionTimeLeft, 1);
        // The cooldown left is 1.25 × the value SetCooldown returns for this skill.
        Assert.Equal(slash.SetCooldown(scene.GM, bob, true) * 1.25f, slash.cooldownLeft, 1);
        // Then the plain attack, its recovery as slow.
        scene.Run(action * 1.25f + 0.02);
        Assert.Equal(action * 1.25f, bob.actionTimeLeft, 1);
    }

    [Fact]
    public void NoBlockLetsEveryHitThroughWhole()
    {
        Scene scene = In("player.maps.secret[11]");
        Hero bob = scene.GM.player.heroes[0];
        // Outside the map, five points of block take a 100 hit down to 95. In secret map 12 the
        // whole 100 goes through.
        bob.TrainStat(Stats.block, 5);
        Assert.Equal(100, bob.BlockHit(100, scene.GM));
        scene.Click("AdventureMgr.FleeMap");
        Assert.Equal(95, bob.BlockHit(100, scene.GM));
    }

    [Fact]
    public void AnInfinityPortalRunGoesOnPastItsLastThreshold()
    {
        Scene scene = In("player.maps.infinity[0]");
        AdventureMgr adv = scene.GM.adventureMgr;
        Map portal = adv.curMap;
        // Clearing 50 waves reaches the portal's last threshold. One frame records a completion,
        // but the party stays in the map.
        adv.curRun.wavesCleared = 50;
        scene.Run(0.02);
        Assert.Equal(1, portal.metrics.GetMetricValue(MetricType.completions));
        Assert.True(adv.InMap());
        // At 10× speed, up to 200 frames wait for the next event. It turns out to be a plain enemy
        // fight, and no second completion is counted.
        scene.GM.gameSpeed = 10;
        for (int i = 0; i < 200 && adv.activeEvent == null; i++)
            scene.Run(0.02);
        Assert.Equal(EventType.enemies, adv.activeEvent.eventType);
        Assert.Equal(1, portal.metrics.GetMetricValue(MetricType.completions));
    }
}
