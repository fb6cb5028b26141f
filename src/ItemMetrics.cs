using System.Collections.Generic;

/// <summary>
/// What the player has done with one item id: how many were gained and in which ways, spent,
/// disposed, how much of it is discovered, and for equipment how many of each rarity were found.
/// </summary>
[System.Serializable]
public class ItemMetrics
{
    public int itemID;
    public List<Metric> metrics = new List<Metric>();

    public ItemMetrics(int itemID)
    {
        this.itemID = itemID;
    }

    /// <summary>
    /// A metric never counted is 0.
    /// </summary>
    public double GetMetricValue(MetricType type)
    {
        Metric metric = metrics.Find(m => m.type == type);
        if (metric == null)
            return 0;
        return metric.value;
    }

    /// <summary>
    /// Adds amount to the metric.
    /// </summary>
    public void UpdateMetric(MetricType type, double amount)
    {
        SetMetricValue(type, GetMetricValue(type) + amount);
    }

    public void SetMetricValue(MetricType type, double value)
    {
        Metric metric = CustomFunx.FindOrAdd(metrics, m => m.type == type, () => new Metric(type));
        metric.value = value;
    }

    /// <summary>
    /// Equipment counts every piece found, of any rarity; other items count what was gained in
    /// combat, bought, traded and gained otherwise.
    /// </summary>
    public int TotalAcquired(ItemType type)
    {
        double total = 0;
        if (type == ItemType.equipment)
        {
            MetricType[] rarities = { MetricType.common, MetricType.uncommon, MetricType.rare, MetricType.uber, MetricType.epic,
                MetricType.legendary, MetricType.mythic, MetricType.divine, MetricType.awesome };
            foreach (MetricType rarity in rarities)
                total += GetMetricValue(rarity);
        }
        else
        {
            total = GetMetricValue(MetricType.gainCombat) + GetMetricValue(MetricType.bought) + GetMetricValue(MetricType.traded) + GetMetricValue(MetricType.gainOther);
        }
        return System.Convert.ToInt32(total);
    }

    /// <summary>
    /// Everything of the item the player has used up: spent on costs and trades, and disposed of.
    /// </summary>
    public int TotalConsumed(ItemType type)
    {
        return System.Convert.ToInt32(GetMetricValue(MetricType.spent) + GetMetricValue(MetricType.disposed));
    }
}
