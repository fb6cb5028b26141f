using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Basic object that holds the data of each item, essentially just a struct but updated on an item-by-item basis.
/// </summary>
public partial class ItemData
{

    /// <summary>
    /// Id, used to find the matching item
    /// </summary>
    public readonly int id;

    /// <summary>
    /// Defines the prefab to use
    /// </summary>
    public readonly ItemType type;

    /// <summary>
    /// Displayed name
    /// </summary>
    public readonly string name;

    /// <summary>
    /// Raw value, before being rarity adjusted
    /// </summary>
    public readonly double baseValue;

    /// <summary>
    /// Description
    /// </summary>
    public readonly string desc;

    /// <summary>
    /// Sprite (if null, replaced with unknownSprite)
    /// </summary>
    public readonly Sprite image;

    /// <summary>
    /// Crafting level required
    /// </summary>
    public readonly double level;

    /// <summary>
    /// Equip tier (4-bit number, lower is more powerful)
    /// </summary>
    public readonly int equipTier;

    /// <summary>
    /// Which slot it occupies when equipped
    /// </summary>
    public readonly EquipSlot slot;

    /// <summary>
    /// How many property slots gauranteeed to be present to be present when crafted
    /// </summary>
    public readonly int guaranteedPropertySlots;

    /// <summary>
    /// Chance of an extra, random property slot being present (indexes inside this array are number of slots)
    /// </summary>
    public readonly double[] optionalSlotChance;

    /// <summary>
    /// Element of the item itself when it's within a cube
    /// </summary>
    public readonly Element defaultElement;

    /// <summary>
    /// How often the default element deviates to another random element
    /// </summary>
    public readonly double chanceForRandomElement;

    /// <summary>
    /// Time required to fully activate (before rarity effects)
    /// </summary>
    public readonly float baseTriggerTime;


    /// <summary>
    /// True if the item's (applicable) value shouldn't be adjusted based on its rarity
    /// </summary>
    public readonly bool ignoreRarityBonuses;

    /// <summary>
    /// If it's equipment, defines what it's categorised as
    /// </summary>
    public readonly WeaponType weaponType;

    /// <summary>
    /// True if can show up on crafting requirements
    /// </summary>
    public readonly bool craftable;

    /// <summary>
    /// How long the player spends crafting it
    /// </summary>
    public readonly float craftTimeRequired;

    /// <summary>
    /// What scope the effect has
    /// </summary>
    public readonly ItemUseScope itemUseScope;

    /// <summary>
    /// What the item targets
    /// </summary>
    public readonly Element effectElement;

    /// <summary>
    /// What it affects
    /// </summary>
    public readonly TargetType targetType;

    /// <summary>
    /// Multiple for information spread speed
    /// </summary>
    public readonly float useSpeed;

    /// <summary>
    /// How long until it can be used again
    /// </summary>
    public readonly float useCooldown;

    /// <summary>
    /// How long after it reaches a node to progress
    /// </summary>
    public readonly float replicationDelay;

    /// <summary>
    /// Chance of it spreading
    /// </summary>
    public readonly float replicateChance;

    /// <summary>
    /// How many times the information progresses ignoring the chance
    /// </summary>
    public readonly int autoReplications;

    /// <summary>
    /// What the information influences items to become more of
    /// </summary>
    public readonly int concentratesTo;

    /// <summary>
    /// What the information severely suppresses other items
    /// </summary>
    public readonly int dilutesTo;

    /// <summary>
    /// Resource used when placed in a node (as a cost)
    /// </summary>
    public readonly ResourceType resourceCostType;

    /// <summary>
    /// Fills every field for one catalogue id. An id with no case here keeps the field defaults
    /// (no name, empty lists), so callers get an empty item rather than an error.
    /// </summary>
    public ItemData(int id)
    {
        // Defaults are set before the switch so that every list can be read unchecked.
        this.id = id;
        name = "";
        desc = "";
        optionalSlotChance = new double[0];
        baseStats = new List<EquipModData>();
        mandatoryProperties = new List<SpecialProperty>();
        commonProperties = new List<SpecialProperty>();
        elementalProperties = new List<ElementalProperty>();
        combatEffects = new List<CombatEffect>();

        switch (id)
        {
            //EQUIPMENT, BAND 1
            case 1:
                type = ItemType.equipment;
                name = "Rusty Sword";
                desc = "Every hero starts somewhere. This is that somewhere.";
                baseValue = 10;
                level = 1;
                blacksmithLevelReq = 1;
                slot = EquipSlot.weapon;
                weaponType = WeaponType.melee;
                damageType = DamageType.physical;
                attackSpeed = 2f;
                attacks = 1;
                targets = 1;
                variance = 0.1f;
                splashOrDeflectChance = 0.05f;
                guaranteedPropertySlots = 0;
                optionalSlotChance = new double[] { 0.1 };
                craftTimeRequired = 30;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.damage, ModType.flat, 2, 4, 0.5, 0.2)
                };
                break;
            case 100:
                type = ItemType.equipment;
                name = "Wooden Sword";
                desc = "A practice sword. It still hurts.";
                baseValue = 15;
                level = 1;
                blacksmithLevelReq = 1;
                craftable = true;
                slot = EquipSlot.weapon;
                weaponType = WeaponType.melee;
                damageType = DamageType.physical;
                attackSpeed = 2f;
                attacks = 1;
                targets = 1;
                variance = 0.15f;
                splashOrDeflectChance = 0.05f;
                guaranteedPropertySlots = 1;
                optionalSlotChance = new double[] { 0.25, 0.1 };
                craftTimeRequired = 60;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.damage, ModType.flat, 3, 6, 0.6, 0.3),
                    new EquipModData(Stats.strength, ModType.flat, 1, 3, 0.2, 0.12, 0.5f)
                };
                break;
            case 101:
                type = ItemType.equipment;
                name = "Short Bow";
                desc = "Shoots from a safe distance, which is the best distance.";
                baseValue = 15;
                level = 1;
                blacksmithLevelReq = 1;
                craftable = true;
                slot = EquipSlot.weapon;
                weaponType = WeaponType.range;
                damageType = DamageType.physical;
                attackSpeed = 2.5f;
                attacks = 2;
                targets = 1;
                variance = 0.2f;
                splashOrDeflectChance = 0.02f;
                guaranteedPropertySlots = 1;
                optionalSlotChance = new double[] { 0.25, 0.1 };
                craftTimeRequired = 60;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.damage, ModType.flat, 2, 4, 0.4, 0.2),
                    new EquipModData(Stats.agility, ModType.flat, 1, 3, 0.2, 0.12, 0.5f)
                };
                break;
            case 102:
                type = ItemType.equipment;
                name = "Apprentice Wand";
                desc = "A stick with a warm end.";
                baseValue = 15;
                level = 1;
                blacksmithLevelReq = 1;
                craftable = true;
                slot = EquipSlot.weapon;
                weaponType = WeaponType.magic;
                damageType = DamageType.magical;
                defaultElement = Element.fire;
                attackSpeed = 3f;
                attacks = 1;
                targets = 2;
                variance = 0.25f;
                splashOrDeflectChance = 0.1f;
                guaranteedPropertySlots = 1;
                optionalSlotChance = new double[] { 0.25, 0.1 };
                craftTimeRequired = 60;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.damage, ModType.flat, 3, 5, 0.5, 0.25),
                    new EquipModData(Stats.intelligence, ModType.flat, 1, 3, 0.2, 0.12, 0.5f)
                };
                elementalProperties = new List<ElementalProperty> {
                    new ElementalProperty(Element.fire, 0.1f)
                };
                break;
            case 103:
                type = ItemType.equipment;
                name = "Wooden Shield";
                desc = "A few planks nailed together. Blocks most things once.";
                baseValue = 15;
                level = 1;
                blacksmithLevelReq = 1;
                craftable = true;
                slot = EquipSlot.shield;
                variance = 0.1f;
                splashOrDeflectChance = 0.05f;
                guaranteedPropertySlots = 1;
                optionalSlotChance = new double[] { 0.25 };
                craftTimeRequired = 60;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.block, ModType.flat, 1, 3, 0.3, 0.1),
                    new EquipModData(Stats.toughness, ModType.flat, 1, 3, 0.2, 0.12, 0.5f)
                };
                break;
            case 104:
                type = ItemType.equipment;
                name = "Pot Lid";
                desc = "Borrowed from the tavern kitchen. They want it back.";
                baseValue = 12;
                level = 1;
                blacksmithLevelReq = 1;
                craftable = true;
                slot = EquipSlot.shield;
                variance = 0.2f;
                splashOrDeflectChance = 0.1f;
                guaranteedPropertySlots = 0;
                optionalSlotChance = new double[] { 0.5 };
                craftTimeRequired = 45;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.block, ModType.flat, 0.5, 2, 0.2, 0.1),
                    new EquipModData(Stats.luck, ModType.flat, 1, 3, 0.2, 0.12, 0.5f)
                };
                break;
            case 105:
                type = ItemType.equipment;
                name = "Pointy Stick";
                desc = "Sharp at one end. Sometimes it finds a weak spot.";
                baseValue = 12;
                level = 1;
                blacksmithLevelReq = 1;
                craftable = true;
                slot = EquipSlot.weapon;
                weaponType = WeaponType.melee;
                damageType = DamageType.physical;
                attackSpeed = 1.5f;
                attacks = 1;
                targets = 1;
                variance = 0.3f;
                splashOrDeflectChance = 0f;
                guaranteedPropertySlots = 1;
                optionalSlotChance = new double[] { 0.2 };
                craftTimeRequired = 45;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.damage, ModType.flat, 2, 5, 0.5, 0.2)
                };
                mandatoryProperties = new List<SpecialProperty> {
                    new SpecialProperty(GlobalModTypes.chanceCrit, 0.05)
                };
                break;
            //CRAFT-ONLY, FUSE-ONLY AND EXPEDITION-ONLY EQUIPMENT
            case 106:
                type = ItemType.equipment;
                name = "Sturdy Club";
                desc = "Only a blacksmith can make one. Only a fool would need one.";
                baseValue = 25;
                level = 1;
                blacksmithLevelReq = 2;
                craftable = true;
                slot = EquipSlot.weapon;
                weaponType = WeaponType.melee;
                damageType = DamageType.physical;
                attackSpeed = 2.5f;
                attacks = 1;
                targets = 1;
                variance = 0.1f;
                splashOrDeflectChance = 0.15f;
                guaranteedPropertySlots = 1;
                optionalSlotChance = new double[] { 0.3 };
                craftTimeRequired = 120;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.damage, ModType.flat, 5, 8, 0.7, 0.3)
                };
                break;
            case 107:
                type = ItemType.equipment;
                name = "Fused Blade";
                desc = "Two bad swords made into one slightly less bad sword.";
                baseValue = 30;
                level = 1;
                blacksmithLevelReq = 1;
                slot = EquipSlot.weapon;
                weaponType = WeaponType.melee;
                damageType = DamageType.physical;
                attackSpeed = 2f;
                attacks = 1;
                targets = 1;
                variance = 0.1f;
                splashOrDeflectChance = 0.05f;
                guaranteedPropertySlots = 2;
                optionalSlotChance = new double[] { 0.2 };
                craftTimeRequired = 90;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.damage, ModType.flat, 4, 7, 0.6, 0.3)
                };
                commonProperties = new List<SpecialProperty> {
                    new SpecialProperty(GlobalModTypes.strength, 0)
                };
                break;
            case 108:
                type = ItemType.equipment;
                name = "Explorer's Buckler";
                desc = "Its recipe is only found on expeditions.";
                baseValue = 30;
                level = 1;
                blacksmithLevelReq = 1;
                slot = EquipSlot.shield;
                variance = 0.1f;
                splashOrDeflectChance = 0.1f;
                guaranteedPropertySlots = 1;
                optionalSlotChance = new double[] { 0.3 };
                craftTimeRequired = 90;
                rarity = Rarity.common;
                baseStats = new List<EquipModData> {
                    new EquipModData(Stats.block, ModType.flat, 2, 4, 0.4, 0.2)
                };
                break;

            //CONSUMABLES
            case 1070:
                type = ItemType.item;
                name = "Throwing Rock";
                desc = "A rock. You throw it.";
                baseValue = 3;
                level = 1;
                rarity = Rarity.common;
                targetType = TargetType.adversary;
                useSpeed = 0.5f;
                useCooldown = 8;
                consumeChance = 1f;
                combatEffects = new List<CombatEffect> {
                    new CombatEffect(CombatEffectType.damage, TargetType.adversary, 0.05) { baseEffect2 = 5 }
                };
                break;
            case 1090:
                type = ItemType.item;
                name = "Healing Potion";
                desc = "Tastes like feet. Heals like magic.";
                baseValue = 5;
                level = 1;
                rarity = Rarity.common;
                targetType = TargetType.ally;
                useSpeed = 0.5f;
                useCooldown = 10;
                consumeChance = 0.75f;
                combatEffects = new List<CombatEffect> {
                    new CombatEffect(CombatEffectType.heal, TargetType.needsHealing, 0.2) { baseEffect2 = 10 }
                };
                break;

            //EMBLEMS: one per rarity, 10000 for crappy to 10009 for awesome
            case 10000:
            case 10001:
            case 10002:
            case 10003:
            case 10004:
            case 10005:
            case 10006:
            case 10007:
            case 10008:
            case 10009:
                type = ItemType.special;
                rarity = (Rarity)(id - 10000);
                name = char.ToUpper(rarity.ToString()[0]) + rarity.ToString().Substring(1) + " Emblem";
                desc = "Traded at the bazaar for emblems of other rarities. Used to raise the rarity of heroes and equipment.";
                baseValue = 10 * (id - 9999);
                break;

            //MATERIALS, LEVEL 1: the level 1 areas drop from 10100, one per rarity
            case 10101:
                type = ItemType.material;
                name = "Barfy Goo";
                desc = "Left behind by Mr. Barfy. Useful, somehow.";
                rarity = Rarity.common;
                level = 1;
                baseValue = 1;
                break;
            case 10102:
                type = ItemType.material;
                name = "Twig";
                desc = "A small stick.";
                rarity = Rarity.uncommon;
                level = 1;
                baseValue = 2;
                break;
            case 10103:
                type = ItemType.material;
                name = "Pebble";
                desc = "A small rock.";
                rarity = Rarity.rare;
                level = 1;
                baseValue = 4;
                break;
            case 10104:
                type = ItemType.material;
                name = "Leather Scrap";
                desc = "A small piece of leather.";
                rarity = Rarity.uber;
                level = 1;
                baseValue = 8;
                break;
            case 10105:
                type = ItemType.material;
                name = "Copper Nugget";
                desc = "A small lump of copper.";
                rarity = Rarity.epic;
                level = 1;
                baseValue = 16;
                break;
            case 10106:
                type = ItemType.material;
                name = "Silver Nugget";
                desc = "A small lump of silver.";
                rarity = Rarity.legendary;
                level = 1;
                baseValue = 32;
                break;
            case 10107:
                type = ItemType.material;
                name = "Gold Nugget";
                desc = "A small lump of gold.";
                rarity = Rarity.mythic;
                level = 1;
                baseValue = 64;
                break;
            case 10108:
                type = ItemType.material;
                name = "Glowing Crystal";
                desc = "A small crystal that glows.";
                rarity = Rarity.divine;
                level = 1;
                baseValue = 128;
                break;
            case 10109:
                type = ItemType.material;
                name = "Awesome Dust";
                desc = "A pinch of pure awesome.";
                rarity = Rarity.awesome;
                level = 1;
                baseValue = 256;
                break;
        }

        // The bazaar sells materials for mullets unless their entry names another resource.
        if (type == ItemType.material && resourceCostType == ResourceType.none)
            resourceCostType = ResourceType.mullets;

        // Art is looked up by id; an unknown id keeps no image.
        if (name != "")
            image = Resources.Load<Sprite>("Items/" + id.ToString());
    }
}
