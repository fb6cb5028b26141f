/// <summary>
/// A secret area. While the party resupplies, resupplyTimeLeft counts the seconds left.
/// </summary>
public class HiddenMap : Map
{
    public float resupplyTimeLeft;

    public HiddenMap(int mapLevel) : base(MapType.secret, mapLevel)
    {
    }
}
