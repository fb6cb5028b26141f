/// <summary>
/// A building's level in one of its upgrades and the effect that level gives. Level -1 is an
/// upgrade not yet discovered (a renovation reveals it); levels 0 and 1 give the data's base
/// effect, and each later level applies that level's increaseAmount: added, or multiplied for a
/// multiplicative upgrade.
/// </summary>
public class BuildingUpgrade
{
    public int upgradeID;
    public int level;
    public double effectAmount;

    public BuildingUpgrade(int upgradeID, int level, double effectAmount)
    {
        this.upgradeID = upgradeID;
        this.level = level;
        this.effectAmount = effectAmount;
    }

    public void LevelUp(BuildingUpgradeData data)
    {
        effectAmount = GetNextLevelEffectAmout(data);
        level++;
    }

    /// <summary>
    /// The effect the next level would give.
    /// </summary>
    public double GetNextLevelEffectAmout(BuildingUpgradeData data)
    {
        return ApplyLevel(effectAmount, data, level + 1);
    }

    /// <summary>
    /// The effect after reaching level, from the effect one level below.
    /// </summary>
    public static double ApplyLevel(double effect, BuildingUpgradeData data, int level)
    {
        if (level <= 1)
            return data.effectAmountBase;
        double increase = data.GetUpgradeCost(level).increaseAmount;
        return data.increaseType == IncreaseType.multiplicative ? effect * increase : effect + increase;
    }
}
