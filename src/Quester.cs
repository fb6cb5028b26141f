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

    /// <summary>
    /// What the player has done towards the quests of each kind (purchases, disposals, trades...).
    /// </summary>
    public List<QuestProgress> questProgress = new List<QuestProgress>();

    /// <summary>
    /// Counts amount towards the quests of that kind.
    /// </summary>
    public void ApplyQuestProgress(QuestType type, double amount = 1)
    {
        QuestProgress progress = questProgress.Find(p => p.type == type);
        if (progress == null)
        {
            progress = new QuestProgress(type);
            questProgress.Add(progress);
        }
        progress.amount += amount;
    }
}
