/// <summary>
/// One material on sale at the bazaar: how many are left and what one costs (in the material's
/// resourceCostType).
/// </summary>
[System.Serializable]
public class ItemStock
{
    public int itemID;
    public int quantity;
    public double cost;

    public ItemStock(int itemID, int quantity, double cost)
    {
        this.itemID = itemID;
        this.quantity = quantity;
        this.cost = cost;
    }
}
