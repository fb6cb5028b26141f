/// <summary>
/// A hero's level in one talent.
/// </summary>
public class Talent
{
    public int id;
    public int level;

    public Talent(int id)
    {
        this.id = id;
    }
}
