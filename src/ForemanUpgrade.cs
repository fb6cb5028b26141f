/// <summary>
/// A foreman's level in one trainable upgrade and the training time left to its next level, in
/// seconds at learn speed 1.
/// </summary>
public class ForemanUpgrade
{
    public int id;
    public int level;
    public float upgradeTime;
    public float upgradeTimeLeft;

    public ForemanUpgrade(int id)
    {
        this.id = id;
        upgradeTime = new ForemanUpgradeData(id).GetTrainingTime(level);
        upgradeTimeLeft = upgradeTime;
    }

    /// <summary>
    /// Trains for the given seconds at learn speed 1 and returns the levels gained; each level
    /// starts the next level's (longer) training with the time left over.
    /// </summary>
    public int Train(float progress)
    {
        int gained = 0;
        upgradeTimeLeft -= progress;
        while (upgradeTimeLeft <= 0)
        {
            level++;
            gained++;
            float excess = -upgradeTimeLeft;
            upgradeTime = new ForemanUpgradeData(id).GetTrainingTime(level);
            upgradeTimeLeft = upgradeTime - excess;
        }
        return gained;
    }
}
