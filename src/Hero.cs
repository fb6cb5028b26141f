using System;
using System.Collections.Generic;

/// <summary>
/// One of the player's heroes: who they are, what they are busy with, their class and their
/// skills. A new hero holds its class's default skill in the first equipped slot. In a fight it is
/// a Character (its name, status and HP are there).
/// </summary>
public class Hero : Character
{
    /// <summary>
    /// Counts from 1; 0 marks no hero.
    /// </summary>
    public int id;
    public int avatar;
    /// <summary>
    /// The worn pieces' stats grow with it; a new hero starts at 1.
    /// </summary>
    public int level = 1;
    public Activities activity = Activities.idle;
    /// <summary>
    /// Seconds left until a dead hero is back.
    /// </summary>
    public float rezTimer;

    public HeroClass currentClass;
    public int currentClassID;
    public ClassData currentClassData;

    /// <summary>
    /// Owned skills that are not equipped.
    /// </summary>
    public List<Skill> skills = new List<Skill>();
    /// <summary>
    /// Equipped skills, in order; the first is the class's default skill.
    /// </summary>
    public List<Skill> equippedSkills = new List<Skill>();
    public List<SkillLoadout> loadouts = new List<SkillLoadout>();
    /// <summary>
    /// In a fight, the skill winding up, to go off when the hero's action timer runs out.
    /// </summary>
    [NonSerialized] public Skill windup;
    /// <summary>
    /// In a fight, the adventure bag's item in use, to go off when the hero's action timer runs out.
    /// </summary>
    [NonSerialized] public ItemData itemInUse;

    public Hero(int id, string name, int classId, int avatar)
    {
        this.id = id;
        this.name = name;
        this.avatar = avatar;
        currentClass = new HeroClass(classId);
        currentClassID = classId;
        currentClassData = new ClassData(classId);
        equippedSkills.Add(new Skill(currentClassData.defaultSkill));
    }

    /// <summary>
    /// Moves an owned skill into the equipped list, unless maxEquipped skills are already equipped
    /// or this skill already is.
    /// </summary>
    public void EquipSkill(int skillId, int maxEquipped)
    {
        if (equippedSkills.Count >= maxEquipped || IsSkillEquipped(skillId))
        {
            return;
        }
        Skill skill = skills.Find(s => s.id == skillId);
        if (skill == null)
        {
            return;
        }
        skills.Remove(skill);
        equippedSkills.Add(skill);
    }

    public bool IsSkillEquipped(int skillId)
    {
        return equippedSkills.Exists(s => s.id == skillId);
    }

    /// <summary>
    /// The hero's skill with this id, equipped or owned (only equipped when equippedOnly), or null
    /// when the hero doesn't have it.
    /// </summary>
    public Skill GetSkill(int skillId, bool equippedOnly)
    {
        Skill skill = equippedSkills.Find(s => s.id == skillId);
        if (skill == null && !equippedOnly)
        {
            skill = skills.Find(s => s.id == skillId);
        }
        return skill;
    }

    /// <summary>
    /// Teaches the hero a skill it doesn't have yet; it joins the owned skills.
    /// </summary>
    public void LearnSkill(int skillId)
    {
        if (GetSkill(skillId, false) == null)
        {
            skills.Add(new Skill(skillId));
        }
    }

    /// <summary>
    /// The loadout in slot n (counted from 1), created empty the first time it is looked up.
    /// </summary>
    public SkillLoadout GetSkillLoadout(int slot)
    {
        return CustomFunx.FindOrAdd(loadouts, l => l.id == slot, () => new SkillLoadout(slot));
    }

    // Talents and activity levels, for the fortress's bonuses.
    public List<Talent> talents = new List<Talent>();
    /// <summary>
    /// The hero's level and experience in each activity it has done.
    /// </summary>
    public Dictionary<Activities, int> activityLevels = new Dictionary<Activities, int>();
    public Dictionary<Activities, double> activityXp = new Dictionary<Activities, double>();

    /// <summary>
    /// The hero's talent of that id, created at level 0 the first time it is looked up.
    /// </summary>
    public Talent GetTalent(int talentId)
    {
        return CustomFunx.FindOrAdd(talents, t => t.id == talentId, () => new Talent(talentId));
    }

    /// <summary>
    /// A talent's bonus as a multiplier: which 1 is its active bonus (+5% a level), 0 its passive
    /// one (+2% a level).
    /// </summary>
    public double GetTalentBonus(GameManager GM, int talentId, int which)
    {
        return 1 + GetTalent(talentId).level * (which == 1 ? 0.05 : 0.02);
    }

    public int GetTotalActivityLevels(Activities activity)
    {
        return activityLevels.TryGetValue(activity, out int level) ? level : 0;
    }

    /// <summary>
    /// Adds experience in an activity; level n to n + 1 takes 100 x (n + 1).
    /// </summary>
    public void GainActivityXP(Activities activity, double amount)
    {
        int level = GetTotalActivityLevels(activity);
        double xp = (activityXp.TryGetValue(activity, out double had) ? had : 0) + amount;
        while (xp >= 100 * (level + 1))
        {
            xp -= 100 * (level + 1);
            level++;
        }
        activityLevels[activity] = level;
        activityXp[activity] = xp;
    }

    /// <summary>
    /// The equipment the hero wears, a piece at most for each slot (weapon, shield).
    /// </summary>
    public List<Equipment> equipment = new List<Equipment>();

    /// <summary>
    /// The piece worn in that slot, or null.
    /// </summary>
    public Equipment GetEquipment(EquipSlot slot)
    {
        return equipment.Find(e => e.GetData().slot == slot);
    }

    /// <summary>
    /// What the dojo's trainings have added to each stat.
    /// </summary>
    public Dictionary<Stats, double> trainedStats = new Dictionary<Stats, double>();

    public void TrainStat(Stats stat, double amount)
    {
        trainedStats[stat] = GetTrainedStat(stat) + amount;
    }

    public double GetTrainedStat(Stats stat)
    {
        return trainedStats.TryGetValue(stat, out double trained) ? trained : 0;
    }

    /// <summary>
    /// A hero's stats before bonuses: 100 HP and 10 of every other stat, no block, plus what the
    /// dojo trained.
    /// </summary>
    public override double GetBaseStat(Stats stat)
    {
        switch (stat)
        {
            case Stats.maxHP: return 100 + GetTrainedStat(stat);
            case Stats.block: return GetTrainedStat(stat);
            default: return 10 + GetTrainedStat(stat);
        }
    }

    /// <summary>
    /// The hero's own buffs, then its worn pieces' stats (flat ones added, multipliers raising it
    /// by their share), then the player's global bonuses (the buffs for all heroes among them).
    /// </summary>
    public override double GetEffectiveStat(Stats stat, GameManager GM)
    {
        double value = (base.GetEffectiveStat(stat, GM) + GetEquipmentStat(stat, ModType.flat, GM)) * (1 + GetEquipmentStat(stat, ModType.mult, GM));
        GlobalModTypes mod = StatMod(stat);
        if (mod != GlobalModTypes.none)
            value *= GM.GetGlobalModValue(mod);
        if (stat != Stats.maxHP && stat != Stats.damage && stat != Stats.block)
            value *= GM.GetGlobalModValue(GlobalModTypes.allstats);
        return value;
    }

    /// <summary>
    /// The worn pieces' stats of that kind added up, at the hero's level and the blacksmith's
    /// equipment power.
    /// </summary>
    public double GetEquipmentStat(Stats stat, ModType type, GameManager GM)
    {
        double total = 0;
        foreach (Equipment piece in equipment)
        {
            foreach (EquipMod mod in piece.equipMods)
            {
                if (mod.stat == stat && mod.type == type)
                    total += mod.GetValue(level, piece, GM.blacksmithMgr.equipPowerBonus);
            }
        }
        return total;
    }

    /// <summary>
    /// How much harder a hit of the skill's or the item's element lands (a plain attack's element
    /// is its weapon's default one): the worn pieces' affinities for it added to 1, as its
    /// effective value. With no element it is 1.
    /// </summary>
    public double GetElementalMult(SkillData skillData, ItemData itemData = null)
    {
        Equipment weapon = GetEquipment(EquipSlot.weapon);
        Element element = skillData != null ? skillData.element : itemData != null ? itemData.effectElement : weapon != null ? weapon.GetData().defaultElement : Element.none;
        ElementalProperty affinity = new ElementalProperty(element, 1);
        foreach (Equipment piece in equipment)
        {
            foreach (ElementalProperty worn in piece.elementalProperties)
            {
                if (element != Element.none && worn.element == element)
                    affinity.AddToValue(worn.value);
            }
        }
        return affinity.GetEffectiveValue();
    }

    /// <summary>
    /// Its own damage buffs, the global damage bonuses, and less by the map's lowerDamage.
    /// </summary>
    public override double GetDamageMult(GameManager GM)
    {
        return base.GetDamageMult(GM) * GM.GetGlobalModValue(GlobalModTypes.damageAll) * GM.GetGlobalModValue(GlobalModTypes.damageRegular)
            * (1 - GM.adventureMgr.GetMapModifier(MapModifier.lowerDamage));
    }

    public override double GetDefenseMult(GameManager GM)
    {
        return base.GetDefenseMult(GM) / GM.GetGlobalModValue(GlobalModTypes.defendAll);
    }

    /// <summary>
    /// What is left of an enemy's hit after the hero's block stat is taken off, within the worn
    /// shield's variance, never below 0; by the shield's deflect chance the hit is deflected whole.
    /// In a map with noBlock the hit is whole.
    /// </summary>
    public double BlockHit(double amount, GameManager GM)
    {
        if (GM.adventureMgr.HasMapModifier(MapModifier.noBlock))
            return amount;
        Equipment shield = GetEquipment(EquipSlot.shield);
        double block = GetEffectiveStat(Stats.block, GM);
        if (shield == null)
            return Math.Max(0, amount - block);
        ItemData data = shield.GetData();
        if (CustomFunx.GetRandomNumber(0, 1) < data.splashOrDeflectChance)
            return 0;
        return Math.Max(0, amount - block * (1 + CustomFunx.GetRandomNumber(-data.variance, data.variance)));
    }

    /// <summary>
    /// A hero who falls waits out the rez timer, 30 seconds sped up by the rez speed bonus, and
    /// what it had started is lost.
    /// </summary>
    public override void Die(GameManager GM)
    {
        base.Die(GM);
        windup = null;
        itemInUse = null;
        rezTimer = 30f / (float)GM.GetGlobalModValue(GlobalModTypes.speedRez);
    }

    /// <summary>
    /// Back to life with full HP, no effects on it and the skills ready.
    /// </summary>
    public void Revive(GameManager GM)
    {
        status = CombatStatus.alive;
        rezTimer = 0;
        statusEffects.Clear();
        UpdateMaxHP(GM);
        currentHP = maxHP;
        foreach (Skill skill in equippedSkills)
            skill.cooldownLeft = 0;
    }

    /// <summary>
    /// Takes a share (0.1 = 10%) of each equipped skill's full cooldown off what it has left.
    /// </summary>
    public void CooldownSkill(float amount)
    {
        foreach (Skill skill in equippedSkills)
            skill.cooldownLeft = Math.Max(0, skill.cooldownLeft - amount * skill.cooldown);
    }
}
