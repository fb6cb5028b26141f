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

    public void Unlock()
    {
        unlocked = true;
    }

    /// <summary>
    /// Buys one level, unless the node is locked or at its cap (a maxLevel of 0 has none).
    /// </summary>
    public void Upgrade(FeatureUpgradeData data)
    {
        if (!unlocked || (data.maxLevel > 0 && level >= data.maxLevel))
            return;
        level++;
    }

    /// <summary>
    /// What the bought levels give: each level adds the data's value, shrunk by the decay for each
    /// level before it; a multiplier node gives 1 plus that sum, a flat node the sum.
    /// </summary>
    public double GetValue(FeatureUpgradeData data)
    {
        double total = 0;
        for (int i = 0; i < level; i++)
            total += data.GetNextLevelDecayValue(i);
        return data.modType == ModType.mult ? 1 + total : total;
    }

    /// <summary>
    /// The value as the grid's tooltip shows it: "1.25x" for a multiplier, "+10" for a flat bonus.
    /// </summary>
    public string GetFormattedBonus(FeatureUpgradeData data)
    {
        double value = GetValue(data);
        if (data.modType == ModType.mult)
            return DisplayConversions.Xmult(value, 2);
        return "+" + value.ToString("#,0.##");
    }
}
