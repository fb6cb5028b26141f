using System.Collections.Generic;

/// <summary>
/// The player's quest board: the upgrades bought with quest rewards, each created at level 0 the
/// first time it is looked up.
/// </summary>
public class Quester
{
    public List<QuestUpgrade> questUpgrades = new List<QuestUpgrade>();

    public QuestUpgrade GetQuestUpgrade(int id)
    {
        QuestUpgrade upgrade = questUpgrades.Find(u => u.id == id);
        if (upgrade == null)
        {
            upgrade = new QuestUpgrade(id);
            questUpgrades.Add(upgrade);
        }
        return upgrade;
    }
}
