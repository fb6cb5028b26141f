/// <summary>
/// An overworld area. While the party resupplies, resupplyTimeLeft counts the seconds left.
/// </summary>
public class Overworld : Map
{
    public float resupplyTimeLeft;

    public Overworld(int mapLevel) : base(MapType.overworld, mapLevel)
    {
    }
}
