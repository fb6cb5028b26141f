using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The adventure's fights: the party's living heroes and their summoned helpers against the
/// enemies of an event, everyone acting on their own timer at game speed. Heroes use the adventure
/// bag's items as they come off cooldown, their equipped skills as they come off cooldown (each
/// after its windup), else a plain attack, with their worn weapon if they have one; enemies attack
/// a random hero, whose block stat is taken off each hit (a worn shield varies it and may deflect
/// the hit). A won fight gives its rewards and keeps the rewards window up for rewardsWindowTime;
/// a lost one wipes the party out.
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
            h.windup = null;
            h.itemInUse = null;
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
        float dt = Time.deltaTime * GM.gameSpeed;
        TickBagCooldowns(dt);
        if (!inCombat)
            return;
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
                HeroAct(h);
        }
        foreach (Enemy e in enemies)
        {
            e.UpdateStatusEffects(dt, GM);
            if (e.IsAlive() && Tick(e, dt))
            {
                List<Character> targets = GetSide(e, false).FindAll(c => c.IsAlive());
                if (targets.Count > 0)
                {
                    Character target = CustomFunx.GetRandomItemInList(targets);
                    double hit = e.GetEffectiveStat(Stats.strength, GM) * e.GetDamageMult(GM);
                    if (target is Hero hero)
                        hit = hero.BlockHit(hit, GM);
                    target.TakeDamage(hit, DamageType.physical, DamageSource.attack, GM);
                }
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
    /// The hero's turn. What it has started goes off: a skill wound up (the hero acts again after
    /// the skill's recovery) or a bag item in use (the hero acts again after its action time, less
    /// by the item recovery bonus). Else it starts on a bag item that is off cooldown and has
    /// someone to act on, for the item's use delay; else on the first equipped skill that is ready,
    /// for its windup; else it attacks. The map's modifiers may forbid items (noItems) or skills
    /// (noSkills), and slow the skills' windup, recovery and cooldown (slowerSkillExecution,
    /// slowerSkillRecovery, slowerSkillCooldown) and the attack's recovery
    /// (slowerRegAttackRecovery) by their share.
    /// </summary>
    void HeroAct(Hero h)
    {
        combatEffects.charTargetList = new List<Character>();
        if (h.windup != null)
        {
            SkillGoesOff(h, h.windup);
            h.actionTimeLeft = heroActionTime * (float)h.windup.GetAfterSkillDelay(GM, h) * Slower(MapModifier.slowerSkillRecovery);
            h.windup = null;
        }
        else if (h.itemInUse != null)
        {
            foreach (CombatEffect effect in h.itemInUse.combatEffects)
                combatEffects.ExececuteCombatEffect(h, effect, h.itemInUse, null);
            h.actionTimeLeft = heroActionTime / (float)GM.GetGlobalModValue(GlobalModTypes.itemRecoveryTime);
            h.itemInUse = null;
        }
        else
        {
            Item item = GetReadyBagItem(h);
            Skill ready = GM.adventureMgr.HasMapModifier(MapModifier.noSkills) ? null : h.equippedSkills.Find(s => s.cooldownLeft <= 0);
            if (item != null)
                UseBagItem(h, item);
            else if (ready != null)
            {
                h.windup = ready;
                h.actionTimeLeft = heroActionTime * (float)ready.GetWindupDelay(GM, h) * Slower(MapModifier.slowerSkillExecution);
            }
            else
                Attack(h);
        }
        combatEffects.charTargetList = new List<Character>();
    }

    /// <summary>
    /// How much longer the map's modifier makes what it slows: 1 plus its share.
    /// </summary>
    float Slower(MapModifier mod)
    {
        return 1 + (float)GM.adventureMgr.GetMapModifier(mod);
    }

    /// <summary>
    /// The skill's effects go off and its cooldown starts; it may repeat later, by its replication
    /// values.
    /// </summary>
    void SkillGoesOff(Hero h, Skill skill)
    {
        SkillData sd = skill.GetData();
        foreach (CombatEffect effect in sd.skillEffects)
            combatEffects.ExececuteCombatEffect(h, effect, null, sd);
        skill.cooldownLeft = skill.SetCooldown(GM, h, false) * Slower(MapModifier.slowerSkillCooldown);
        if (sd.replicationDelay > 0 && (sd.autoReplications > 0 || CustomFunx.GetRandomNumber(0, 1) < sd.replicateChance))
            InstantiateDelayedEffect(new DelayedCombatEffect(sd.skillEffects, sd.replicationDelay, h, null, sd, Math.Max(sd.autoReplications - 1, 0), sd.icon));
    }

    /// <summary>
    /// The first stack in the adventure bag that is off cooldown and whose first effect has
    /// someone to act on (an enemy to hit, a hurt ally to heal...), or null.
    /// </summary>
    Item GetReadyBagItem(Hero h)
    {
        if (GM.adventureMgr.HasMapModifier(MapModifier.noItems))
            return null;
        return GM.player.inv.advBag.Find(i => i.useCooldown <= 0 && i.GetData().combatEffects.Count > 0
            && combatEffects.GetTargets(h, i.GetData().combatEffects[0]).Count > 0);
    }

    /// <summary>
    /// The hero starts using a bag item: its effects go off after its use delay (its share of the
    /// action time, sped up by the item use speed bonus), its cooldown starts (less by the item
    /// cooldown bonus), and by its consumption chance (times the item consumption bonus) one is
    /// used up; a stack used up leaves the bag.
    /// </summary>
    void UseBagItem(Hero h, Item item)
    {
        ItemData data = item.GetData();
        item.useCooldown = data.useCooldown / (float)GM.GetGlobalModValue(GlobalModTypes.itemItemCooldown);
        if (CustomFunx.GetRandomNumber(0, 1) < data.consumeChance * GM.GetGlobalModValue(GlobalModTypes.itemConsumeChance) && --item.quantity <= 0)
            GM.player.inv.advBag.Remove(item);
        GM.inventoryUI.UpdateUI(data.type, true);
        h.itemInUse = data;
        h.actionTimeLeft = heroActionTime * data.useSpeed / (float)GM.GetGlobalModValue(GlobalModTypes.itemUseSpeed);
    }

    /// <summary>
    /// The adventure bag's cooldowns count down with game time, and its slots show them.
    /// </summary>
    void TickBagCooldowns(float dt)
    {
        bool cooling = false;
        foreach (Item item in GM.player.inv.advBag)
        {
            if (item.useCooldown <= 0)
                continue;
            item.useCooldown = Math.Max(0, item.useCooldown - dt);
            cooling = true;
        }
        if (cooling)
            GM.inventoryUI.UpdateBagCooldowns();
    }

    /// <summary>
    /// The hero's plain attack. With a weapon worn, as many attacks as the weapon makes, each on as
    /// many enemies as it targets, for the hero's weapon damage, of the weapon's damage type; by the
    /// weapon's splash chance a hit also lands on another enemy; the hero acts again after the
    /// weapon's attack speed. Without one, its strength against one enemy, acting again after its
    /// action time. Either way the attack recovery bonus speeds it.
    /// </summary>
    void Attack(Hero h)
    {
        Equipment weapon = h.GetEquipment(EquipSlot.weapon);
        float recovery = heroActionTime;
        if (weapon == null)
            combatEffects.ExececuteCombatEffect(h, attack);
        else
        {
            ItemData data = weapon.GetData();
            CombatEffect swing = new CombatEffect(CombatEffectType.damage, TargetType.adversary, 1) { targets = data.targets };
            for (int i = 0; i < data.attacks; i++)
            {
                foreach (Character target in combatEffects.GetTargets(h, swing))
                {
                    double damage = combatEffects.GetWeaponDamage(h, data);
                    target.TakeDamage(damage, data.damageType, DamageSource.attack, GM);
                    List<Enemy> others = enemies.FindAll(e => e.IsAlive() && e != target);
                    if (others.Count > 0 && CustomFunx.GetRandomNumber(0, 1) < data.splashOrDeflectChance)
                        CustomFunx.GetRandomItemInList(others).TakeDamage(damage, data.damageType, DamageSource.attack, GM);
                }
            }
            recovery = data.attackSpeed;
        }
        h.actionTimeLeft = recovery * Slower(MapModifier.slowerRegAttackRecovery) / (float)GM.GetGlobalModValue(GlobalModTypes.speedAttackRecovery);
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
