/// <summary>
/// A stack of one catalogue item the player holds: its id and how many. Its data comes from the
/// item catalogue (ItemData) and is built once, on first use.
/// </summary>
[System.Serializable]
public class Item
{
    public int id;
    public int quantity;
    /// <summary>
    /// Locked items are kept out of bulk actions such as salvaging and selling.
    /// </summary>
    public bool locked;
    /// <summary>
    /// Seconds left before the item can be used again; 0 when ready.
    /// </summary>
    public float useCooldown;

    [System.NonSerialized]
    ItemData data;

    public Item(int id, int qty)
    {
        this.id = id;
        quantity = qty;
    }

    public ItemData GetData()
    {
        if (data == null)
            data = new ItemData(id);
        return data;
    }

    /// <summary>
    /// The same object as Equipment, or null when this is not a piece of equipment.
    /// </summary>
    public Equipment ConvertToEquipment()
    {
        return this as Equipment;
    }
}
