/*
 * Builds the fixed definition of one purchasable upgrade from its numeric id. The constructor
 * switches on the id and fills public fields with display text, an icon sprite, unlock gates, the
 * per-level effect settings, and a price with its growth rule. Ids fall into three families that
 * GetUpgradeList returns as fixed id lists: upgrades priced in compute, upgrades priced in chip
 * resources, and upgrades priced in fabricated components through compCost. Instances share no
 * state, and nothing in the class reads the fields back. A caller takes an id from GetUpgradeList
 * and constructs the data object for it.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Plain data holder with public, mutable fields. Any field that the matching case does not assign
/// keeps the initializer declared below, so those initializers are the defaults for every id.
/// </summary>
public class ComputeUpgradeData
{
    /// <summary>
    /// Key passed to the constructor and stored unchanged. It also selects the case, so
    /// constructing the same id twice gives two independent instances with the same settings.
    /// </summary>
    public int id;

    /// <summary>
    /// Display title. It stays null for any id that reaches no assigning case.
    /// </summary>
    public string name;
    /// <summary>
    /// Player-facing description. Its numbers are plain text, so changing perLevelValue or the cost
    /// fields does not change what it says.
    /// </summary>
    public string desc;
    /// <summary>
    /// Icon sprite, loaded from a Resources path or fetched through CustomFunx. Unity's
    /// Resources.Load returns null when no sprite exists at the path, so consumers can receive a
    /// null image.
    /// </summary>
    public Sprite image;

    /// <summary>
    /// Level gate for the upgrade, default 1. Across the populated cases it ranges from 0 (id 100
    /// only) up to 52 (id 10070).
    /// </summary>
    public int unlockLevel = 1;

    /// <summary>
    /// Extra feature gate. Only ids 15 and 240 (relics), 17 and 245 (dojo) and 246 (sieges) set it;
    /// every other id keeps the enum's default value.
    /// </summary>
    public Feature requiredFeature;

    /// <summary>
    /// Base value before any level is bought, default 1. Cases that count whole units (hero slots,
    /// recipes, building space, heat tolerance and similar) set it to 0. The component power,
    /// compute, RAM and storage cases write 1 out explicitly.
    /// </summary>
    public float startingValue = 1f;

    /// <summary>
    /// Per-level step each case assigns, for example 0.01 for a one-percent step or 1 for one extra
    /// unit. It stays 0 when a case does not set it, as in id 20000.
    /// </summary>
    public float perLevelValue;
    /// <summary>
    /// Level cap. It is 0 for ids that reach no assigning case and 1 for the one-time purchases
    /// (ids 1, 9 and 20000). Otherwise it lies between 3 and 50.
    /// </summary>
    public int maxLevel;
    /// <summary>
    /// Set only for ids 970, 980 and 1000, whose descriptions tie the bonus to a logarithm of a
    /// tracked amount. logBase goes with it.
    /// </summary>
    public bool logBonus;

    /// <summary>
    /// How the effect combines, default mult. The cases whose value counts units switch it to flat.
    /// The mainframe component groups assign mult again explicitly.
    /// </summary>
    public ModType modType = ModType.mult;

    /// <summary>
    /// Display format. Only the heat-tolerance component cases 5000–5007 change it, to flat. The
    /// other component cases reassign the default xMultiplier, and every remaining case leaves it
    /// untouched.
    /// </summary>
    public UpgradeDisplayType displayType = UpgradeDisplayType.xMultiplier;

    /// <summary>
    /// Base for the logarithm flagged by logBonus, default 10. Only id 1000 overrides it, with 5.
    /// </summary>
    public float logBase = 10f;

    /// <summary>
    /// Price paid in a resource. Every compute-priced and chip-priced case sets it; the component
    /// cases leave it null.
    /// </summary>
    public Resource resCost;
    /// <summary>
    /// Price paid in fabricated components. Only the 4950–5067 cases set it, and each of them
    /// leaves resCost null, so every populated case carries exactly one of the two prices.
    /// </summary>
    public Component compCost;
    /// <summary>
    /// Growth rule for the price across levels. Compute upgrades mostly use multiplicative, while
    /// component and chip upgrades use additive. Ids 1, 9 and 20000 never assign it and keep the
    /// enum's default value.
    /// </summary>
    public IncreaseType costIncreaseType;
    /// <summary>
    /// Step used with costIncreaseType. Multiplicative cases use a factor such as 1.25, 1.4, 1.5,
    /// 1.69, 1.7, 1.72 or 2; additive cases use an amount such as 4, 5 or 10. It stays 1 where a
    /// case leaves it unset.
    /// </summary>
    public float perLevelCostInc = 1f;

    public bool maxLevelIncrease;

    /// <summary>
    /// Stores the id, then fills the other fields from the matching case. Cases only assign values
    /// and never read other fields, so each case is self-contained and the order of its assignments
    /// does not matter. Sprites are fetched here through Resources.Load or CustomFunx, so
    /// construction calls into the Unity API and belongs where that API may be used.
    /// </summary>
    public ComputeUpgradeData(int id)
    {
        this.id = id;

        // An id with no case, or whose case assigns nothing, keeps every initializer default. That
        // means null name, desc, image, resCost and compCost, maxLevel 0, perLevelValue 0,
        // startingValue 1 and unlockLevel 1. No exception is raised for such ids.
        switch (id)
        {
            // One-time flat upgrade: it starts at 0 and has a single level worth 1. It assigns no
            // costIncreaseType, so it keeps the enum default and perLevelCostInc 1.
            case 1:
                name = "Hoarding Hardy Heroes";
                desc = "Use compute to figure out how to house one more hero in your barracks.  Increases hero slots by 1.";
                image = Resources.Load<Sprite>("Icons/Resources/Hero");

                maxLevel = 1;
                startingValue = 0f;
                perLevelValue = 1f;
                // 100 * 1000 is integer arithmetic giving 100000, far inside the int range.
                resCost = new Resource(ResourceType.compute, 100 * 1000);
                modType = ModType.flat;
                unlockLevel = 4;

                break;
            // Keeps the default mult modType and startingValue 1, with a 0.02 step over 25 levels.
            // The base price is 69 * 1000 = 69000 compute, grown by factor 1.5, and it unlocks at
            // level 33.
            case 2:
                name = "Lowballing Douches";
                desc = "Use compute to figure out how to hire heroes more cheaply.  Divides hire hero cost by 1 + .02 per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.heroHireCost);
                perLevelValue = 0.02f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 69 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 33;

                break;
            // Same shape as id 2 (0.02 step, 25 levels, factor 1.5), but with a base price of 9000
            // compute and unlock level 15.
            case 3:
                name = "Knowing is 69% of the Battle";
                desc = "Use compute to figure out how to gain more portal knowledge from completing maps.  Increases portal knowledge gain by 2% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.portalKnowledge);
                perLevelValue = 0.02f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 9000f);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 15;

                break;
            case 4:
                break;
            case 5:
                break;

            // Count-style unlock: flat, starting at 0, one unit per level for 3 levels. The price
            // starts at 50 * 1000 = 50000 compute and uses factor 2 instead of the 1.5 of the
            // percentage upgrades. Ids 7, 8, 15, 17 and 20 repeat this exact shape with other
            // prices and unlock levels; ids 10 and 231 use it with 5 levels.
            case 6:
                name = "Realizing Righteous Recipes";
                desc = "Use compute to discover new crafting recipes";
                image = Resources.Load<Sprite>("Icons/Resources/craftRecipe");

                maxLevel = 3;
                startingValue = 0f;
                perLevelValue = 1f;
                resCost = new Resource(ResourceType.compute, 50 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                modType = ModType.flat;
                perLevelCostInc = 2f;
                unlockLevel = 6;

                break;


            // Count-style, 3 levels, priced at 100 * 1000 = 100000 compute and unlocked at level
            // 8.
            case 7:
                name = "Advancing Artifact Accumulation";
                desc = "Use compute to generate new artifacts from nothing!";
                image = Resources.Load<Sprite>("Icons/UI/artifacts/artifact");

                maxLevel = 3;
                startingValue = 0f;
                perLevelValue = 1f;
                resCost = new Resource(ResourceType.compute, 100 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                modType = ModType.flat;
                perLevelCostInc = 2f;
                unlockLevel = 8;

                break;
            // Cheapest of the count-style group at 40 * 1000 = 40000 compute, unlocked at level
            // 12.
            case 8:
                name = "Erudite Expedition Elections";
                desc = "Use compute to figure out how to have more expeditions to choose from!";
                image = Resources.Load<Sprite>("Icons/Expedition/cart");

                maxLevel = 3;
                startingValue = 0f;
                perLevelValue = 1f;
                resCost = new Resource(ResourceType.compute, 40 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                modType = ModType.flat;
                perLevelCostInc = 2f;
                unlockLevel = 12;

                break;
            // One-time flat unlock like id 1: one level, no costIncreaseType, and a price of 100 *
            // 3000 = 300000 compute.
            case 9:
                name = "Calculating Caravan Courses";
                desc = "Use compute to discover new type of expedition to undertake!";
                image = Resources.Load<Sprite>("Icons/Expedition/computing");

                maxLevel = 1;
                startingValue = 0f;
                perLevelValue = 1f;
                modType = ModType.flat;
                resCost = new Resource(ResourceType.compute, 100 * 3000);
                unlockLevel = 10;
                break;

            // Five-level count-style unlock priced at 125 * 1000 = 125000 compute, with factor 2.
            case 10:
                name = "Realizing Rad Research";
                desc = "Use compute to discover new potential projects for your research lab!";
                image = Resources.Load<Sprite>("Icons/Resources/Research");

                maxLevel = 5;
                startingValue = 0f;
                perLevelValue = 1f;
                resCost = new Resource(ResourceType.compute, 125 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                modType = ModType.flat;
                perLevelCostInc = 2f;
                unlockLevel = 14;
                break;

            // Its number lies in the 200s, yet it sits among the small ids both here and in
            // GetUpgradeList, between 10 and 15. It does not collide with 230 or 235. It has the
            // same five-level flat shape as id 10, at 75 * 1000 = 75000 compute.
            case 231:
                name = "If Skynet Wrote Books Instead";
                desc = "Use compute to generate a book from nothing.  Unlocks 1 new book per level.";
                image = Resources.Load<Sprite>("Icons/UI/library/books");

                startingValue = 0f;
                perLevelValue = 1f;
                maxLevel = 5;
                resCost = new Resource(ResourceType.compute, 75 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                modType = ModType.flat;
                perLevelCostInc = 2f;
                unlockLevel = 16;

                break;
            case 12:
                break;
            case 13:
                break;
            case 14:
                break;

            // First case to set requiredFeature, so besides unlock level 20 it also depends on the
            // relics feature. Price 250 * 1000 = 250000 compute.
            case 15:
                name = "Releasing Restricted Relics";
                desc = "Use compute to discover a new relic!";
                image = Resources.Load<Sprite>("Icons/UI/relics/relic");

                maxLevel = 3;
                startingValue = 0f;
                perLevelValue = 1f;
                resCost = new Resource(ResourceType.compute, 250 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                modType = ModType.flat;
                perLevelCostInc = 2f;
                unlockLevel = 20;

                requiredFeature = Feature.relics;
                break;

            // Gated on the dojo feature as well as unlock level 25. At 400 * 1000 = 400000 compute
            // it has the highest base price of the count-style group.
            case 17:
                name = "Diversifying DoughJough Deeds";
                desc = "Use compute to discover a new training task in the DoughJough!";
                image = Resources.Load<Sprite>("Icons/UI/Dojo/10");

                maxLevel = 3;
                startingValue = 0f;
                perLevelValue = 1f;
                resCost = new Resource(ResourceType.compute, 400 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                modType = ModType.flat;
                perLevelCostInc = 2f;
                unlockLevel = 25;

                requiredFeature = Feature.dojo;

                break;

            // Three-level flat bonus of one point per level, priced like id 6 at 50 * 1000 = 50000
            // compute and unlocked at level 12.
            case 20:
                name = "Enter the Interventiontrix";
                desc = "Use compute to figure out how to increase Max Intervention Points (IP) by 1";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.maxInterventionPoints);

                maxLevel = 3;
                startingValue = 0f;
                perLevelValue = 1f;
                resCost = new Resource(ResourceType.compute, 50 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                modType = ModType.flat;
                perLevelCostInc = 2f;
                unlockLevel = 12;

                break;
            // Opens four intervention percentage upgrades, ids 21–24, that share a 0.01 step and
            // factor 1.5. Their base prices rise 5000, 7500, 10000, 50000 and their unlock levels
            // 15, 19, 27, 31.
            case 21:
                name = "Tumoriffic Growth";
                desc = "Use compute to enhance your ability to regenerate intervention points";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.interventionPointRegen);
                perLevelValue = 0.01f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 5000f);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 15;

                break;
            case 22:
                name = "Cool It";
                desc = "Use compute to calculate the inverted distortion curve of intervention cooldowns";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.interventionCooldown);
                perLevelValue = 0.01f;
                maxLevel = 25;
                // 7.5f * 1000 is float arithmetic giving exactly 7500.
                resCost = new Resource(ResourceType.compute, 7.5f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 19;

                break;
            case 23:
                name = "Long Lasting Flavor";
                desc = "Use compute to calculate the differential matrix of intervention durations";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.interventionDuration);
                perLevelValue = 0.01f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 10 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 27;

                break;
            // The only one of the four intervention upgrades capped at 20 levels instead of 25.
            case 24:
                name = "Don't Mention the Intervention";
                desc = "Use compute to calculate the subset factorials of intervention power";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.interventionPower);
                perLevelValue = 0.01f;
                maxLevel = 20;
                resCost = new Resource(ResourceType.compute, 50 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 31;

                break;

            //Compute Upgrades, SubType 100
            case 100:
                // Foundry tiers 100–103 raise the step by 0.01 per tier (0.01, 0.02, 0.03, 0.04),
                // while the base price grows tenfold per tier (1000, 10000, 100000, 1000000). This
                // tier's unlockLevel 0 is the lowest in the file, below the default of 1.
                name = "Foundering Foundries";
                desc = "Use compute to make your foundries more efficient.  Increases foundry speed for all chips by 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compFoundrySpeed);
                perLevelValue = 0.01f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 1000f);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 0;

                break;
            // Second foundry tier: 10 * 1000 = 10000 compute, unlocked at level 20.
            case 101:
                name = "Fabulous Foundries";
                desc = "Use compute to make your foundries more efficient.  Increases foundry speed for all chips by 2% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compFoundrySpeed);
                perLevelValue = 0.02f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 10 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 20;

                break;
            case 102:
                name = "Fanciful Foundries";
                desc = "Use compute to make your foundries more efficient.  Increases foundry speed for all chips by 3% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compFoundrySpeed);
                perLevelValue = 0.03f;
                maxLevel = 25;
                // 100f * 1000 is computed as a float, giving 100000.
                resCost = new Resource(ResourceType.compute, 100f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 35;

                break;
            case 103:
                name = "Fantastic Foundries";
                desc = "Use compute to make your foundries more efficient.  Increases foundry speed for all chips by 4% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compFoundrySpeed);
                perLevelValue = 0.04f;
                maxLevel = 25;
                // Evaluated left to right in float: 100f * 1000 = 100000, then * 10 = 1000000, ten
                // times the previous tier.
                resCost = new Resource(ResourceType.compute, 100f * 1000 * 10);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 48;

                break;
            case 104:
                break;
            case 105:
                break;

            // Fabricating tiers 110–113 keep the same 0.02 step in every tier and only raise the
            // base price tenfold each time. Prices are 1200, 12000, 120000 and 1200000 compute,
            // unlocking at levels 3, 21, 39 and 50.
            case 110:
                name = "Feasible Fabricating";
                desc = "Use compute to make your fabricator more efficient.  Divide chip cost to fabricate components by 1 + .02 * level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compComponentCost);
                perLevelValue = 0.02f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 1200f);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 3;

                break;

            case 111:
                name = "Functional Fabricating";
                desc = "Use compute to make your fabricator more efficient.  Divide chip cost to fabricate components by 1 + .02 * level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compComponentCost);
                perLevelValue = 0.02f;
                maxLevel = 25;
                // 12f * 1000 = 12000 compute.
                resCost = new Resource(ResourceType.compute, 12f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 21;

                break;
            case 112:
                name = "Foundational Fabricating";
                desc = "Use compute to make your fabricator more efficient.  Divide chip cost to fabricate components by 1 + .02 * level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compComponentCost);
                perLevelValue = 0.02f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 120f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 39;

                break;
            case 113:
                name = "Frugal Fabricating";
                desc = "Use compute to make your fabricator more efficient.  Divide chip cost to fabricate components by 1 + .02 * level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compComponentCost);
                perLevelValue = 0.02f;
                maxLevel = 25;
                // 1200f * 1000 = 1200000, well below 2^24, so the float holds it exactly.
                resCost = new Resource(ResourceType.compute, 1200f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 50;

                break;

            // The only compute-priced upgrade with a 0.005 step, and it runs to 30 levels. The
            // copy-count rule in the description is not computed in this class; only the step and
            // the cap are defined here.
            case 150:
                name = "Monolithic Mainframing";
                desc = "Every component that has 3+ copies in the mainframe gets stronger for each copy in the mainframe.  Bonus is 1% per level per copy above 2, but each copy above 3 reduces this bonus by 20%";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compComponentPower);
                perLevelValue = 0.005f;
                maxLevel = 30;
                resCost = new Resource(ResourceType.compute, 20f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 12;

                break;

            // Mainframe-wide group 155–158 all runs to 30 levels with factor 1.5. Prices climb by
            // 5000 from 30000 to 45000 compute, and unlock levels sit at 30–32.
            case 155:
                name = "Shockingly Good Upgrade";
                desc = "Use compute to figure out how to make your power generators generate more power.  Increases power generation by 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalPowerGen);
                perLevelValue = 0.01f;
                maxLevel = 30;
                resCost = new Resource(ResourceType.compute, 30f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 30;

                break;
            case 156:
                name = "Losing Your Cool";
                desc = "Use compute to figure out how to make your cooler chill out other components better.  Increases cooling by 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalHeatCool);
                perLevelValue = 0.01f;
                maxLevel = 30;
                resCost = new Resource(ResourceType.compute, 35f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 31;

                break;
            case 157:
                name = "Ramalamadingdong";
                desc = "Use compute to figure out how to make your RAM able to handle more compute per second.  Increases RAM by 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalRam);
                perLevelValue = 0.02f;
                maxLevel = 30;
                resCost = new Resource(ResourceType.compute, 40f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 32;

                break;
            case 158:
                name = "Queens of the Storage Age";
                desc = "Use compute to figure out how to make your storage components store more compute.  Increases compute storage by 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalStorage);
                perLevelValue = 0.01f;
                maxLevel = 30;
                resCost = new Resource(ResourceType.compute, 45f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 32;

                break;

            // Flat upgrade with a large step of 10 per level from a start of 0, capped at 20
            // levels. The price is 2.5f * 1000 = 2500 compute, grown by factor 1.69.
            case 190:
                name = "Defragging the Fortress";
                desc = "Use compute to figure out how to better use your fortress space.  Increases building space by 10 per level.  Super.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.buildingSpace);

                startingValue = 0f;
                perLevelValue = 10f;
                maxLevel = 20;
                modType = ModType.flat;

                resCost = new Resource(ResourceType.compute, 2.5f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.69f;
                unlockLevel = 2;
                break;
            case 191:
                break;
            // 0.01 step over 20 levels, with factor 1.7 on a base of 4f * 1000 = 4000 compute. It
            // unlocks at level 2, together with id 190.
            case 192:
                name = "Wise Workers?";
                desc = "Use compute to figure out how to bring in workers to the fortress faster.  Divides worker arrival timer by 1 + .02 per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.workerGainTime);

                perLevelValue = 0.01f;
                maxLevel = 20;

                resCost = new Resource(ResourceType.compute, 4f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.7f;
                unlockLevel = 2;
                break;
            // Flat step of 2 from a start of 0, with factor 1.72 on a base of 4.4f * 1000, about
            // 4400 compute.
            case 193:
                name = "Stuffing Sardines";
                desc = "Use compute to figure out how to stuff more workers into the residential area.  Increases max workers by 2 per level.  Weak.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.workerMax);

                startingValue = 0f;
                perLevelValue = 2f;
                maxLevel = 20;
                modType = ModType.flat;

                resCost = new Resource(ResourceType.compute, 4.4f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.72f;
                unlockLevel = 3;
                break;

            // Opens a run of single-system percentage upgrades, ids 200–246, that all use 25
            // levels and factor 1.5. Base prices climb from 3000 to 8000 compute as the unlock
            // level rises from 4 to 27.
            case 200:
                name = "Boffo Blacksmithing";
                desc = "Use compute to make your blacksmith all around better.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.blacksmithBoost);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 3f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 4;
                break;
            // 3.6f * 1000 gives about 3600 compute, unlocked at level 5.
            case 205:
                name = "Androgynous Artificing";
                desc = "Use compute to make all your artifacts charge faster.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.artChargeAll);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 3.6f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 5;
                break;
            // Reuses the artChargeAll icon of id 205 but doubles the step to 0.02.
            case 206:
                name = "Gentrified Gems";
                desc = "Use compute to make all your charging gems gain charge faster.  Bonus is 2% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.artChargeAll);

                perLevelValue = 0.02f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 4.2f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 6;
                break;
            // 0.02 step, with 4.5f * 1000 = 4500 compute.
            case 210:
                name = "Erudite Expeditions";
                desc = "Use compute to make your expeditions more likely to succeed.  Bonus is 2% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.expedSuccess);

                perLevelValue = 0.02f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 4.5f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 7;
                break;
            // 0.02 step at 5000 compute, unlocked at level 9.
            case 215:
                name = "Randy Researching";
                desc = "Use compute to make your research slurry pools bigger.  Bonus is 2% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.researchPoolCap);

                perLevelValue = 0.02f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 5f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 9;
                break;
            // Back to a 0.01 step, with 5.5f * 1000 = 5500 compute.
            case 220:
                name = "Butch Blessings";
                desc = "Use compute to make your blessings stronger.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.blessingPower);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 5.5f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 11;
                break;

            // 6f * 1000 = 6000 compute, unlocked at level 13.
            case 225:
                name = "Dubious Diving";
                desc = "Use compute to make your dungeon diving faster.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.diveSpeed);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 6f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 13;
                break;
            // 6.5f * 1000 = 6500 compute, unlocked at level 15.
            case 230:
                name = "Reading Rainbow";
                desc = "Use compute to make your heroes study books faster.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.studySpeed);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 6.5f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 15;
                break;
            // 7f * 1000 = 7000 compute, unlocked at level 18.
            case 235:
                name = "Geriatric Gardening";
                desc = "Use compute to make your garden plots grow more plants.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.gardenHarvestAmount);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 7f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 18;
                break;
            // Besides unlock level 22, this also requires the relics feature, like id 15.
            case 240:
                name = "A Relicking Good Time";
                desc = "Use compute to make your relics charge faster.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.relicCharge);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 7.5f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 22;
                requiredFeature = Feature.relics;
                break;
            // Requires the dojo feature, like id 17, and costs 8f * 1000 = 8000 compute.
            case 245:
                name = "Houghbough Doughjough";
                desc = "Use compute to make your Doughjough training speed faster.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.dojoTrainSpeed);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 8f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 27;
                requiredFeature = Feature.dojo;
                break;
            // Shares its price, unlock level and dojoTrainSpeed icon with id 245, but is gated on
            // the sieges feature instead.
            case 246:
                name = "Siege Please";
                desc = "Use compute to make Sieges faster.  Bonus is 1% per level.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.dojoTrainSpeed);

                perLevelValue = 0.01f;
                maxLevel = 25;

                resCost = new Resource(ResourceType.compute, 8f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.5f;
                unlockLevel = 27;
                requiredFeature = Feature.sieges;
                break;
            // Combat pair 500/501 and skill pair 510/511 allow 50 levels, the highest cap in the
            // file, and use the gentler factor 1.25. Base prices are 1000 and 1250 compute, with
            // unlocks at levels 5, 6, 7 and 8.
            case 500:
                name = "Attack the Blocker";
                desc = "Use compute to figure out the best way to smash enemies with generic attacks. Bonus is 1% per level.  How boring.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.damageRegular);

                perLevelValue = 0.01f;
                maxLevel = 50;

                resCost = new Resource(ResourceType.compute, 1f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.25f;
                unlockLevel = 5;
                break;
            case 501:
                name = "Block the Attacker";
                desc = "Use compute to figure out the best way to not get smashed by enemy attacks.  Bonus is 1% per level.  Whoopdie doo.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.defendRegular);

                perLevelValue = 0.01f;
                maxLevel = 50;

                resCost = new Resource(ResourceType.compute, 1f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.25f;
                unlockLevel = 6;
                break;

            // 1.25f * 1000 = 1250 compute, the same for both skill upgrades.
            case 510:
                name = "Serendipitous Skills";
                desc = "Use compute to make your skills smash skulls more seriously. Bonus is 1% per level.  Meh.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.damageSkill);

                perLevelValue = 0.01f;
                maxLevel = 50;

                resCost = new Resource(ResourceType.compute, 1.25f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.25f;
                unlockLevel = 7;
                break;
            case 511:
                name = "Sidetracked Skills";
                desc = "Use compute to make your skulls more resistent to enemy skills. Bonus is 1% per level.  Wow, just wow.";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.defendSkill);

                perLevelValue = 0.01f;
                maxLevel = 50;

                resCost = new Resource(ResourceType.compute, 1.25f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.25f;
                unlockLevel = 8;
                break;

            // First of the three logBonus upgrades. It keeps the default logBase of 10 and costs
            // 6000 compute with factor 1.25. The logarithm named in the description is only
            // flagged here, not evaluated.
            case 970:
                name = "Waste Some Want Some";
                desc = "Increase computing feature XP gain based on how much compute you have discarded.  Bonus is Log base 10 (discarded) * 1% * level";
                image = Resources.Load<Sprite>("Icons/UI/computing/computing");

                perLevelValue = 0.01f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 6f * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.25f;
                logBonus = true;
                unlockLevel = 9;

                break;
            // Cheapest logBonus upgrade at 800 compute, with factor 1.25. Its icon comes from the
            // compute resource sprite rather than a global-mod icon.
            case 980:
                name = "Hoard it real good";
                desc = "Improve compute gain based on how much compute you currently have.  Bonus is Log base 10 (compute) * 1% * level";
                image = CustomFunx.GetResourceSprite(ResourceType.compute);
                perLevelValue = 0.01f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 800f);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.25f;
                logBonus = true;
                unlockLevel = 10;
                break;
            // The only case that changes logBase, to 5, and the only one with factor 1.4. The 12 *
            // 1000 = 12000 price is integer arithmetic.
            case 1000:
                name = "Certified Components";
                desc = "Improve component performance based on how many of them you have fabricated over 5.  Bonus is Log base 5 (fabricated - 5) * 1% * level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compComponentPower);

                perLevelValue = 0.01f;
                maxLevel = 25;
                resCost = new Resource(ResourceType.compute, 12 * 1000);
                costIncreaseType = IncreaseType.multiplicative;
                perLevelCostInc = 1.4f;
                logBonus = true;
                logBase = 5;
                unlockLevel = 12;

                break;
            // Component-priced power group 4950–4957. Each tier raises the step by 0.01, from 0.01
            // to 0.08, over 10 levels, and unlock levels run 4, 8, 12, 17, 22, 27, 32, 39.
            // compCost's first argument runs 100–107 alongside the id, and its second argument 4
            // equals the additive perLevelCostInc. startingValue, displayType and modType are
            // written out although they equal the defaults, so these cases are unaffected by
            // changes to the field initializers.
            case 4950:
                name = "French Fry Fondness";
                desc = "Use some potatoes to increase the efficiency of all power producers on the mainframe by 1% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/power");
                startingValue = 1f;
                perLevelValue = 0.01f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(100, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 4;
                break;
            case 4951:
                name = "Sad Slug Sacrifice";
                desc = "Use some slimy slugs to increase the efficiency of all power producers on the mainframe by 2% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/power");
                startingValue = 1f;
                perLevelValue = 0.02f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(101, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 8;
                break;
            case 4952:
                name = "Turdbine Turbine";
                desc = "Use some wind turbines to increase the efficiency of all power producers on the mainframe by 3% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/power");
                startingValue = 1f;
                perLevelValue = 0.03f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(102, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 12;
                break;
            case 4953:
                name = "Fartnace Furnace";
                desc = "Use some turd furnaces to increase the efficiency of all power producers on the mainframe by 4% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/power");
                startingValue = 1f;
                perLevelValue = 0.04f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(103, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 17;
                break;
            case 4954:
                name = "Unnatural Gas";
                desc = "Use some natural gas to increase the efficiency of all power producers on the mainframe by 5% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/power");
                startingValue = 1f;
                perLevelValue = 0.05f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(104, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 22;
                break;
            case 4955:
                name = "Icky Isotopes";
                desc = "Use some uranusium-4269 to increase the efficiency of all power producers on the mainframe by 6% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/power");
                startingValue = 1f;
                perLevelValue = 0.06f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(105, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 27;
                break;
            case 4956:
                name = "Wrecking Wrunes";
                desc = "Use some radioactive runes to increase the efficiency of all power producers on the mainframe by 7% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/power");
                startingValue = 1f;
                perLevelValue = 0.07f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(106, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 32;
                break;
            case 4957:
                name = "Generatorly Awesome";
                desc = "Use some awesome generators to increase the efficiency of all power producers on the mainframe by 8% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/power");
                startingValue = 1f;
                perLevelValue = 0.08f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(107, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 39;
                break;

            // Heat-tolerance group 5000–5007 is the only group that switches displayType to flat.
            // It starts at 0 and adds fixed amounts from 0.5 to 2.5 across tiers. compCost first
            // arguments run 200–207, and unlock levels run 5 to 40.
            case 5000:
                name = "I'm a Fan";
                desc = "Use some oscillating fans to permanently increase the maximum heat tolerance of the mainframe by 0.5 per level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                startingValue = 0f;
                perLevelValue = 0.5f;
                displayType = UpgradeDisplayType.flat;
                modType = ModType.flat;
                maxLevel = 10;

                compCost = new Component(200, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 5;
                break;
            case 5001:
                name = "Willy Nilly Chilly";
                desc = "Use some faceted chilly gems to permanently increase the maximum heat tolerance of the mainframe by 0.75 per level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                startingValue = 0f;
                perLevelValue = 0.75f;
                displayType = UpgradeDisplayType.flat;
                modType = ModType.flat;
                maxLevel = 10;

                compCost = new Component(201, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 9;
                break;
            case 5002:
                name = "Frosted Flaky Runes";
                desc = "Use some frosted runes to permanently increase the maximum heat tolerance of the mainframe by 1 per level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                startingValue = 0f;
                perLevelValue = 1f;
                displayType = UpgradeDisplayType.flat;
                modType = ModType.flat;
                maxLevel = 10;

                compCost = new Component(202, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 13;
                break;
            case 5003:
                name = "Bellows Fellows";
                desc = "Use some bellows to permanently increase the maximum heat tolerance of the mainframe by 1.25 per level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                startingValue = 0f;
                perLevelValue = 1.25f;
                displayType = UpgradeDisplayType.flat;
                modType = ModType.flat;
                maxLevel = 10;

                compCost = new Component(203, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 18;
                break;
            case 5004:
                name = "Spillin' & Chillin'";
                desc = "Use some buckets of water to permanently increase the maximum heat tolerance of the mainframe by 1.5 per level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                startingValue = 0f;
                perLevelValue = 1.5f;
                displayType = UpgradeDisplayType.flat;
                modType = ModType.flat;
                maxLevel = 10;

                compCost = new Component(204, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 23;
                break;
            case 5005:
                name = "Lazerbeem Dream";
                desc = "Use some lazerbeem orbs to permanently increase the maximum heat tolerance of the mainframe by 1.75 per level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                startingValue = 0f;
                perLevelValue = 1.75f;
                displayType = UpgradeDisplayType.flat;
                modType = ModType.flat;
                maxLevel = 10;

                compCost = new Component(205, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 28;
                break;
            case 5006:
                name = "Oozin' For a Coolin'";
                desc = "Use some cooling ooze to permanently increase the maximum heat tolerance of the mainframe by 2 per level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                startingValue = 0f;
                perLevelValue = 2f;
                displayType = UpgradeDisplayType.flat;
                modType = ModType.flat;
                maxLevel = 10;

                compCost = new Component(206, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 33;
                break;
            case 5007:
                name = "Keep Your Cool";
                desc = "Use some awesome coolers to permanently increase the maximum heat tolerance of the mainframe by 2.5 per level";
                image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                startingValue = 0f;
                perLevelValue = 2.5f;
                displayType = UpgradeDisplayType.flat;
                modType = ModType.flat;
                maxLevel = 10;

                compCost = new Component(207, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 40;
                break;

            // Compute-producer group 5020–5027 uses half-size steps (0.005 to 0.04) and a larger
            // component price. It pays with Component(300 + tier, 10) and an additive step of 10
            // instead of 4; unlock levels run 7 to 45.
            case 5020:
                name = "Abacusacadabra";
                desc = "Use some abacuses to increase the efficiency of all compute producers on the mainframe by 0.5% per level, additive";
                image = Resources.Load<Sprite>("Icons/Resources/compute");
                startingValue = 1f;
                perLevelValue = 0.005f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(300, 10);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 10f;
                unlockLevel = 7;
                break;
            case 5021:
                name = "Handheld Meld";
                desc = "Use some graphing calculators to increase the efficiency of all compute producers on the mainframe by 1% per level, additive";
                image = Resources.Load<Sprite>("Icons/Resources/compute");
                startingValue = 1f;
                perLevelValue = 0.01f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(301, 10);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 10f;
                unlockLevel = 11;
                break;
            case 5022:
                name = "Pear Air";
                desc = "Use some Crapintoshes to increase the efficiency of all compute producers on the mainframe by 1.5% per level, additive";
                image = Resources.Load<Sprite>("Icons/Resources/compute");
                startingValue = 1f;
                perLevelValue = 0.015f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(302, 10);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 10f;
                unlockLevel = 15;
                break;
            case 5023:
                name = "Pork Chop Express";
                desc = "Use some Porktium to increase the efficiency of all compute producers on the mainframe by 2% per level, additive";
                image = Resources.Load<Sprite>("Icons/Resources/compute");
                startingValue = 1f;
                perLevelValue = 0.02f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(303, 10);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 10f;
                unlockLevel = 20;
                break;
            case 5024:
                name = "Pepto Power";
                desc = "Use some X Lax Boxes to increase the efficiency of all compute producers on the mainframe by 2.5% per level, additive";
                image = Resources.Load<Sprite>("Icons/Resources/compute");
                startingValue = 1f;
                perLevelValue = 0.025f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(304, 10);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 10f;
                unlockLevel = 25;
                break;
            case 5025:
                name = "Computation Vacation";
                desc = "Use some computational runes to increase the efficiency of all compute producers on the mainframe by 3% per level, additive";
                image = Resources.Load<Sprite>("Icons/Resources/compute");
                startingValue = 1f;
                perLevelValue = 0.03f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(305, 10);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 10f;
                unlockLevel = 31;
                break;
            case 5026:
                name = "CrayCray M'Kay";
                desc = "Use some CrayCray 5000 to increase the efficiency of all compute producers on the mainframe by 3.5% per level, additive";
                image = Resources.Load<Sprite>("Icons/Resources/compute");
                startingValue = 1f;
                perLevelValue = 0.035f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(306, 10);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 10f;
                unlockLevel = 37;
                break;
            case 5027:
                name = "Puke Around the Clock";
                desc = "Use some Pukestation 1337 to increase the efficiency of all compute producers on the mainframe by 4% per level, additive";
                image = Resources.Load<Sprite>("Icons/Resources/compute");
                startingValue = 1f;
                perLevelValue = 0.04f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(307, 10);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 10f;
                unlockLevel = 45;
                break;

            // RAM group 5040–5047 pays with Component(400 + tier, 4). Steps rise by 0.02 per tier
            // from 0.02 to 0.14 over the first seven tiers, and unlock levels run 6 to 41.
            case 5040:
                name = "Sheepsty Nine";
                desc = "Use some SRAM to increase the efficiency of all RAM on the mainframe by 2% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/ram");
                startingValue = 1f;
                perLevelValue = 0.02f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(400, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 6;
                break;
            case 5041:
                name = "That's Not Bunny";
                desc = "Use some BRAM to increase the efficiency of all RAM on the mainframe by 4% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/ram");
                startingValue = 1f;
                perLevelValue = 0.04f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(401, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 10;
                break;
            case 5042:
                name = "Stevey Hawking";
                desc = "Use some HRAM to increase the efficiency of all RAM on the mainframe by 6% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/ram");
                startingValue = 1f;
                perLevelValue = 0.06f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(402, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 14;
                break;
            case 5043:
                name = "Ball and Chain";
                desc = "Use some DRAM to increase the efficiency of all RAM on the mainframe by 8% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/ram");
                startingValue = 1f;
                perLevelValue = 0.08f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(403, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 19;
                break;
            case 5044:
                name = "Foxy Lady";
                desc = "Use some FRAM to increase the efficiency of all RAM on the mainframe by 10% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/ram");
                startingValue = 1f;
                perLevelValue = 0.1f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(404, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 24;
                break;
            case 5045:
                name = "Cat Got Your Tongue";
                desc = "Use some KRAM to increase the efficiency of all RAM on the mainframe by 12% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/ram");
                startingValue = 1f;
                perLevelValue = 0.12f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(405, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 29;
                break;
            case 5046:
                name = "And Now You Know";
                desc = "Use some SkRAM to increase the efficiency of all RAM on the mainframe by 14% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/ram");
                startingValue = 1f;
                perLevelValue = 0.14f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(406, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 34;
                break;
            case 5047:
                name = "Spray Paint";
                desc = "Use some GRAM to increase the efficiency of all RAM on the mainframe by 8% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/ram");
                startingValue = 1f;
                perLevelValue = 0.08f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(407, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 41;
                break;

            // Storage group 5060–5067 pays with Component(500 + tier, 4). Steps go from 0.02 to
            // 0.16 in 0.02 increments, and unlock levels run 8 to 47.
            case 5060:
                name = "Kick the Bucket";
                desc = "Use some buckets to increase the efficiency of all storage on the mainframe by 2% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/storage");
                startingValue = 1f;
                perLevelValue = 0.02f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(500, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 8;
                break;
            case 5061:
                name = "Satchel Paige";
                desc = "Use some stachels to increase the efficiency of all storage on the mainframe by 4% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/storage");
                startingValue = 1f;
                perLevelValue = 0.04f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(501, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 12;
                break;
            case 5062:
                name = "Flopping Around";
                desc = "Use some semi-floppy disks to increase the efficiency of all storage on the mainframe by 6% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/storage");
                startingValue = 1f;
                perLevelValue = 0.06f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(502, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 17;
                break;
            case 5063:
                name = "Jumping the Shart";
                desc = "Use some solid shart drives to increase the efficiency of all storage on the mainframe by 8% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/storage");
                startingValue = 1f;
                perLevelValue = 0.08f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(503, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 22;
                break;
            case 5064:
                name = "Some Drives Are Good";
                desc = "Use some ugly stupid bad drives to increase the efficiency of all storage on the mainframe by 10% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/storage");
                startingValue = 1f;
                perLevelValue = 0.1f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(504, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 28;
                break;
            case 5065:
                name = "Strench Trench";
                desc = "Use some solid stench drives to increase the efficiency of all storage on the mainframe by 12% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/storage");
                startingValue = 1f;
                perLevelValue = 0.12f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(505, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 34;
                break;
            case 5066:
                name = "Redumbdent Storage";
                desc = "Use some redundant storage platters to increase the efficiency of all storage on the mainframe by 14% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/storage");
                startingValue = 1f;
                perLevelValue = 0.14f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                compCost = new Component(506, 4);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 4f;
                unlockLevel = 40;
                break;
            case 5067:
                name = "Natural Holographic";
                desc = "Use some holographic storage to increase the efficiency of all storage on the mainframe by 16% per level, additive";
                image = Resources.Load<Sprite>("Icons/UI/computing/storage");
                startingValue = 1f;
                perLevelValue = 0.16f;
                displayType = UpgradeDisplayType.xMultiplier;
                modType = ModType.mult;
                maxLevel = 10;

                // The top storage tier departs from the group's 4 and uses 5, both as the
                // Component second argument and as perLevelCostInc.
                compCost = new Component(507, 5);
                costIncreaseType = IncreaseType.additive;
                perLevelCostInc = 5f;
                unlockLevel = 47;
                break;
            // Chip-priced group 10000–10070 spends a different chip resource per id, chip1 through
            // chip8 in id order. Each starts at 10 units with an additive step of 10 and has 25
            // levels. The braces around each case body only open a scope; no locals are declared
            // in them.
            case 10000:
                {
                    name = "Chips 'n Dales";
                    desc = "Burn some chips to make all cooling elements 1% better at their job per level since it is getting so hot in here";
                    image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalHeatCool);
                    perLevelValue = 0.01f;
                    maxLevel = 25;
                    resCost = new Resource(ResourceType.chip1, 10f);
                    costIncreaseType = IncreaseType.additive;
                    perLevelCostInc = 10f;
                    unlockLevel = 12;
                    break;
                }

            // Spends chip2 and unlocks at level 15.
            case 10010:
                {
                    name = "Power Rangers";
                    desc = "Burn some chips to make all components consume 1% less power per level since Rita has hatched another plot";
                    image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalPowerUse);
                    perLevelValue = 0.01f;
                    maxLevel = 25;
                    resCost = new Resource(ResourceType.chip2, 10f);
                    costIncreaseType = IncreaseType.additive;
                    perLevelCostInc = 10f;
                    unlockLevel = 15;
                    break;
                }
            // Spends chip3 and unlocks at level 19.
            case 10020:
                {
                    name = "Rock Hard Disks";
                    desc = "Burn some chips to make all storage components 1% better at their job per level since everything is so firm around here";
                    image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalStorage);
                    perLevelValue = 0.01f;
                    maxLevel = 25;
                    resCost = new Resource(ResourceType.chip3, 10f);
                    costIncreaseType = IncreaseType.additive;
                    perLevelCostInc = 10f;
                    unlockLevel = 19;
                    break;
                }
            case 10030:
                {
                    name = "Hot Poker";
                    desc = "Burn some chips to make the mainframe better at dealing with heat by 1 per level since the globe is a warming and the climate is a changing";
                    image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compHeatThreshold);
                    perLevelValue = 1f;
                    // The only chip upgrade using flat: a step of 1 on the default startingValue
                    // of 1.
                    modType = ModType.flat;
                    maxLevel = 25;
                    resCost = new Resource(ResourceType.chip4, 10f);
                    costIncreaseType = IncreaseType.additive;
                    perLevelCostInc = 10f;
                    unlockLevel = 24;
                    break;
                }
            case 10040:
                {
                    // Doubles the chip group's step to 0.02 and spends chip5.
                    name = "RAM is the Key";
                    desc = "Burn some chips to make all RAM components 2% better at their job per level since everything is locked down - COVID again?";
                    image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalRam);
                    perLevelValue = 0.02f;
                    maxLevel = 25;
                    resCost = new Resource(ResourceType.chip5, 10f);
                    costIncreaseType = IncreaseType.additive;
                    perLevelCostInc = 10f;
                    unlockLevel = 30;
                    break;
                }
            case 10050:
                {
                    name = "Does Not Compute";
                    desc = "Burn some chips to make all compute generating components 1% better at their job per level since nothing makes sense anymore and no one even codes anymore";
                    image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compGlobalCompute);
                    perLevelValue = 0.01f;
                    maxLevel = 25;
                    resCost = new Resource(ResourceType.chip6, 10f);
                    costIncreaseType = IncreaseType.additive;
                    perLevelCostInc = 10f;
                    unlockLevel = 37;
                    break;
                }
            // Spends chip7 and unlocks at level 44.
            case 10060:
                {
                    name = "Destroy to Build";
                    desc = "Burn some chips to make all components cost 1% less to fabricate per level since up is down and down is more down";
                    image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compComponentCost);
                    perLevelValue = 0.01f;
                    maxLevel = 25;
                    resCost = new Resource(ResourceType.chip7, 10f);
                    costIncreaseType = IncreaseType.additive;
                    perLevelCostInc = 10f;
                    unlockLevel = 44;
                    break;
                }
            // Last chip tier: it spends chip8 and has the highest unlock level in the file, 52.
            case 10070:
                {
                    name = "Componus, the All Powerful";
                    desc = "Burn some chips to make all components 1% more powerful per level since might makes right and this would be the righest thing ever";
                    image = CustomFunx.GetGlobalModIcon(GlobalModTypes.compComponentPower);
                    perLevelValue = 0.01f;
                    maxLevel = 25;
                    resCost = new Resource(ResourceType.chip8, 10f);
                    costIncreaseType = IncreaseType.additive;
                    perLevelCostInc = 10f;
                    unlockLevel = 52;
                    break;
                }

            // One-time purchase costing 200 chip2, the same chip resource as id 10010.
            // perLevelValue, costIncreaseType and perLevelCostInc keep their defaults.
            case 20000:
                {
                    name = "Functional Factual Faction";
                    desc = "Explode some chips to get a new faction to contact you... hopefully it will work!";
                    image = Resources.Load<Sprite>("Icons/UI/factions");
                    maxLevel = 1;
                    resCost = new Resource(ResourceType.chip2, 200);
                    unlockLevel = 10;
                    break;
                }
        }

    }

    /// <summary>
    /// Returns a new list with the id lists selected by the three flags, appended in the fixed
    /// order compute, chips, components. With no flag set the result is empty; with all three it
    /// holds 51 + 9 + 40 = 100 ids. No id appears in two lists, so the result never has duplicates.
    /// All lists are rebuilt on every call, so a caller may modify the returned list without
    /// affecting later calls.
    /// </summary>
    public static List<int> GetUpgradeList(bool compute = false, bool chips = false, bool components = false)
    {
        // The 51 compute-priced ids, in an order that is not ascending: the 100s first, then the
        // small ids with 231 between 10 and 15, then 190 through 1000. Every id here has a
        // constructor case that assigns its fields.
        List<int> computeNum = new List<int>(){100, 101, 102, 103, 110, 111, 112, 113, 150, 155, 156, 157, 158, 1, 2, 3, 6, 7, 8, 9, 10, 231, 15, 17, 20, 21, 22, 23, 24, 190, 192, 193, 200, 205, 206,
            210, 215, 220, 225, 230, 235, 240, 245, 246, 500, 501, 510, 511, 970, 980, 1000};

        // The nine chip-priced ids, including the one-time id 20000.
        List<int> chipsNum = new List<int>(){10000, 10010, 10020, 10030, 10040, 10050, 10060, 10070, 20000};

        // Forty component-priced ids in five groups of eight: the 4950s, 5000s, 5020s, 5040s and
        // 5060s.
        List<int> componentsNum = new List<int>() { 
            4950, 4951, 4952, 4953, 4954, 4955, 4956, 4957,
            5000, 5001, 5002, 5003, 5004, 5005, 5006, 5007,
            5020, 5021, 5022, 5023, 5024, 5025, 5026, 5027, 
            5040, 5041, 5042, 5043, 5044, 5045, 5046, 5047, 
            5060, 5061, 5062, 5063, 5064, 5065, 5066, 5067
        };

        List<int> returnList = new List<int>();

        // AddRange copies the ids in their listed order, so compute ids come before chip and
        // component ids whenever several flags are set.
        if (compute == true)
            returnList.AddRange(computeNum);

        if (chips == true)
            returnList.AddRange(chipsNum);

        if (components == true)
            returnList.AddRange(componentsNum);


        return returnList;
    }

}
