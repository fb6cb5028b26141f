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

    /// <summary>
    /// What clicking the item in the inventory does: a consumable is packed into the adventure
    /// bag, equipment is put on the selected hero; materials have no use of their own.
    /// </summary>
    public void Use(InventoryMgr inventoryMgr, GameManager GM)
    {
        switch (GetData().type)
        {
            case ItemType.item:
            case ItemType.consumable:
                inventoryMgr.MoveItemFromInventoryToBag(this);
                break;
            case ItemType.equipment:
                if (ConvertToEquipment() != null)
                    inventoryMgr.EquipItem(ConvertToEquipment());
                break;
        }
    }

    /// <summary>
    /// The item's tooltip: the catalogue's tooltip for its kind (usable, special or material),
    /// then with showValue its worth in mullets and with showOwned how many the player holds.
    /// nameOnly gives just its name in its rarity's colour.
    /// </summary>
    public virtual string BuildItemTooltop(GameManager GM, bool showValue, bool showOwned, bool nameOnly)
    {
        ItemData data = GetData();
        if (nameOnly)
            return "<b>" + DisplayConversions.FormatRarityString(data.rarity, data.name) + "</b>";
        string tip;
        switch (data.type)
        {
            case ItemType.item:
            case ItemType.consumable:
                tip = data.GenerateUsableTooltip(GM);
                break;
            case ItemType.special:
                tip = data.GenerateSpecialTooltip(GM);
                break;
            default:
                tip = data.GenerateMaterialTooltip(GM);
                break;
        }
        return tip + ValueAndOwnedLines(GM, data.baseValue, showValue, showOwned);
    }

    protected string ValueAndOwnedLines(GameManager GM, double value, bool showValue, bool showOwned)
    {
        string lines = "";
        if (showValue)
            lines += "\n\nWorth " + DisplayConversions.Display_KMBT(value) + " " + new Resource(ResourceType.mullets).DisplayName();
        if (showOwned)
            lines += "\n\nYou hold " + GM.inventoryMgr.GetItemCountFromInventory(id, GetData().type, true, true).ToString("n0");
        return lines;
    }
}
