/// <summary>
/// One saved set of a hero's skills: five skill ids, 0 for an empty entry.
/// </summary>
public class SkillLoadout
{
    /// <summary>
    /// The loadout slot, counted from 1.
    /// </summary>
    public int id;
    public int[] skillID = new int[5];

    public SkillLoadout(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Saves the hero's equipped skills, in order, into this loadout; entries past them are
    /// emptied, and skills past the fifth are left out.
    /// </summary>
    public void AddSkillLoadoutToSlot(Hero hero)
    {
        for (int i = 0; i < skillID.Length; i++)
        {
            if (i < hero.equippedSkills.Count)
            {
                skillID[i] = hero.equippedSkills[i].id;
            }
            else
            {
                skillID[i] = 0;
            }
        }
    }
}
