using System.Collections.Generic;

/// <summary>
/// One of the player's heroes: who they are, what they are busy with, their class and their
/// skills. A new hero holds its class's default skill in the first equipped slot.
/// </summary>
public class Hero
{
    /// <summary>
    /// Counts from 1; 0 marks no hero.
    /// </summary>
    public int id;
    public string name;
    public int avatar;
    public Activities activity = Activities.idle;
    public CombatStatus status = CombatStatus.alive;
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
        SkillLoadout loadout = loadouts.Find(l => l.id == slot);
        if (loadout == null)
        {
            loadout = new SkillLoadout(slot);
            loadouts.Add(loadout);
        }
        return loadout;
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
        Talent talent = talents.Find(t => t.id == talentId);
        if (talent == null)
        {
            talent = new Talent(talentId);
            talents.Add(talent);
        }
        return talent;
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
}
