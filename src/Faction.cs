/// <summary>
/// A faction the player can belong to; its definition is FactionData.
/// </summary>
public class Faction
{
    public int id;

    public Faction(int id)
    {
        this.id = id;
    }

    public FactionData GetData()
    {
        return new FactionData(id);
    }
}
