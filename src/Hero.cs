/// <summary>
/// One of the player's heroes.
/// </summary>
public class Hero
{
    public int id;
    public string name;

    public Hero(int id, string name)
    {
        this.id = id;
        this.name = name;
    }
}
