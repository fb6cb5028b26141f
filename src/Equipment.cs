using System.Collections.Generic;
using System.Text;

/// <summary>
/// A single piece of equipment: an item of quantity 1 with its own rarity, level, rune element,
/// base stats, elemental affinities and special properties.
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
    /// How many times the blacksmith has enhanced it.
    /// </summary>
    public int timesEnhanced;
    /// <summary>
    /// Its base stats: one for each of its item's stats that rolled (a stat whose chance failed
    /// has none).
    /// </summary>
    public List<EquipMod> equipMods = new List<EquipMod>();
    /// <summary>
    /// Its elemental affinities, its item's own to start with.
    /// </summary>
    public List<ElementalProperty> elementalProperties = new List<ElementalProperty>();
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
        foreach (ElementalProperty affinity in GetData().elementalProperties)
            elementalProperties.Add(new ElementalProperty(affinity.element, affinity.value));
    }

    /// <summary>
    /// Rolls its base stats for its rarity: each of its item's stats whose chance comes up, the
    /// global equipment quality (times craftingBonus, the blacksmith's, for a crafted piece)
    /// narrowing the roll toward the top.
    /// </summary>
    public void RollStats(GameManager GM, double craftingBonus = 1)
    {
        double quality = GM.GetGlobalModValue(GlobalModTypes.equipQuality, false, ModType.mult) * craftingBonus;
        foreach (EquipModData stat in GetData().baseStats)
        {
            if (CustomFunx.GetRandomNumber(0, 1) < stat.chance)
                equipMods.Add(new EquipMod(id, stat.stat, stat.type, rarity, quality));
        }
    }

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
        RollStats(GM);
    }

    /// <summary>
    /// Worth in mullets: the catalogue's base value raised by rarity, times the equipment level.
    /// </summary>
    public double GetValue()
    {
        return GetData().baseValue * CustomFunx.GetEquipStatPropRarityMod(rarity) * level;
    }

    /// <summary>
    /// Name, kind and level, the description, its stats (at the level of the hero who wears it,
    /// else the selected hero's, else 1) and elemental affinities, its properties and empty
    /// property slots, its rune and whether it is locked.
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
        Hero hero = GM.player.heroes.Find(h => h.equipment.Contains(this)) ?? GM.heroMgr.selectedHero;
        foreach (EquipMod mod in equipMods)
            tip.Append("\n").Append(mod.TooltipValue(hero != null ? hero.level : 1, this, GM.blacksmithMgr.equipPowerBonus));
        foreach (ElementalProperty affinity in elementalProperties)
        {
            tip.Append("\n").Append(DisplayConversions.FormatResistanceValue(affinity.GetActualValue(), true, false)).Append(" ")
                .Append(DisplayConversions.FormatElementString(affinity.element)).Append(" affinity");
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
