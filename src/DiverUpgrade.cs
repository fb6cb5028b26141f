/// <summary>
/// The player's level in one node of the diver tree. A node starts locked unless its data says it
/// is unlocked by default (the root); it unlocks when its required nodes reach their levels.
/// </summary>
public class DiverUpgrade
{
    public int id;
    public int level;
    public bool unlocked;
    private DiverUpgradeData data;

    public DiverUpgrade(int id)
    {
        this.id = id;
        unlocked = GetData() != null && GetData().unlockByDefault;
    }

    public DiverUpgradeData GetData()
    {
        if (data == null)
            data = DiverUpgradeData.GetDiverUpgradeData(id);
        return data;
    }

    public void Unlock()
    {
        unlocked = true;
    }

    /// <summary>
    /// One level more, up to the cap. The points it costs are counted by
    /// DungeonDivers.CalculateSpentUpgradePoints.
    /// </summary>
    public void Upgrade(DiverUpgradeData data)
    {
        if (level < data.maxLevel)
            level++;
    }

    /// <summary>
    /// What the node gives at its level: a multiplier for mult nodes (1.25 for +25%), an amount
    /// for flat ones.
    /// </summary>
    public float GetValue()
    {
        if (GetData().modType == ModType.mult)
            return 1f + level * GetData().valuePerLevel;
        return level * GetData().valuePerLevel;
    }
}
