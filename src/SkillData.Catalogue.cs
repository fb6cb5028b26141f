/*
 * Fills in a skill's definition by id. The constructor sets name, class, tier, experience base,
 * cooldown, delays, stats and the list of combat effects for each known id, then loads an icon for
 * any id it named. Skill builds one of these lazily in GetData. It reads firstLevelExpNeeded for
 * its level thresholds, cooldown and cooldownSoftcap in SetCooldown, and the two delay fields for
 * its windup and after-skill delays. DealsDamage only inspects the effect list filled in here.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skill catalogue. Skills 1 to 5 are the classes' tier 1 default skills (ClassData's
/// defaultSkill); 20 and up are tier 2 skills a hero learns. An id that matches no case keeps the
/// field defaults: no name, no effects, no icon.
/// </summary>
public partial class SkillData
{
    public SkillData(int id)
    {
        this.id = id;
        // Each case sets only the fields it needs. Anything it leaves out, such as cooldownSoftcap
        // for the tier 1 skills, keeps the field's default.
        switch (id)
        {
            case 1:
                skillName = "Bonk";
                description = "A firm knock on the head with whatever is at hand";
                classID = 1;
                tier = 1;
                // Skill.TotalExpForLevel turns this into level thresholds: with 100, level 2
                // begins at 100 total and level 3 at 100 × (2.25 − 1) / 0.5 = 250.
                firstLevelExpNeeded = 100;
                cooldown = 10;
                baseWindUpDelay = 1;
                afterSkillDelayMult = 1;
                effectiveStat = Stats.strength;
                defenseStat = Stats.toughness;
                skillEffects.Add(new CombatEffect(CombatEffectType.damage, TargetType.adversary, 1) { targets = 1 });
                break;
            case 2:
                skillName = "Slash";
                description = "A quick cut at the nearest enemy";
                classID = 2;
                tier = 1;
                firstLevelExpNeeded = 100;
                cooldown = 8;
                baseWindUpDelay = 1;
                afterSkillDelayMult = 1;
                effectiveStat = Stats.strength;
                defenseStat = Stats.toughness;
                skillEffects.Add(new CombatEffect(CombatEffectType.damage, TargetType.adversary, 1.2) { targets = 1 });
                break;
            case 3:
                skillName = "Zap";
                description = "A small bolt of lightning from the fingertips";
                classID = 3;
                tier = 1;
                firstLevelExpNeeded = 100;
                cooldown = 9;
                // Skill divides these by the global speedSkill and skillRecovery mods. With both
                // mods at 1, Zap waits 1.2 action times before it goes off and 0.8 after.
                baseWindUpDelay = 1.2f;
                afterSkillDelayMult = 0.8f;
                damageType = DamageType.magical;
                element = Element.lightning;
                effectiveStat = Stats.intelligence;
                defenseStat = Stats.spirit;
                skillType = SkillType.spell;
                skillEffects.Add(new CombatEffect(CombatEffectType.damage, TargetType.adversary, 1.1) { targets = 1 });
                break;
            case 4:
                skillName = "Mend";
                description = "Closes the worst wound of an ally";
                classID = 4;
                tier = 1;
                firstLevelExpNeeded = 100;
                cooldown = 12;
                baseWindUpDelay = 1;
                afterSkillDelayMult = 1;
                effectiveStat = Stats.spirit;
                skillType = SkillType.spell;
                skillEffects.Add(new CombatEffect(CombatEffectType.heal, TargetType.needsHealing, 0.15) { targets = 1 });
                break;
            case 5:
                skillName = "Tick Tock";
                description = "Pokes an enemy a moment into the future";
                // Tick Tock belongs to class 15 and uses mulletude for both attack and defense.
                // Its second effect is a delay aimed at the same kind of target as its damage.
                classID = 15;
                tier = 1;
                firstLevelExpNeeded = 120;
                cooldown = 11;
                baseWindUpDelay = 1;
                afterSkillDelayMult = 1;
                damageType = DamageType.psionic;
                effectiveStat = Stats.mulletude;
                defenseStat = Stats.mulletude;
                skillType = SkillType.hybrid;
                skillEffects.Add(new CombatEffect(CombatEffectType.damage, TargetType.adversary, 0.8) { targets = 1 });
                skillEffects.Add(new CombatEffect(CombatEffectType.delay, TargetType.adversary, 1.5) { targets = 1 });
                break;
            case 20:
                skillName = "Cleave";
                description = "A wide swing through two enemies, and sometimes a third";
                classID = 2;
                tier = 2;
                // Only the tier 2 cases set unlockClassLevel; the tier 1 defaults leave it at its
                // default.
                unlockClassLevel = 5;
                firstLevelExpNeeded = 250;
                cooldown = 20;
                // Worked through Skill.SetCooldown: with class and global modifiers at 1, the
                // cooldown stays 20. If the modifiers bring it to 5, below the softcap of 8, it
                // becomes 8 × √(5 / 8) ≈ 6.32.
                cooldownSoftcap = 8;
                baseWindUpDelay = 1.5f;
                afterSkillDelayMult = 1.2f;
                effectiveStat = Stats.strength;
                defenseStat = Stats.toughness;
                splashChance = 0.25f;
                skillEffects.Add(new CombatEffect(CombatEffectType.damage, TargetType.adversary, 1.6) { targets = 2 });
                break;
            case 21:
                skillName = "Battle Cry";
                description = "A shout that makes the whole party hit harder";
                classID = 2;
                tier = 2;
                unlockClassLevel = 10;
                firstLevelExpNeeded = 250;
                cooldown = 45;
                cooldownSoftcap = 20;
                baseWindUpDelay = 0.5f;
                afterSkillDelayMult = 1;
                effectiveStat = Stats.mulletude;
                // The effect's base is 0 and its strength sits in the attached Buff: damageAll at
                // 1.2 with a buffDuration of 20, and targets set to 7.
                skillEffects.Add(new CombatEffect(CombatEffectType.buff, TargetType.ally, 0) { targets = 7, buff = new Buff { buff = GlobalModTypes.damageAll, modAmount = 1.2, buffDuration = 20 } });
                break;
            case 22:
                skillName = "Fireball";
                description = "A ball of fire that leaves its target burning";
                classID = 3;
                tier = 2;
                unlockClassLevel = 5;
                firstLevelExpNeeded = 250;
                cooldown = 25;
                cooldownSoftcap = 10;
                baseWindUpDelay = 1.5f;
                afterSkillDelayMult = 1;
                damageType = DamageType.magical;
                element = Element.fire;
                effectiveStat = Stats.intelligence;
                defenseStat = Stats.spirit;
                skillType = SkillType.spell;
                // Fireball is the only skill here with a replicate chance and delay. Its burn
                // effect names the status through statusEffToApply and carries a second value in
                // baseEffect2.
                replicateChance = 0.1f;
                replicationDelay = 1.5f;
                skillEffects.Add(new CombatEffect(CombatEffectType.damage, TargetType.adversary, 2) { targets = 1 });
                skillEffects.Add(new CombatEffect(CombatEffectType.inflictStatus, TargetType.adversary, 2) { targets = 1, baseEffect2 = 0.5, statusEffToApply = StatusEffects.burn });
                break;
            case 23:
                skillName = "Healing Light";
                description = "A warm glow that restores the two most hurt allies";
                classID = 4;
                tier = 2;
                unlockClassLevel = 5;
                firstLevelExpNeeded = 250;
                cooldown = 30;
                cooldownSoftcap = 12;
                baseWindUpDelay = 1.2f;
                afterSkillDelayMult = 1;
                effectiveStat = Stats.spirit;
                skillType = SkillType.spell;
                skillEffects.Add(new CombatEffect(CombatEffectType.heal, TargetType.needsHealing, 0.3) { targets = 2 });
                break;
            case 24:
                skillName = "Second Wind";
                description = "Catch a breath, patch up, and hit harder until the fight is over";
                classID = 1;
                tier = 2;
                unlockClassLevel = 5;
                firstLevelExpNeeded = 250;
                cooldown = 40;
                cooldownSoftcap = 15;
                baseWindUpDelay = 1;
                afterSkillDelayMult = 1;
                effectiveStat = Stats.toughness;
                skillEffects.Add(new CombatEffect(CombatEffectType.heal, TargetType.self, 0.25) { targets = 1 });
                // Unlike Battle Cry's timed buff, this one is counted in battles through
                // battlesRemaining. Both of its effects target the user.
                skillEffects.Add(new CombatEffect(CombatEffectType.buff, TargetType.self, 0) { targets = 1, buff = new Buff { buff = GlobalModTypes.damageRegular, modAmount = 1.15, battlesRemaining = 1 } });
                break;
        }
        // Only ids that matched a case load an icon, from Resources at Icons/Skills/<id>; an
        // unmatched id skips the load.
        if (skillName != null)
        {
            icon = Resources.Load<Sprite>("Icons/Skills/" + id);
        }
    }

    /// <summary>
    /// Whether any effect hits for damage, now or later (a bomb).
    /// </summary>
    public bool DealsDamage()
    {
        // Heals, buffs, delays and status effects alone do not count. So Mend, Healing Light,
        // Battle Cry and Second Wind return false, while Bonk, Tick Tock and Fireball return true.
        return skillEffects.Exists(e => e.effectType == CombatEffectType.damage || e.effectType == CombatEffectType.bomb);
    }
}
