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
    /// What each kind of quest has counted so far.
    /// </summary>
    public Dictionary<QuestType, double> questProgress = new Dictionary<QuestType, double>();

    /// <summary>
    /// Counts amount more towards the quests of that kind.
    /// </summary>
    public void ApplyQuestProgress(QuestType type, double amount = 1)
    {
        questProgress.TryGetValue(type, out double progress);
        questProgress[type] = progress + amount;
    }
}
