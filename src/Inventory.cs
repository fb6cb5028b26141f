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
        ItemMetrics metrics = itemMetrics.Find(m => m.itemID == id);
        if (metrics == null)
        {
            metrics = new ItemMetrics(id);
            itemMetrics.Add(metrics);
        }
        return metrics;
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
}
