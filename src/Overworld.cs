/// <summary>
/// A world's overworld: the area the adventure party explores in waves.
/// </summary>
public class Overworld : Map
{
    public Overworld(int mapLevel) : base(MapType.overworld, mapLevel)
    {
    }
}
