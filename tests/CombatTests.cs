using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CombatTests
{
    static Scene InFight()
    {
        Scene scene = Adventure.InMap();
        scene.Click("AdventureMgr.StartEvent", "enemies");
        scene.GM.player.heroes[0].actionTimeLeft = 1000;
        foreach (Enemy e in scene.GM.combat.enemies)
            e.actionTimeLeft = 1000;
        return scene;
    }

    static DelayedCombatEffect Blast(Scene scene, float delay, int replications)
    {
        CombatEffect hit = new CombatEffect(CombatEffectType.damage, TargetType.adversary, 0.5) { targets = 7 };
        return new DelayedCombatEffect(new List<CombatEffect> { hit }, delay, scene.GM.player.heroes[0], null, null, replications, null);
    }

    static double EnemyHP(Scene scene)
    {
        return scene.GM.combat.enemies.Sum(e => e.currentHP);
    }

    static int Boxes(Scene scene)
    {
        return scene.GM.combat.delayedEffectBox.GetComponentsInChildren<DelayedEffectBox>().Count(b => b.effect != null);
    }

    [Fact]
    public void ADelayedEffectCountsDownAtGameSpeedAndFiresAtZero()
    {
        Scene scene = InFight();
        double hp = EnemyHP(scene);
        scene.GM.gameSpeed = 2;
        scene.GM.combat.InstantiateDelayedEffect(Blast(scene, 1f, 0));
        Assert.Contains("timerText: 1.0s", scene.Show("Combat.delayedEffectBox"));
        scene.Run(0.4);
        Assert.Contains("timerText: 0.2s", scene.Show("Combat.delayedEffectBox"));
        Assert.Equal(hp, EnemyHP(scene));
        scene.Run(0.12);
        // 0.5 of Bob's 10 strength on every enemy, cut by their block to 4 each.
        Assert.Equal(hp - 4 * scene.GM.combat.enemies.Count, EnemyHP(scene), 4);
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
        scene.Run(0.52);
        Assert.Equal(1, Boxes(scene));
        Assert.Contains("timerText: 0.5s", scene.Show("Combat.delayedEffectBox"));
        scene.Run(1.2);
        Assert.Equal(hp - 3 * 4 * count, EnemyHP(scene), 4);
        Assert.Equal(0, Boxes(scene));

        SkillData sure = new SkillData(22);
        typeof(SkillData).GetField("replicateChance").SetValue(sure, 1f);
        DelayedCombatEffect skill = Blast(scene, 0.5f, 0);
        skill.skillData = sure;
        scene.GM.combat.InstantiateDelayedEffect(skill);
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
        combat.inCombat = false;
        scene.Run(1);
        Assert.Equal(hp, EnemyHP(scene));
        Assert.Equal(1, Boxes(scene));
        combat.inCombat = true;
        combat.rewardsTimerLeft = 100;
        scene.Run(1);
        Assert.Equal(hp, EnemyHP(scene));
        combat.rewardsTimerLeft = 0;
        scene.Run(0.02);
        Assert.True(EnemyHP(scene) < hp);
    }

    [Fact]
    public void ADelayedEffectBoxClosesWhenTheEventEndsOrItsRewardsShow()
    {
        Scene scene = InFight();
        double hp = EnemyHP(scene);
        scene.GM.combat.InstantiateDelayedEffect(Blast(scene, 0.2f, 0));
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
        Assert.Equal(5 * count, scene.GM.player.GetResource(ResourceType.mullets).amount);
        Assert.Equal(2 * count, scene.GM.player.GetResource(ResourceType.ooze).amount);
        Assert.Equal(count, scene.GM.adventureMgr.curMap.metrics.GetMetricValue(MetricType.kills));
        Assert.StartsWith("exploreMessageText: Victory!  +" + (5 * count), scene.Show("AdventureMgr.exploreMessageBox")[0]);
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
    public void HeroesUseTheirReadySkillsThenAttack()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        Enemy target = scene.GM.combat.enemies[0];
        foreach (Enemy e in scene.GM.combat.enemies)
            e.currentHP = e.maxHP = 1000;
        bob.actionTimeLeft = 0.01f;
        scene.Run(0.02);
        // Bob the warrior slashes: 1.2 times his 10 strength, cut by the block to 9.6.
        Assert.Equal(1000 - 9.6, scene.GM.combat.enemies.Min(e => e.currentHP), 4);
        Skill slash = bob.equippedSkills[0];
        Assert.Equal(slash.SetCooldown(scene.GM, bob, true), slash.cooldownLeft, 1);
        Assert.Equal(scene.GM.combat.heroActionTime, bob.actionTimeLeft, 4);
        scene.Run(2.02);
        Assert.Equal(1000 * scene.GM.combat.enemies.Count - 9.6 - 8, scene.GM.combat.enemies.Sum(e => e.currentHP), 4);
    }

    [Fact]
    public void BuffsForAllHeroesLastTheirBattlesOrTheirTime()
    {
        Scene scene = InFight();
        Hero bob = scene.GM.player.heroes[0];
        scene.GM.player.AddBuff(new Buff(GlobalModTypes.strength, 1.5, 0, 1, EffectSource.roamer, UpgradeDisplayType.xMultiplier), true, scene.GM);
        scene.GM.player.AddBuff(new Buff(GlobalModTypes.combatMullets, 2, 60, 0, EffectSource.roamer, UpgradeDisplayType.xMultiplier), true, scene.GM);
        Assert.Equal(15, bob.GetEffectiveStat(Stats.strength, scene.GM), 6);
        int count = scene.GM.combat.enemies.Count;
        foreach (Enemy e in scene.GM.combat.enemies)
            e.TakeDamage(1000, DamageType.pure, DamageSource.attack, scene.GM);
        scene.Run(0.02);
        Assert.Equal(10 * count, scene.GM.player.GetResource(ResourceType.mullets).amount);
        Assert.Equal(10, bob.GetEffectiveStat(Stats.strength, scene.GM), 6);
        Assert.Equal(2, scene.GM.GetGlobalModValue(GlobalModTypes.combatMullets));
        scene.Run(60);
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
        Assert.Single(scene.GM.adventureMgr.adventureParty.WhoHasBadStatus());
        scene.Run(1);
        // 1% of max HP a second per stack: 3, then fewer as the stacks wear off (one per 3 s).
        Assert.InRange(bob.currentHP, 100 - 3, 100 - 2.5);
        bob.CleanseStatus(scene.GM, 10, 1);
        Assert.Single(bob.statusEffects);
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
        Assert.Equal(30, ann.rezTimer);
        scene.Run(29.9);
        Assert.False(ann.IsAlive());
        Assert.False(scene.GM.adventureMgr.wipedOut);
        scene.Run(0.2);
        Assert.True(ann.IsAlive());
        Assert.Equal(ann.maxHP, ann.currentHP);
    }
}
