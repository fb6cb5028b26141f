/*
 * Rolls, grades, upgrades and formats three kinds of equipment bonus: stat modifiers, element
 * multipliers and global special properties. EquipModData holds a modifier's template ranges.
 * EquipMod lazily loads that template through ItemData, rolls baseAmount and per-level growth
 * against it, grades the roll as quality, and turns the stored numbers into a value and tooltip
 * text. ElementalProperty keeps one element multiplier that passives, global modifiers and
 * enhancement adjust. SpecialProperty rolls a bonus value from level- and rarity-scaled ranges,
 * tests activation and grows the value toward a ceiling computed from test items. EquipMod's data,
 * value and quality are not saved and are filled again by GetData, GetValue and CalcQuality.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Template for one stat modifier, against which EquipMod rolls and grades its numbers.
/// </summary>
public class EquipModData
{
	public Stats stat;
	public ModType type;
	/// <summary>
	/// statFloor and statCeiling bound the base roll; equal values mark a fixed modifier with no
	/// rolled range.
	/// </summary>
	public double statFloor;
	public double statCeiling;
	/// <summary>
	/// Nominal per-level growth; a value of 0 turns that growth off entirely in EquipMod.
	/// </summary>
	public double perEquipLevelInc;
    public double perHeroLevelInc;
    public float chance;

    public EquipModData(Stats stat, ModType type, double low, double high, double perEquipLevel, double perHeroLevel, float chance = 1)
    {
        this.stat = stat;
        this.type = type;
        statFloor = low;
        statCeiling = high;
        perEquipLevelInc = perEquipLevel;
        perHeroLevelInc = perHeroLevel;
        this.chance = chance;
    }
    /// <summary>
    /// Scales the nominal per-equipment-level increment by the rarity modifier, by the blacksmith's
    /// equipPowerBonus and, for crafted items, by the crafting bonus. The rarity modifier stays 1
    /// when the item sets ignoreRarityBonuses. Example: increment 2, rarity modifier 1.5 and power
    /// bonus 1.1 give 3.3 before any crafting multiplier.
    /// </summary>
    public double GetBasePerEquipLevelValue(GameManager GM, Rarity rarity, int equipId, bool crafted)
    {
        double rarityBonus = 1;
        if(!new ItemData(equipId).ignoreRarityBonuses)
        {
            rarityBonus = CustomFunx.GetEquipStatPropRarityMod(rarity);
        }
        double amount = perEquipLevelInc * rarityBonus * GM.blacksmithMgr.equipPowerBonus;
        if(crafted)
        {
            amount *= GM.blacksmithMgr.CalcCraftingBonus(equipId, false);
        }
        return amount;
    }
    /// <summary>
    /// Same computation as GetBasePerEquipLevelValue, applied to the per-hero-level increment.
    /// </summary>
    public double GetBasePerHeroLevelValue(GameManager GM, Rarity rarity, int equipId, bool crafted)
    {
        double rarityBonus = 1;
        if (!new ItemData(equipId).ignoreRarityBonuses)
        {
            rarityBonus = CustomFunx.GetEquipStatPropRarityMod(rarity);
        }
        double amount = perHeroLevelInc * rarityBonus * GM.blacksmithMgr.equipPowerBonus;
        if (crafted)
        {
            amount *= GM.blacksmithMgr.CalcCraftingBonus(equipId, false);
        }
        return amount;
    }
    /// <summary>
    /// Returns the lowest base value a roll with this qualityBonus can reach, or the ceiling when
    /// high is set. Each result is scaled by equipPowerBonus and the rarity modifier, and the low
    /// end matches the narrowed floor that RollNewValue draws from.
    /// </summary>
    public double GetPossibleValue(GameManager GM, Rarity rarity, double qualityBonus, bool high = false)
    {
        // A fixed-value modifier returns statFloor directly, without the power or rarity
        // multipliers.
        if (statCeiling == statFloor)
        {
            return statFloor;
        }
        if(high)
        {
            return statCeiling * GM.blacksmithMgr.equipPowerBonus * CustomFunx.GetEquipStatPropRarityMod(rarity);
        }
        else
        {
            // Example: floor 10, ceiling 20 and qualityBonus 4 give diff 10 / 2 = 5, so the low
            // end is 15 before scaling; qualityBonus 1 keeps the full floor of 10.
            double diff = statCeiling - statFloor;
            diff /= System.Math.Pow(qualityBonus, .5);
            return (statCeiling - diff) * GM.blacksmithMgr.equipPowerBonus * CustomFunx.GetEquipStatPropRarityMod(rarity);
        }       
    }
}
/// <summary>
/// Rolled instance of a modifier on one piece of equipment; only stat, type, baseAmount and the two
/// per-level values are serialized.
/// </summary>
[System.Serializable]
public class EquipMod
{
	public Stats stat;
	public ModType type;
	public double baseAmount;
	public float perEquipLevel;
	public float perHeroLevel;

    /// <summary>
    /// Last result of GetValue; it is not saved, so after loading it holds nothing useful until
    /// GetValue runs again.
    /// </summary>
    [System.NonSerialized]
    public double value;
    /// <summary>
    /// Average roll grade set by RollNewValue or CalcQuality: 0 at the bottom of each graded band
    /// and 1 at the top.
    /// </summary>
    [System.NonSerialized]
    public float quality;

    /// <summary>
    /// Cached template from GetData; null after deserialization until the first call that needs it.
    /// </summary>
    [System.NonSerialized]
    EquipModData data;

    /// <summary>
    /// Leaves all fields at their defaults, so data stays null until GetData is called.
    /// </summary>
    public EquipMod() { }
    /// <summary>
    /// Stat and type are set before rolling because RollNewValue loads the template by stat and
    /// type; otherwise the lookup would use their default values.
    /// </summary>
    public EquipMod(int equipId, Stats stat, ModType type, Rarity rarity, double qualityBonus)
    {
        this.stat = stat;
        this.type = type;
        RollNewValue(equipId, rarity, qualityBonus, false);
    }
    /// <summary>
    /// Recomputes quality from the stored numbers without rolling, using the same grading as
    /// RollNewValue, so the result matches what a roll of the same amounts would have set.
    /// </summary>
    public void CalcQuality(int equipId)
    {
        GetData(equipId);
        double baseQuality;
        // A fixed-value modifier counts as full quality, which also avoids dividing by a
        // zero-width range.
        if (data.statCeiling == data.statFloor)
        {
            baseQuality = 1;
        }
        else
        {
            // Position of baseAmount between statFloor and statCeiling: floor 10, ceiling 20 and
            // amount 17 give 0.7.
            baseQuality = (float)((baseAmount - data.statFloor) / (data.statCeiling - data.statFloor));
        }
        double equipLevelQuality;
        if (data.perEquipLevelInc == 0)
        {
            equipLevelQuality = 1;
        }
        else
        {
            // Per-level values are graded against the band from 0.75 to 1.25 times the nominal
            // increment. With increment 2 the band is 1.5 to 2.5, so 2.2 grades as (2.2 - 1.5) /
            // 1.0 = 0.7. Nothing clamps the result, so rolls outside the band give grades below 0
            // or above 1.
            double baseEquipLevelQuality = perEquipLevel - (data.perEquipLevelInc * 0.75);
            equipLevelQuality = baseEquipLevelQuality / ((data.perEquipLevelInc * 1.25) - (data.perEquipLevelInc * 0.75));
        }
        double heroLevelQuality;
        if (data.perHeroLevelInc == 0)
        {
            heroLevelQuality = 1;
        }
        else
        {
            double baseHeroLevelQuality = perHeroLevel - (data.perHeroLevelInc * 0.75);
            heroLevelQuality = baseHeroLevelQuality / ((data.perHeroLevelInc * 1.25) - (data.perHeroLevelInc * 0.75));
        }
        // Equal-weight average of the three grades; a part with no range counts as 1 and pulls the
        // average up.
        quality = (float)(heroLevelQuality + equipLevelQuality + baseQuality) / 3f;
    }
	/// <summary>
	/// Adds per-level growth to baseAmount, then scales by the caller's powerBonus and, except for
	/// the special-cased id, by the rarity modifier; the result is also stored in value. Example:
	/// base 10, hero level 20 at 0.5 each, equipment level 5 at 2 each and powerBonus 1.1 give (10
	/// + 10 + 10) * 1.1 = 33 before rarity.
	/// </summary>
	public double GetValue(int heroLevel, Equipment equipment, double powerBonus) //basically for strength, block chance, all stat %, crit chance, etc
	{
        value = (baseAmount + (heroLevel * perHeroLevel) + (equipment.level * perEquipLevel)) * powerBonus;
        if (equipment.id != 99999) //this item is a special case and not subject to normal rules
        {
            value *= CustomFunx.GetEquipStatPropRarityMod(equipment.rarity);
        }
        return value;
    }
	/// <summary>
	/// Rerolls the modifier against its template and sets quality. qualityBonus narrows the base
	/// range toward the ceiling and raises the minimum of the per-level multiplier. betterOnly
	/// guards only the per-level values; baseAmount is rerolled in every case.
	/// </summary>
	public void RollNewValue(int equipId, Rarity rarity, double qualityBonus, bool betterOnly = false)
	{
        // Must run first, since every branch below reads data.
        GetData(equipId);
        float baseQuality;
        if (data.statCeiling == data.statFloor)
        {
            baseQuality = 1;
            baseAmount = data.statFloor;
        }
        else
        {
            // Same narrowed floor as GetPossibleValue: floor 10, ceiling 20 and qualityBonus 4
            // draw between 15 and 20.
            double diff = data.statCeiling - data.statFloor;
            diff /= System.Math.Pow(qualityBonus, .5);
            double newFloor = data.statCeiling-diff;
            baseAmount = CustomFunx.WeightedRange(newFloor, data.statCeiling, 1.2);
            baseQuality = (float)((baseAmount - data.statFloor) / (data.statCeiling - data.statFloor));
        }
        // Lower bound of the first multiplier: qualityBonus 1 gives 0.75, 2 gives 0.875, and 5 or
        // more reaches the 0.95 cap.
        double floor = 1 - (0.25 / qualityBonus);
        if(floor > 0.95)
        {
            floor = .95;
        }
        // This lower bound of the second multiplier grows slowly with qualityBonus (1 gives 1, 2
        // gives about 1.07) and is capped at 1.2, while highRange grows with rarity. At
        // qualityBonus 1 and rarity modifier 1 the product spans 0.75 to 1.25, exactly the band
        // that quality is graded on.
        double lowRange = System.Math.Pow(qualityBonus, 0.10);
        if (lowRange > 1.2)
        {
            lowRange = 1.2;
        }
        double highRange = 1 + (0.25 * System.Math.Sqrt(CustomFunx.GetEquipStatPropRarityMod(rarity)));
        double equipLevelQuality;
        // A modifier with no per-level growth forces the stored value to 0 and counts as full
        // quality.
        if(data.perEquipLevelInc == 0)
        {
            equipLevelQuality = 1;
            perEquipLevel = 0;
        }
        else
        {
            double equipLevelRand = CustomFunx.GetRandomNumber(floor, 1) * CustomFunx.GetRandomNumber(lowRange, highRange);
            float newAmount = (float)(data.perEquipLevelInc * equipLevelRand);
            // With betterOnly a lower roll is discarded and the old value kept; quality is then
            // graded from whichever value remains.
            if(betterOnly && newAmount > perEquipLevel)
            {
                perEquipLevel = newAmount;
            }
            else if(!betterOnly)
            {
                perEquipLevel = newAmount;
            }
            double baseEquipLevelQuality = perEquipLevel - (data.perEquipLevelInc * 0.75);
            equipLevelQuality = baseEquipLevelQuality / ((data.perEquipLevelInc * 1.25) - (data.perEquipLevelInc * 0.75));
        }
        double heroLevelQuality;
        if (data.perHeroLevelInc == 0)
        {
            heroLevelQuality = 1;
            perHeroLevel = 0;
        }
        else
        {
            // Hero-level growth uses the same multipliers and keep-better rule as equipment-level
            // growth, with its own random draws.
            double heroLevelRand = CustomFunx.GetRandomNumber(floor, 1) * CustomFunx.GetRandomNumber(lowRange, highRange);
            float newAmount = (float)(data.perHeroLevelInc * heroLevelRand);
            if (betterOnly && newAmount > perHeroLevel)
            {
                perHeroLevel = newAmount;
            }
            else if (!betterOnly)
            {
                perHeroLevel = newAmount;
            }
            double baseHeroLevelQuality = perHeroLevel - (data.perHeroLevelInc * 0.75);
            heroLevelQuality = baseHeroLevelQuality / ((data.perHeroLevelInc * 1.25) - (data.perHeroLevelInc * 0.75));
        }
        quality = (float)(heroLevelQuality + equipLevelQuality + baseQuality) / 3f;
    }
    /// <summary>
    /// Loads the template once and caches it; after that, calls return immediately whatever equipId
    /// they pass.
    /// </summary>
    public void GetData(int equipId)
    {
        if(data == null)
        {
            ItemData itemData = new ItemData(equipId);
            data = itemData.GetEquipModData(stat, type);
        }
    }
	/// <summary>
	/// Builds the tooltip line from the current value, then appends per-equipment-level and
	/// per-hero-level growth suffixes, for example " | +0.50/E Lv | +1.2/H Lv". GetValue is called
	/// here, so value is updated as well.
	/// </summary>
	public string TooltipValue(int heroLevel, Equipment equipment, double powerBonus)
	{
		double amount = GetValue(heroLevel, equipment, powerBonus);
        string heroPer = "+";
        string equipPer = "+";
        // Negative growth drops the "+" because the number's own minus sign is printed; negative
        // values also always fall into the two-decimal branch below.
        if (perEquipLevel < 0)
        {
            equipPer = "";
        }
        // Precision falls as size grows: 0.456 shows as 0.46, 3.21 as 3.2 and 25.7 as 26.
        if (perEquipLevel < 1)
        {
            equipPer += perEquipLevel.ToString("n2");
        }
        else if (perEquipLevel < 10)
        {
            equipPer += perEquipLevel.ToString("n1");
        }
        else
        {
            equipPer += perEquipLevel.ToString("n0");
        }
        if (perHeroLevel < 0)
        {
            heroPer = "";
        }
        if (perHeroLevel < 1)
        {
            heroPer += perHeroLevel.ToString("n2");
        }
        else if (perHeroLevel < 10)
        {
            heroPer += perHeroLevel.ToString("n1");
        }
        else
        {
            heroPer += perHeroLevel.ToString("n0");
        }

        string baseAmountStr = "";
		// Damage and block go through FormatDamage with the item's variance and a fixed label.
		// Every other stat gets a sign, a flat or percentage number and the stat's display text.
		switch (stat)
		{
			case Stats.damage:
                baseAmountStr = "Damage: + " + DisplayConversions.FormatDamage(amount, equipment.GetData().variance);
                break;
            case Stats.block:
                baseAmountStr = "Block: + " + DisplayConversions.FormatDamage(amount, equipment.GetData().variance);
                break;
			default:
				// Only positive amounts get an explicit "+"; zero shows with no sign.
				if(amount > 0)
				{
					baseAmountStr += "+";
				}
				switch(type)
				{
					case ModType.flat:
						baseAmountStr += DisplayConversions.Display_KMBT(amount);
						break;
					case ModType.mult:
						// Multipliers up to 1 pass one digit to Percentage and larger ones pass
						// zero; a type other than flat or mult adds no number, only the sign and
						// stat text.
						int digits = 1;
						if(amount > 1)
						{
							digits = 0;
						}
						baseAmountStr += DisplayConversions.Percentage(amount, digits);
						break;
				}
				baseAmountStr += " " + DisplayConversions.StatDisplayText(stat);
				break;
		}

        bool equipPerFlat = false;
        // Growth smaller than 0.005 in either direction would print as 0.00, so it is treated as
        // none and its suffix is left out.
        if(perEquipLevel < 0.005 && perEquipLevel > -0.005)
        {
            equipPerFlat = true;
        }
        bool heroPerFlat = false;
        if (perHeroLevel < 0.005 && perHeroLevel > -0.005)
        {
            heroPerFlat = true;
        }
        if (equipPerFlat && heroPerFlat)
        {
            return baseAmountStr;
        }
        if(!equipPerFlat)
        {
            baseAmountStr += " | " + equipPer + "/E Lv";
        }
        if (!heroPerFlat)
        {
            baseAmountStr += " | " + heroPer + "/H Lv";
        }

        return baseAmountStr;
	}
}
/// <summary>
/// Multiplier for one element. The default of element none at 1 is the neutral value that
/// ApplyGlobalModifierModifier replaces rather than adds to.
/// </summary>
[System.Serializable]
public class ElementalProperty
{
    public Element element;
    public float value;
    public ElementalProperty()
    {
        element = Element.none;
        value = 1;
    }
    public ElementalProperty(Element element, float value)
    {
        this.element = element;
        this.value = value;
    }
    public void AddToValue(float value)
    {
        // So 1.15 adds 0.15, 0.15 also adds 0.15, and exactly 1 is added whole.
        if (value > 1)
        {
            value--; //passive's are 1.x increments which translate to .x value, which is what element stats use
        }
        this.value += value;
    }
    /// <summary>
    /// Acts only when the global modifier targets this element; a modifier of exactly 1 changes
    /// nothing.
    /// </summary>
    public void ApplyGlobalModifierModifier(GlobalModTypes prop, double value)
    {
        if (CustomFunx.DoesPropertyMatchElement(element, prop))
        {
            if (value == 1)
            {
                return;
            }
            // While the value is still exactly the neutral 1, the modifier replaces it (1 then 1.2
            // gives 1.2); after that, modifiers are added (1.2 then 0.1 gives 1.3).
            if (this.value == 1)
            {
                this.value = (float)value;
            }
            else
            {
                this.value += (float)value;
            }
        }
    }
    /// <summary>
    /// Adds a step that shrinks steeply as the value rises and returns that step. Value 0 gets
    /// 0.01; value 0.5 gets 0.01 / 1.5^10, about 0.00017; value -0.5 gets 0.01 / 0.5^8, about 2.56,
    /// so negative values recover quickly. The step is multiplied by bonus before it is added, and
    /// each call writes a debug log line.
    /// </summary>
    public float Enhance(float bonus)
    {
        float value;
        if (this.value == 0)
        {
            value = 0.01f;
        }
        else if (this.value > 0)
        {
            value = 0.01f / Mathf.Pow(1 + this.value, 10);
        }
        else
        {
            value = 0.01f / Mathf.Pow(1 + this.value, 8);
        }
        value *= bonus;
        Debug.Log("Amount is: " + value.ToString() + " and bonus is: " + bonus.ToString());
        this.value += value;
        return value;
    }
    public float GetActualValue()
    {
        return this.value;

    }
    /// <summary>
    /// Values above 1 pass through unchanged. Values at or below 1 map through 1 / (2 - value), so
    /// 1 stays 1, 0 becomes 0.5 and -1 becomes about 0.33, keeping the result positive.
    /// </summary>
    public float GetEffectiveValue()
    {
        if (this.value > 1)
        {
            return this.value;
        }
        else
        {
            return 1 / (2 - this.value);
        }
    }
}
/// <summary>
/// A global bonus on an item together with its rolled strength. A value of 0 makes
/// SetInitialPropertyValue and the possible-value lookups fall back to the general range for the
/// bonus.
/// </summary>
[System.Serializable]
public class SpecialProperty
{
	public GlobalModTypes bonus;
	public double value;
    /// <summary>
    /// Set only by the four-argument constructor and not saved.
    /// </summary>
    [System.NonSerialized]
    public double minLevel;
    [System.NonSerialized]
    public Rarity minRarity;
    public float activationChance = 1;
    public SpecialProperty() { }
	public SpecialProperty(GlobalModTypes whichBonus, double value, float activationChance = 1)
	{
        bonus = whichBonus;
        this.value = value;
        this.activationChance = activationChance;
	}
    public SpecialProperty(GlobalModTypes whichBonus, double value, double minLevel, Rarity minRarity)
    {
        bonus = whichBonus;
        this.value = value;
        this.minLevel = minLevel;
        this.minRarity = minRarity;
    }
    /// <summary>
    /// A stored chance of 0 is rewritten to 1 and passes, so zero is read as certain activation.
    /// Otherwise a random draw between 0 and 1 must fall below the chance times bonusToChance; for
    /// example, 0.25 with bonus 1.2 needs a draw below 0.3.
    /// </summary>
    public bool ActivateCheck(float bonusToChance)
    {
        if(activationChance == 0)
        {
            activationChance = 1;
            return true;
        }
        float newChance = activationChance * bonusToChance;
        if(CustomFunx.GetRandomNumber(0, 1) < newChance)
        {
            return true;
        }
        return false; ;
    }
    /// <summary>
    /// A preset value of 0 rolls from the bonus's general range. Any other preset is treated as a
    /// baseline and rerolled between 90% of it and its level- and rarity-scaled maximum.
    /// </summary>
    public void SetInitialPropertyValue(Equipment equip)
    {
        List<double> range;
        if (value == 0)
        {
            range = GetPropertyValueRange(equip);
            value = CustomFunx.WeightedRange(range[0], range[1], 1.4);
            return;
        }
        List<double> initialRange = GetInitialPropertyRange(value, equip);
        value = CustomFunx.WeightedRange(initialRange[0], initialRange[1], 1.4);
    }
    /// <summary>
    /// bonus must be chosen first because GetPropertyValueRange picks its formula from bonus.
    /// </summary>
    public void GenerateRandomProperty(GameManager GM, Equipment equip)
	{
		bonus = CustomFunx.GetRandomEquipProperty(GM, equip.GetData().slot);
        List<double> range = GetPropertyValueRange(equip);
        value = CustomFunx.WeightedRange(range[0], range[1], 1.4);
	}
    /// <summary>
    /// Returns [min, max] around a preset value. min is 90% of it; max grows with the tenth root of
    /// the item's data level, the tenth root of the equipment's level and the square root of the
    /// rarity modifier. Example: preset 0.1, data level 32, equipment level 1 and rarity modifier 1
    /// give 0.09 to about 0.141.
    /// </summary>
    public List<double> GetInitialPropertyRange(double defaultValue, Equipment equip)
    {
        List<double> range = new List<double>();
        double minRange = defaultValue * .9;
        double maxRange = defaultValue * System.Math.Pow(equip.GetData().level, .1) * System.Math.Pow(equip.level, .1) * System.Math.Sqrt(CustomFunx.GetEquipStatPropRarityMod(equip.rarity));
        range.Add(minRange);
        range.Add(maxRange);
        return range;
    }
    /// <summary>
    /// Returns [min, max] for the bonus. Each family has its own base, a step per item data level
    /// and a CalcEquipPerLvlValue term on the equipment's level, all times the square root of the
    /// rarity modifier; max doubles both level rates. Example for the stat family at data level 10:
    /// 0.03 to 0.06 plus the equipment-level terms, before the rarity factor.
    /// </summary>
    public List<double> GetPropertyValueRange(Equipment equip)
    {
        List<double> range = new List<double>();
        // The square root softens rarity: a modifier of 4 only doubles the range.
        double rarityMod = System.Math.Sqrt(CustomFunx.GetEquipStatPropRarityMod(equip.rarity));
        switch (bonus)
        {
            case GlobalModTypes.strength:
            case GlobalModTypes.toughness:
            case GlobalModTypes.intelligence:
            case GlobalModTypes.spirit:
            case GlobalModTypes.agility:
            case GlobalModTypes.luck:
            case GlobalModTypes.aptitude:
            case GlobalModTypes.mulletude:
            case GlobalModTypes.perception:
            case GlobalModTypes.maxHP:
            case GlobalModTypes.resistAllStatus:
                //0.01 - 0.02, +0.002 per equip level
                range.Add((0.01 + (equip.GetData().level * 0.002) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0005)) * rarityMod);
                range.Add((0.02 + (equip.GetData().level * 0.004) + CustomFunx.CalcEquipPerLvlValue(equip.level, .001)) * rarityMod);
                break;
            case GlobalModTypes.xpHero:
            case GlobalModTypes.xpActivity:
            case GlobalModTypes.xpSkill:
            case GlobalModTypes.xpClass:
            case GlobalModTypes.xpFeature:
            case GlobalModTypes.xpAirship:
                range.Add((0.02 + (equip.GetData().level * 0.0025) + CustomFunx.CalcEquipPerLvlValue(equip.level, .001)) * rarityMod);
                range.Add((0.04 + (equip.GetData().level * 0.005) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                break;
            case GlobalModTypes.inflictStatusChance:
            case GlobalModTypes.inflictBerzerk:
            case GlobalModTypes.inflictBleed:
            case GlobalModTypes.inflictBlind:
            case GlobalModTypes.inflictBurn:
            case GlobalModTypes.inflictJinxed:
            case GlobalModTypes.inflictPoison:
            case GlobalModTypes.inflictSeal:
            case GlobalModTypes.inflictSleep:
            case GlobalModTypes.inflictSlow:
            case GlobalModTypes.inflictStoned:
                range.Add((0.02 + (equip.GetData().level * 0.0025) + CustomFunx.CalcEquipPerLvlValue(equip.level, .001)) * rarityMod);
                range.Add((0.06 + (equip.GetData().level * 0.005) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                break;
            case GlobalModTypes.inflictConfused:
            case GlobalModTypes.inflictDazed:
            case GlobalModTypes.inflictFear:
            case GlobalModTypes.inflictFrozen:
            case GlobalModTypes.inflictStupidified:
                range.Add((0.01 + (equip.GetData().level * 0.0025) + CustomFunx.CalcEquipPerLvlValue(equip.level, .001)) * rarityMod);
                range.Add((0.035 + (equip.GetData().level * 0.005) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                break;
            case GlobalModTypes.resistConfused:
            case GlobalModTypes.resistDazed:
            case GlobalModTypes.resistFear:
            case GlobalModTypes.resistFrozen:
            case GlobalModTypes.resistStupidified:
                range.Add((0.05 + (equip.GetData().level * 0.003) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                range.Add((0.15 + (equip.GetData().level * 0.006) + CustomFunx.CalcEquipPerLvlValue(equip.level, .004)) * rarityMod);
                break;
            case GlobalModTypes.resistBerzerk:
            case GlobalModTypes.resistBleed:
            case GlobalModTypes.resistBlind:
            case GlobalModTypes.resistBurn:
            case GlobalModTypes.resistInept:
            case GlobalModTypes.resistJinxed:
            case GlobalModTypes.resistPoison:
            case GlobalModTypes.resistSeal:
            case GlobalModTypes.resistSleep:
            case GlobalModTypes.resistSlow:
            case GlobalModTypes.resistStoned:
            case GlobalModTypes.resistUnbalanced:
                range.Add((0.1 + (equip.GetData().level * 0.004) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0025)) * rarityMod);
                range.Add((0.25 + (equip.GetData().level * 0.008) + CustomFunx.CalcEquipPerLvlValue(equip.level, .005)) * rarityMod);
                break;
            case GlobalModTypes.chanceCrit:
            case GlobalModTypes.chanceDodge:
            case GlobalModTypes.chanceSplash:
            case GlobalModTypes.chanceDeflect:
            case GlobalModTypes.chanceCritRedux:
            case GlobalModTypes.chanceDodgeRedux:
            case GlobalModTypes.chanceDeflectRedux:
            case GlobalModTypes.chanceCanxRedux:
                range.Add((0.075 + (equip.GetData().level * 0.003) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                range.Add((0.15 + (equip.GetData().level * 0.006) + CustomFunx.CalcEquipPerLvlValue(equip.level, .004)) * rarityMod);
                break;
            case GlobalModTypes.chanceCanx:
            case GlobalModTypes.itemEffectiveness:
                range.Add((0.05 + (equip.GetData().level * 0.0025) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0015)) * rarityMod);
                range.Add((0.1 + (equip.GetData().level * 0.005) + CustomFunx.CalcEquipPerLvlValue(equip.level, .003)) * rarityMod);
                break;
            case GlobalModTypes.damageAll:
            case GlobalModTypes.defendAll:
            case GlobalModTypes.airDamage:
            case GlobalModTypes.awesomeDamage:
            case GlobalModTypes.earthDamage:
            case GlobalModTypes.fireDamage:
            case GlobalModTypes.holyDamage:
            case GlobalModTypes.lightningDamage:
            case GlobalModTypes.pizzaDamage:
            case GlobalModTypes.stupidDamage:
            case GlobalModTypes.voidDamage:
            case GlobalModTypes.waterDamage:
                range.Add((0.005 + (equip.GetData().level * 0.002) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0004)) * rarityMod);
                range.Add((0.01 + (equip.GetData().level * 0.004) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0008)) * rarityMod);
                break;
            case GlobalModTypes.damagePhysical:
            case GlobalModTypes.damageMagical:
            case GlobalModTypes.damagePsionic:
            case GlobalModTypes.defendPhysical:
            case GlobalModTypes.defendMagical:
            case GlobalModTypes.defendPsionic:
                range.Add((0.015 + (equip.GetData().level * 0.002) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0005)) * rarityMod);
                range.Add((0.03 + (equip.GetData().level * 0.004) + CustomFunx.CalcEquipPerLvlValue(equip.level, .001)) * rarityMod);
                break;
            case GlobalModTypes.damageRegular:
            case GlobalModTypes.damageCrit:
            case GlobalModTypes.damageSplash:
            case GlobalModTypes.damageAOE:
            case GlobalModTypes.damageBoss:
            case GlobalModTypes.defendRegular:
            case GlobalModTypes.defendCrit:
            case GlobalModTypes.defendSplash:
            case GlobalModTypes.defendAOE:
            case GlobalModTypes.defendBoss:
            case GlobalModTypes.damageSkill:
            case GlobalModTypes.defendSkill:

                range.Add((0.02 + (equip.GetData().level * 0.003) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                range.Add((0.04 + (equip.GetData().level * 0.006) + CustomFunx.CalcEquipPerLvlValue(equip.level, .004)) * rarityMod);
                break;
            case GlobalModTypes.speedAttackRecovery:
            case GlobalModTypes.speedSkill:
            case GlobalModTypes.skillCooldown:
            case GlobalModTypes.skillRecovery:
            case GlobalModTypes.heroItemCooldown:
            case GlobalModTypes.itemUseSpeed:
            case GlobalModTypes.itemRecoveryTime:
            case GlobalModTypes.dropChanceAll:
                range.Add((0.05 + (equip.GetData().level * 0.003) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                range.Add((0.1 + (equip.GetData().level * 0.006) + CustomFunx.CalcEquipPerLvlValue(equip.level, .004)) * rarityMod);
                break;
            case GlobalModTypes.speedHealing:
			case GlobalModTypes.speedRez:
            case GlobalModTypes.rezDecrementSpeed:
            case GlobalModTypes.rezCountChanceIgnore:
            case GlobalModTypes.rezWithBuffChance:
            case GlobalModTypes.rezHalfTimerChance:
                range.Add((0.075 + (equip.GetData().level * 0.003) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                range.Add((0.15 + (equip.GetData().level * 0.006) + CustomFunx.CalcEquipPerLvlValue(equip.level, .004)) * rarityMod);
                break;
            case GlobalModTypes.chanceBattleBoost:
            case GlobalModTypes.chanceCombatSurprise:
            case GlobalModTypes.chanceCombatAmbush:
            case GlobalModTypes.targetingQuality:
            case GlobalModTypes.dungeonEventSuccess:
            case GlobalModTypes.dungeonEventFailRedux:
                range.Add((0.1 + (equip.GetData().level * 0.003) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                range.Add((0.2 + (equip.GetData().level * 0.006) + CustomFunx.CalcEquipPerLvlValue(equip.level, .004)) * rarityMod);
                break;
            case GlobalModTypes.heroAdvSpeedActyBoost:
            case GlobalModTypes.heroTavernActyBoost:
            case GlobalModTypes.heroSmithActyBoost:
            case GlobalModTypes.heroAlchemyActyBoost:
            case GlobalModTypes.heroApothActyBoost:
            case GlobalModTypes.heroOozeCollectActyBoost:
                range.Add((0.08 + (equip.GetData().level * 0.004) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0025)) * rarityMod);
                range.Add((0.15 + (equip.GetData().level * 0.008) + CustomFunx.CalcEquipPerLvlValue(equip.level, .005)) * rarityMod);
                break;
            case GlobalModTypes.heroBuildActyBoost:
            case GlobalModTypes.heroArtifactActyBoost:
            case GlobalModTypes.heroExpedActyBoost:
            case GlobalModTypes.adventureSpeed:
                range.Add((0.06 + (equip.GetData().level * 0.003) + CustomFunx.CalcEquipPerLvlValue(equip.level, .002)) * rarityMod);
                range.Add((0.12 + (equip.GetData().level * 0.006) + CustomFunx.CalcEquipPerLvlValue(equip.level, .004)) * rarityMod);
                break;
            case GlobalModTypes.chanceFullPierce:
            case GlobalModTypes.piercePercent:
            case GlobalModTypes.heroGatherActyBoost:
            case GlobalModTypes.heroResearchActyBoost:
            case GlobalModTypes.heroRelicActyBoost:
            case GlobalModTypes.heroBlessingActyBoost:
            case GlobalModTypes.heroGardenActyBoost:
            case GlobalModTypes.heroComputeActyBoost:
            case GlobalModTypes.diveSpeed:
            case GlobalModTypes.studySpeed:
            case GlobalModTypes.dojoTrainSpeed:
                range.Add((0.05 + (equip.GetData().level * 0.0025) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0015)) * rarityMod);
                range.Add((0.1 + (equip.GetData().level * 0.005) + CustomFunx.CalcEquipPerLvlValue(equip.level, .003)) * rarityMod);
                break;
            case GlobalModTypes.combatMullets:
            case GlobalModTypes.combatOoze:
                range.Add((0.08 + (equip.GetData().level * 0.004) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0025)) * rarityMod);
                range.Add((0.15 + (equip.GetData().level * 0.008) + CustomFunx.CalcEquipPerLvlValue(equip.level, .005)) * rarityMod);
                break;
            case GlobalModTypes.combatRewards:
                range.Add((0.05 + (equip.GetData().level * 0.004) + CustomFunx.CalcEquipPerLvlValue(equip.level, .0025)) * rarityMod);
                range.Add((0.09 + (equip.GetData().level * 0.008) + CustomFunx.CalcEquipPerLvlValue(equip.level, .005)) * rarityMod);
                break;
        }
        // Any bonus without a case, such as inflictInept, falls back to 0.01 to 0.05 and logs its
        // name, so callers indexing [0] and [1] always get two entries.
        if (range.Count == 0)
        {
            range.Add(0.01);
            range.Add(0.05);
            Debug.Log("Missing range for " + bonus.ToString());
        }
        return range;
    }
    /// <summary>
    /// Formats value for percent display, wrapped in green rich-text color tags when softcapped,
    /// followed by the bonus description.
    /// </summary>
    public string GenerateTipString(bool softcapped = false)
    {
        string text = "";
        if (softcapped)
        {
            text += "<color=green>";
        }
        text += DisplayConversions.FormatBonusForDisplay(bonus, value, UpgradeDisplayType.percent, 1);
        if (softcapped)
        {
            text += "</color>";
        }
        text += " " + CustomFunx.GetGlobalModDescription(bonus);
        return text;
    }
    /// <summary>
    /// Raises value by about one fifteenth of the span between the lowest possible value (at level
    /// 1) and the highest at itemLevel, jittered by 0.95 to 1.04 and scaled by the square root of
    /// bonus, and returns the amount added. Example: span 0.15 and bonus 4 give about 0.15 / 15 * 2
    /// = 0.02 per call.
    /// </summary>
    public double BlacksmithEnhanceProperty(ItemData data, Rarity itemRarity, double itemLevel, int times, double bonus)
    {
        double highestPossible = GetHighestPossibleValue(data, itemRarity, itemLevel);
        double lowestPossible = GetLowestPossibleValue(data, itemRarity);
        double amount = (((highestPossible - lowestPossible) / 15) * CustomFunx.GetRandomNumber(0.95, 1.04)) * System.Math.Sqrt(bonus);
        // Once value has reached the highest possible, steps shrink to span / (130 + 5 * times),
        // for example 1/140 of the span at times 2. These steps are not clamped, so value keeps
        // rising past the ceiling.
        if (value >= highestPossible)
        {
            double cap = 130 + (times*5);
            amount = ((highestPossible - lowestPossible) / cap) * CustomFunx.GetRandomNumber(0.95, 1.04) * System.Math.Sqrt(bonus);
        }
        else if(amount + value > highestPossible)
        {
            // Below the ceiling, a step that would overshoot is cut so it lands exactly on
            // highestPossible.
            amount = highestPossible - value;
        }
        value += amount;
        return amount;
        
    }
    /// <summary>
    /// Builds a level-1 test item with the same id and rarity. If the item's template lacks this
    /// bonus or lists it with value 0, the general range's min applies; otherwise the result is 90%
    /// of the template's preset value.
    /// </summary>
    public double GetLowestPossibleValue(ItemData itemData, Rarity itemRarity)
    {
        Equipment testEquip = new Equipment(itemData.id, itemRarity);
        testEquip.level = 1;
        SpecialProperty prop = itemData.HasProperty(bonus);
        if(prop == null)
        {
            List<double> range = GetPropertyValueRange(testEquip);
            return range[0]; ;
        }
        if(prop.value == 0)
        {
            List<double> range = GetPropertyValueRange(testEquip);
            return range[0];
        }
        SpecialProperty newProp = new SpecialProperty(prop.bonus, prop.value, 1);
        List<double> iniRange = GetInitialPropertyRange(newProp.value, testEquip);
        return iniRange[0];
    }
    /// <summary>
    /// Same lookup as GetLowestPossibleValue but at the given equipment level and taking the max
    /// end; a preset template value gives its scaled maximum instead.
    /// </summary>
    public double GetHighestPossibleValue(ItemData itemData, Rarity itemRarity, double equipLevel)
    {
        Equipment testEquip = new Equipment(itemData.id, itemRarity);
        testEquip.level = equipLevel;
        SpecialProperty prop = itemData.HasProperty(bonus);
        if (prop == null)
        {
            List<double> range = GetPropertyValueRange(testEquip);
            return range[1]; ;
        }
        if (prop.value == 0)
        {
            List<double> range = GetPropertyValueRange(testEquip);
            return range[1];
        }
        SpecialProperty newProp = new SpecialProperty(prop.bonus, prop.value, 1);
        List<double> iniRange = GetInitialPropertyRange(newProp.value, testEquip);
        return iniRange[1];
    }
    /// <summary>
    /// Maps an inflict bonus to the status it applies; inflictStatusChance maps to randomNegative
    /// and any other bonus to none.
    /// </summary>
    public StatusEffects GetInflictedStatusEffect()
    {
        switch (bonus)
        {
            case GlobalModTypes.inflictBerzerk:
                return StatusEffects.berzerk;
            case GlobalModTypes.inflictBleed:
                return StatusEffects.bleed;
            case GlobalModTypes.inflictBlind:
                return StatusEffects.blind;
            case GlobalModTypes.inflictBurn:
                return StatusEffects.burn;
            case GlobalModTypes.inflictConfused:
                return StatusEffects.confused;
            case GlobalModTypes.inflictDazed:
                return StatusEffects.dazed;
            case GlobalModTypes.inflictFear:
                return StatusEffects.fear;
            case GlobalModTypes.inflictFrozen:
                return StatusEffects.frozen;
            case GlobalModTypes.inflictInept:
                return StatusEffects.inept;
            case GlobalModTypes.inflictJinxed:
                return StatusEffects.jinxed;
            case GlobalModTypes.inflictPoison:
                return StatusEffects.poison;
            case GlobalModTypes.inflictSeal:
                return StatusEffects.seal;
            case GlobalModTypes.inflictSleep:
                return StatusEffects.sleep;
            case GlobalModTypes.inflictSlow:
                return StatusEffects.slow;
            case GlobalModTypes.inflictStoned:
                return StatusEffects.stoned;
            case GlobalModTypes.inflictStupidified:
                return StatusEffects.stupidified;
            case GlobalModTypes.inflictStatusChance:
                return StatusEffects.randomNegative;
            default:
                return StatusEffects.none;
        }
    }
}
[System.Serializable]
public class EquippedSkillHolder
{
    public int id;
    public Skill skill;
}
