/*
 * Builds producer definitions on demand: GetBuildingData sets each id's name, description, basic
 * resource and base gain rate, then passes the new BuildingData to AddProducerUpgrades. That
 * helper marks it a producer, derives its produced resources from the basic resource, and attaches
 * upgrades 0 to 5 through MakeUpgrade, with MakeConstruction supplying the last. MakeUpgrade and
 * MakeConstruction are public, and BuildingDB2 builds its upgrades with them too. Nothing is kept
 * between calls; each result is a new object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Catalogue of the fortress's first buildings, the producers (ids below 13; BuildingDB2 holds
/// the others). Each call builds a fresh definition. Every producer has the same six upgrades: 0
/// production rate, 1 production slots, 2 resource tiers (the highest tier it can make), 3 work
/// speed, 4 workers given to the fortress, and 5, its construction and renovations.
/// </summary>
public class BuildingDB : ScriptableObject
{
    /// <summary>
    /// Holds ids 1 to 8, each with a case in GetBuildingData, so looping over it never gets null
    /// back.
    /// </summary>
    public static readonly int[] buildingIds = { 1, 2, 3, 4, 5, 6, 7, 8 };

    /// <summary>
    /// The producer of that id, or null for an id with no case.
    /// </summary>
    public static BuildingData GetBuildingData(int id)
    {
        BuildingData data;
        // data is created only inside a matching case, so an unknown id allocates nothing before
        // null is returned.
        switch (id)
        {
            case 1:
                // Each case sets only identity, basic resource and gain rate; the type, produced
                // resources and upgrades come from AddProducerUpgrades, which has to run before
                // the return.
                data = new BuildingData(id)
                {
                    buildingName = "Lumber Mill",
                    buildingDesc = "Chops down trees and turns them into logs.  The trees did not consent.",
                    resBasicType = ResourceBasicType.wood,
                    baseGainRate = 0.5
                };
                // After the data come the rate upgrade's name, then the construction's seconds,
                // space and costs: here 60 seconds, 5 space and 40 mullets. Only this and the Mine
                // are built from a single resource.
                AddProducerUpgrades(data, "Sharper Saws", 60f, 5, new ResourceCost(ResourceType.mullets, 40));
                return data;
            case 2:
                data = new BuildingData(id)
                {
                    buildingName = "Mine",
                    buildingDesc = "A hole in the ground that ore falls out of, if you hit it hard enough.",
                    resBasicType = ResourceBasicType.ore,
                    baseGainRate = 0.4
                };
                // Construction times run 60, 120, 240, 480, 900, 1800, 3600 and 7200 seconds from
                // id 1 to 8, and space runs from 5 to 12 without ever falling.
                AddProducerUpgrades(data, "Pointier Pickaxes", 120f, 6, new ResourceCost(ResourceType.wood, 150));
                return data;
            case 3:
                data = new BuildingData(id)
                {
                    buildingName = "Gem Quarry",
                    buildingDesc = "Digs up shiny rocks.  Some of them are even gems.",
                    resBasicType = ResourceBasicType.gems,
                    baseGainRate = 0.3
                };
                AddProducerUpgrades(data, "Gem Sieves", 240f, 7, new ResourceCost(ResourceType.wood, 200), new ResourceCost(ResourceType.ore, 150));
                return data;
            case 4:
                data = new BuildingData(id)
                {
                    buildingName = "Rune Carver",
                    buildingDesc = "Scratches mysterious symbols into stones.  Nobody knows what they mean, least of all the carver.",
                    resBasicType = ResourceBasicType.runestones,
                    baseGainRate = 0.25
                };
                AddProducerUpgrades(data, "Steady Chisels", 480f, 8, new ResourceCost(ResourceType.ore, 300), new ResourceCost(ResourceType.gems, 200));
                return data;
            case 5:
                data = new BuildingData(id)
                {
                    buildingName = "Drafting Hut",
                    buildingDesc = "Draws blueprints of things that may one day be built, or at least doodled.",
                    resBasicType = ResourceBasicType.blueprints,
                    baseGainRate = 0.2
                };
                AddProducerUpgrades(data, "Straighter Rulers", 900f, 9, new ResourceCost(ResourceType.gems, 400), new ResourceCost(ResourceType.runestones, 250));
                return data;
            case 6:
                // Gain rates are not ordered by id: the Outhouse and the Mullet Salon are back at
                // the Lumber Mill's 0.5.
                data = new BuildingData(id)
                {
                    buildingName = "Outhouse",
                    buildingDesc = "Collects what everyone leaves behind.  Someone has to.",
                    resBasicType = ResourceBasicType.turds,
                    baseGainRate = 0.5
                };
                AddProducerUpgrades(data, "Extra Fiber", 1800f, 10, new ResourceCost(ResourceType.runestones, 500), new ResourceCost(ResourceType.prints, 300));
                return data;
            case 7:
                data = new BuildingData(id)
                {
                    buildingName = "Ooze Pump",
                    buildingDesc = "Pumps ooze out of the fortress's lower levels.  Do not ask what is down there.",
                    resBasicType = ResourceBasicType.ooze,
                    baseGainRate = 0.3
                };
                AddProducerUpgrades(data, "Wider Pipes", 3600f, 10, new ResourceCost(ResourceType.prints, 600), new ResourceCost(ResourceType.turds, 400));
                return data;
            case 8:
                data = new BuildingData(id)
                {
                    buildingName = "Mullet Salon",
                    buildingDesc = "Business in the front, production in the back.",
                    resBasicType = ResourceBasicType.mullets,
                    baseGainRate = 0.5
                };
                AddProducerUpgrades(data, "Curling Irons", 7200f, 12, new ResourceCost(ResourceType.turds, 800), new ResourceCost(ResourceType.ooze, 500));
                return data;
        }
        // Any id outside 1 to 8, BuildingDB2's ids included, ends here.
        return null;
    }

    /// <summary>
    /// Makes the producer's six upgrades; the construction takes buildTime seconds, space and the
    /// given costs, and the other upgrades are priced in the producer's own basic resource.
    /// </summary>
    static void AddProducerUpgrades(BuildingData data, string rateName, float buildTime, double space, params ResourceCost[] buildCost)
    {
        data.buildingType = BuildingType.Producer;
        // The list is read at indexes 0 and 1 below, so the list for the basic type needs at least
        // two entries.
        data.resourceProduced = CustomFunx.GetResourceTypeList(data.resBasicType);
        ResourceType own = data.resourceProduced[0];
        string resName = new Resource(own).DisplayName();

        // Only this upgrade scales with the id: for the Mine (id 2), level 1 takes 90 seconds and
        // costs 50 of its first produced resource and 40 mullets; for the Mullet Salon (id 8), it
        // takes 360 seconds and costs 200 and 160.
        data.AddBuildingUpgradeData(MakeUpgrade(0, rateName, "Raises how much " + resName + " this building makes", "Production multiplier",
            1, IncreaseType.multiplicative, 1.25, UpgradeDisplayType.xMultiplier, 50,
            45f * data.id, 1.35f, 1, 1.6, new ResourceCost(own, 25 * data.id), new ResourceCost(ResourceType.mullets, 20 * data.id)));
        // Positional numbers: base 1, additive step 1, at most 5 levels, then 600 seconds, time
        // factor 2, space 3 and cost factor 3.
        data.AddBuildingUpgradeData(MakeUpgrade(1, "Production Lines", "Adds a production slot that can make any unlocked tier", "Production slots",
            1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 5,
            600f, 2f, 3, 3, new ResourceCost(own, 200), new ResourceCost(ResourceType.mullets, 100)));
        // Starts at effect 0, where upgrades 0, 1, 3 and 4 start at 1, and is the only one paid
        // partly in the second produced resource.
        data.AddBuildingUpgradeData(MakeUpgrade(2, "Deeper Digging", "Unlocks the next tier of " + resName, "Highest resource tier",
            0, IncreaseType.additive, 1, UpgradeDisplayType.flat, 6,
            900f, 2.5f, 3, 4, new ResourceCost(data.resourceProduced[1], 50), new ResourceCost(own, 300)));
        data.AddBuildingUpgradeData(MakeUpgrade(3, "Work Songs", "The whole building works faster", "Work speed",
            1, IncreaseType.multiplicative, 1.1, UpgradeDisplayType.xMultiplier, 25,
            300f, 1.5f, 2, 1.8, new ResourceCost(own, 100), new ResourceCost(ResourceType.ore, 50)));
        // Paid in one resource only, 500 mullets, the same for every producer.
        data.AddBuildingUpgradeData(MakeUpgrade(4, "Bunkhouse", "Houses more fortress workers", "Workers given to the fortress",
            1, IncreaseType.additive, 1, UpgradeDisplayType.flat, 10,
            1200f, 2f, 4, 2.5, new ResourceCost(ResourceType.mullets, 500)));
        // Apart from the rate upgrade's name and upgrade 0's id scaling, only this construction
        // differs between producers, through its time, space and costs.
        data.AddBuildingUpgradeData(MakeConstruction(buildTime, space, buildCost));
    }

    /// <summary>
    /// An upgrade whose levels are all generated: level 1 stands at the given costs, each later
    /// level multiplies the costs by costIncrease and the time by timeIncrease, and adds (or
    /// multiplies by) increase to the effect.
    /// </summary>
    public static BuildingUpgradeData MakeUpgrade(int upgradeID, string name, string desc, string effectDesc, double effectBase,
        IncreaseType increaseType, double increase, UpgradeDisplayType display, int maxLevel,
        float time, float timeIncrease, double space, double costIncrease, params ResourceCost[] costs)
    {
        // Icons are found by upgrade id alone, so an id shares one icon across every building;
        // Resources.Load gives null when no asset is at the path.
        BuildingUpgradeData upgrade = new BuildingUpgradeData
        {
            upgradeID = upgradeID,
            upgradeName = name,
            upgradeDesc = desc,
            upgradeEffectDesc = effectDesc,
            upgradeImage = Resources.Load<Sprite>("Icons/BuildingUpgrades/" + upgradeID),
            upgradeEffectImage = Resources.Load<Sprite>("Icons/BuildingEffects/" + upgradeID),
            effectAmountBase = effectBase,
            increaseType = increaseType,
            upgradeDisplayType = display,
            maxLevel = maxLevel
        };
        // calcUpgradeCost is never assigned here, so BuildingUpgradeData has to create it; the
        // effect step is stored in it as increaseAmount.
        upgrade.calcUpgradeCost.buildTimeInitial = time;
        upgrade.calcUpgradeCost.buildTimeIncrease = timeIncrease;
        upgrade.calcUpgradeCost.spaceInitial = space;
        upgrade.calcUpgradeCost.costIncrease = costIncrease;
        upgrade.calcUpgradeCost.increaseAmount = increase;
        // A new list copies the params array, so zero costs give an empty list and later changes
        // to the array do not reach it.
        upgrade.calcUpgradeCost.resourceCostInitial = new List<ResourceCost>(costs);
        return upgrade;
    }

    /// <summary>
    /// Upgrade 5: level 1 is the first construction at the listed cost; levels 2 to 5, the
    /// renovations, each cost five times the one before and take three times as long.
    /// </summary>
    public static BuildingUpgradeData MakeConstruction(float buildTime, double space, params ResourceCost[] buildCost)
    {
        // Fixed arguments: effect base 0, additive step 1, 5 levels, time factor 3 and cost factor
        // 5. The time, space and costs pass through as the first level's.
        BuildingUpgradeData upgrade = MakeUpgrade(5, "Renovation", "Renovates the building, revealing a new upgrade", "Renovation",
            0, IncreaseType.additive, 1, UpgradeDisplayType.flat, 5,
            buildTime, 3f, space, 5, buildCost);
        // Level 1 is also written out as its own UpgradeCost with the same time, space and costs,
        // e.g. 60 seconds, 5 space and 40 mullets for the Lumber Mill.
        UpgradeCost construction = new UpgradeCost { level = 1, timeToComplete = buildTime, spaceUsed = space };
        // Needs resourceCost to exist on a new UpgradeCost; it and resourceCostInitial hold the
        // same buildCost entries.
        construction.resourceCost.AddRange(buildCost);
        upgrade.AddUpgradeCost(construction);
        return upgrade;
    }
}
