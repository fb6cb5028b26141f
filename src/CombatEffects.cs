using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Carries out combat effects (from skills, items, bombs, roamers...) on their targets.
/// </summary>
public class CombatEffects : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// The targets the first effect of one use (a skill, an item, a delayed effect) picked: the
    /// use's further effects of the same target type hit them too. The caller empties it when the
    /// use is done.
    /// </summary>
    [NonSerialized] public List<Character> charTargetList = new List<Character>();
    TargetType listTargetType;

    public void ExececuteCombatEffect(Character source, CombatEffect effect)
    {
        ExececuteCombatEffect(source, effect, null, null);
    }

    /// <summary>
    /// Carries out one effect from source, with the item or skill it comes from (either may be
    /// null). Summons join the heroes' side and bombs go off after their delay; every other effect
    /// acts on its targets at once. Drain, flee, instakill, itemUseFree, rezCount and
    /// syphonCooldown have no use in the catalogues and do nothing here.
    /// </summary>
    public void ExececuteCombatEffect(Character source, CombatEffect effect, ItemData itemData, SkillData skillData)
    {
        switch (effect.effectType)
        {
            case CombatEffectType.summonAnimal:
            case CombatEffectType.summonBanner:
            case CombatEffectType.summonMedical:
            case CombatEffectType.summonTotem:
            case CombatEffectType.summonTurret:
                Hero summoner = source as Hero ?? GM.adventureMgr.adventureParty.RandomPartyHero();
                if (summoner != null)
                    GM.combat.AddSummon(effect.effectType, summoner, effect.baseEffect);
                return;
            case CombatEffectType.bomb:
                List<CombatEffect> blast = new List<CombatEffect>
                {
                    new CombatEffect(CombatEffectType.damage, effect.effectTargetType, effect.baseEffect) { targets = effect.targets, baseEffect2 = effect.baseEffect2 }
                };
                GM.combat.InstantiateDelayedEffect(new DelayedCombatEffect(blast, effect.delay, source, itemData, skillData, 0, Resources.Load<Sprite>("Icons/Battle/bomb")));
                return;
        }

        if (charTargetList.Count == 0 || listTargetType != effect.effectTargetType)
        {
            charTargetList = GetTargets(source, effect);
            listTargetType = effect.effectTargetType;
        }
        foreach (Character target in charTargetList)
        {
            Apply(source, target, effect, itemData, skillData);
        }
    }

    void Apply(Character source, Character target, CombatEffect effect, ItemData itemData, SkillData skillData)
    {
        Hero hero = target as Hero;
        switch (effect.effectType)
        {
            case CombatEffectType.damage:
                target.TakeDamage(GetDamage(source, target, effect, itemData, skillData), GetDamageType(itemData, skillData),
                    skillData != null ? DamageSource.skill : itemData != null ? DamageSource.item : DamageSource.attack, GM);
                break;
            case CombatEffectType.heal:
                double share = itemData != null ? GetItemAmount(effect, target) / target.maxHP : effect.baseEffect + effect.baseEffect2 / target.maxHP;
                double healed = target.RestoreHpPercent(share);
                if (hero != null)
                    GM.exploreUI.HealCharacter(hero, healed);
                break;
            case CombatEffectType.delay:
                target.actionTimeLeft += (float)effect.baseEffect;
                break;
            case CombatEffectType.buff:
                if (effect.buff == null)
                    break;
                Buff buff = effect.buff;
                if (itemData != null)
                {
                    buff = buff.Copy();
                    buff.buffDuration *= (float)GM.GetGlobalModValue(GlobalModTypes.itemDuration);
                }
                target.AddBuff(buff, GM);
                break;
            case CombatEffectType.inflictStatus:
                target.AddStatus(new StatusEffect(effect.statusEffToApply, (float)effect.baseEffect, effect.baseEffect2 > 0 ? (float)effect.baseEffect2 : 1f));
                break;
            case CombatEffectType.cleanseNegStatus:
            case CombatEffectType.cleansePosStatus:
                target.CleanseStatus(GM, (float)effect.baseEffect, effect.baseEffect2 > 0 ? (int)effect.baseEffect2 : 1,
                    effect.effectType == CombatEffectType.cleansePosStatus);
                break;
            case CombatEffectType.skillCooldown:
                if (hero != null)
                {
                    hero.CooldownSkill((float)effect.baseEffect);
                    GM.exploreUI.CooldownCharacterSkills(hero, effect.baseEffect);
                }
                break;
            case CombatEffectType.resurrect:
                if (hero != null && !hero.IsAlive())
                {
                    hero.Revive(GM);
                    if (effect.baseEffect > 0)
                        hero.currentHP = hero.maxHP * Math.Min(effect.baseEffect, 1);
                }
                break;
            case CombatEffectType.rezTimer:
                if (hero != null && !hero.IsAlive())
                    hero.rezTimer *= (float)Math.Max(0, 1 - effect.baseEffect);
                break;
        }
    }

    /// <summary>
    /// An item's hit (a bomb's blast too) is its amount on the target times the hero's worn
    /// affinity for the item's element. Any other is the source's effective stat for the skill
    /// (strength without one) times the effect, the skill's level and the source's damage bonuses,
    /// plus the effect's flat part; the heroes' hits are raised by the banners standing and their
    /// worn affinity for the hit's element.
    /// </summary>
    public double GetDamage(Character source, Character target, CombatEffect effect, ItemData itemData, SkillData skillData)
    {
        Hero hero = source as Hero;
        if (itemData != null)
            return GetItemAmount(effect, target) * (hero != null ? hero.GetElementalMult(null, itemData) : 1);
        Stats stat = skillData != null ? skillData.effectiveStat : Stats.strength;
        double power = 1;
        if (hero != null && skillData != null)
        {
            Skill skill = hero.GetSkill(skillData.id, false);
            if (skill != null)
                power = skill.GetPowerMult();
        }
        if (hero != null)
            power *= GM.combat.GetBannerMult() * hero.GetElementalMult(skillData);
        return source.GetEffectiveStat(stat, GM) * effect.baseEffect * power * source.GetDamageMult(GM) + effect.baseEffect2;
    }

    /// <summary>
    /// How much an item's effect does on the character (hit or heal, as its tooltip tells): its
    /// share of the character's max HP or its flat part, whichever is more, times the item
    /// effectiveness bonus.
    /// </summary>
    double GetItemAmount(CombatEffect effect, Character target)
    {
        return Math.Max(effect.baseEffect * target.maxHP, effect.baseEffect2) * GM.GetGlobalModValue(GlobalModTypes.itemEffectiveness);
    }

    /// <summary>
    /// A worn weapon's hit: the hero's damage stat (what its worn pieces give it) within the
    /// weapon's variance, times its damage bonuses, the banners standing and its affinity for the
    /// weapon's element.
    /// </summary>
    public double GetWeaponDamage(Hero hero, ItemData weapon)
    {
        double variance = 1 + CustomFunx.GetRandomNumber(-weapon.variance, weapon.variance);
        return hero.GetEffectiveStat(Stats.damage, GM) * variance * hero.GetDamageMult(GM) * GM.combat.GetBannerMult() * hero.GetElementalMult(null);
    }

    static DamageType GetDamageType(ItemData itemData, SkillData skillData)
    {
        if (skillData != null)
            return skillData.damageType;
        if (itemData != null)
            return itemData.damageType;
        return DamageType.physical;
    }

    /// <summary>
    /// Who an effect hits, by its target type, from the source's side (its allies) or the other
    /// (its adversaries): targets 7 takes all, -1 a random number of them, n picks n at random
    /// (the most hurt first for healing).
    /// </summary>
    public List<Character> GetTargets(Character source, CombatEffect effect)
    {
        List<Character> allies = GM.combat.GetSide(source, true);
        List<Character> adversaries = GM.combat.GetSide(source, false);
        List<Character> pool;
        switch (effect.effectTargetType)
        {
            case TargetType.self:
                return new List<Character> { source };
            case TargetType.adversary:
                pool = adversaries.FindAll(c => c.IsAlive());
                break;
            case TargetType.needsHealing:
                pool = allies.FindAll(c => c.IsAlive() && c.currentHP < c.maxHP);
                pool.Sort((a, b) => (a.currentHP / a.maxHP).CompareTo(b.currentHP / b.maxHP));
                return pool.GetRange(0, Math.Min(CountTargets(effect.targets, pool.Count), pool.Count));
            case TargetType.allyStatusCleanse:
                pool = allies.FindAll(c => c.IsAlive() && c.HasBadStatus());
                break;
            case TargetType.adversaryStatusCleanse:
                pool = adversaries.FindAll(c => c.IsAlive() && c.statusEffects.Exists(s => StatusEffect.IsPositive(s.effect)));
                break;
            case TargetType.needsRez:
                pool = allies.FindAll(c => !c.IsAlive());
                break;
            case TargetType.everyone:
                pool = allies.FindAll(c => c.IsAlive());
                pool.AddRange(adversaries.FindAll(c => c.IsAlive()));
                break;
            case TargetType.everyoneExceptSelf:
                pool = allies.FindAll(c => c.IsAlive() && c != source);
                pool.AddRange(adversaries.FindAll(c => c.IsAlive()));
                break;
            case TargetType.allyPartyExceptSelf:
                pool = allies.FindAll(c => c.IsAlive() && c != source);
                break;
            default:
                pool = allies.FindAll(c => c.IsAlive());
                break;
        }
        pool.Shuffle();
        return pool.GetRange(0, Math.Min(CountTargets(effect.targets, pool.Count), pool.Count));
    }

    static int CountTargets(int targets, int available)
    {
        if (targets >= 7)
            return available;
        if (targets < 0)
            return UnityEngine.Random.Range(1, available + 1);
        return Math.Max(targets, 1);
    }
}
