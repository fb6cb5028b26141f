/// <summary>
/// How much the player has done towards the quests of one kind.
/// </summary>
[System.Serializable]
public class QuestProgress
{
    public QuestType type;
    public double amount;

    public QuestProgress(QuestType type)
    {
        this.type = type;
    }
}
