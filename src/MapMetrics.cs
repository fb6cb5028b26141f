using System.Collections.Generic;

/// <summary>
/// What the player has done on one map: completions, dives, kills, drops and the run times.
/// </summary>
public class MapMetrics
{
    public List<Metric> metrics = new List<Metric>();

    /// <summary>
    /// The metric of that type, made at 0 the first time it is asked for, so a caller can read or
    /// count it straight away.
    /// </summary>
    public Metric GetMetric(MetricType type)
    {
        return CustomFunx.FindOrAdd(metrics, m => m.type == type, () => new Metric(type));
    }

    public double GetMetricValue(MetricType type)
    {
        return GetMetric(type).value;
    }

    /// <summary>
    /// Counts amount more (one by default).
    /// </summary>
    public void UpdateMetric(MetricType type, double amount = 1)
    {
        GetMetric(type).value += amount;
    }
}
