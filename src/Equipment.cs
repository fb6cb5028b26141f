using System.Collections.Generic;

/// <summary>
/// A single piece of equipment: an item of quantity 1 with its own rarity, level, rune element and
/// special properties.
/// </summary>
[System.Serializable]
public class Equipment : Item
{
    public Rarity rarity;
    public double level = 1;
    public RuneElement element = RuneElement.None;
    public List<SpecialProperty> properties = new List<SpecialProperty>();
    /// <summary>
    /// How many special properties it can hold, filled or not.
    /// </summary>
    public int propertySlots;

    public Equipment(int id, Rarity rarity) : base(id, 1)
    {
        this.rarity = rarity;
        propertySlots = GetData().guaranteedPropertySlots;
    }

    /// <summary>
    /// Worth in mullets: the catalogue's base value raised by rarity, times the equipment level.
    /// </summary>
    /// <summary>
    /// A new piece found or made (from source) at that level: it starts common and each roll
    /// under 20% (times the equipment rarity bonus) makes it one rarity better, up to awesome.
    /// </summary>
    public Equipment(int id, GameManager GM, Feature source, int level) : this(id, Rarity.common)
    {
        this.level = System.Math.Max(level, 1);
        double upChance = 0.2 * GM.GetGlobalModValue(GlobalModTypes.equipmentRarity);
        while (rarity < Rarity.awesome && CustomFunx.GetRandomNumber(0, 1) < upChance)
            rarity++;
    }

    public double GetValue()
    {
        return GetData().baseValue * CustomFunx.GetEquipStatPropRarityMod(rarity) * level;
    }
}
