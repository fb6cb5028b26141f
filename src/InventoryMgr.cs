using System;
using System.Collections.Generic;
using System.Linq;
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

    /// <summary>
    /// Puts an item into the inventory: equipment takes a piece of its own; other items join the
    /// stack of the same id, up to the stack size, and start a new stack with the rest while a
    /// slot is free. What doesn't fit is lost. Returns how many didn't fit.
    /// </summary>
    public int GainItem(Item newItem, bool toBag = false, Feature source = Feature.none, bool notify = true)
    {
        ItemType type = newItem.GetData().type;
        if (type == ItemType.equipment)
        {
            GM.player.inv.equipment.Add(newItem.ConvertToEquipment() ?? new Equipment(newItem.id, Rarity.common));
            return 0;
        }
        bool consumable = type == ItemType.item || type == ItemType.consumable;
        List<Item> stacks = consumable ? GM.player.inv.consumables : GM.player.inv.materials;
        int stackSize = consumable ? maxConsumeStackSize : maxMatStackSize;
        int slots = consumable ? invConsumableSize : invMaterialSize;
        int left = newItem.quantity;
        foreach (Item stack in stacks.FindAll(i => i.id == newItem.id))
        {
            int added = Math.Min(left, stackSize - stack.quantity);
            stack.quantity += Math.Max(added, 0);
            left -= Math.Max(added, 0);
        }
        while (left > 0 && stacks.Count < slots)
        {
            int added = Math.Min(left, stackSize);
            stacks.Add(new Item(newItem.id, added));
            left -= added;
        }
        return left;
    }

    /// <summary>
    /// A random consumable of a level from levelLow to levelHigh; when there is none, one of the
    /// highest level below levelHigh (the first of the catalogue as a last resort).
    /// </summary>
    public ItemData GetRandomConsumable(int levelHigh, int levelLow)
    {
        List<int> ids = ItemData.GetConsumableList(levelLow, levelHigh);
        if (ids.Count == 0)
        {
            List<int> below = ItemData.GetConsumableList(double.MinValue, levelHigh);
            if (below.Count == 0)
                below = ItemData.GetConsumableList(double.MinValue, double.MaxValue);
            double top = below.Max(id => new ItemData(id).level);
            ids = below.FindAll(id => new ItemData(id).level == top);
        }
        return new ItemData(CustomFunx.GetRandomItemInList(ids));
    }

    /// <summary>
    /// A random material of a level from levelLow to levelHigh (when there is none, of the
    /// highest level below levelHigh), the rarer ones less often: common comes twice as often as
    /// uncommon, and so on; a boost above 1 evens the odds (all even from 2 up).
    /// </summary>
    public ItemData GetRandomMaterial(int levelLow, int levelHigh, double boost)
    {
        List<int> ids = ItemData.GetMaterialList(levelLow, levelHigh, Rarity.crappy, Rarity.awesome, false, false);
        if (ids.Count == 0)
        {
            List<int> below = ItemData.GetMaterialList(int.MinValue, levelHigh, Rarity.crappy, Rarity.awesome, false, false);
            if (below.Count == 0)
                below = ItemData.GetMaterialList(int.MinValue, int.MaxValue, Rarity.crappy, Rarity.awesome, false, false);
            double top = below.Max(id => new ItemData(id).level);
            ids = below.FindAll(id => new ItemData(id).level == top);
        }
        double total = 0;
        foreach (int id in ids)
            total += Weight(id, boost);
        double roll = CustomFunx.GetRandomNumber(0, total);
        foreach (int id in ids)
        {
            roll -= Weight(id, boost);
            if (roll < 0)
                return new ItemData(id);
        }
        return new ItemData(ids[ids.Count - 1]);
    }

    static double Weight(int id, double boost)
    {
        return Math.Pow(Math.Max(2 / Math.Max(boost, 1), 1), -(int)new ItemData(id).rarity);
    }
}
