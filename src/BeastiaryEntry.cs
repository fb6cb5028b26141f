/// <summary>
/// What the player knows of one enemy: its counts (kills...), kept like an item's metrics.
/// </summary>
[System.Serializable]
public class BeastiaryEntry
{
    public int id;
    public ItemMetrics metrics;

    public BeastiaryEntry(int id)
    {
        this.id = id;
        metrics = new ItemMetrics(id);
    }
}
