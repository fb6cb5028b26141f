/// <summary>
/// The player's level in one quest upgrade.
/// </summary>
public class QuestUpgrade
{
    public int id;
    public int level;

    public QuestUpgrade(int id)
    {
        this.id = id;
    }
}
