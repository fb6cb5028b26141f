/// <summary>
/// The player's level in one node of a feature's upgrade grid.
/// </summary>
public class FeatureUpgrade
{
    public int id;
    public int level;
    public bool unlocked;

    public FeatureUpgrade(int id)
    {
        this.id = id;
    }
}
