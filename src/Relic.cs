/// <summary>
/// A relic the player has found, and its level.
/// </summary>
public class Relic
{
    public int id;
    public int level = 1;

    public Relic(int id)
    {
        this.id = id;
    }
}
