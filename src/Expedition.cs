/// <summary>
/// An expedition under way: which one, and the seconds until it is back.
/// </summary>
public class Expedition
{
    public int id;
    public float timeLeft;

    public Expedition(int id, float timeLeft)
    {
        this.id = id;
        this.timeLeft = timeLeft;
    }
}
