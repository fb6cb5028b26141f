using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The inventory panel's slots: one box of slots for each part of the inventory and one for the
/// adventure bag. Slots past the part's size are hidden.
/// </summary>
public partial class InventoryUI
{
    [Header("Slots")]
    public Transform equipmentSlotBox;
    public Transform consumableSlotBox;
    public Transform materialSlotBox;
    public Transform bagSlotBox;
    private InventorySlot[] equipmentSlots, consumableSlots, materialSlots, bagSlots;

    /// <summary>
    /// The slots follow their boxes' child order; the inventory's slots use their items, the
    /// bag's send them back to the inventory.
    /// </summary>
    partial void CollectSlots()
    {
        equipmentSlots = Collect(equipmentSlotBox, Feature.inventory);
        consumableSlots = Collect(consumableSlotBox, Feature.inventory);
        materialSlots = Collect(materialSlotBox, Feature.inventory);
        bagSlots = Collect(bagSlotBox, Feature.exploreBagSlots);
    }

    private static InventorySlot[] Collect(Transform box, Feature location)
    {
        InventorySlot[] slots = box.GetComponentsInChildren<InventorySlot>();
        foreach (InventorySlot slot in slots)
            slot.slotLocation = location;
        return slots;
    }

    partial void UpdateSlots(ItemType type, bool bag)
    {
        Inventory inv = GM.player.inv;
        if (bag)
            Fill(bagSlots, inv.advBag, GM.inventoryMgr.invBagSize);
        else if (type == ItemType.equipment)
            Fill(equipmentSlots, inv.equipment.ConvertAll(e => (Item)e), GM.inventoryMgr.invEquipSize);
        else if (type == ItemType.item || type == ItemType.consumable)
            Fill(consumableSlots, inv.consumables, GM.inventoryMgr.invConsumableSize);
        else
            Fill(materialSlots, inv.materials, GM.inventoryMgr.invMaterialSize);
    }

    private static void Fill(InventorySlot[] slots, List<Item> items, int size)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].gameObject.SetActive(i < size);
            if (i < items.Count)
            {
                slots[i].AddItem(items[i]);
                slots[i].UpdateCooldown();
            }
            else
                slots[i].ClearSlot();
        }
    }
}
