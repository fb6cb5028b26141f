using System;
using System.Collections.Generic;

/// <summary>
/// The marketplace's armorer: the equipment for sale and when it is replaced, and the equipment
/// the player keeps in the armory's storage.
/// </summary>
[Serializable]
public class Armorer
{
    public List<Equipment> equipmentForSale = new List<Equipment>();
    public List<Equipment> storedEquipment = new List<Equipment>();
    /// <summary>
    /// Seconds until the stock is replaced. A new game starts at 0, so the first stock comes with
    /// the first tick after the armory opens.
    /// </summary>
    public double stockResetTimer;
    /// <summary>
    /// How long a stock lasts, in seconds.
    /// </summary>
    public double stockResetTime = 3600;
    [NonSerialized] public double stockBonus = 1;

    /// <summary>
    /// How many pieces a stock holds: 4 and 2 more for each armory level, times the talent bonus
    /// (devBonus). The armory's pages follow it.
    /// </summary>
    public int GetMaxStockAmount(GameManager GM, double devBonus)
    {
        stockBonus = devBonus;
        int max = (int)Math.Floor((4 + 2 * GM.player.GetFeature(Feature.armory).level) * devBonus);
        GM.armoryMgr.maxStockAmount = max;
        return max;
    }

    /// <summary>
    /// Replaces the stock (as many pieces as the armory's level allows, with the talent bonus the
    /// armory last gave) with new pieces from the catalogue's equipment, of the level bands up to
    /// half the armory's level (the first band at the start), and starts its timer again.
    /// </summary>
    public void ResetStoreStock(GameManager GM)
    {
        int level = GM.player.GetFeature(Feature.armory).level;
        int max = GetMaxStockAmount(GM, stockBonus);
        List<int> ids = ItemData.GetEquipIdList(1, 1 + level / 2d).FindAll(id => new ItemData(id).name != "");
        equipmentForSale.Clear();
        for (int i = 0; i < max && ids.Count > 0; i++)
            equipmentForSale.Add(NewPiece(GM, CustomFunx.GetRandomItemInList(ids), level));
        stockResetTimer = stockResetTime;
        GM.armoryMgr.ChangePage(0);
    }

    /// <summary>
    /// A piece for sale: its rarity leans to the low end and reaches higher with the armory's
    /// level; its level is about the armory's (at least 1); its stats are rolled; it has its
    /// guaranteed property slots filled (its own mandatory properties first) and may roll its
    /// optional ones, left empty.
    /// </summary>
    private Equipment NewPiece(GameManager GM, int id, int armoryLevel)
    {
        int rarity = (int)Math.Floor(CustomFunx.WeightedRange(0, 2.5 + armoryLevel / 3d, 2));
        Equipment equip = new Equipment(id, (Rarity)Math.Min(rarity, (int)Rarity.awesome));
        equip.level = Math.Max(1, Math.Round(CustomFunx.GetRandomNumber(0.75, 1.25) * armoryLevel));
        equip.RollStats(GM);
        ItemData data = equip.GetData();
        int filled = equip.propertySlots;
        foreach (double chance in data.optionalSlotChance)
        {
            if (CustomFunx.GetRandomNumber(0, 1) < chance)
                equip.propertySlots++;
        }
        equip.propertySlots = Math.Min(4, equip.propertySlots);
        foreach (SpecialProperty own in data.mandatoryProperties)
        {
            if (equip.properties.Count >= Math.Min(filled, equip.propertySlots))
                break;
            SpecialProperty property = new SpecialProperty(own.bonus, own.value, own.activationChance);
            property.SetInitialPropertyValue(equip);
            equip.properties.Add(property);
        }
        while (equip.properties.Count < Math.Min(filled, equip.propertySlots))
        {
            SpecialProperty property = new SpecialProperty();
            property.GenerateRandomProperty(GM, equip);
            equip.properties.Add(property);
        }
        return equip;
    }

    /// <summary>
    /// Counts the stock's time down; when it runs out the stock is replaced and the armory's
    /// alert says so.
    /// </summary>
    public void DecrementStockResetTimer(GameManager GM, float time)
    {
        stockResetTimer -= time;
        if (stockResetTimer <= 0)
        {
            ResetStoreStock(GM);
            GM.player.GetFeature(Feature.armory).AddAlert(0, "The armorer has new stock!");
        }
    }

    /// <summary>
    /// Pieces the storage holds: 10 and 2 more for each armory level.
    /// </summary>
    public int DetermineStorageSlots(GameManager GM)
    {
        return 10 + 2 * GM.player.GetFeature(Feature.armory).level;
    }

    /// <summary>
    /// Moves a piece from the inventory into storage, when storage has room.
    /// </summary>
    public void StoreEquipment(Equipment equip, GameManager GM)
    {
        if (equip == null || !GM.player.inv.equipment.Contains(equip))
            return;
        if (storedEquipment.Count >= DetermineStorageSlots(GM))
        {
            GM.PopUpMessage("The armory's storage is full!");
            return;
        }
        GM.player.inv.equipment.Remove(equip);
        storedEquipment.Add(equip);
    }

    /// <summary>
    /// Moves a stored piece back into the inventory, when the inventory has room.
    /// </summary>
    public void ReturnEquipment(Equipment equip, GameManager GM)
    {
        if (equip == null || !storedEquipment.Contains(equip))
            return;
        if (!GM.player.inv.HaveSpace(GM, ItemType.equipment, false, 1))
        {
            GM.PopUpMessage("Your inventory is full!");
            return;
        }
        storedEquipment.Remove(equip);
        GM.player.inv.equipment.Add(equip);
    }
}
