/// <summary>
/// One entry of a drop table: an item (or, in a map's rareEnemies table, an enemy) with its chance
/// per roll. Usable and rolled drops carry a quantity; equipment drops carry the range of item
/// levels they come in and drop one at a time.
/// </summary>
public class Drop
{
    public int itemID;
    /// <summary>0.02 is a 2% chance per roll.</summary>
    public double dropChance;
    public int quantity;
    public int levelLow;
    public int levelHigh;

    public Drop(int itemID, double dropChance, int quantity)
    {
        this.itemID = itemID;
        this.dropChance = dropChance;
        this.quantity = quantity;
    }

    public Drop(int itemID, double dropChance, int levelLow, int levelHigh)
    {
        this.itemID = itemID;
        this.dropChance = dropChance;
        quantity = 1;
        this.levelLow = levelLow;
        this.levelHigh = levelHigh;
    }
}
