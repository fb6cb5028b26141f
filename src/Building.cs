/// <summary>
/// One of the player's fortress buildings and its level (0 until it is first built).
/// </summary>
public class Building
{
    public int id;
    public int level;

    public Building(int id)
    {
        this.id = id;
    }
}
