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

    public int invConsumableSize = Inventory.baseConsumableSlots;
    public int invMaterialSize = Inventory.baseMaterialSlots;
    public int maxConsumeStackSize = 10;
    /// <summary>
    /// A material stack holds ten times a bag stack (Inventory.CalculateMaxStackSizes).
    /// </summary>
    public int maxMatStackSize = 20;
    /// <summary>
    /// Pieces of equipment the inventory holds, one piece a slot.
    /// </summary>
    public int invEquipSize = Inventory.baseEquipSlots;
    /// <summary>
    /// Stacks the adventure bag holds, and how large a bag stack can grow.
    /// </summary>
    public int invBagSize = Inventory.baseBagSlots;
    public int maxBagStackSize = 2;

    /// <summary>
    /// The first stack of the item in the inventory list for its type (equipment, consumables, or
    /// materials for the rest), or null when none is held.
    /// </summary>
    public Item GetSpecificItemFromInventory(int id, ItemType type)
    {
        if (type == ItemType.equipment)
            return GM.player.inv.equipment.Find(e => e.id == id);
        return GM.player.inv.GetList(type).Find(i => i.id == id);
    }

    /// <summary>
    /// The item's stack in the adventure bag, or null when it is not there.
    /// </summary>
    public Item GetSpecificItemFromBag(int id)
    {
        return GM.player.inv.advBag.Find(i => i.id == id);
    }

    /// <summary>
    /// The first piece of that equipment and rarity in the inventory, or null.
    /// </summary>
    public Equipment GetEquipmentFromInventory(int id, Rarity rarity)
    {
        return GM.player.inv.equipment.Find(e => e.id == id && e.rarity == rarity);
    }

    /// <summary>
    /// Every stack of the material held (a material can fill several stacks).
    /// </summary>
    public List<Item> GetMaterialFromInventory(int id)
    {
        return GM.player.inv.materials.FindAll(i => i.id == id);
    }

    /// <summary>
    /// How many of the item the player holds over all its stacks (pieces, for equipment), with
    /// the adventure bag and the apothecary's storage counted when asked.
    /// </summary>
    public int GetItemCountFromInventory(int id, ItemType type, bool includeBag, bool includeStorage)
    {
        if (type == ItemType.equipment)
            return GM.player.inv.equipment.FindAll(e => e.id == id).Count;
        int count = 0;
        foreach (Item stack in GM.player.inv.GetList(type))
        {
            if (stack.id == id)
                count += stack.quantity;
        }
        if (includeBag)
        {
            foreach (Item stack in GM.player.inv.advBag)
            {
                if (stack.id == id)
                    count += stack.quantity;
            }
        }
        if (includeStorage)
            count += GM.player.apothecary.GetStoredQty(id);
        return count;
    }

    /// <summary>
    /// How much more of its item (in percent) each piece of equipment found discovers.
    /// </summary>
    public const double discoveryPerPiece = 10;

    /// <summary>
    /// Puts an item into the inventory, or the adventure bag with toBag. Equipment takes a slot of
    /// its own in the inventory (it never goes in the bag); other items first fill the stacks of the same id up to the stack size, then start
    /// new stacks in free slots. What doesn't fit is lost, and with notify the overview's
    /// inventory-full alert says so. Equipment counts as found in its rarity's metric and makes its
    /// item discoveryPerPiece percent more discovered (up to 100); other items
    /// gained in an adventure count as gained in combat, and from anywhere but the bazaar (which
    /// counts its purchases and trades itself) as gained otherwise. Returns how many didn't fit.
    /// </summary>
    public int GainItem(Item newItem, bool toBag = false, Feature source = Feature.none, bool notify = true)
    {
        ItemType type = newItem.GetData().type;
        toBag = toBag && type != ItemType.equipment;
        ItemMetrics metrics = GM.player.inv.GetItemMetrics(newItem.id);
        int left;
        if (type == ItemType.equipment)
        {
            Equipment equip = newItem.ConvertToEquipment();
            left = 1;
            if (equip != null && GM.player.inv.equipment.Count < invEquipSize)
            {
                GM.player.inv.equipment.Add(equip);
                metrics.UpdateMetric(Inventory.GetRarityMetric(equip.rarity), 1);
                metrics.SetMetricValue(MetricType.percentDiscovered, Math.Min(100, metrics.GetMetricValue(MetricType.percentDiscovered) + discoveryPerPiece));
                left = 0;
            }
        }
        else
        {
            List<Item> stacks = toBag ? GM.player.inv.advBag : GM.player.inv.GetList(type);
            int stackSize = GetMaxStackSize(type, toBag);
            int slots = toBag ? invBagSize : GetInventorySize(type);
            left = newItem.quantity;
            foreach (Item stack in stacks)
            {
                if (left <= 0)
                    break;
                if (stack.id != newItem.id || stack.quantity >= stackSize)
                    continue;
                int added = Math.Min(left, stackSize - stack.quantity);
                stack.quantity += added;
                left -= added;
            }
            while (left > 0 && stacks.Count < slots)
            {
                int added = Math.Min(left, stackSize);
                stacks.Add(new Item(newItem.id, added));
                left -= added;
            }
            int gained = newItem.quantity - left;
            if (source == Feature.adventure)
                metrics.UpdateMetric(MetricType.gainCombat, gained);
            else if (source != Feature.bazaar)
                metrics.UpdateMetric(MetricType.gainOther, gained);
        }
        if (left > 0 && notify)
        {
            string kind = type == ItemType.equipment ? "equipment" : (type == ItemType.item || type == ItemType.consumable) ? "consumable" : "material";
            string text = "Your " + (toBag ? "adventure bag" : kind + " inventory") + " is full!  " + newItem.GetData().name + " didn't fit.";
            GM.overviewMgr.AddGeneralAlert(GetAlertType(type), text);
            GM.PopUpMessage(text);
        }
        GM.inventoryUI.UpdateUI(type, toBag);
        return left;
    }

    /// <summary>
    /// Takes a whole stack (or piece) out of the inventory, or out of the adventure bag with bag;
    /// with popup, says what was thrown away. The inventory is redrawn at the end of the frame, as
    /// the slot that threw it away still reads it.
    /// </summary>
    public void RemoveItem(Item item, bool bag, bool popup)
    {
        if (item == null)
            return;
        ItemType type = item.GetData().type;
        if (bag)
            GM.player.inv.advBag.Remove(item);
        else if (type == ItemType.equipment)
            GM.player.inv.equipment.Remove(item.ConvertToEquipment());
        else
            GM.player.inv.GetList(type).Remove(item);
        if (popup)
            GM.PopUpMessage("You threw away " + item.GetData().name + ".");
        GM.inventoryUI.UpdateUILater(type, bag);
    }

    /// <summary>
    /// Spends qty of an item from the inventory list for its type, emptying the smallest stacks
    /// first; stacks that reach 0 are removed. It takes no more than is held.
    /// </summary>
    public void Destroy(int id, int qty, Feature source)
    {
        ItemType type = new ItemData(id).type;
        DestroyFromList(GM.player.inv.GetList(type), id, qty);
        GM.inventoryUI.UpdateUI(type, false);
    }

    public void DestroyMaterial(int id, int qty, Feature source)
    {
        DestroyFromList(GM.player.inv.materials, id, qty);
        GM.inventoryUI.UpdateUI(ItemType.material, false);
    }

    public void DestroyConsumable(int id, int qty, Feature source)
    {
        DestroyFromList(GM.player.inv.consumables, id, qty);
        GM.inventoryUI.UpdateUI(ItemType.item, false);
    }

    private void DestroyFromList<T>(List<T> stacks, int id, int qty) where T : Item
    {
        List<T> held = stacks.FindAll(i => i.id == id);
        held.Sort((a, b) => a.quantity.CompareTo(b.quantity));
        foreach (T stack in held)
        {
            if (qty <= 0)
                break;
            int taken = Math.Min(qty, stack.quantity);
            stack.quantity -= taken;
            qty -= taken;
            if (stack.quantity <= 0)
                stacks.Remove(stack);
        }
    }

    /// <summary>
    /// Moves a consumable stack from the inventory into the adventure bag, as much of it as the
    /// bag has room for; the rest stays in the inventory.
    /// </summary>
    public void MoveItemFromInventoryToBag(Item item)
    {
        MoveStack(item, GM.player.inv.consumables, true, "Your adventure bag is full!");
    }

    /// <summary>
    /// Moves a bag stack back into the consumable inventory, as much of it as fits; the rest stays
    /// in the bag.
    /// </summary>
    public void MoveItemFromBagToInventory(Item item)
    {
        MoveStack(item, GM.player.inv.advBag, false, "Your inventory is full!");
    }

    /// <summary>
    /// Moves a consumable stack between the inventory and the bag, as much of it as fits there; the
    /// rest stays where it was.
    /// </summary>
    void MoveStack(Item item, List<Item> from, bool toBag, string fullText)
    {
        if (item == null || !from.Contains(item))
            return;
        int left = GainItem(new Item(item.id, item.quantity), toBag, Feature.inventory, false);
        if (left == item.quantity)
        {
            GM.PopUpMessage(fullText);
            return;
        }
        item.quantity = left;
        if (left <= 0)
            from.Remove(item);
        GM.inventoryUI.UpdateUI(ItemType.item, !toBag);
    }

    /// <summary>
    /// Takes the selected hero's equipment from the slot of that item's kind (weapon or shield)
    /// back into the inventory, when the inventory has room; the heroes' stats follow.
    /// </summary>
    public void UnequipButtonPressed(ItemData data)
    {
        Hero hero = GM.heroMgr.selectedHero;
        Equipment equipped = hero?.GetEquipment(data.slot);
        if (equipped == null)
            return;
        if (!GM.player.inv.HaveSpace(GM, ItemType.equipment, false, 1))
        {
            GM.PopUpMessage("Your inventory is full!");
            return;
        }
        hero.equipment.Remove(equipped);
        GM.player.inv.equipment.Add(equipped);
        GM.inventoryUI.UpdateUI(ItemType.equipment, false);
        GM.heroMgr.UpdateAllHeroStats();
    }

    /// <summary>
    /// Puts a piece of equipment from the inventory on the selected hero, in the slot of its kind;
    /// what the hero wore there goes back to the inventory in its place; the heroes' stats follow.
    /// </summary>
    public void EquipItem(Equipment equip)
    {
        Hero hero = GM.heroMgr.selectedHero;
        if (hero == null)
        {
            GM.PopUpMessage("Choose a hero to equip that on first!");
            return;
        }
        if (!GM.player.inv.equipment.Remove(equip))
            return;
        Equipment old = hero.GetEquipment(equip.GetData().slot);
        if (old != null)
        {
            hero.equipment.Remove(old);
            GM.player.inv.equipment.Add(old);
        }
        hero.equipment.Add(equip);
        GM.PopUpMessage(hero.name + " equipped " + equip.GetData().name + ".");
        GM.inventoryUI.UpdateUI(ItemType.equipment, false);
        GM.heroMgr.UpdateAllHeroStats();
    }

    /// <summary>
    /// Stacks of that kind the inventory has room for (equipment: pieces).
    /// </summary>
    public int GetInventorySize(ItemType type)
    {
        switch (type)
        {
            case ItemType.equipment:
                return invEquipSize;
            case ItemType.item:
            case ItemType.consumable:
                return invConsumableSize;
            default:
                return invMaterialSize;
        }
    }

    /// <summary>
    /// How large a stack of that kind can grow, in the bag or the inventory (equipment: 1).
    /// </summary>
    public int GetMaxStackSize(ItemType type, bool bag)
    {
        if (type == ItemType.equipment)
            return 1;
        if (bag)
            return maxBagStackSize;
        if (type == ItemType.item || type == ItemType.consumable)
            return maxConsumeStackSize;
        return maxMatStackSize;
    }

    /// <summary>
    /// The overview alert that says the inventory for that kind is full.
    /// </summary>
    public static int GetAlertType(ItemType type)
    {
        switch (type)
        {
            case ItemType.equipment:
                return GeneralAlertType.equipment;
            case ItemType.item:
            case ItemType.consumable:
                return GeneralAlertType.item;
            default:
                return GeneralAlertType.material;
        }
    }

    /// <summary>
    /// Redraws every kind of stack, as after the stack sizes change, so each slot's tooltip tells
    /// the new sizes.
    /// </summary>
    public void UpdateStackTooltips()
    {
        GM.inventoryUI.UpdateUI(ItemType.item, false);
        GM.inventoryUI.UpdateUI(ItemType.material, false);
        GM.inventoryUI.UpdateUI(ItemType.item, true);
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
