/*
 * Holds one resource type's amount, its cap and the total ever gained, and works out from the type
 * alone its group, its cap rule, its name and its icon. GetSuperType sorts the type into a group
 * by enum ranges and a few single cases. GetCap and DisplayName both branch on that group, so
 * moving a type into another range changes its cap and, for the numbered sets, its name. The cap
 * field is not computed here, but the header's ResourceBox reads it and turns the amount orange
 * once the amount reaches it.
 */
using UnityEngine;

/// <summary>
/// An amount of one resource type: what the player holds (with its cap and all-time total) or a
/// cost or reward.
/// </summary>
public class Resource
{
    public ResourceType type;
    public double amount;
    /// <summary>
    /// Set by GameManager.UpdateResourceCaps; infinite for the types that have no cap.
    /// </summary>
    public double cap = double.PositiveInfinity;
    /// <summary>
    /// Read here only through GetGainedAllTime. The header's ResourceBox hides a resource while
    /// this is not above zero, unless that box is set to always show.
    /// </summary>
    public double gainedAllTime;

    /// <summary>
    /// Only type and amount are set here, so cap stays infinite and gainedAllTime zero until other
    /// code changes them.
    /// </summary>
    public Resource(ResourceType type, double amount = 0)
    {
        this.type = type;
        this.amount = amount;
    }

    /// <summary>
    /// The basic building resources are held to the global cap, except the two top mullet tiers;
    /// every other type has no cap.
    /// </summary>
    public double GetCap(double globalCap)
    {
        // Example: with a global cap of 5000, mullets (the first basic type) gets 5000, while
        // mullets5 gets infinity although it is basic. Any type outside the basic group also gets
        // infinity.
        if (GetSuperType() != ResourceSuperType.basic || type == ResourceType.mullets5 || type == ResourceType.mullets6)
            return double.PositiveInfinity;
        return globalCap;
    }

    public double GetGainedAllTime()
    {
        return gainedAllTime;
    }

    /// <summary>
    /// Each check is an inclusive range over the enum's underlying values, so it relies on each
    /// group being declared together between the named first and last members. The checks run in
    /// order and the first match wins, before the single cases in the switch below.
    /// </summary>
    public ResourceSuperType GetSuperType()
    {
        if (type >= ResourceType.mullets && type <= ResourceType.turds6)
            return ResourceSuperType.basic;
        if (type >= ResourceType.airship1 && type <= ResourceType.airship10)
            return ResourceSuperType.airship;
        if (type >= ResourceType.salvage1 && type <= ResourceType.salvage15)
            return ResourceSuperType.salvage;
        if (type >= ResourceType.garden1 && type <= ResourceType.garden30)
            return ResourceSuperType.plant;
        if (type >= ResourceType.diving1 && type <= ResourceType.diving10)
            return ResourceSuperType.dungeonDiver;
        if (type >= ResourceType.chip1 && type <= ResourceType.chip10)
            return ResourceSuperType.chip;
        if (type >= ResourceType.siege1 && type <= ResourceType.siege10)
            return ResourceSuperType.rare;
        // These are for types outside every range. portalKnowledge shares the rare group with the
        // siege tokens, and the three premium currencies share one group.
        switch (type)
        {
            case ResourceType.particles:
                return ResourceSuperType.particle;
            case ResourceType.portalKnowledge:
                return ResourceSuperType.rare;
            case ResourceType.marketCredits:
            case ResourceType.QuestCrest:
            case ResourceType.mulletsTime:
                return ResourceSuperType.premium;
        }
        // Any type not matched above has no group, which GetCap treats as uncapped.
        return ResourceSuperType.none;
    }

    public Sprite DisplaySprite()
    {
        return CustomFunx.GetResourceSprite(type);
    }

    /// <summary>
    /// Listed types take their fixed name. Only types missing from this list fall through to the
    /// tier-number rule below, so listing a type overrides its generated name.
    /// </summary>
    public string DisplayName()
    {
        switch (type)
        {
            case ResourceType.mullets: return "Golden Mullets";
            case ResourceType.mullets2: return "Ginger Mullets";
            case ResourceType.mullets3: return "Ghost Mullets";
            case ResourceType.mullets4: return "Anime Mullets";
            case ResourceType.mullets5: return "Cosmic Mullets";
            case ResourceType.mullets6: return "Dragon Mullets";
            case ResourceType.ooze: return "Ooze";
            case ResourceType.ooze2: return "Amoebic Ooze";
            case ResourceType.ooze3: return "Phlegm Ingots";
            case ResourceType.ooze4: return "Viscous Bile";
            case ResourceType.ooze5: return "Gelatinous Cubes";
            case ResourceType.ooze6: return "Vile Ooze";
            case ResourceType.wood: return "Oak Logs";
            case ResourceType.wood2: return "Marrow Logs";
            case ResourceType.wood3: return "Leprilogs";
            case ResourceType.wood4: return "Frozen Logs";
            case ResourceType.wood5: return "Nether Logs";
            case ResourceType.wood6: return "Possessed Logs";
            case ResourceType.ore: return "Iron Ore";
            case ResourceType.ore2: return "Musgravite Ore";
            case ResourceType.ore3: return "Malachite Ore";
            case ResourceType.ore4: return "Azurite Ore";
            case ResourceType.ore5: return "Cinnabar Ore";
            case ResourceType.ore6: return "Brimstone Ore";
            case ResourceType.gems: return "Aqua Gems";
            case ResourceType.gems2: return "Lucent Jewels";
            case ResourceType.gems3: return "Auroralcite";
            case ResourceType.gems4: return "Sun Shards";
            case ResourceType.gems5: return "Dark Crystals";
            case ResourceType.gems6: return "Soulstones";
            case ResourceType.runestones: return "Ordinary Runestones";
            case ResourceType.runestones2: return "Mystic Runestones";
            case ResourceType.runestones3: return "Occult Runestones";
            case ResourceType.runestones4: return "Arcane Runestones";
            case ResourceType.runestones5: return "Hex Runestones";
            case ResourceType.runestones6: return "Crystal Runestones";
            case ResourceType.prints: return "Blueprints";
            case ResourceType.prints2: return "Map Prints";
            case ResourceType.prints3: return "Letter Prints";
            case ResourceType.prints4: return "Chart Prints";
            case ResourceType.prints5: return "Illuminati Prints";
            case ResourceType.prints6: return "Redprints";
            case ResourceType.turds: return "Turds";
            case ResourceType.turds2: return "Bubblegum Turds";
            case ResourceType.turds3: return "Alien Turds";
            case ResourceType.turds4: return "Turdcicles";
            case ResourceType.turds5: return "Flaming Turds";
            case ResourceType.turds6: return "Cubic Turdconia";
            case ResourceType.portalKnowledge: return "Portal Knowledge";
            case ResourceType.particles: return "Particles";
            case ResourceType.marketCredits: return "Market Credits";
            case ResourceType.QuestCrest: return "Quest Crests";
            case ResourceType.equipmentSlot: return "Equipment Slots";
            case ResourceType.usableSlot: return "Usable Slots";
            case ResourceType.materialSlot: return "Material Slots";
            case ResourceType.compute: return "Compute";
            case ResourceType.mulletsTime: return "Time Mullets";
        }
        // The numbered sets: "Airship Parts 3", "Salvage 12", "Garden Harvest 7"...
        string name = type.ToString();
        // Counts back over trailing digits to split off the tier. For airship1 the name has length
        // 8, and the loop stops at 7 after one digit, so tier is "1" and the result is "Airship
        // Parts 1". For salvage15 tier is "15". A name with no trailing digits gives an empty
        // tier.
        int digits = name.Length;
        while (digits > 0 && char.IsDigit(name[digits - 1]))
            digits--;
        string tier = name.Substring(digits);
        // The rare group is labelled Siege Tokens. portalKnowledge is also rare, but it is named
        // in the list above, so it never reaches this branch.
        switch (GetSuperType())
        {
            case ResourceSuperType.airship: return "Airship Parts " + tier;
            case ResourceSuperType.salvage: return "Salvage " + tier;
            case ResourceSuperType.plant: return "Garden Harvest " + tier;
            case ResourceSuperType.dungeonDiver: return "Dungeon Loot " + tier;
            case ResourceSuperType.chip: return "Chips " + tier;
            case ResourceSuperType.rare: return "Siege Tokens " + tier;
        }
        // A type with no group and no listed name shows as its raw enum name.
        return name;
    }
}
