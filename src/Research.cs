/// <summary>
/// One research project the player has unlocked, and its level.
/// </summary>
public class Research
{
    public int id;
    public int level;

    public Research(int id)
    {
        this.id = id;
    }
}
