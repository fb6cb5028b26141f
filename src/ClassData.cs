using System;

/// <summary>
/// Static catalogue entry for one hero class; classes 1 to 4 are the ones a new hero can start as.
/// The id picks the whole definition; an id that matches no case keeps the defaults below (name
/// "Unknown", no default skill, no place on the alignment ring).
/// </summary>
public class ClassData
{
    public readonly int id;
    public readonly string className = "Unknown";
    public readonly string description = "";
    /// <summary>
    /// The tier 1 skill every hero of this class holds in its first equipped slot.
    /// </summary>
    public readonly int defaultSkill;
    /// <summary>
    /// Place on a ring of 12 steps; skills of classes close on the ring suit each other.
    /// -1 marks a class with no place, whose skills are adjacent to every class.
    /// </summary>
    public readonly int ringPosition = -1;
    /// <summary>
    /// Cooldown multiplier for a skill of each alignment, indexed by (int)SkillAlignment, native
    /// first.
    /// </summary>
    public readonly float[] skillCooldownMod = { 1f, 1.1f, 1.25f, 1.5f, 1.75f, 2f };

    public ClassData(int id)
    {
        this.id = id;
        switch (id)
        {
            case 1:
                className = "Peasant";
                description = "Good at nothing in particular, and not bad at anything either";
                defaultSkill = 1;
                ringPosition = 3;
                skillCooldownMod = new float[] { 1f, 1.05f, 1.1f, 1.2f, 1.3f, 1.4f };
                break;
            case 2:
                className = "Warrior";
                description = "Hits things with other things";
                defaultSkill = 2;
                ringPosition = 0;
                break;
            case 3:
                className = "Mage";
                description = "Throws spells from the back row";
                defaultSkill = 3;
                ringPosition = 8;
                break;
            case 4:
                className = "Cleric";
                description = "Keeps everyone else standing";
                defaultSkill = 4;
                ringPosition = 6;
                break;
            case 15:
                className = "Chronomancer";
                description = "Bends time, mostly for the worse of the enemy";
                defaultSkill = 5;
                ringPosition = 10;
                skillCooldownMod = new float[] { 1f, 1.15f, 1.3f, 1.6f, 1.9f, 2.2f };
                break;
        }
    }

    /// <summary>
    /// How well a skill of one class suits a hero of another: native for the same class, then by
    /// the distance between the two classes on the ring (0-1 aligned, 2 half aligned, 3 adjacent,
    /// 4 half opposed, 5-6 opposed). A class with no place on the ring is adjacent to all.
    /// </summary>
    public static SkillAlignment GetSkillAlignment(int heroClassId, int skillClassId)
    {
        if (heroClassId == skillClassId)
        {
            return SkillAlignment.native;
        }
        int heroPos = new ClassData(heroClassId).ringPosition;
        int skillPos = new ClassData(skillClassId).ringPosition;
        if (heroPos < 0 || skillPos < 0)
        {
            return SkillAlignment.adjacent;
        }
        int distance = Math.Abs(heroPos - skillPos);
        distance = Math.Min(distance, 12 - distance);
        switch (distance)
        {
            case 0:
            case 1:
                return SkillAlignment.aligned;
            case 2:
                return SkillAlignment.halfAligned;
            case 3:
                return SkillAlignment.adjacent;
            case 4:
                return SkillAlignment.halfOpposed;
            default:
                return SkillAlignment.opposed;
        }
    }

    /// <summary>
    /// One of the class's passive bonuses, as a multiplier (1 when the class has none of that
    /// number): the Peasant's first halves the slowdown of gathering during construction, the
    /// Cleric's third blesses the fortress's gathering.
    /// </summary>
    public double GetPassiveBonus(int which, HeroClass heroClass, Hero hero)
    {
        switch (id)
        {
            case 1:
                if (which == 1)
                    return 2;
                break;
            case 4:
                if (which == 3)
                    return 1.1;
                break;
        }
        return 1;
    }
}
