/// <summary>
/// The player's progress in one achievement and how many of its tiers are earned.
/// </summary>
public class Cheev
{
    public int id;
    public double progress;
    public int tiersEarned;

    public Cheev(int id)
    {
        this.id = id;
    }
}
