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
        return CustomFunx.FindOrAdd(questUpgrades, u => u.id == id, () => new QuestUpgrade(id));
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
        QuestProgress progress = CustomFunx.FindOrAdd(questProgress, p => p.type == type, () => new QuestProgress(type));
        progress.amount += amount;
    }
}
