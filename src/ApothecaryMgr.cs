using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The apothecary's screen: for now, how much room the inventory has for an item taken out of
/// storage.
/// </summary>
public class ApothecaryMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// Set by CalculateInventorySpaceAvailable for the item asked about.
    /// </summary>
    [System.NonSerialized]
    public int howMuchRoomForNewItems;

    /// <summary>
    /// Room for more of an item: the headroom left in each of its stacks plus a full stack for each
    /// free slot. Consumables use the consumable slots and stack size, everything else the
    /// material ones. With a stack size of 10, stacks of 4 and 10 and 2 free slots give 6 + 20 = 26.
    /// </summary>
    public void CalculateInventorySpaceAvailable(int itemID)
    {
        ItemType type = new ItemData(itemID).type;
        List<Item> stacks;
        int slots, stackSize;
        if (type == ItemType.item || type == ItemType.consumable)
        {
            stacks = GM.player.inv.consumables;
            slots = GM.inventoryMgr.invConsumableSize;
            stackSize = GM.inventoryMgr.maxConsumeStackSize;
        }
        else
        {
            stacks = GM.player.inv.materials;
            slots = GM.inventoryMgr.invMaterialSize;
            stackSize = GM.inventoryMgr.maxMatStackSize;
        }
        int emptySlots = slots - stacks.Count;
        if (emptySlots < 0)
            emptySlots = 0;
        howMuchRoomForNewItems = emptySlots * stackSize;
        foreach (Item stack in stacks)
        {
            if (stack.id == itemID && stack.quantity < stackSize)
                howMuchRoomForNewItems += stackSize - stack.quantity;
        }
    }
}
