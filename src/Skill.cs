using System;
using UnityEngine;

/// <summary>
/// A skill a hero knows, by its catalogue id, with its level and experience. Its definition is
/// SkillData.
/// </summary>
[System.Serializable]
public class Skill
{
    public int id;
    public int level = 1;
    public double exp;
    /// <summary>
    /// Total experience at which the current level began, and at which the next one begins; set
    /// by SetExpReqdAmounts.
    /// </summary>
    public double expForLastLevel;
    public double expForNextLevel;
    /// <summary>
    /// The full cooldown in seconds, as last set for use.
    /// </summary>
    public float cooldown;
    /// <summary>
    /// Seconds of combat until the skill can be used again; 0 when ready.
    /// </summary>
    [NonSerialized] public float cooldownLeft;

    [NonSerialized] SkillData data;

    public Skill(int id)
    {
        this.id = id;
        SetExpReqdAmounts();
    }

    public SkillData GetData()
    {
        if (data == null)
        {
            data = new SkillData(id);
        }
        return data;
    }

    /// <summary>
    /// Each level past the first adds a tenth to the skill's effects: 1x at level 1, 1.5x at 6.
    /// </summary>
    public double GetPowerMult()
    {
        return 1 + 0.1 * (level - 1);
    }

    /// <summary>
    /// Each level needs half as much again as the one before it, starting from the skill's
    /// firstLevelExpNeeded, and the totals are counted from level 1.
    /// </summary>
    public void SetExpReqdAmounts()
    {
        expForLastLevel = TotalExpForLevel(level);
        expForNextLevel = TotalExpForLevel(level + 1);
    }

    double TotalExpForLevel(int lvl)
    {
        return GetData().firstLevelExpNeeded * (Math.Pow(1.5, lvl - 1) - 1) / 0.5;
    }

    /// <summary>
    /// The cooldown for this hero: the skill's base, times the hero's class adjustment for the
    /// skill's alignment, divided by the global skill cooldown modifier. Below the skill's softcap
    /// only the square root of what is left counts. A preview only returns it; otherwise it is
    /// also set as the skill's cooldown.
    /// </summary>
    public float SetCooldown(GameManager GM, Hero hero, bool preview)
    {
        SkillData sd = GetData();
        SkillAlignment alignment = ClassData.GetSkillAlignment(hero.currentClassID, sd.classID);
        float cd = sd.cooldown * hero.currentClassData.skillCooldownMod[(int)alignment];
        cd /= (float)GM.GetGlobalModValue(GlobalModTypes.skillCooldown);
        if (sd.cooldownSoftcap > 0 && cd < sd.cooldownSoftcap)
        {
            cd = sd.cooldownSoftcap * Mathf.Sqrt(cd / sd.cooldownSoftcap);
        }
        if (!preview)
        {
            cooldown = cd;
        }
        return cd;
    }

    /// <summary>
    /// The wait before the skill goes off, as a multiple of the hero's action time.
    /// </summary>
    public double GetWindupDelay(GameManager GM, Hero hero)
    {
        return GetData().baseWindUpDelay / GM.GetGlobalModValue(GlobalModTypes.speedSkill);
    }

    /// <summary>
    /// The wait after the skill before the hero acts again, as a multiple of its action time.
    /// </summary>
    public double GetAfterSkillDelay(GameManager GM, Hero hero)
    {
        return GetData().afterSkillDelayMult / GM.GetGlobalModValue(GlobalModTypes.skillRecovery);
    }

    public string GenerateTooltip(GameManager GM, Hero hero)
    {
        SkillData sd = GetData();
        return "<b>" + sd.skillName + "</b> Lv" + level + "\n" + sd.skillType + "\nCooldown: " + SetCooldown(GM, hero, true).ToString("n1") + "s\n\n" + sd.description;
    }
}
