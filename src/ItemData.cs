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

}
