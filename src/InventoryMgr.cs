using UnityEngine;

/// <summary>
/// Looks items up in the player's inventory and adventure bag, and holds the inventory's size: how
/// many stacks of each kind it has room for and how large a stack can grow.
/// </summary>
public class InventoryMgr : MonoBehaviour
{
    public GameManager GM;

    public int invConsumableSize = 10;
    public int invMaterialSize = 20;
    public int maxConsumeStackSize = 10;
    public int maxMatStackSize = 100;

    /// <summary>
    /// The first stack of the item in the inventory list for its type (equipment, consumables, or
    /// materials for the rest), or null when none is held.
    /// </summary>
    public Item GetSpecificItemFromInventory(int id, ItemType type)
    {
        switch (type)
        {
            case ItemType.equipment:
                return GM.player.inv.equipment.Find(e => e.id == id);
            case ItemType.item:
            case ItemType.consumable:
                return GM.player.inv.consumables.Find(i => i.id == id);
            default:
                return GM.player.inv.materials.Find(i => i.id == id);
        }
    }

    /// <summary>
    /// The item's stack in the adventure bag, or null when it is not there.
    /// </summary>
    public Item GetSpecificItemFromBag(int id)
    {
        return GM.player.inv.advBag.Find(i => i.id == id);
    }
}
