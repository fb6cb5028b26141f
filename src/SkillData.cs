/*
 * Declares one skill's definition as readonly fields, so values are fixed once construction ends;
 * fields without an initializer start at their type's default unless a constructor in this partial
 * class sets them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class SkillData
{
    public readonly int id;
    public readonly string skillName;
    public readonly string description;
    public readonly int classID = 9999;
    public readonly double firstLevelExpNeeded;
    public readonly float cooldown;
    public readonly float cooldownSoftcap;
    public readonly float baseWindUpDelay;
    public readonly float afterSkillDelayMult;
    public readonly int tier;
    public readonly int unlockOverallLevel = -1;
    public readonly int unlockClassLevel;
    public readonly int unlockOtherLevel = -1;
    public readonly Activities unlockOtherType;
    public readonly DamageType damageType = DamageType.physical;
    public readonly Element element;
    public readonly Stats effectiveStat = Stats.aptitude;
    public readonly Stats defenseStat;
    public readonly SkillType skillType = SkillType.technique;
    public readonly Sprite icon;
    /// <summary>
    /// The reference is readonly but the list itself can still be added to or cleared; it starts
    /// empty rather than null.
    /// </summary>
    public readonly List<CombatEffect> skillEffects = new List<CombatEffect>();
    public readonly float replicationDelay;
    public readonly float replicateChance;
    public readonly int autoReplications;
    public readonly float splashChance;
    /// <summary>
    /// Starts at 0.25 unless a constructor assigns another value.
    /// </summary>
    public readonly float splashPercent = 0.25f;
}
