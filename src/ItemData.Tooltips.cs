/*
 * Builds the rich-text tooltip strings shown for consumables, craftable equipment, materials and
 * special items, combining the item's own catalogue fields with live bonuses read through the
 * GameManager, and supplies static id lists that pick equipment, materials and consumables by
 * level band. Each Generate method fills its own StringBuilder and returns the finished string, so
 * calls share no state. GenerateEffectText turns the combatEffects list into lines of text and is
 * reused by both the usable tooltip and the equipment tooltip's triggered-effect section. The
 * static lookups return new lists, so callers never get the shared static lists back directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public partial class ItemData
{

    //Equipment specific values
    public readonly int blacksmithLevelReq; //blacksmith level needed to craft it

    //combat/weapon specific stats
    public readonly List<EquipModData> baseStats;
    /// <summary>
    /// Special properties the item carries; HasProperty and GetBaseUpgradeValue search mandatory
    /// entries before common ones, and the equipment tooltip lists only the mandatory ones.
    /// </summary>
    public readonly List<SpecialProperty> mandatoryProperties, commonProperties;
    /// <summary>
    /// Elemental affinities listed in the equipment tooltip; null entries in this list are skipped
    /// there.
    /// </summary>
    public readonly List<ElementalProperty> elementalProperties;

    //weapon specific values
    public readonly DamageType damageType;
    /// <summary>
    /// Seconds per attack, printed with two decimals in the weapon section.
    /// </summary>
    public readonly float attackSpeed;
    /// <summary>
    /// attacks is printed through ConvertTimesToWords in the weapon headline.
    /// </summary>
    public readonly int attacks, targets;
    /// <summary>
    /// Passed to FormatDamage with every midpoint damage or block value, so the displayed amount
    /// reflects this spread.
    /// </summary>
    public readonly float variance;
    /// <summary>
    /// One field with two meanings: the weapon section shows it as splash damage chance and the
    /// shield section as deflect damage chance.
    /// </summary>
    public readonly float splashOrDeflectChance;

    //consumable specific values
    public readonly Rarity rarity;
    /// <summary>
    /// Only the first entry decides the Targets line and whether the equipment tooltip prints its
    /// triggered-effect sentence, but GenerateEffectText describes every entry.
    /// </summary>
    public readonly List<CombatEffect> combatEffects;
    /// <summary>
    /// Base chance before the global itemConsumeChance modifier is multiplied in by the usable
    /// tooltip.
    /// </summary>
    public readonly float consumeChance;

    //methods

    public float CalcCraftTime(GameManager GM, bool includeBonuses)
    {
        // With bonuses the base time is divided by the blacksmith craft speed bonus, e.g. 60
        // seconds with a 1.5 bonus gives 40; the division is done in float.
        if (includeBonuses == true)
            return craftTimeRequired / (float)GM.blacksmithMgr.craftSpeedBonus;
        else
            return craftTimeRequired;
    }

    /// <summary>
    /// Same shape as CalcCraftTime, but the divisor is the fusion speed bonus; the base value is
    /// still craftTimeRequired.
    /// </summary>
    public float CalcFusionTime(GameManager GM, bool includeBonuses)
    {
        if (includeBonuses == true)
            return craftTimeRequired / (float)GM.blacksmithMgr.fusionSpeedBonus;
        else
            return craftTimeRequired;
    }

    //Generates a tooltip for a consumable/item
    public string GenerateUsableTooltip(GameManager GM)
    {
        StringBuilder tip = new StringBuilder();
        tip.AppendLine("<b>" + name + "</b>").AppendLine();
        tip.Append("<size=14><i>").Append(desc).AppendLine("</i></size>").AppendLine();
        tip.AppendLine("<b>Effect(s):</b> ");
        // Passes the global item effectiveness and duration modifiers so every effect line shows
        // boosted values.
        tip.AppendLine(GenerateEffectText(GM.GetGlobalModValue(GlobalModTypes.itemEffectiveness, false), GM.GetGlobalModValue(GlobalModTypes.itemDuration, false)));
        // Target types other than adversary and ally add no line.
        switch (targetType)
        {
            case TargetType.adversary: tip.AppendLine("<b>Target Type:</b> Enemies"); break;
            case TargetType.ally: tip.AppendLine("<b>Target Type:</b> Allies"); break;
        }
        if (combatEffects.Count > 0)
        {
            // Only the values 1, 7 and -1 produce a Targets line; any other count leaves it out.
            switch (combatEffects[0].targets)
            {
                case 1: tip.AppendLine("<b>Targets:</b> One"); break;
                case 7: tip.AppendLine("<b>Targets:</b> All"); break;
                case -1:
                    tip.AppendLine("<b>Targets:</b> Random");
                    break;
            }
        }
        tip.Append("<b>Use Delay:</b> ").Append(DisplayConversions.Percentage(useSpeed, 0)).AppendLine(" of action time");
        // Cooldown is divided by the global cooldown modifier, so a 30 second cooldown with a 1.2
        // modifier shows as 25.0 seconds.
        tip.Append("<b>Cooldown Time:</b> ").Append((useCooldown / GM.GetGlobalModValue(GlobalModTypes.itemItemCooldown, false)).ToString("n1")).AppendLine(" seconds");
        // Consumption chance is multiplied by the global modifier, e.g. 0.5 times 0.8 shows as
        // 40%.
        tip.Append("<b>Consumption Chance:</b> ").Append(DisplayConversions.Percentage(consumeChance * GM.GetGlobalModValue(GlobalModTypes.itemConsumeChance, false), 0));
        // Hero-based bonuses are not applied to any value above, which this closing note tells the
        // player.
        tip.Append("\n\n<size=11>Values do not account for hero-based usage bonuses</size>");
        return tip.ToString();
    }

    public string GenerateCraftEquipTooltip(GameManager GM)
    {
        StringBuilder tip = new StringBuilder();
        tip.Append("<smallcaps><b>" + name + "</b> - ").Append(CustomFunx.GetEquipmentSlotDescription(slot)).Append("</smallcaps>").AppendLine(" ");
        tip.Append("<size=15><i>").Append(desc).AppendLine("</i></size>").AppendLine();
        // Shared scale for every stat figure below: the blacksmith's crafting bonus for this item
        // id times the global equipment power bonus.
        double multiplier = GM.blacksmithMgr.CalcCraftingBonus(id) * GM.blacksmithMgr.equipPowerBonus;
        switch (slot)
        {
            case EquipSlot.weapon:
                // The headline uses only the flat damage entry; without one the whole weapon
                // section, including type and attack speed, is skipped.
                EquipModData wpData = GetEquipModData(Stats.damage, ModType.flat);
                if (wpData != null)
                {
                    switch (weaponType)
                    {
                        case WeaponType.melee: tip.AppendLine("Weapon Type: <smallcaps>Melee</smallcaps>"); break;
                        case WeaponType.range: tip.AppendLine("Weapon Type: <smallcaps>Ranged</smallcaps>"); break;
                        case WeaponType.magic: tip.AppendLine("Weapon Type: <smallcaps>Magic</smallcaps>"); break;
                    }
                    // Midpoint of the roll range scaled by the multiplier, e.g. floor 10, ceiling
                    // 20 and multiplier 1.5 give 22.5.
                    double damage = (wpData.statFloor + wpData.statCeiling) / 2d * multiplier;
                    tip.Append("<smallcaps>Attacks ").Append(DisplayConversions.ConvertTimesToWords(attacks)).Append(" for ").Append(DisplayConversions.FormatDamage(damage, variance));
                    switch (damageType)
                    {
                        case DamageType.physical: tip.Append(" physical"); break;
                        case DamageType.magical: tip.Append(" magical"); break;
                        case DamageType.psionic: tip.Append(" psionic"); break;
                    }
                    // The element word is inserted only when the weapon has a default element.
                    if (defaultElement != Element.none)
                    tip.Append(" ").Append(DisplayConversions.FormatElementString(defaultElement));
                    tip.Append(" dmg +").Append(wpData.perEquipLevelInc.ToString("n1")).Append("/E Lv | +").Append(wpData.perHeroLevelInc.ToString("n1")).AppendLine("/H Lv</smallcaps>");
                    tip.Append(attackSpeed.ToString("n2")).AppendLine("s attack speed");
                    tip.Append(DisplayConversions.Percentage(splashOrDeflectChance, 1)).AppendLine(" splash damage chance");
                }
                break;
            case EquipSlot.shield:
                // As for weapons, the shield section appears only when a flat block entry exists.
                EquipModData sldData = GetEquipModData(Stats.block, ModType.flat);
                if (sldData != null)
                {
                    double blockValue = (sldData.statFloor + sldData.statCeiling) / 2d * multiplier;
                    tip.Append("<smallcaps>Blocks ").Append(DisplayConversions.FormatDamage(blockValue, variance)).Append(" dmg +").Append(sldData.perEquipLevelInc.ToString("n1")).Append("/E Lv | +").Append(sldData.perHeroLevelInc.ToString("n1")).AppendLine("/H Lv</smallcaps>");
                    tip.Append(DisplayConversions.Percentage(splashOrDeflectChance, 1)).AppendLine(" deflect damage chance");
                }
                break;
        }
        foreach (EquipModData data in baseStats)
        {
            // Skips the stat already shown in the headline, damage on a weapon or block on a
            // shield, so it is not printed twice; any damage entry on a weapon is skipped here
            // whatever its mod type.
            if ((data.stat == Stats.damage && slot == EquipSlot.weapon) == false && (data.stat == Stats.block && slot == EquipSlot.shield) == false)
            {
                switch (data.stat)
                {
                    // Damage and block on other slots are shown as a midpoint bonus, the same way
                    // as the headlines.
                    case Stats.damage: tip.Append("<smallcaps>Damage: +").Append(DisplayConversions.FormatDamage((data.statFloor + data.statCeiling) / 2d * multiplier, variance)).Append(" | +").Append(data.perEquipLevelInc.ToString("n1")).Append("/E Lv | +").Append(data.perHeroLevelInc.ToString("n1")).AppendLine("/H Lv</smallcaps>"); break;
                    case Stats.block: tip.Append("<smallcaps>Block: +").Append(DisplayConversions.FormatDamage((data.statFloor + data.statCeiling) / 2d * multiplier, variance)).Append(" | +").Append(data.perEquipLevelInc.ToString("n1")).Append("/E Lv | +").Append(data.perHeroLevelInc.ToString("n1")).AppendLine("/H Lv</smallcaps>"); break;
                    default:
                        // A chance below 1 is prefixed as a percentage, e.g. 0.25 prints 25%
                        // before the range; a certain stat shows no prefix.
                        if (data.chance < 1)
                        {
                            tip.Append(DisplayConversions.Percentage(data.chance, 0) + " ");
                        }
                        // The range is the common-rarity value with the false flag first and the
                        // true flag second; values under 100 keep one decimal (42.35 shows 42.4),
                        // larger ones are rounded (250.6 shows 251).
                        double maxVal = data.GetPossibleValue(GM, Rarity.common, multiplier, false);
                        if (maxVal < 100)
                        {
                            tip.Append(maxVal.ToString("n1"));
                        }
                        else
                        {
                            tip.Append(maxVal.ToString("n0"));
                        }
                        tip.Append(" - ");
                        maxVal = data.GetPossibleValue(GM, Rarity.common, multiplier, true);
                        if (maxVal < 100)
                        {
                            tip.Append(maxVal.ToString("n1"));
                        }
                        else
                        {
                            tip.Append(maxVal.ToString("n0"));
                        }
                        tip.Append(" ").Append(DisplayConversions.StatDisplayText(data.stat));
                        tip.Append(" +").Append(data.perEquipLevelInc.ToString("n1")).Append("/E Lv | +").Append(data.perHeroLevelInc.ToString("n1")).AppendLine("/H Lv");
                        break;
                }
            }
        }
        if (elementalProperties.Count > 0)
        {
            tip.AppendLine("\n<smallcaps>Default Elemental Affinities</smallcaps>");
            foreach (ElementalProperty elem in elementalProperties)
            {
                if (elem != null)
                {
                    tip.Append(DisplayConversions.FormatResistanceValue(elem.GetActualValue(), true, false)).Append(" ").Append(DisplayConversions.FormatElementString(elem.element)).AppendLine(" affinity");
                }
            }
        }
        if (mandatoryProperties.Count > 0)
        {
            int i = 0;
            // The header is coloured by the item's rarity; the counter i is incremented but not
            // read.
            tip.Append("\n").AppendLine(DisplayConversions.FormatRarityString(rarity, "Default Special Properties"));
            foreach (SpecialProperty special in mandatoryProperties)
            {
                tip.AppendLine(special.GenerateTipString(false));
                i++;
            }
        }
        if (combatEffects.Count > 0)
        {
            tip.AppendLine("\n<smallcaps>Triggered Effect</smallcaps>");
            // The sentence is printed only when the first effect inflicts a status, and then uses
            // unmodified values (1 and 1) for all effects, since equipment triggers get no item
            // bonuses here.
            if (combatEffects[0].effectType == CombatEffectType.inflictStatus)
            {
                tip.Append("Every ").Append(DisplayConversions.FormatTime_D_H_M_S(baseTriggerTime, 2)).Append(" ").Append(GenerateEffectText(1, 1));
            }
        }
        return tip.ToString();
    }

    public string GenerateEffectText(double itemEffectivenessModifier, double itemDurationBonus)
    {
        StringBuilder effectText = new StringBuilder();
        // Each effect adds one line; cleansePosStatus, drain and flee add nothing, as does any
        // effect type the switch does not list.
        foreach (CombatEffect effect in combatEffects)
        {
            switch (effect.effectType)
            {
                case CombatEffectType.heal:
                    // Heal shows both forms: baseEffect as a share of Max HP and baseEffect2 as a
                    // flat amount, both scaled by effectiveness.
                    effectText.AppendLine("Restores " + DisplayConversions.Percentage(effect.baseEffect * itemEffectivenessModifier, 0) + " of Max HP or " + DisplayConversions.Production(effect.baseEffect2 * itemEffectivenessModifier, TimePerSettings.none));
                    break;
                case CombatEffectType.skillCooldown:
                    effectText.AppendLine("Reduces all skill cooldowns " + DisplayConversions.Percentage(effect.baseEffect * itemEffectivenessModifier, 0) + " or " + DisplayConversions.Production(effect.baseEffect2 * itemEffectivenessModifier, TimePerSettings.none) + " seconds");
                    break;
                case CombatEffectType.cleanseNegStatus:
                    effectText.AppendLine("Reduces affliction stacks by " + (effect.baseEffect * itemEffectivenessModifier).ToString("n1"));
                    break;
                case CombatEffectType.damage:
                    effectText.AppendLine("Deals damage equal to " + DisplayConversions.Percentage(effect.baseEffect * itemEffectivenessModifier, 0) + " of Max HP or " + DisplayConversions.Production(effect.baseEffect2 * itemEffectivenessModifier, TimePerSettings.none));
                    break;
                case CombatEffectType.bomb:
                    effectText.AppendLine("After " + effect.delay.ToString("n1") + " seconds, deals damage equal to " + DisplayConversions.Percentage(effect.baseEffect * itemEffectivenessModifier, 0) + " of Max HP or " + DisplayConversions.Production(effect.baseEffect2 * itemEffectivenessModifier, TimePerSettings.none));
                    break;
                case CombatEffectType.delay:
                    effectText.AppendLine("Delays enemy actions by " + DisplayConversions.Production(effect.baseEffect * itemEffectivenessModifier, TimePerSettings.none) + " seconds");
                    break;
                case CombatEffectType.inflictStatus:
                    // Stack count is scaled by effectiveness, e.g. 3 stacks at 1.5 show as 4.5.
                    effectText.AppendLine("Applies " + (effect.baseEffect * itemEffectivenessModifier).ToString("n1") + " stacks of " + effect.statusEffToApply.ToString());
                    break;
                case CombatEffectType.buff:
                    //handle duration text
                    string durationText;
                    // A positive battle count means the buff lasts battles rather than seconds;
                    // otherwise its seconds are scaled by the duration bonus.
                    if (effect.buff.battlesRemaining > 0)
                    {
                        // Battle counts are scaled by effectiveness, not by the duration bonus,
                        // and Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5
                        // becomes 4.
                        int battles = Convert.ToInt32(effect.buff.battlesRemaining * itemEffectivenessModifier);
                        durationText = battles.ToString() + " battles";
                    }
                    else
                    {
                        durationText = (effect.buff.buffDuration * itemDurationBonus).ToString("n0") + " seconds";
                    }
                    // A modAmount below 1 is treated as a decrease on enemies, 1 or above as an
                    // increase.
                    if (effect.buff.modAmount < 1)
                    {
                        if (CustomFunx.IsMiasma(effect.buff.buff))
                        {
                            // For miasma buffs the fields are read differently: buffDuration
                            // supplies the stack count, modAmount the starting chance and
                            // battlesRemaining the number of battles, floored after the duration
                            // bonus.
                            float stacks = effect.buff.buffDuration * (float)itemEffectivenessModifier;
                            double startChance = effect.buff.modAmount;
                            int val = System.Convert.ToInt32(System.Math.Floor(effect.buff.battlesRemaining * itemDurationBonus));
                            effectText.AppendLine("Enemies will have a " + DisplayConversions.Percentage(startChance, 0) + " chance to start combat with " + stacks.ToString("n1") + " stacks of " + DisplayConversions.SpawnDisplay(effect.buff.buff) + " for the next " + val.ToString() + " battles");
                        }
                        else
                        {
                            // The shown decrease is 1 minus FlipValue of the amount and the
                            // effectiveness modifier.
                            string percent = DisplayConversions.Percentage(1 - CustomFunx.FlipValue(effect.buff.modAmount, itemEffectivenessModifier), 1);
                            effectText.AppendLine("Decreases Enemy " + CustomFunx.GetGlobalModDescription(effect.buff.buff) + " by " + percent + " for " + durationText);
                        }
                    }
                    else
                    {
                        // The increase is the part above 1 scaled by effectiveness, e.g. modAmount
                        // 1.2 with modifier 1.5 gives 0.3, shown as 30.0%.
                        string percent = DisplayConversions.Percentage((effect.buff.modAmount - 1) * itemEffectivenessModifier, 1);
                        effectText.AppendLine("Increases " + CustomFunx.GetGlobalModDescription(effect.buff.buff) + " by " + percent + " for " + durationText);
                    }
                    break;
                case CombatEffectType.resurrect:
                    // The distance of baseEffect from 1 is shrunk by the square root of
                    // effectiveness, e.g. baseEffect 0.5 and modifier 4 give -0.5 / 2 + 1 = 0.75.
                    double reviveMult = (effect.baseEffect - 1) / System.Math.Sqrt(itemEffectivenessModifier) + 1;
                    effectText.AppendLine("Brings a dead hero back to life with their action guage and all skill cooldowns set to " + DisplayConversions.Xmult(reviveMult, 2) + " of normal");
                    break;
                case CombatEffectType.cleansePosStatus:
                    break;
                case CombatEffectType.drain:
                    break;
                case CombatEffectType.flee:
                    break;
            }
        }
        return effectText.ToString();
    }

    public string GenerateMaterialTooltip(GameManager GM)
    {
        StringBuilder tip = new StringBuilder();
        int owned = 0;
        // Looked up by id and the item's own type; a missing entry leaves the owned count at 0.
        Item item = GM.inventoryMgr.GetSpecificItemFromInventory(id, type);
        if (item != null)
            owned = item.quantity;
        tip.AppendLine("<b><smallcaps>" + DisplayConversions.FormatRarityString(rarity, name) + "</smallcaps></b>");
        tip.Append("<size=16><i>").Append(desc).AppendLine("</i></size>");
        tip.Append("\nYou own ").Append(owned);
        return tip.ToString();
    }

    public string GenerateSpecialTooltip(GameManager GM)
    {
        StringBuilder tip = new StringBuilder();
        int owned = 0;
        // Unlike the material tooltip, the lookup always uses the special item type rather than
        // this item's type.
        Item item = GM.inventoryMgr.GetSpecificItemFromInventory(id, ItemType.special);
        if (item != null)
            owned = item.quantity;
        tip.AppendLine("<b><smallcaps>" + DisplayConversions.FormatRarityString(rarity, name) + "</smallcaps></b>\n");
        tip.AppendLine(desc);
        tip.Append("\nYou own ").Append(owned);
        return tip.ToString();
    }

    public string GenerateUsableCostBoxTooltip(GameManager GM, int cost)
    {
        StringBuilder tip = new StringBuilder();
        tip.AppendLine("<b>" + name + "</b>").AppendLine();
        tip.Append("<size=12><i>").Append(desc).AppendLine("</i></size>").AppendLine();

        // Missing entries are replaced by zero-quantity placeholders so the quantity reads and the
        // cost check below need no null checks.
        Item itemInv = GM.inventoryMgr.GetSpecificItemFromInventory(id, type);
        if (itemInv == null)
        {
            itemInv = new Item(id, 0);
        }
        tip.Append("You have ").Append(itemInv.quantity.ToString("n0")).AppendLine(" in your inventory");
        Item itemBag = GM.inventoryMgr.GetSpecificItemFromBag(id);
        if (itemBag == null)
        {
            itemBag = new Item(id, 0);
        }
        tip.Append("You have ").Append(itemBag.quantity.ToString("n0")).AppendLine(" in your adventure bag");
        int storedQty = GM.player.apothecary.GetStoredQty(id);
        tip.Append("You have ").Append(storedQty).AppendLine(" in storage");
        // The storage-transfer hint appears only when the player's purchase with id 250 has been
        // bought, and only when the inventory alone cannot cover the cost.
        if (GM.player.GetPurchase(250).purchased > 0)
        {
            if (itemInv.quantity < cost)
            {
                // Runs for this id before howMuchRoomForNewItems is read in the room check below.
                GM.apothecaryMgr.CalculateInventorySpaceAvailable(id);
                // Shortfall to fetch from storage, e.g. cost 10 with 4 held gives 6; if storage
                // holds fewer than 6, no hint is shown.
                int need = cost - itemInv.quantity;
                if (need <= storedQty)
                {
                    // With 8 stored and room for only 3, the red warning is shown; with room for 6
                    // or more, the right-click hint is shown instead.
                    if (GM.apothecaryMgr.howMuchRoomForNewItems < need)
                    {
                        tip.AppendLine().Append("<color=red>You do not have the inventory space to move the " + need.ToString() + " required from storage for this cost</color>");
                    }
                    else
                    {
                        tip.AppendLine().Append("Right click to move " + need.ToString() + " of these from storage to inventory");
                    }
                }
            }
        }
        return tip.ToString();
    }

    /// <summary>
    /// Returns the Equip Mod Data for the associated stat in baseStats if it exists, otherwise returns null
    /// </summary>
    /// <param name="stat"></param>
    /// <returns></returns>
    public EquipModData GetEquipModData(Stats stat, ModType modType)
    {
        // Returns the first entry matching both stat and mod type, so a later duplicate is never
        // seen.
        for (int i = 0; i < baseStats.Count; i++)
        {
            if (baseStats[i].stat == stat && baseStats[i].type == modType)
            {
                return baseStats[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Gets the base maximum possible stat slots available in an equipment, returns 0 if its not an equipment
    /// </summary>
    /// <returns></returns>
    public int GetMaxPossibleSlots()
    {
        // Guaranteed slots plus one per optional slot chance entry, e.g. 2 guaranteed and 3
        // chances give 5.
        return guaranteedPropertySlots + optionalSlotChance.Length;
    }

    /// <summary>
    /// Checks the given upgrade type against the stats of the equipment and returns the total amount of that stat it provides
    /// </summary>
    /// <param name="bonusType"></param>
    /// <returns></returns>
    public double GetBaseUpgradeValue(GlobalModTypes bonusType)
    {
        // Only the first matching property's value is returned rather than a sum, with mandatory
        // properties searched before common ones; 0 when none match.
        for (int i = 0; i < mandatoryProperties.Count; i++)
        {
            if (mandatoryProperties[i].bonus == bonusType)
            {
                return mandatoryProperties[i].value;
            }
        }
        for (int i = 0; i < commonProperties.Count; i++)
        {
            if (commonProperties[i].bonus == bonusType)
            {
                return commonProperties[i].value;
            }
        }
        return 0;
    }

    public string GetFormattedNameString(int size, bool underline = false, bool bold = false, bool italics = false)
    {
        // Size wraps the name first; underline, bold and italic are then added outward in that
        // order, so italic is always the outermost tag.
        string final = "<size="+ size.ToString() + ">" + name + "</size>";
        if (underline)
        {
            final = "<u>" + final + "</u>"; 
        }
        if (bold)
        {
            final = "<b>" + final + "</b>";
        }
        if (italics)
        {
            final = "<i>" + final + "</i>";
        }
        return final;
    }

    public static int GetFusionEquipID(double rarityBonus, double levelBonus)
    {
        double entriesToPick = CustomFunx.GetRandomNumber(0, (rarityBonus * levelBonus));
        // The returned id is a random pick from fuseOnlyEquips.
        return CustomFunx.GetRandomItemInList(fuseOnlyEquips);
    }

    public static int GetEmblemId(Rarity rarity)
    {
        int emblemId;
        // Each rarity from crappy to awesome maps to the next id upward from 10000; any other
        // value falls back to the crappy id.
        switch (rarity)
        {
            case Rarity.crappy:
                emblemId = 10000;
                break;
            case Rarity.common:
                emblemId = 10001;
                break;
            case Rarity.uncommon:
                emblemId = 10002;
                break;
            case Rarity.rare:
                emblemId = 10003;
                break;
            case Rarity.uber:
                emblemId = 10004;
                break;
            case Rarity.epic:
                emblemId = 10005;
                break;
            case Rarity.legendary:
                emblemId = 10006;
                break;
            case Rarity.mythic:
                emblemId = 10007;
                break;
            case Rarity.divine:
                emblemId = 10008;
                break;
            case Rarity.awesome:
                emblemId = 10009;
                break;
            default:
                emblemId = 10000;
                break;
        }
        return emblemId;
    }

    public static List<int> GetEquipIdList(double levelLow, double levelHigh, bool all = false, bool onlyCraftable = false, bool skipOnlyCraftable = false, bool includeFuseOnly = false)
    {
        List<int> newList = new List<int>();
        // The level 1 band checks only the lower bound, so any range starting at or below 1
        // includes it regardless of levelHigh.
        if (levelLow <= 1 | all == true)
        {
            newList.AddRange(new List<int> { 1, 100, 101, 102, 103, 104, 105});
        }
        if (all == true)
        {
            // Id 99999 is added only when all is requested.
            newList.AddRange(new List<int> { 99999 });
        }
        // Because the bitwise OR binds tighter than the logical AND, this reads as (in band or
        // all) and (not onlyCraftable or all), so these ids are left out of craftable-only lists.
        if ((levelLow <= 1.5 && levelHigh >= 1.5) | all == true && onlyCraftable == false | all == true)
        {
            newList.AddRange(new List<int> { 120, 121 });
        }
        if ((levelLow <= 2 && levelHigh >= 2) | all == true && onlyCraftable == false | all == true)
        {
            newList.Add(2);
        }
        // Each band adds its ids when the band level lies in the inclusive range; e.g. levels 3 to
        // 4 with onlyCraftable true give 110 to 118, 130 to 138, then craftOnlyEquips, and with
        // onlyCraftable false also 119, 4, 139 and 140.
        if ((levelLow <= 3 && levelHigh >= 3) | all == true)
        {
            newList.AddRange(new List<int> { 110, 111, 112, 113, 114, 115, 116, 117, 118 });
            if (onlyCraftable == false | all == true)
            {
                newList.AddRange(new List<int> { 119 });
            }
        }
        if ((levelLow <= 4 && levelHigh >= 4) | all == true)
        {
            newList.AddRange(new List<int> { 130, 131, 132, 133, 134, 135, 136, 137, 138 });
            if (onlyCraftable == false | all == true)
            {
                newList.AddRange(new List<int> { 4, 139, 140 });
            }
        }
        if ((levelLow <= 5 && levelHigh >= 5) | all == true)
        {
            newList.AddRange(new List<int> { 160, 161, 162, 163, 164, 165, 166, 167, 168 });
            if (onlyCraftable == false | all == true)
            {
                newList.AddRange(new List<int> { 5, 169, 170 });
            }
        }
        if ((levelLow <= 6 && levelHigh >= 6) | all == true && onlyCraftable == false | all == true)
        {
            newList.Add(6);
        }
        if ((levelLow <= 7 && levelHigh >= 7) | all == true)
        {
            newList.AddRange(new List<int> { 190, 191, 192, 193, 194, 195, 196, 197, 198 });
            if (onlyCraftable == false | all ==true)
            {
                newList.AddRange(new List<int> { 7, 199, 200, 201, 202 });
            }
        }
        if ((levelLow <= 8 && levelHigh >= 8) | all == true && onlyCraftable == false | all == true)
        {
            newList.Add(8);
        }
        if ((levelLow <= 9 && levelHigh >= 9) | all == true)
        {
            newList.AddRange(new List<int> { 210, 211, 212, 213, 214, 215, 216, 217, 218 });
            if (onlyCraftable == false | all == true)
            {
                newList.AddRange(new List<int> { 9, 219, 220, 221, 222 });
            }
        }
        if ((levelLow <= 10 && levelHigh >= 10) | all == true)
        {
            newList.AddRange(new List<int> { 8150 });
            if (onlyCraftable == false | all == true)
            {
                newList.AddRange(new List<int> { 10 });
            }
        }
        if ((levelLow <= 11 && levelHigh >= 11) | all == true && onlyCraftable == false | all == true)
        {
            newList.Add(11);
        }
        if ((levelLow <= 12 && levelHigh >= 12) | all == true)
        {
            newList.AddRange(new List<int> { 230, 231, 232, 233, 234, 235, 236, 237, 238, 8160 });
            if (onlyCraftable == false | all == true)
            {
                newList.AddRange(new List<int> { 12, 239, 240, 241, 242 });
            }
        }
        if ((levelLow <= 13 && levelHigh >= 13) | all == true && onlyCraftable == false | all == true)
        {
            newList.Add(13);
        }
        if ((levelLow <= 14 && levelHigh >= 14) | all == true && onlyCraftable == false | all == true)
        {
            newList.Add(14);
        }
        if ((levelLow <= 15 && levelHigh >= 15) | all == true)
        {
            newList.AddRange(new List<int> { 250, 251, 252, 253, 254, 255, 256, 257, 258 });
            if (onlyCraftable == false | all == true)
            {
                newList.AddRange(new List<int> { 15, 259, 260, 261, 262 });
            }
        }

        // Craft-only equipment is appended only for craftable-only requests that do not opt out
        // through skipOnlyCraftable, or when all is requested.
        if ((onlyCraftable == true && skipOnlyCraftable == false) | all == true)
        {
            newList.AddRange(craftOnlyEquips);
        }
        // Fuse-only equipment is appended on request or with all.
        if (includeFuseOnly == true | all == true)
        {
            newList.AddRange(fuseOnlyEquips);
        }

        return newList;
    }

    public static List<int> GetExpedOnlyList()
    {
        // Copies the ids into a new list so callers can change the result without touching the
        // static expedOnlyRecipe list.
        List<int> retList = new List<int>();
        foreach (int recipe in expedOnlyRecipe)
        {
            retList.Add(recipe);
        }
        return retList;
    }

    /// <summary>
    /// Equipment made only by fusing, only by crafting, and only from recipes found on
    /// expeditions; none of them is in a level band of GetEquipIdList.
    /// </summary>
    public static readonly List<int> fuseOnlyEquips = new List<int> { 107 };
    public static readonly List<int> craftOnlyEquips = new List<int> { 106 };
    public static readonly List<int> expedOnlyRecipe = new List<int> { 108 };

    /// <summary>
    /// Every material, special and weird item in the catalogue, for GetMaterialList.
    /// </summary>
    static readonly List<int> materialIds = new List<int> { 10000, 10001, 10002, 10003, 10004, 10005, 10006, 10007, 10008, 10009,
        10101, 10102, 10103, 10104, 10105, 10106, 10107, 10108, 10109 };

    /// <summary>
    /// The ids of the materials whose level and rarity both fall inside the given bounds (ends
    /// included), in catalogue order. Special items (the emblems) and weird items are only
    /// included when asked for.
    /// </summary>
    public static List<int> GetMaterialList(int levelLow, int levelHigh, Rarity rarityLow, Rarity rarityHigh, bool includeSpecial, bool includeWeird)
    {
        List<int> newList = new List<int>();
        foreach (int matId in materialIds)
        {
            // A new ItemData is built for each catalogue id so its level, rarity and type can be
            // tested.
            ItemData data = new ItemData(matId);
            // Rarity bounds compare the enum values in declaration order.
            if (data.level < levelLow || data.level > levelHigh || data.rarity < rarityLow || data.rarity > rarityHigh)
                continue;
            if ((data.type == ItemType.special && !includeSpecial) || (data.type == ItemType.weird && !includeWeird))
                continue;
            newList.Add(matId);
        }
        return newList;
    }

    /// <summary>
    /// The item's own special property of this bonus type, mandatory ones first, or null when it
    /// has none.
    /// </summary>
    public SpecialProperty HasProperty(GlobalModTypes bonus)
    {
        foreach (SpecialProperty prop in mandatoryProperties)
        {
            if (prop.bonus == bonus)
                return prop;
        }
        foreach (SpecialProperty prop in commonProperties)
        {
            if (prop.bonus == bonus)
                return prop;
        }
        return null;
    }

    /// <summary>
    /// Every consumable in the catalogue, for GetConsumableList.
    /// </summary>
    static readonly List<int> consumableIds = new List<int> { 1070, 1090 };

    /// <summary>
    /// The ids of the consumables whose level falls inside the given bounds (ends included), in
    /// catalogue order.
    /// </summary>
    public static List<int> GetConsumableList(double levelLow, double levelHigh)
    {
        // FindAll returns a new list, and an ItemData is built for each bound check of each id.
        return consumableIds.FindAll(id => new ItemData(id).level >= levelLow && new ItemData(id).level <= levelHigh);
    }
}
