/// <summary>
/// An amount of one computing part (a ComponentData id): a price in parts, or the player's stock of
/// it together with how many were ever built.
/// </summary>
public class Component
{
    public int id;
    public int amount;
    /// <summary>Every copy built so far; later copies cost more (ComponentData.GetTrueCost).</summary>
    public int created;

    public Component(int id, int amount)
    {
        this.id = id;
        this.amount = amount;
    }

    public int GetCreated()
    {
        return created;
    }
}
