using System;
using System.Collections.Generic;

/// <summary>
/// What the player carries: consumables, materials (special and weird items among them) and
/// equipment, the adventure bag, and the metrics kept for every item id.
/// </summary>
[System.Serializable]
public class Inventory
{
    public List<Item> consumables = new List<Item>();
    public List<Item> materials = new List<Item>();
    public List<Equipment> equipment = new List<Equipment>();
    public List<Item> advBag = new List<Item>();
    public List<ItemMetrics> itemMetrics = new List<ItemMetrics>();

    /// <summary>
    /// Every item id has metrics: one not yet looked up is added with nothing counted.
    /// </summary>
    public ItemMetrics GetItemMetrics(int id)
    {
        return CustomFunx.FindOrAdd(itemMetrics, m => m.itemID == id, () => new ItemMetrics(id));
    }

    /// <summary>
    /// Multiplies the item levels of the equipment that drops (1 = as the maps list them); set by
    /// UpdateEquipLvlDropBonus.
    /// </summary>
    public double equipLvlDropBonus = 1;

    /// <summary>
    /// Works the equipment level bonus out again from the global equipment quality modifier.
    /// </summary>
    public void UpdateEquipLvlDropBonus(GameManager GM)
    {
        equipLvlDropBonus = GM.GetGlobalModValue(GlobalModTypes.equipQuality, true);
    }

    /// <summary>
    /// What a right click on an inventory or bag stack does: 0 nothing, 1 throws it away, 2
    /// donates it to the apothecary, 3 sends it to the apothecary's storage.
    /// </summary>
    public int rightClickItemAction;

    public const int baseEquipSlots = 20, baseConsumableSlots = 10, baseBagSlots = 4, baseMaterialSlots = 20;

    public double GetEquipLvlDropBonus()
    {
        return equipLvlDropBonus;
    }

    /// <summary>
    /// The stacks of that kind: consumables, or materials for the rest. Equipment has its own list.
    /// </summary>
    public List<Item> GetList(ItemType type)
    {
        if (type == ItemType.item || type == ItemType.consumable)
            return consumables;
        return materials;
    }

    /// <summary>
    /// Whether count more slots (pieces, for equipment) are free in the inventory for that kind,
    /// or in the adventure bag.
    /// </summary>
    public bool HaveSpace(GameManager GM, ItemType type, bool bag, int count)
    {
        if (bag)
            return GM.inventoryMgr.invBagSize - advBag.Count >= count;
        if (type == ItemType.equipment)
            return GM.inventoryMgr.invEquipSize - equipment.Count >= count;
        return GM.inventoryMgr.GetInventorySize(type) - GetList(type).Count >= count;
    }

    /// <summary>
    /// Works the asked slot counts out again from their sources: the base count, the fortress
    /// storage's upgrades (2 equipment slots a level of upgrade 2, a bag slot a level of upgrade
    /// 3, a consumable and 2 material slots a level of upgrade 4), the slots gained as resources,
    /// and for materials the bazaar's storage upgrade.
    /// </summary>
    public void ConfirmItemSlots(GameManager GM, bool equipmentSlots, bool consumableSlots, bool bagSlots, bool materialSlots)
    {
        if (equipmentSlots)
            GM.inventoryMgr.invEquipSize = baseEquipSlots + 2 * StorageUpgradeLevel(GM, 2) + (int)GM.player.GetResource(ResourceType.equipmentSlot).amount;
        if (consumableSlots)
            GM.inventoryMgr.invConsumableSize = baseConsumableSlots + StorageUpgradeLevel(GM, 4) + (int)GM.player.GetResource(ResourceType.usableSlot).amount;
        if (bagSlots)
            GM.inventoryMgr.invBagSize = baseBagSlots + StorageUpgradeLevel(GM, 3);
        if (materialSlots)
            GM.inventoryMgr.invMaterialSize = baseMaterialSlots + 2 * StorageUpgradeLevel(GM, 4) + (int)GM.player.bazaar.GetUpgradeValue(7, false)
                + (int)GM.player.GetResource(ResourceType.materialSlot).amount;
    }

    /// <summary>
    /// Stack sizes follow the fortress storage's upgrade 0: a bag stack holds 2 more a level
    /// (2 at level 0), a consumable stack 5 bag stacks and a material stack 10.
    /// </summary>
    public void CalculateMaxStackSizes(GameManager GM)
    {
        GM.inventoryMgr.maxBagStackSize = BagStackSize(StorageUpgradeLevel(GM, 0));
        GM.inventoryMgr.maxConsumeStackSize = GM.inventoryMgr.maxBagStackSize * 5;
        GM.inventoryMgr.maxMatStackSize = GM.inventoryMgr.maxBagStackSize * 10;
    }

    /// <summary>
    /// The bag stack size one level of storage upgrade 0 further on.
    /// </summary>
    public int CalculateNextLevelStackSize(GameManager GM)
    {
        return BagStackSize(StorageUpgradeLevel(GM, 0) + 1);
    }

    private static int BagStackSize(int level)
    {
        return 2 * (1 + level);
    }

    /// <summary>
    /// That upgrade's level on the fortress storage (building 60), or 0 while it isn't built.
    /// </summary>
    private int StorageUpgradeLevel(GameManager GM, int upgradeId)
    {
        Building storage = GM.player.fortress.GetBuilding(60);
        if (storage != null && storage.GetBuildingUpgrade(upgradeId) != null)
            return storage.GetBuildingUpgrade(upgradeId).level;
        return 0;
    }

    /// <summary>
    /// The metric that counts equipment found of that rarity; crappy pieces count as common.
    /// </summary>
    public static MetricType GetRarityMetric(Rarity rarity)
    {
        if (rarity <= Rarity.common)
            return MetricType.common;
        if (rarity >= Rarity.awesome)
            return MetricType.awesome;
        return (MetricType)Enum.Parse(typeof(MetricType), rarity.ToString());
    }
}
