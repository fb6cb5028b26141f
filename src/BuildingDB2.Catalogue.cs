/*
 * Builds definitions for the non-producer buildings on demand: GetBuildingData makes a
 * BuildingData for the id, sets its name and description, and attaches upgrades made by
 * BuildingDB.MakeUpgrade, ending each case with BuildingDB.MakeConstruction. Unlike the producer
 * catalogue, it sets no building type, produced resources or gain rate, so those keep what a new
 * BuildingData starts with. Every id in buildingIds has a case, and each call returns a new
 * object, so nothing is shared between calls. The cases share one shape, so they differ mainly in
 * their numeric arguments.
 */
using System.Collections.Generic;

/// <summary>
/// Catalogue of the fortress's feature and utility buildings (ids from 13; BuildingDB holds the
/// producers). Each call builds a fresh definition. Upgrade 5 of every building is its
/// construction and renovations; a renovation to level n reveals upgrade n.
/// </summary>
public partial class BuildingDB2
{
    /// <summary>
    /// Twenty-two ids, ascending and none below 13, with a jump from 75 to 500; each has a case
    /// below, so iterating over them never yields null.
    /// </summary>
    public static readonly int[] buildingIds = { 13, 15, 20, 25, 30, 35, 40, 45, 46, 47, 48, 49, 50, 51, 52, 55, 60, 65, 67, 71, 75, 500 };

    /// <summary>
    /// The building of that id, or null for an id with no case (the producers among them).
    /// </summary>
    public static BuildingData GetBuildingData(int id)
    {
        // Made before the switch, so an unmatched id allocates a BuildingData that is dropped when
        // null is returned.
        BuildingData data = new BuildingData(id);
        switch (id)
        {
            case 13:
                // Fields are assigned one by one because data already exists; the producer
                // catalogue uses an initializer instead.
                data.buildingName = "Tavern";
                data.buildingDesc = "Heroes looking for work drink here.  Hire them before they drink too much.";
                // MakeUpgrade's unnamed numbers after the display type are maximum level,
                // first-level seconds, time factor, space and cost factor: here 20 levels, 120
                // seconds, 1.4, 1 space and 1.6, paid in 60 wood.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Cheap Ale", "Hiring heroes costs less", "Hiring cost",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.reduxPercent, 20, 120f, 1.4f, 1, 1.6, new ResourceCost(ResourceType.wood, 60)));
                // Up to 9 additive steps of 1 from a base of 1; the first level takes 600 seconds,
                // 2 space, 200 wood and 100 mullets.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Recruitment Posters", "Better heroes come looking for work", "Best hero rarity for hire",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 9, 600f, 2f, 2, 3, new ResourceCost(ResourceType.wood, 200), new ResourceCost(ResourceType.mullets, 100)));
                // Base 3600 and a multiplicative factor of 0.85, the only factor below 1 in either
                // catalogue, shown with the time display type.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(2, "Faster Rumors", "New heroes show up sooner", "Time until new heroes arrive",
                    3600, IncreaseType.multiplicative, 0.85, UpgradeDisplayType.time, 15, 300f, 1.6f, 1, 1.8, new ResourceCost(ResourceType.wood, 150), new ResourceCost(ResourceType.ore, 50)));
                // At 30 seconds and 5 space, this is the quickest construction in both catalogues
                // and, with the Lumber Mill, the smallest.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(30f, 5, new ResourceCost(ResourceType.wood, 80)));
                return data;
            case 15:
                data.buildingName = "Portal Room";
                data.buildingDesc = "A room full of swirly portals.  The cartographer lives here, mostly by accident.";
                // At level 1, the Portal Room's upgrade 0 takes 300 seconds and costs 150 wood and
                // 100 mullets, with time factor 1.5 and cost factor 1.7.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Portal Stabilizers", "More portal knowledge from mapping", "Portal knowledge gain",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 300f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.wood, 150), new ResourceCost(ResourceType.mullets, 100)));
                // A chance: base 0.05 and additive step 0.01, shown as percentChance over at most
                // 20 levels, priced in ore and gems.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Sneaky Map Gen", "A better chance of finding hidden maps", "Hidden map chance",
                    0.05, IncreaseType.additive, 0.01, UpgradeDisplayType.percentChance, 20, 600f, 1.8f, 2, 2, new ResourceCost(ResourceType.ore, 200), new ResourceCost(ResourceType.gems, 50)));
                // 8 space, as in exactly half of the 22 constructions in this file.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(120f, 8, new ResourceCost(ResourceType.wood, 150), new ResourceCost(ResourceType.mullets, 50)));
                return data;
            case 20:
                data.buildingName = "Blacksmith";
                data.buildingDesc = "Hammers things into other things.  Sometimes the other things are weapons.";
                // Upgrades 0 and 2 share every number except their first-level time, 300 against
                // 600 seconds, and they differ in costs; upgrade 1 between them is a count with
                // additive step 1, up to 5 levels.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Bellows", "Crafting goes faster", "Crafting speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 25, 300f, 1.5f, 1, 1.6, new ResourceCost(ResourceType.ore, 150), new ResourceCost(ResourceType.wood, 100)));
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Recipe Books", "Learn new craft recipes", "Recipe books",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 5, 900f, 2f, 2, 3, new ResourceCost(ResourceType.ore, 300), new ResourceCost(ResourceType.gems, 100)));
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(2, "Quenching Vats", "Fusing goes faster", "Fusion speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 25, 600f, 1.5f, 1, 1.6, new ResourceCost(ResourceType.ore, 250), new ResourceCost(ResourceType.runestones, 50)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(300f, 8, new ResourceCost(ResourceType.wood, 250), new ResourceCost(ResourceType.ore, 150)));
                return data;
            case 25:
                data.buildingName = "Artifactory";
                data.buildingDesc = "Keeps ancient artifacts charged and polished.  Mostly polished.";
                // Factor 1.05 instead of the usual 1.1, as in the first upgrades of the Reliquary,
                // Marketplace and Mystic Tower.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Display Cases", "Artifacts are more powerful", "Artifact power",
                    1, IncreaseType.multiplicative, 1.05, UpgradeDisplayType.xMultiplier, 20, 600f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.gems, 200)));
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Charging Coils", "Artifacts charge faster", "Charging speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 600f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.gems, 150), new ResourceCost(ResourceType.ore, 150)));
                // Chargers start at 1 and add 1 per level up to 5, with space 3 and cost factor 3.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(2, "Chargers", "Adds an artifact charger", "Artifact chargers",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 5, 1800f, 2f, 3, 3, new ResourceCost(ResourceType.gems, 500), new ResourceCost(ResourceType.runestones, 200)));
                // With this, the Artifactory has upgrades 0 to 3, like the Research Lab; only
                // Storage has more regular upgrades, 0 to 4.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(3, "Excavations", "Dig up another artifact", "Artifacts discovered",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10, 2400f, 1.8f, 2, 2.5, new ResourceCost(ResourceType.runestones, 300), new ResourceCost(ResourceType.prints, 100)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(600f, 8, new ResourceCost(ResourceType.ore, 300), new ResourceCost(ResourceType.gems, 200)));
                return data;
            case 30:
                data.buildingName = "Expedition Hall";
                data.buildingDesc = "Sends teams off to faraway places, and sometimes gets them back.";
                // Base 3 is the highest start among the additive upgrades in this file; it rises
                // by 1 for at most 10 levels.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Map Room", "More expeditions to choose from", "Available expeditions",
                    3, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10, 900f, 1.7f, 2, 2, new ResourceCost(ResourceType.wood, 400), new ResourceCost(ResourceType.prints, 50)));
                // Teams, like Combat Helpers, Chargers and Production Lines, cap at 5 levels with
                // cost factor 3.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Recruiting Office", "Adds an expedition team", "Expedition teams",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 5, 1800f, 2f, 3, 3, new ResourceCost(ResourceType.gems, 400), new ResourceCost(ResourceType.mullets, 300)));
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(2, "Supply Depot", "Expeditions travel faster", "Expedition speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 600f, 1.5f, 1, 1.6, new ResourceCost(ResourceType.wood, 300), new ResourceCost(ResourceType.turds, 100)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(900f, 8, new ResourceCost(ResourceType.wood, 400), new ResourceCost(ResourceType.gems, 200)));
                return data;
            case 35:
                data.buildingName = "Research Lab";
                data.buildingDesc = "Scientists in goggles study everything, including each other.";
                // The Research Lab has four regular upgrades; the first three are multiplicative
                // and shown as multipliers, and the fourth is a count.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Lab Coats", "Research goes faster", "Research speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 25, 900f, 1.5f, 1, 1.6, new ResourceCost(ResourceType.gems, 200), new ResourceCost(ResourceType.prints, 100)));
                // Factor 1.2 sits between the common 1.1 and the Warehouse's 1.5; the first level
                // costs 200 ooze and 100 gems.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Bigger Beakers", "The research pool holds more slurry", "Research pool cap",
                    1, IncreaseType.multiplicative, 1.2, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.ooze, 200), new ResourceCost(ResourceType.gems, 100)));
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(2, "Grant Writing", "Research funding goes further", "Research efficiency",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.prints, 250)));
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(3, "Secret Projects", "Unlocks a new research project", "Secret projects",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 5, 2400f, 2f, 2, 3, new ResourceCost(ResourceType.runestones, 400), new ResourceCost(ResourceType.prints, 300)));
                // 1200 seconds, 8 space, 300 gems and 200 runestones; the Shrine below uses the
                // same time.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(1200f, 8, new ResourceCost(ResourceType.gems, 300), new ResourceCost(ResourceType.runestones, 200)));
                return data;
            case 40:
                data.buildingName = "Shrine of Blessings";
                data.buildingDesc = "Offer gifts to the Omega Mullet and receive blessings.  Or at least a warm feeling.";
                // Blessing power is priced in runestones alone, 250 at level 1.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Incense", "Blessings are stronger", "Blessing power",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.runestones, 250)));
                // At most 4 levels, the fewest of any upgrade in either catalogue, with time
                // factor 2.5 and cost factor 3.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Altars", "Adds a blessing slot", "Blessing slots",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 4, 2400f, 2.5f, 3, 3, new ResourceCost(ResourceType.runestones, 500), new ResourceCost(ResourceType.gems, 300)));
                // An additive count from base 1 in steps of 1, up to 10 levels, paid in 300
                // mullets and 200 runestones with cost factor 2.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(2, "Devotion", "Show the Omega Mullet your devotion; it rewards the faithful", "Devotion",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10, 1200f, 1.6f, 1, 2, new ResourceCost(ResourceType.mullets, 300), new ResourceCost(ResourceType.runestones, 200)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(1200f, 8, new ResourceCost(ResourceType.runestones, 300), new ResourceCost(ResourceType.gems, 200)));
                return data;
            case 45:
                data.buildingName = "Library";
                data.buildingDesc = "Full of books nobody has read.  Yet.";
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Reading Lamps", "Books are studied faster", "Study speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.prints, 250)));
                // Base 2 and additive step 2, the two books of the description; at most 10 levels,
                // with 2 space and cost factor 2.5.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Book Hunting", "Finds two new books", "Books found",
                    2, IncreaseType.additive, 2, UpgradeDisplayType.flat, 10, 1800f, 1.8f, 2, 2.5, new ResourceCost(ResourceType.prints, 400), new ResourceCost(ResourceType.wood, 300)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(1500f, 8, new ResourceCost(ResourceType.prints, 300), new ResourceCost(ResourceType.wood, 300)));
                return data;
            case 46:
                data.buildingName = "Alchemy Lab";
                data.buildingDesc = "Turns ooze into other ooze, very expensively.";
                // The Alchemy Lab, Apothecary, Help Desk, Barracks, Den, Remulletation Chamber and
                // Mystic Tower each have one regular upgrade, id 0, besides the construction.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Bubbling Cauldrons", "Transmuting goes faster", "Transmute speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.ooze, 300)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(1800f, 8, new ResourceCost(ResourceType.ooze, 400), new ResourceCost(ResourceType.gems, 300)));
                return data;
            case 47:
                data.buildingName = "Apothecary";
                data.buildingDesc = "Brews potions.  Most of them are even drinkable.";
                // Same numbers as the Alchemy Lab's upgrade, differing only in names and costs.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Mortars and Pestles", "Brewing goes faster", "Brewing speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.ooze, 250), new ResourceCost(ResourceType.wood, 150)));
                // Built like the Alchemy Lab, in 1800 seconds and 8 space, but with 300 wood in
                // place of 300 gems.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(1800f, 8, new ResourceCost(ResourceType.ooze, 400), new ResourceCost(ResourceType.wood, 300)));
                return data;
            case 48:
                data.buildingName = "Garden";
                data.buildingDesc = "Grows strange plants that trolls love to eat.";
                // Growth speed is paid in turds only, 300 at level 1.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Compost Heap", "Plants grow faster", "Growth speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.turds, 300)));
                // Up to 9 plots, with space 3 and cost factor 2.5.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "New Plots", "Adds a garden plot", "Garden plots",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 9, 1800f, 2f, 3, 2.5, new ResourceCost(ResourceType.wood, 500), new ResourceCost(ResourceType.turds, 300)));
                // Costs exactly the first level of Garden plots, 500 wood and 300 turds; space 10
                // is used from here to the Help Desk, up from 8 for ids 15 to 47.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(1800f, 10, new ResourceCost(ResourceType.wood, 500), new ResourceCost(ResourceType.turds, 300)));
                return data;
            case 49:
                data.buildingName = "Doughjough";
                data.buildingDesc = "A dojo made of dough.  Heroes train here between snacks.";
                // Sparring dummies take 1200 seconds and 300 ore at level 1.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Sparring Dummies", "Training is more effective", "Training effect",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 1200f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.ore, 300)));
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Training Gear", "Finds a new training item", "Training items",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10, 2400f, 1.8f, 2, 2.5, new ResourceCost(ResourceType.ore, 500), new ResourceCost(ResourceType.runestones, 300)));
                // As with the Garden, the construction repeats the second upgrade's first-level
                // costs, 500 ore and 300 runestones, and here its 2400 seconds too.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(2400f, 10, new ResourceCost(ResourceType.ore, 500), new ResourceCost(ResourceType.runestones, 300)));
                return data;
            case 50:
                data.buildingName = "Reliquary";
                data.buildingDesc = "Holds holy relics, unholy relics and a few relics nobody has checked.";
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Velvet Cushions", "Relics are more powerful", "Relic power",
                    1, IncreaseType.multiplicative, 1.05, UpgradeDisplayType.xMultiplier, 20, 1800f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.gems, 400)));
                // Relic Hunts and the construction below share 3600 seconds, 600 gems and 400
                // prints.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Relic Hunts", "Finds a new relic", "Relics found",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10, 3600f, 1.8f, 2, 2.5, new ResourceCost(ResourceType.gems, 600), new ResourceCost(ResourceType.prints, 400)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(3600f, 10, new ResourceCost(ResourceType.gems, 600), new ResourceCost(ResourceType.prints, 400)));
                return data;
            case 51:
                data.buildingName = "Marketplace";
                data.buildingDesc = "The armorer and the bazaar share a roof, and argue about it daily.";
                // Sell value uses factor 1.05 and costs 300 wood and 200 mullets at level 1.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Market Stalls", "The armorer pays more for equipment", "Sell value",
                    1, IncreaseType.multiplicative, 1.05, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.wood, 300), new ResourceCost(ResourceType.mullets, 200)));
                // Upgrade id 4 follows 0 directly and ids 1 to 3 are not used, so the
                // Marketplace's two regular upgrades are 0 and 4; this one shares icons with other
                // buildings' upgrade 4.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(4, "Trade Network", "The bazaar restocks and resets trades faster", "Restock and trade reset speed",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 1800f, 1.6f, 2, 2, new ResourceCost(ResourceType.mullets, 500), new ResourceCost(ResourceType.gems, 200)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(1800f, 10, new ResourceCost(ResourceType.wood, 500), new ResourceCost(ResourceType.mullets, 500)));
                return data;
            case 52:
                data.buildingName = "Help Desk";
                data.buildingDesc = "Have you tried turning the fortress off and on again?";
                // Compute starts at 1 and multiplies by 1.1 for up to 20 levels, paid in 500
                // prints alone.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Faster Modems", "Computing goes faster", "Compute",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 1800f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.prints, 500)));
                // The construction takes 3600 seconds, twice this upgrade's first level, and costs
                // 800 prints and 500 ore.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(3600f, 10, new ResourceCost(ResourceType.prints, 800), new ResourceCost(ResourceType.ore, 500)));
                return data;
            case 55:
                data.buildingName = "Barracks";
                data.buildingDesc = "Where heroes sleep.  Snoring is mandatory.";
                // Hero slots: base 1, additive step 1, up to 10 levels, 3 space and cost factor 3.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Bunk Beds", "Room for one more hero", "Hero slots",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10, 1200f, 2f, 3, 3, new ResourceCost(ResourceType.wood, 400), new ResourceCost(ResourceType.ore, 300)));
                // At 900 seconds and 8 space, quicker than every other building from id 35 on
                // except Storage and the Greenhouse.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(900f, 8, new ResourceCost(ResourceType.wood, 300), new ResourceCost(ResourceType.ore, 300)));
                return data;
            case 60:
                data.buildingName = "Storage";
                data.buildingDesc = "Shelves, sacks and a very large pile.  Holds more of everything.";
                // Stack sizes rise by 1 from base 1 over up to 20 levels, paid in 200 wood and 50
                // turds.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Bigger Bags", "Items stack higher", "Stack sizes",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 20, 600f, 1.6f, 1, 1.8, new ResourceCost(ResourceType.wood, 200), new ResourceCost(ResourceType.turds, 50)));
                // Base 2000 multiplied by 1.5 yet shown flat; its 30 levels are the most in this
                // file, and its 1.5 cost factor is the lowest in either catalogue.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Warehouse", "Raises the cap of every basic resource", "Resource cap",
                    2000, IncreaseType.multiplicative, 1.5, UpgradeDisplayType.flat, 30, 600f, 1.5f, 2, 1.5, new ResourceCost(ResourceType.wood, 500), new ResourceCost(ResourceType.ore, 300)));
                // Base 0 with additive step 2, the two slots of the description, for at most 10
                // levels.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(2, "Equipment Racks", "Two more equipment slots", "Equipment slots",
                    0, IncreaseType.additive, 2, UpgradeDisplayType.flat, 10, 900f, 1.6f, 1, 2, new ResourceCost(ResourceType.ore, 400)));
                // Also starts at 0, adding 1 bag slot per level up to 5, with cost factor 2.5.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(3, "Adventure Packs", "One more adventure bag slot", "Bag slots",
                    0, IncreaseType.additive, 1, UpgradeDisplayType.flat, 5, 1200f, 1.8f, 1, 2.5, new ResourceCost(ResourceType.wood, 600), new ResourceCost(ResourceType.turds, 200)));
                // The last of five regular upgrades, ids 0 to 4: base 0 and additive step 1, up to
                // 10 levels.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(4, "Shelving", "One more consumable slot and two more material slots", "Consumable and material slots",
                    0, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10, 1200f, 1.7f, 1, 2, new ResourceCost(ResourceType.wood, 500), new ResourceCost(ResourceType.gems, 200)));
                // 300 seconds, like the Blacksmith, and 6 space, more than only the Tavern's 5.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(300f, 6, new ResourceCost(ResourceType.wood, 200), new ResourceCost(ResourceType.ore, 100)));
                return data;
            case 65:
                data.buildingName = "Arena";
                data.buildingDesc = "Heroes practice their skills here, mostly on each other.";
                // Skill experience: factor 1.1 for up to 20 levels, with a first level of 1800
                // seconds and 500 ore.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Training Grounds", "Skills gain experience faster", "Skill experience",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 1800f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.ore, 500)));
                // Combat helpers: base 1, step 1, at most 5 levels, with a first level of 3600
                // seconds, 800 mullets and 400 ore.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Combat Helpers", "Another helper joins your heroes in combat", "Combat helpers",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 5, 3600f, 2f, 2, 3, new ResourceCost(ResourceType.mullets, 800), new ResourceCost(ResourceType.ore, 400)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(2400f, 10, new ResourceCost(ResourceType.ore, 600), new ResourceCost(ResourceType.mullets, 400)));
                return data;
            case 67:
                data.buildingName = "Den";
                data.buildingDesc = "A damp hole where divers gear up before descending into the dungeons.";
                // The Den's one upgrade adds 1 per level up to 10; its first level takes 3600
                // seconds, 3 space, 800 runestones and 400 ooze.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Diving Boards", "Room for one more diver", "Maximum divers",
                    1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10, 3600f, 2f, 3, 3, new ResourceCost(ResourceType.runestones, 800), new ResourceCost(ResourceType.ooze, 400)));
                // The construction matches the upgrade's 3600 seconds and 800 runestones but takes
                // 600 ooze.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(3600f, 10, new ResourceCost(ResourceType.runestones, 800), new ResourceCost(ResourceType.ooze, 600)));
                return data;
            case 71:
                data.buildingName = "Remulletation Chamber";
                data.buildingDesc = "Heroes go in with old mullets and come out with new, better mullets.";
                // The first level costs 1000 mullets alone, with cost factor 1.8 and 3600 seconds.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Mullet Mirrors", "More prestige points from remulletation", "Prestige points",
                    1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 20, 3600f, 1.5f, 1, 1.8, new ResourceCost(ResourceType.mullets, 1000)));
                // This and the Mystic Tower take 7200 seconds, tied with the Mullet Salon as the
                // longest, and 15 space, the most in either catalogue.
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(7200f, 15, new ResourceCost(ResourceType.mullets, 1000), new ResourceCost(ResourceType.ooze, 1000)));
                return data;
            case 75:
                data.buildingName = "Mystic Tower";
                data.buildingDesc = "A very tall tower full of very hard trials.";
                // Uses reduxPercent like the Tavern's Cheap Ale, with factor 1.05 and 1000
                // runestones at level 1.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Arcane Steps", "Trials are a little less brutal", "Trial difficulty",
                    1, IncreaseType.multiplicative, 1.05, UpgradeDisplayType.reduxPercent, 20, 3600f, 1.5f, 1, 1.8, new ResourceCost(ResourceType.runestones, 1000)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(7200f, 15, new ResourceCost(ResourceType.runestones, 1000), new ResourceCost(ResourceType.gems, 1000)));
                return data;
            case 500:
                data.buildingName = "Greenhouse";
                data.buildingDesc = "Grows fortress workers in neat little rows.  Water daily.";
                // Id 500 stands far above the rest; base 2 with additive step 2 matches the two
                // workers of the description.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(0, "Planter Boxes", "Room to grow two more workers", "Workers grown",
                    2, IncreaseType.additive, 2, UpgradeDisplayType.flat, 20, 600f, 1.6f, 2, 2, new ResourceCost(ResourceType.wood, 300), new ResourceCost(ResourceType.turds, 200)));
                // Factor 1.15, found only here, for up to 20 levels, paid in 400 turds.
                data.AddBuildingUpgradeData(BuildingDB.MakeUpgrade(1, "Fertilizer", "Workers grow faster", "Worker growth speed",
                    1, IncreaseType.multiplicative, 1.15, UpgradeDisplayType.xMultiplier, 20, 900f, 1.5f, 1, 1.7, new ResourceCost(ResourceType.turds, 400)));
                data.AddBuildingUpgradeData(BuildingDB.MakeConstruction(600f, 8, new ResourceCost(ResourceType.wood, 200), new ResourceCost(ResourceType.turds, 200)));
                return data;
        }
        // Reached for the producer ids 1 to 8 and for any other id without a case.
        return null;
    }
}
