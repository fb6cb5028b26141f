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
    /// The slots follow their boxes' child order, all collected before any is hidden.
    /// </summary>
    partial void CollectSlots()
    {
        equipmentSlots = equipmentSlotBox.GetComponentsInChildren<InventorySlot>();
        consumableSlots = consumableSlotBox.GetComponentsInChildren<InventorySlot>();
        materialSlots = materialSlotBox.GetComponentsInChildren<InventorySlot>();
        bagSlots = bagSlotBox.GetComponentsInChildren<InventorySlot>();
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
