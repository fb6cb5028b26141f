/// <summary>
/// A world's overworld: the area the adventure party explores in waves.
/// </summary>
public class Overworld : Map
{
    /// <summary>While the party resupplies, the seconds left.</summary>
    public float resupplyTimeLeft;

    public Overworld(int mapLevel) : base(MapType.overworld, mapLevel)
    {
    }
}
