/// <summary>
/// The player's garden: the highest plant it grows so far (1 is the first).
/// </summary>
public class Garden
{
    public int highestUnlockedPlant = 1;
}
