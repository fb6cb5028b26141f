using System.Collections.Generic;
using System.Text;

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
    /// <summary>
    /// What the armory offers for it, rolled the first time it is shown for sale; null until
    /// then.
    /// </summary>
    [System.NonSerialized]
    public Resource sellOffer;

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

    /// <summary>
    /// Name, kind and level, the description, the stats a fresh piece of its rarity can roll,
    /// its properties and empty property slots, its rune and whether it is locked.
    /// </summary>
    public override string BuildItemTooltop(GameManager GM, bool showValue, bool showOwned, bool nameOnly)
    {
        ItemData data = GetData();
        string name = "<b><smallcaps>" + DisplayConversions.FormatRarityString(rarity, data.name) + "</smallcaps></b>";
        if (nameOnly)
            return name;
        StringBuilder tip = new StringBuilder(name);
        tip.Append("\n").Append(DisplayConversions.FormatRarityString(rarity, char.ToUpper(rarity.ToString()[0]) + rarity.ToString().Substring(1)))
            .Append(" ").Append(CustomFunx.GetEquipmentSlotDescription(data.slot)).Append(" - Level ").Append(level.ToString("n0"));
        tip.Append("\n<size=14><i>").Append(data.desc).Append("</i></size>\n");
        foreach (EquipModData stat in data.baseStats)
        {
            tip.Append("\n").Append(DisplayConversions.StatDisplayText(stat.stat)).Append(": ")
                .Append(stat.GetPossibleValue(GM, rarity, 1).ToString("n1")).Append(" - ").Append(stat.GetPossibleValue(GM, rarity, 1, true).ToString("n1"));
        }
        foreach (SpecialProperty property in properties)
            tip.Append("\n").Append(property.GenerateTipString());
        int emptySlots = propertySlots - properties.Count;
        if (emptySlots > 0)
            tip.Append("\n").Append(emptySlots).Append(" empty property slot").Append(CustomFunx.PluralOrNot(emptySlots));
        if (element != RuneElement.None)
            tip.Append("\nRune: ").Append(element.ToString());
        if (locked)
            tip.Append("\n\n<i>Locked</i>");
        return tip.ToString() + ValueAndOwnedLines(GM, GetValue(), showValue, showOwned);
    }
}
