using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The adventure's fights: the party's living heroes and their summoned helpers against the
/// enemies of an event, everyone acting on their own timer at game speed. Heroes use their
/// equipped skills as they come off cooldown (else a plain attack), enemies attack a random hero.
/// A won fight gives its rewards and keeps the rewards window up for rewardsWindowTime; a lost one
/// wipes the party out.
/// </summary>
public class Combat : MonoBehaviour
{
    public GameManager GM;
    public CombatEffects combatEffects;
    public DelayedEffectBox delayedEffectPrefab;
    /// <summary>
    /// Where the delayed effects' boxes are shown.
    /// </summary>
    public Transform delayedEffectBox;

    [NonSerialized] public bool inCombat;
    /// <summary>
    /// Seconds the rewards window stays up after a won fight; above 0 the fight is over but not
    /// yet closed.
    /// </summary>
    [NonSerialized] public float rewardsTimerLeft;
    public float rewardsWindowTime = 3f;
    /// <summary>
    /// Seconds between actions at normal speed.
    /// </summary>
    public float heroActionTime = 2f;
    public float enemyActionTime = 2.5f;
    public float summonActionTime = 3f;

    [NonSerialized] public List<Hero> heroes = new List<Hero>();
    [NonSerialized] public List<Enemy> enemies = new List<Enemy>();
    /// <summary>
    /// The heroes' helpers; they stay for later fights until their time in combat runs out.
    /// </summary>
    [NonSerialized] public List<Summon> summons = new List<Summon>();
    /// <summary>
    /// A hero's plain attack: its strength against one enemy.
    /// </summary>
    readonly CombatEffect attack = new CombatEffect(CombatEffectType.damage, TargetType.adversary, 1);

    /// <summary>
    /// Starts a fight against the current map's enemies: 1 to 3 of its normal ones, one of its
    /// minibosses (times its miniboss factor) or its boss (times its boss factor and its
    /// strongerBosses modifier) with the boss's minions; a map without bosses sends a miniboss, one
    /// without minibosses its normal enemies. All are times the strength, the map's
    /// strongerEnemies modifier, the run's enemy strength and a secret area's enemy boost. An
    /// ambush holds the heroes back ambushTime action times, a surprise the enemies surpriseTime.
    /// </summary>
    public void StartCombat(EventType type, double strength, float ambushTime = 0, float surpriseTime = 0)
    {
        MapData map = GM.adventureMgr.curMap.GetData();
        strength *= map.GetMonsterStrengthMod() * GM.adventureMgr.curRun.enemyStrength;
        if (GM.adventureMgr.curMap.mapType == MapType.secret)
            strength *= GM.adventureMgr.curMap.ConvertToHiddenMap().CalcEnemyStatIncr(GM);
        enemies = new List<Enemy>();
        if (type == EventType.boss && map.boss.Count > 0)
        {
            int bossId = map.GetRandomBossId();
            enemies.Add(new Enemy(bossId, map, strength * Factor(map.bossMultFactor, 4) * (1 + Math.Max(map.CheckForModifier(MapModifier.strongerBosses), 0))));
            foreach (int minion in EnemyDB.GetEnemyData(bossId).minionID)
                enemies.Add(new Enemy(minion, map, strength * Factor(map.minionMultFactor, 1)));
        }
        else if (type != EventType.enemies && map.miniBossesEncountered.Count > 0)
            enemies.Add(new Enemy(map.GetRandomMinibossID(), map, strength * Factor(map.minibossMultFactor, 2)));
        else
        {
            int count = map.enemiesEncountered.Count > 0 ? UnityEngine.Random.Range(1, 4) : 0;
            for (int i = 0; i < count; i++)
                enemies.Add(new Enemy(map.GetRandomEnemyID(), map, strength));
        }
        heroes = GM.adventureMgr.adventureParty.heroes.FindAll(h => h.IsAlive());
        foreach (Hero h in heroes)
        {
            h.UpdateMaxHP(GM);
            h.actionTimeLeft = heroActionTime * (1 + ambushTime);
        }
        foreach (Enemy e in enemies)
            e.actionTimeLeft = enemyActionTime * (1 + surpriseTime);
        foreach (Summon s in summons)
            s.actionTimeLeft = summonActionTime;
        combatEffects.charTargetList = new List<Character>();
        rewardsTimerLeft = 0;
        inCombat = true;
    }

    static double Factor(double factor, double fallback)
    {
        return factor > 0 ? factor : fallback;
    }

    /// <summary>
    /// Ends any fight at once, with no rewards (fleeing, a wipeout, a new start).
    /// </summary>
    public void StopCombat()
    {
        inCombat = false;
        rewardsTimerLeft = 0;
        enemies = new List<Enemy>();
        heroes = new List<Hero>();
    }

    /// <summary>
    /// Shows a delayed effect in a new box from the prefab, which counts it down and fires it.
    /// </summary>
    public void InstantiateDelayedEffect(DelayedCombatEffect effect)
    {
        DelayedEffectBox box = Instantiate(delayedEffectPrefab, delayedEffectBox);
        box.gameObject.SetActive(true);
        box.LoadEffect(effect, GM);
    }

    /// <summary>
    /// A helper joins the heroes' side (for the fights to come, when there is none now).
    /// </summary>
    public void AddSummon(CombatEffectType type, Hero summoner, double power)
    {
        Summon summon = new Summon(type, summoner, power);
        summon.actionTimeLeft = summonActionTime;
        summons.Add(summon);
        GM.exploreUI.UpdateSummons();
    }

    /// <summary>
    /// The banners' lift on the heroes' damage: each adds a quarter of its power.
    /// </summary>
    public double GetBannerMult()
    {
        double mult = 1;
        foreach (Summon s in summons)
        {
            if (s.summonType == CombatEffectType.summonBanner)
                mult *= 1 + 0.25 * s.power;
        }
        return mult;
    }

    /// <summary>
    /// A character's side (allies) or the other side: enemies against heroes. Out of a fight the
    /// heroes' side is the adventuring party.
    /// </summary>
    public List<Character> GetSide(Character c, bool allies)
    {
        bool enemySide = c is Enemy;
        List<Character> side = new List<Character>();
        if (enemySide == allies)
            side.AddRange(enemies);
        else
            side.AddRange(inCombat ? heroes : GM.adventureMgr.adventureParty.heroes);
        return side;
    }

    void Update()
    {
        if (!inCombat)
            return;
        float dt = Time.deltaTime * GM.gameSpeed;
        if (rewardsTimerLeft > 0)
        {
            rewardsTimerLeft -= dt;
            if (rewardsTimerLeft <= 0)
                GM.adventureMgr.EndEvent();
            return;
        }

        foreach (Hero h in heroes)
        {
            h.UpdateStatusEffects(dt, GM);
            h.UpdateBuffs(dt, GM);
            foreach (Skill skill in h.equippedSkills)
                skill.cooldownLeft = Math.Max(0, skill.cooldownLeft - dt);
            if (h.IsAlive() && Tick(h, dt))
            {
                HeroAct(h);
                h.actionTimeLeft = heroActionTime / (float)GM.GetGlobalModValue(GlobalModTypes.speedAttackRecovery);
            }
        }
        foreach (Enemy e in enemies)
        {
            e.UpdateStatusEffects(dt, GM);
            if (e.IsAlive() && Tick(e, dt))
            {
                List<Character> targets = GetSide(e, false).FindAll(c => c.IsAlive());
                if (targets.Count > 0)
                    CustomFunx.GetRandomItemInList(targets).TakeDamage(e.GetEffectiveStat(Stats.strength, GM) * e.GetDamageMult(GM), DamageType.physical, DamageSource.attack, GM);
                e.actionTimeLeft = enemyActionTime;
            }
        }
        foreach (Summon s in summons)
        {
            s.timeLeft -= dt;
            if (Tick(s, dt))
            {
                SummonAct(s);
                s.actionTimeLeft = summonActionTime;
            }
        }
        if (summons.RemoveAll(s => s.timeLeft <= 0) > 0)
            GM.exploreUI.UpdateSummons();

        if (!enemies.Exists(e => e.IsAlive()))
            Victory();
        else if (!heroes.Exists(h => h.IsAlive()))
            GM.adventureMgr.Wipeout();
    }

    /// <summary>
    /// Runs the character's action timer at its action speed; true when it is time to act.
    /// </summary>
    static bool Tick(Character c, float dt)
    {
        c.actionTimeLeft -= dt * c.GetActionSpeed();
        return c.actionTimeLeft <= 0;
    }

    /// <summary>
    /// The first equipped skill that is ready goes off (and may repeat later, by its replication
    /// values); with none ready the hero attacks.
    /// </summary>
    void HeroAct(Hero h)
    {
        Skill ready = h.equippedSkills.Find(s => s.cooldownLeft <= 0);
        combatEffects.charTargetList = new List<Character>();
        if (ready == null)
        {
            combatEffects.ExececuteCombatEffect(h, attack);
        }
        else
        {
            SkillData sd = ready.GetData();
            foreach (CombatEffect effect in sd.skillEffects)
                combatEffects.ExececuteCombatEffect(h, effect, null, sd);
            ready.cooldownLeft = ready.SetCooldown(GM, h, false);
            if (sd.replicationDelay > 0 && (sd.autoReplications > 0 || CustomFunx.GetRandomNumber(0, 1) < sd.replicateChance))
                InstantiateDelayedEffect(new DelayedCombatEffect(sd.skillEffects, sd.replicationDelay, h, null, sd, Math.Max(sd.autoReplications - 1, 0), sd.icon));
        }
        combatEffects.charTargetList = new List<Character>();
    }

    void SummonAct(Summon s)
    {
        List<Enemy> living = enemies.FindAll(e => e.IsAlive());
        switch (s.summonType)
        {
            case CombatEffectType.summonAnimal:
            case CombatEffectType.summonTurret:
                if (living.Count > 0)
                    CustomFunx.GetRandomItemInList(living).TakeDamage(s.power * s.summoner.GetEffectiveStat(Stats.strength, GM) * s.summoner.GetDamageMult(GM), DamageType.physical, DamageSource.attack, GM);
                break;
            case CombatEffectType.summonMedical:
                Hero hurt = null;
                foreach (Hero h in heroes)
                {
                    if (h.IsAlive() && (hurt == null || h.currentHP / h.maxHP < hurt.currentHP / hurt.maxHP))
                        hurt = h;
                }
                if (hurt != null)
                    GM.exploreUI.HealCharacter(hurt, hurt.RestoreHpPercent(s.power));
                break;
            case CombatEffectType.summonTotem:
                if (living.Count > 0)
                    CustomFunx.GetRandomItemInList(living).AddStatus(new StatusEffect(StatusEffects.randomNegative, (float)s.power, 1));
                break;
        }
    }

    /// <summary>
    /// The enemies are down: mullets and ooze by the map's event level, the enemies' number and
    /// the combat reward bonuses, the kills counted (for the map and its run), the battle buffs
    /// spent; the rewards window opens.
    /// </summary>
    void Victory()
    {
        Map map = GM.adventureMgr.curMap;
        double level = Math.Max(map.GetData().GetEventLevel(), 1);
        double rewards = GM.GetGlobalModValue(GlobalModTypes.combatRewards) * enemies.Count;
        double mullets = GM.player.GainResource(ResourceType.mullets, 5 * level * level * rewards * GM.GetGlobalModValue(GlobalModTypes.combatMullets), GM);
        double ooze = GM.player.GainResource(ResourceType.ooze, 2 * level * level * rewards * GM.GetGlobalModValue(GlobalModTypes.combatOoze), GM);
        map.AddToResourceRewards(new Resource(ResourceType.mullets, mullets));
        map.AddToResourceRewards(new Resource(ResourceType.ooze, ooze));
        map.metrics.UpdateMetric(MetricType.kills, enemies.Count);
        DungeonEvent activeEvent = GM.adventureMgr.activeEvent;
        GM.adventureMgr.curRun.CountKills(enemies.Count, activeEvent != null && activeEvent.eventType == EventType.boss);
        foreach (Hero h in heroes)
            h.EndBattle(GM);
        GM.player.EndBattle(GM);

        string message = "Victory!  +" + mullets.Display_KMBT() + " Golden Mullets, +" + ooze.Display_KMBT() + " Ooze";
        if (activeEvent != null)
        {
            activeEvent.rewardWindowActive = true;
            if (activeEvent.chosen != null && activeEvent.chosen.afterCombatMessage)
                message = activeEvent.chosen.afterCombatMessageContent + "\n" + message;
        }
        GM.adventureMgr.ExploreMessage(message, CustomFunx.GetResourceSprite(ResourceType.mullets), rewardsWindowTime);
        rewardsTimerLeft = rewardsWindowTime;
    }
}
