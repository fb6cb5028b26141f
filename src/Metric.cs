/// <summary>
/// One counted value.
/// </summary>
[System.Serializable]
public class Metric
{
    public MetricType type;
    public double value;

    public Metric(MetricType type)
    {
        this.type = type;
    }
}
