using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The inventory panel: how full each part of the inventory and the adventure bag is, and their
/// slots: one box of slots for each part of the inventory and one for the adventure bag. Slots
/// past the part's size are hidden.
/// </summary>
public class InventoryUI : MonoBehaviour
{
    public GameManager GM;
    public TMP_Text equipmentCountText;
    public TMP_Text consumableCountText;
    public TMP_Text materialCountText;
    public TMP_Text bagCountText;
    /// <summary>
    /// Names the quick action chosen for a right click.
    /// </summary>
    public TMP_Text quickActionText;

    [Header("Slots")]
    public Transform equipmentSlotBox;
    public Transform consumableSlotBox;
    public Transform materialSlotBox;
    public Transform bagSlotBox;
    private InventorySlot[] equipmentSlots, consumableSlots, materialSlots, bagSlots;

    /// <summary>
    /// Parts to redraw at the end of the frame (UpdateUILater).
    /// </summary>
    private readonly List<(ItemType type, bool bag)> pending = new List<(ItemType, bool)>();

    /// <summary>
    /// The slots follow their boxes' child order, all collected before any is hidden.
    /// </summary>
    private void Awake()
    {
        equipmentSlots = equipmentSlotBox.GetComponentsInChildren<InventorySlot>();
        consumableSlots = consumableSlotBox.GetComponentsInChildren<InventorySlot>();
        materialSlots = materialSlotBox.GetComponentsInChildren<InventorySlot>();
        bagSlots = bagSlotBox.GetComponentsInChildren<InventorySlot>();
    }

    private void Update()
    {
        foreach ((ItemType type, bool bag) part in pending.ToArray())
            UpdateUI(part.type, part.bag);
        pending.Clear();
    }

    /// <summary>
    /// Redraws that part at the end of the frame, so a slot whose click changed it keeps its item
    /// until its own code is done with it.
    /// </summary>
    public void UpdateUILater(ItemType type, bool bag)
    {
        if (!pending.Contains((type, bag)))
            pending.Add((type, bag));
    }

    /// <summary>
    /// Draws every part once the new game exists.
    /// </summary>
    public void SetupOnStartup()
    {
        UpdateUI(ItemType.equipment, false);
        UpdateUI(ItemType.item, false);
        UpdateUI(ItemType.material, false);
        UpdateUI(ItemType.item, true);
        ChangeQuickAction(GM.player.inv.rightClickItemAction);
    }

    static readonly string[] quickActionNames = { "Nothing", "Throw Away", "Donate", "Send to Storage" };

    /// <summary>
    /// The quick action choice: what a right click on an inventory or bag stack does (0 nothing,
    /// 1 throws it away, 2 donates it, 3 sends it to storage).
    /// </summary>
    public void ChangeQuickAction(int action)
    {
        GM.player.inv.rightClickItemAction = action;
        quickActionText.text = "Right click: " + quickActionNames[action];
    }

    /// <summary>
    /// Redraws the part of the inventory that holds that kind of item, or the adventure bag: its
    /// count ("3 / 20") and its slots.
    /// </summary>
    public void UpdateUI(ItemType type, bool bag)
    {
        Inventory inv = GM.player.inv;
        InventoryMgr mgr = GM.inventoryMgr;
        if (bag)
        {
            bagCountText.text = inv.advBag.Count + " / " + mgr.invBagSize;
            Fill(bagSlots, inv.advBag, mgr.invBagSize);
        }
        else if (type == ItemType.equipment)
        {
            equipmentCountText.text = inv.equipment.Count + " / " + mgr.invEquipSize;
            Fill(equipmentSlots, inv.equipment.ConvertAll(e => (Item)e), mgr.invEquipSize);
        }
        else if (type == ItemType.item || type == ItemType.consumable)
        {
            consumableCountText.text = inv.consumables.Count + " / " + mgr.invConsumableSize;
            Fill(consumableSlots, inv.consumables, mgr.invConsumableSize);
        }
        else
        {
            materialCountText.text = inv.materials.Count + " / " + mgr.invMaterialSize;
            Fill(materialSlots, inv.materials, mgr.invMaterialSize);
        }
    }

    /// <summary>
    /// The adventure bag's slots show their stacks' cooldowns as they are now.
    /// </summary>
    public void UpdateBagCooldowns()
    {
        foreach (InventorySlot slot in bagSlots)
            slot.UpdateCooldown();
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
