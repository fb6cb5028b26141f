/*
 * Defines the diver upgrade tree: a catalog of nodes and the arithmetic that prices their levels.
 * GetDiverUpgradeData turns a numeric node id into a newly built DiverUpgradeData. That object
 * holds the node's effect (a GlobalModTypes target, a mult or flat mode and a per-level amount),
 * its level cap, its linear cost terms and the prerequisite nodes and levels that gate it. Ids the
 * switch does not list return null. Every instance cost helper prices single purchases through
 * CalculateUpgradeCost, then either sums them over a span or keeps buying until a point budget
 * runs out. No shown method writes a field or keeps a cache, so the helpers can be called in any
 * order on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One node of the upgrade tree, holding data only. GetDiverUpgradeData builds instances, and the
/// cost helpers read maxLevel, baseCost and costIncPerLevel without changing anything.
/// </summary>
public class DiverUpgradeData
{
    /// <summary>
    /// Node key. GetDiverUpgradeData copies the switch id into it, so it equals the id that was
    /// asked for. It is also the value other entries put in their unlockNodeRequired lists.
    /// </summary>
    public int id;
    /// <summary>
    /// Which global modifier the node feeds. Entries of kind nodelock have a cap of 1, and later
    /// branches list them as prerequisites. Entries of kind unlock describe one-off unlocks.
    /// </summary>
    public GlobalModTypes upgradeType;
    /// <summary>
    /// Defaults to mult, so an entry that leaves it out is multiplicative. Entries granting whole
    /// units, such as +1 point or +5 space, set flat explicitly.
    /// </summary>
    public ModType modType = ModType.mult;
    public string name;
    public string desc;
    /// <summary>
    /// Effect per owned level. For mult entries it is a fraction that matches the percentage in
    /// desc, for example .02f beside +2% or .005f beside +0.5%. For flat entries it is a count,
    /// such as 1f for one point or 5f for five building space.
    /// </summary>
    public float valuePerLevel;
    /// <summary>
    /// Only the root node, id 1, sets this to true. Every other entry starts locked and depends on
    /// its prerequisite lists.
    /// </summary>
    public bool unlockByDefault;
    /// <summary>
    /// Ids of the prerequisite nodes. The field starts as an empty list, so it is not null on a
    /// default-built object. The catalog fills it in step with unlockLevelsRequired, one level per
    /// node id, and a few nodes get two or three ids.
    /// </summary>
    public List<int> unlockNodeRequired = new List<int>();
    /// <summary>
    /// Level that the prerequisite at the same position in unlockNodeRequired must reach. Every
    /// catalog entry gives both lists the same length, for example {1041, 1042} paired with {4, 4}.
    /// </summary>
    public List<int> unlockLevelsRequired = new List<int>();
    /// <summary>
    /// Level cap. CalculateUpgradeCost prices any positive level at or above it as 0. The
    /// range-based helpers loop only while the level is below it.
    /// </summary>
    public int maxLevel;
    /// <summary>
    /// Price of the first purchase. CalculateUpgradeCost returns it unchanged for level 0 and for
    /// any negative level, because its loop does not run for those.
    /// </summary>
    public int baseCost;
    /// <summary>
    /// Linear price step. Each level already owned adds this once, so level L costs baseCost + L *
    /// costIncPerLevel. Lock and unlock entries leave it at 0. Their single level is bought at
    /// level 0, where the step is never added.
    /// </summary>
    public int costIncPerLevel;
    /// <summary>
    /// Set on every nodelock entry, every unlock entry and some flat grants, but on no percentage
    /// entry. What the flag changes is decided by the code that reads it.
    /// </summary>
    public bool permanent;

    /// <summary>
    /// Leaves every field at its initializer or default value. GetDiverUpgradeData then fills in
    /// the catalog values through object initializers, which run after this constructor.
    /// </summary>
    public DiverUpgradeData()
    {
        
    }

    /// <summary>
    /// Prices howManyLevels consecutive purchases starting at curLevel, by summing
    /// CalculateUpgradeCost for curLevel, curLevel + 1 and so on. It does not check maxLevel
    /// itself. Capped levels add 0 through CalculateUpgradeCost, so asking past the cap returns
    /// only the cost up to the cap. A count of zero or less returns 0. Example for id 1 (base 1,
    /// step 1, cap 100) at level 98 for 5 levels: 99 + 100 + 0 + 0 + 0 = 199.
    /// </summary>
    public int CalcCostForMultipleLevels(int curLevel, int howManyLevels)
    {
        int totalCost = 0;
        // The loop index is an offset from curLevel, not a level. Each pass prices the purchase
        // that starts from curLevel + i.
        for (int i = 0; i < howManyLevels; i++)
        {
            // Each call walks CalculateUpgradeCost's own loop again, so the whole sum takes time
            // proportional to the count times the level reached.
            totalCost += CalculateUpgradeCost(curLevel + i);            
        }
        return totalCost;
    }


    /// <summary>
    /// The same sum as CalcCostForMultipleLevels with the count fixed at 10. Example for id 3000
    /// (base 1, step 1, cap 30) from level 0: 1 + 2 + ... + 10 = 55. From level 25, only levels 25
    /// to 29 cost anything: 26 + 27 + 28 + 29 + 30 = 140, and the last five passes add 0.
    /// </summary>
    public int CalculateCostFor10Levels(int currentLevel)
    {        
        int totalCost = 0;
        for (int i = 0; i < 10; i++)
        {
            totalCost += CalculateUpgradeCost(currentLevel + i);
        }

        return totalCost;
    }

    /// <summary>
    /// Total points spent by buying levels one at a time from currentLevel. It stops when the next
    /// level would push the running total above pointsAvailable, or when the cap is reached. A
    /// total exactly equal to the budget is kept. Returns 0 when currentLevel is already at or past
    /// maxLevel, or when even the first level does not fit. CalculateMaxAffordableLevels walks the
    /// same loop and returns the number of levels instead.
    /// </summary>
    public int CalculateCostForMaxAffordable(int currentLevel, int pointsAvailable)
    {
        int totalCost = 0;
        // The loop variable is the level being bought, not an offset. It ends below maxLevel, so a
        // capped level is never priced here.
        for (int i = currentLevel; i < maxLevel; i++)
        {
            totalCost += CalculateUpgradeCost(i);
            // The test is strictly greater than, so a purchase that leaves exactly zero points is
            // still counted.
            if (totalCost > pointsAvailable)
            {
                // Backs out the level that overflowed by pricing it a second time, which leaves
                // the total of the purchases before it. Example for id 1000 (base 1, step 1, cap
                // 10) at level 0 with 10 points: running totals are 1, 3, 6, 10, then 15 > 10, so
                // 15 - 5 = 10 is returned for four levels.
                return totalCost = totalCost - CalculateUpgradeCost(i);
            }
        }

        // Reached only when every level up to the cap fits the budget. In that case the result
        // equals CalculateCostToMax(currentLevel).
        return totalCost;
    }

    /// <summary>
    /// Sum of every remaining purchase, levels currentLevel through maxLevel - 1. Returns 0 when
    /// the level is already at or past the cap. Example for id 1020 (base 5, step 5, cap 25) from
    /// 0: 5 + 10 + ... + 125 = 1625.
    /// </summary>
    public int CalculateCostToMax(int currentLevel)
    {
        int totalCost = 0;
        // The bound is maxLevel, not maxLevel + 1. The purchase made from level maxLevel - 1
        // reaches the cap and is the last one paid for.
        for (int i = currentLevel; i < maxLevel; i++)
        {
            totalCost += CalculateUpgradeCost(i);            
        }

        return totalCost;
    }

    /// <summary>
    /// Plain difference with no clamping. A level above maxLevel gives a negative count, and a
    /// negative currentLevel gives more than maxLevel.
    /// </summary>
    public int CalculateLevelsToMax(int currentLevel)
    {
        return maxLevel - currentLevel;
    }

    /// <summary>
    /// Counts how many levels one budget buys. It uses the same strictly-greater test and the same
    /// level order as CalculateCostForMaxAffordable, so both agree for the same arguments. It stops
    /// at the first level that does not fit instead of skipping it. Every catalog step is zero or
    /// positive, so no later level is cheaper than an earlier one.
    /// </summary>
    public int CalculateMaxAffordableLevels(int currentLevel, int pointsAvailable)
    {
        int totalCost = 0;
        int levelsBought = 0;
        // Counting starts at the current level, so levels already owned are never counted again.
        for (int i = currentLevel; i < maxLevel; i++)
        {
            totalCost += CalculateUpgradeCost(i);
            if (totalCost > pointsAvailable)
            {                
                // Leaves before the counter moves, so the overflowing level is not counted.
                // Example for id 1000 at level 0 with 10 points: levels costing 1, 2, 3 and 4 fit
                // (total 10). The fifth, costing 5, would make 15, so 4 is returned.
                break;
            }

            // Reached only for a level whose price kept the running total within the budget.
            levelsBought++;
        }

        return levelsBought;
    }

    /// <summary>
    /// Price of going from currentLevel to currentLevel + 1. The loop adds costIncPerLevel once per
    /// level already owned, giving baseCost + currentLevel * costIncPerLevel. The cap test sits
    /// inside the loop, so it runs only when currentLevel is at least 1. Level 0 therefore always
    /// returns baseCost, and any positive level at or above maxLevel returns 0. Examples for id 1
    /// (base 1, step 1, cap 100): level 0 costs 1, level 5 costs 6, level 99 costs 100 and level
    /// 100 costs 0.
    /// </summary>
    public int CalculateUpgradeCost(int currentLevel)
    {
        int upgradeCost = baseCost;
        // Runs currentLevel times, so the time to price a level grows with the level. The bulk
        // helpers call this once per level they sum.
        for (int i = 1; i < currentLevel + 1; i++)
        {
            // currentLevel does not change inside the loop, so this test gives the same answer on
            // every pass. The first pass decides whether all the additions happen or 0 is
            // returned.
            if (currentLevel < maxLevel)
            {
                upgradeCost += costIncPerLevel;
            }
            else
            {
                // A price of 0 lets the summing helpers add nothing for capped levels. For a
                // single-level lock such as 1990 (cap 1, base 25), level 0 costs 25 and level 1
                // costs 0, so the node is bought exactly once.
                return 0;
            }            
        }
        // Example for id 1024 (base 10, step 5, cap 25) at level 3: 10 + 5 + 5 + 5 = 25.
        return upgradeCost;
    }

    /// <summary>
    /// Catalog of every node the tree knows, keyed by id. Each call builds a new object with its
    /// own prerequisite lists, so changing a result does not affect later lookups. Descriptions
    /// that call CustomFunx.GetGlobalModDescription are assembled again on each call. Unknown ids
    /// fall through to the default branch and return null, so callers must check the result.
    /// </summary>
    public static DiverUpgradeData GetDiverUpgradeData(int id)
    {
        // Case labels are grouped by branch, not sorted. For example, 1990 sits between 1029 and
        // 1030. Switch matching does not depend on label order.
        switch (id)
        {
            // Root of the tree and the only entry with unlockByDefault set and both prerequisite
            // lists empty. A cap of 100 at base 1 and step 1 gives prices 1 to 100, or 5050 points
            // to max. Nodes 1000, 3000, 5000 and 7000 each need this node at level 1.
            case 1:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveBoost, modType = ModType.mult, name = "Generic Total Diving Boost", desc = "0.5% total diving boost (rewards, speed, per completion increase, floor, etc)", valuePerLevel = .005f, maxLevel = 100, baseCost = 1, costIncPerLevel = 1, unlockByDefault = true, unlockNodeRequired = new List<int>(), unlockLevelsRequired = new List<int>() };

            // Needs node 1 at level 1. Ten levels cost 1, 2, ..., 10, which is 55 in all, as
            // traced in CalculateCostForMaxAffordable. Node 1010 needs this one at level 2.
            case 1000:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveSpecialRewards, modType = ModType.mult, name = "Uniquely Rewarding", desc = "+3% dungeon diving resource rewards", valuePerLevel = .03f, maxLevel = 10, baseCost = 1, costIncPerLevel = 1, unlockNodeRequired = new List<int>() { 1 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Costs 2, 4, ..., 20, or 110 to max. At level 2 it opens 1020. At level 5, together
            // with 3010 at level 5, it opens 2000.
            case 1010:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveSpecialRewards, modType = ModType.mult, name = "Uniquelyer Rewardinger", desc = "+3% dungeon diving resource rewards", valuePerLevel = .03f, maxLevel = 10, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 1000 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Costs 5, 10, ..., 125, or 1625 to max, as worked in CalculateCostToMax. It needs
            // 1010 at level 2.
            case 1020:
                // Hub for the blacksmith and fusion branch: 1021 through 1026 and lock 1990 all
                // hang off this node at level 3 (1025 at level 5).
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.blacksmithAllCosts, modType = ModType.mult, name = "Broke Blacksmithing", desc = "2% discount for all blacksmith activities", valuePerLevel = .02f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1010 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Ten levels at 2, 4, ..., 20, which is 110 in all. No catalog entry lists it as a
            // prerequisite.
            case 1021:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allBlacksmithResources, modType = ModType.mult, name = "Abundant Salvaging", desc = "+3% more blacksmith resources from salvaging equipment", valuePerLevel = .03f, maxLevel = 10, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 1020 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Same price curve as 1021 (110 to max) and the same gate. Its .04f per level matches
            // the +4% in desc.
            case 1022:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.salvageTierBoost, modType = ModType.mult, name = "Stupdendous Salvaging", desc = "+4% chance for higher tier resources when salvaging equipment", valuePerLevel = .04f, maxLevel = 10, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 1020 }, unlockLevelsRequired = new List<int>() { 3 } };

            // The step equals the base, so level L costs 4 * (L + 1): 4 at level 0 and 100 at
            // level 24, or 1300 to max.
            case 1023:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.craftingSpeed, modType = ModType.mult, name = "Faster Forging", desc = "+2% faster equipment crafting", valuePerLevel = .02f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 1020 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Base 10 with a smaller step of 5. Level 0 costs 10, level 24 costs 130, and the
            // total to max is 1750.
            case 1024:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.craftRarity, modType = ModType.mult, name = "Rare Rarity", desc = "+1% equipment crafting rarity", valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1020 }, unlockLevelsRequired = new List<int>() { 3 } };

            // A flat, permanent grant of one point per level, and the only child of 1020 that
            // needs level 5 of it. Costs 10, 20, ..., 100, or 550 to max.
            case 1025:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.blacksmithUpgPoints, modType = ModType.flat, name = "Upgrade for Upgrade Points", desc = "+1 Blacksmith Upgrade Point", valuePerLevel = 1f, maxLevel = 10, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 1020 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Cap 20, so prices run 10, 15, ..., 105 and total 1150 to max. At level 3 it opens
            // 1027, the start of the chain 1027, 1028, 1029.
            case 1026:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.fusionQuality, modType = ModType.mult, name = "Fantastic Fusion", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.fusionQuality), valuePerLevel = .01f, maxLevel = 20, baseCost = 10, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1020 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Same base and step as 1026 but with cap 25. Level 24 costs 130, and the total is
            // 1750.
            case 1027:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.fusionSpeed, modType = ModType.mult, name = "Fleet Fusion", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.fusionSpeed), valuePerLevel = .02f, maxLevel = 25, baseCost = 10, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1026 }, unlockLevelsRequired = new List<int>() { 3 } };

            // valuePerLevel is a positive .02f, and the minus sign appears only in desc. Same 1750
            // total as 1027. Needs 1027 at level 3.
            case 1028:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.fusionCost, modType = ModType.mult, name = "Frugal Fusion", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.fusionCost), valuePerLevel = .02f, maxLevel = 25, baseCost = 10, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1027 }, unlockLevelsRequired = new List<int>() { 3 } };

            // End of the fusion chain. Base 12 and step 6 give 12 up to 156 per level, or 2100 to
            // max.
            case 1029:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.fusionRarity, modType = ModType.mult, name = "Freaky Fusion", desc = "1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.fusionRarity), valuePerLevel = .01f, maxLevel = 25, baseCost = 12, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 1028 }, unlockLevelsRequired = new List<int>() { 3 } };

            // First lock node: cap 1, base 25, no step. CalculateUpgradeCost gives 25 at level 0
            // and 0 at level 1, so it is bought once. Node 1030 needs it at level 1.
            case 1990:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Forever My Lock", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 25, unlockNodeRequired = new List<int>() { 1020 }, unlockLevelsRequired = new List<int>() { 3 }, permanent = true };

            // Prices run 10, 16, ..., 154, or 2050 to max. Level 1 opens the colour chain at
            // 10310, and level 5 opens both 1031 and lock 1991.
            case 1030:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargeAll, modType = ModType.mult, name = "Rapid Charging", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargeAll), valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 1990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Start of the colour chain 10310 to 10317. Every node in it costs 6, 12, ..., 150, or
            // 1950 to max. The level each node needs of its predecessor rises by one per step,
            // from 1 here up to 8 for 10317.
            case 10310:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargeRed, modType = ModType.mult, name = "Red Dead Recharging", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargeRed), valuePerLevel = .03f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 1030 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Needs 10310 at level 2. Same 1950 price curve as the rest of the chain.
            case 10311:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargeBlue, modType = ModType.mult, name = "Chargin the Blues", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargeBlue), valuePerLevel = .03f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 10310 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Needs 10311 at level 3. A single level costs between 6 at level 0 and 150 at level
            // 24.
            case 10312:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargeGreen, modType = ModType.mult, name = "Green With Chargy", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargeGreen), valuePerLevel = .03f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 10311 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Needs 10312 at level 4. Same 1950 total to max.
            case 10313:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargeYellow, modType = ModType.mult, name = "Mellow Yellow", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargeYellow), valuePerLevel = .03f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 10312 }, unlockLevelsRequired = new List<int>() { 4 } };

            // Needs 10313 at level 5. Reaching level 5 of this node costs 6 + 12 + 18 + 24 + 30 =
            // 90.
            case 10314:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargePurple, modType = ModType.mult, name = "Purple Charge Eaters", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargePurple), valuePerLevel = .03f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 10313 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Needs 10314 at level 6. Same 1950 total to max.
            case 10315:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargeOrange, modType = ModType.mult, name = "Charging Carrots", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargeOrange), valuePerLevel = .03f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 10314 }, unlockLevelsRequired = new List<int>() { 6 } };

            // Needs 10315 at level 7. Same 1950 total to max.
            case 10316:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargeWhite, modType = ModType.mult, name = "I'm Dreaming of White Chargers", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargeWhite), valuePerLevel = .03f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 10315 }, unlockLevelsRequired = new List<int>() { 7 } };

            // Last of the colour chain, needing 10316 at level 8. Taking all eight nodes from
            // nothing to their cap costs 8 * 1950 = 15600 points.
            case 10317:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artChargeBlack, modType = ModType.mult, name = "Black Hole Charger", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artChargeBlack), valuePerLevel = .03f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 10316 }, unlockLevelsRequired = new List<int>() { 8 } };

            // Cap 10 with base and step 6, so prices run 6, 12, ..., 60, or 330 to max. It needs
            // 1030 at level 5, and its own level 5 opens 1032.
            case 1031:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artifactUpgCost, modType = ModType.mult, name = "Artifact Avarice", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artifactUpgCost), valuePerLevel = .02f, maxLevel = 10, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 1030 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Same 330 curve as 1031. Level 5 opens 1033.
            case 1032:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artSlotChargeSpeed, modType = ModType.mult, name = "Loose Slots", desc = "+4% faster artifact slot charging", valuePerLevel = .04f, maxLevel = 10, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 1031 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Only five levels, costing 20, 30, 40, 50 and 60, which is 200 in all. The .005f per
            // level matches the +0.5% text. Node 1034 needs level 5, this node's cap, so the node
            // must be maxed.
            case 1033:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artifactPower, modType = ModType.mult, name = "Awesome Artifacts", desc = "+0.5% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.artifactPower), valuePerLevel = .005f, maxLevel = 5, baseCost = 20, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 1032 }, unlockLevelsRequired = new List<int>() { 5 } };

            // One-off unlock for 250. With 1035 to 1038 each needing the previous one owned, the
            // prices double: 250, 500, 1000, 2000, 4000, or 7750 for the whole chain. This node
            // also gates 10341.
            case 1034:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "Artifact Me", desc = "Unlock a new artifact", valuePerLevel = 1f, maxLevel = 1, baseCost = 250, unlockNodeRequired = new List<int>() { 1033 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Flat, permanent point grant. Costs 20, 40, ..., 200, or 1100 to max.
            case 10341:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.artUpgradePoints, modType = ModType.flat, name = "Pointed Advice", desc = "+1 artifact upgrade point", valuePerLevel = 1f, maxLevel = 10, baseCost = 20, costIncPerLevel = 20, unlockNodeRequired = new List<int>() { 1034 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Second unlock in the doubling chain, at 500 points. Cap 1 makes level 1 cost 0, so
            // it is bought once.
            case 1035:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "Artifact Me Again", desc = "Unlock a new artifact", valuePerLevel = 1f, maxLevel = 1, baseCost = 500, unlockNodeRequired = new List<int>() { 1034 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Third unlock, 1000 points. Needs 1035 owned.
            case 1036:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "Artifact Me Baby One More Time", desc = "Unlock a new artifact", valuePerLevel = 1f, maxLevel = 1, baseCost = 1000, unlockNodeRequired = new List<int>() { 1035 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Fourth unlock, 2000 points. Needs 1036 owned.
            case 1037:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "Artifactory, Assemble", desc = "Unlock a new artifact", valuePerLevel = 1f, maxLevel = 1, baseCost = 2000, unlockNodeRequired = new List<int>() { 1036 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Last unlock of the chain, 4000 points. No entry lists it as a prerequisite.
            case 1038:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "Yeah, Yeah, Another Artifact", desc = "Unlock a new artifact", valuePerLevel = 1f, maxLevel = 1, baseCost = 4000, unlockNodeRequired = new List<int>() { 1037 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Second lock: 50 points, needing 1030 at level 5. Owning it opens the expedition
            // branch at 1040.
            case 1991:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "What's Lock Got To Do With It?", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 50, unlockNodeRequired = new List<int>() { 1030 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Cap 15, base 15, step 8, so prices run 15, 23, ..., 127, or 1065 to max. Level 3
            // opens 1041 and 1042, and level 10 opens lock 1992.
            case 1040:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.expedSpeed, modType = ModType.mult, name = "Exped-E-O Speedwagon", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.expedSpeed), valuePerLevel = .02f, maxLevel = 15, baseCost = 15, costIncPerLevel = 8, unlockNodeRequired = new List<int>() { 1991 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Same 1065 curve as 1040. One of the two prerequisites of 1043.
            case 1041:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.expedCost, modType = ModType.mult, name = "Uh Oh Exped-eos", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.expedCost), valuePerLevel = .02f, maxLevel = 15, baseCost = 15, costIncPerLevel = 8, unlockNodeRequired = new List<int>() { 1040 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Same 1065 curve as 1040. The other prerequisite of 1043.
            case 1042:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.expedMaxDistance, modType = ModType.mult, name = "Maxy Distancy", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.expedMaxDistance), valuePerLevel = .02f, maxLevel = 15, baseCost = 15, costIncPerLevel = 8, unlockNodeRequired = new List<int>() { 1040 }, unlockLevelsRequired = new List<int>() { 3 } };

            // First node with two prerequisites. The lists are {1041, 1042} and {4, 4}, so each
            // parent has its own required level. Costs 1065 to max. Level 5 opens 1044 and 1045.
            case 1043:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.expedRewards, modType = ModType.mult, name = "Fruitful Frolicking", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.expedRewards), valuePerLevel = .02f, maxLevel = 15, baseCost = 15, costIncPerLevel = 8, unlockNodeRequired = new List<int>() { 1041, 1042 }, unlockLevelsRequired = new List<int>() { 4, 4 } };

            // Step of 10 over a base of 15: 15, 25, ..., 155, or 1275 to max.
            case 1044:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.expedSuccess, modType = ModType.mult, name = "Valuable Ventures", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.expedSuccess), valuePerLevel = .02f, maxLevel = 15, baseCost = 15, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 1043 }, unlockLevelsRequired = new List<int>() { 5 } };

            // The step is larger than the base: 10, 25, 40, ..., 145, or 775 to max. Flat and
            // permanent.
            case 1045:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.expedUpgPoints, modType = ModType.flat, name = "Opulent Opportunities", desc = "+1 " + CustomFunx.GetGlobalModDescription(GlobalModTypes.expedUpgPoints), valuePerLevel = 1f, maxLevel = 10, baseCost = 10, costIncPerLevel = 15, unlockNodeRequired = new List<int>() { 1043 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Lock at 75 points. It needs 1040 at level 10 and opens 1050.
            case 1992:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Lockness Node Monster", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 75, unlockNodeRequired = new List<int>() { 1040 }, unlockLevelsRequired = new List<int>() { 10 }, permanent = true };

            // Cap 20, so prices run 20, 25, ..., 115, or 1350 to max. Level 4 opens 1051 and 1053,
            // and level 10 opens lock 1993.
            case 1050:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.researchPoolCap, modType = ModType.mult, name = "Pooling Around", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.researchPoolCap), valuePerLevel = .02f, maxLevel = 20, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1992 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 1350 to max, the same curve as 1050. Level 4 opens 1052.
            case 1051:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.researchFundingCap, modType = ModType.mult, name = "Put the Fun in Funding", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.researchFundingCap), valuePerLevel = .02f, maxLevel = 20, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1050 }, unlockLevelsRequired = new List<int>() { 4 } };

            // 1350 to max. Level 5 opens 1056.
            case 1052:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.researchFundingEff, modType = ModType.mult, name = "Put the F in efficiency", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.researchFundingEff), valuePerLevel = .02f, maxLevel = 20, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1051 }, unlockLevelsRequired = new List<int>() { 4 } };

            // 1350 to max. Level 4 opens 1054.
            case 1053:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.researchSpeed, modType = ModType.mult, name = "Speedy Researchy", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.researchSpeed), valuePerLevel = .02f, maxLevel = 20, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1050 }, unlockLevelsRequired = new List<int>() { 4 } };

            // 1350 to max. Level 5 opens 1055.
            case 1054:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.researchEfficiency, modType = ModType.mult, name = "Frugal Slurry Slurping", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.researchEfficiency), valuePerLevel = .02f, maxLevel = 20, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1053 }, unlockLevelsRequired = new List<int>() { 4 } };

            // Cap 5 at base 100 and step 50: 100, 150, 200, 250 and 300, or 1000 to max. It shares
            // the researchPower type with 1056.
            case 1055:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.researchPower, modType = ModType.mult, name = "I Can Has the Power", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.researchPower), valuePerLevel = .01f, maxLevel = 5, baseCost = 100, costIncPerLevel = 50, unlockNodeRequired = new List<int>() { 1054 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Same type and price as 1055, but reached through 1052 instead of 1054. Level 2 opens
            // 1057.
            case 1056:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.researchPower, modType = ModType.mult, name = "The Power I Can Has", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.researchPower), valuePerLevel = .01f, maxLevel = 5, baseCost = 100, costIncPerLevel = 50, unlockNodeRequired = new List<int>() { 1052 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Flat, permanent grant. Costs 25, 50, ..., 250, or 1375 to max.
            case 1057:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.researchTeamUpgPoints, modType = ModType.flat, name = "The Points of Research", desc = "+1 research team upgrade point", valuePerLevel = 1f, maxLevel = 10, baseCost = 25, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1056 }, unlockLevelsRequired = new List<int>() { 2 }, permanent = true };

            // Lock at 100 points, needing 1050 at level 10. It gates three branches at once,
            // because 1060, 1071 and 1100 each need it at level 1.
            case 1993:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Mad Lock Beyond Lockerdome", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 100, unlockNodeRequired = new List<int>() { 1050 }, unlockLevelsRequired = new List<int>() { 10 }, permanent = true };

            // Cap 25, base 30, step 5: 30 up to 150, or 2250 to max. Level 5 opens 1061.
            case 1060:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.blessingCost, modType = ModType.mult, name = "Bargain Blessings", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.blessingCost), valuePerLevel = .02f, maxLevel = 25, baseCost = 30, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1993 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Base 20, so prices run 20 to 140, or 2000 to max. Level 5 opens 1062.
            case 1061:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.blessingDuration, modType = ModType.mult, name = "Keep Blessed All Night Long", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.blessingDuration), valuePerLevel = .01f, maxLevel = 25, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1060 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 10 at base 100 and step 50: 100 up to 550, or 3250 to max.
            case 1062:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.blessingPower, modType = ModType.mult, name = "Banger Blessings", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.blessingPower), valuePerLevel = .01f, maxLevel = 10, baseCost = 100, costIncPerLevel = 50, unlockNodeRequired = new List<int>() { 1061 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Needs 1075 at level 2 rather than 1993 directly, so it is reached through the chain
            // 1071 to 1075. Prices run 30 to 150, or 2250 to max. Level 5 opens 10701 and 1076.
            case 1070:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.studySpeed, modType = ModType.mult, name = "Library Needs an App", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.studySpeed), valuePerLevel = .02f, maxLevel = 25, baseCost = 30, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1075 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Flat, permanent. Costs 50, 75, ..., 275, or 1625 to max.
            case 10701:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.libraryUpgPoints, modType = ModType.flat, name = "Dewey Decimal System", desc = "+1 library upgrade point", valuePerLevel = 1f, maxLevel = 10, baseCost = 50, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1070 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Start of the chain 1071 to 1075. Each node needs the previous one at a level one
            // higher than the last: 1 here for 1993, then 2, 3, 4 and 5. Every node in the chain
            // costs 20 to 140, or 2000 to max.
            case 1071:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mastery0Speed, modType = ModType.mult, name = "Zero is the Weirdest Number", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.mastery0Speed), valuePerLevel = .02f, maxLevel = 25, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1993 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Needs 1071 at level 2. Same 2000 total to max.
            case 1072:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mastery1Speed, modType = ModType.mult, name = "One is the Pee Number", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.mastery1Speed), valuePerLevel = .02f, maxLevel = 25, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1071 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Needs 1072 at level 3. Same 2000 total to max.
            case 1073:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mastery2Speed, modType = ModType.mult, name = "Two is the Poo Number", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.mastery2Speed), valuePerLevel = .02f, maxLevel = 25, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1072 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Needs 1073 at level 4. Same 2000 total to max.
            case 1074:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mastery3Speed, modType = ModType.mult, name = "Three is the Some Number", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.mastery3Speed), valuePerLevel = .02f, maxLevel = 25, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1073 }, unlockLevelsRequired = new List<int>() { 4 } };

            // Needs 1074 at level 5. Its level 2 opens 1070.
            case 1075:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mastery4Speed, modType = ModType.mult, name = "Four is the Double Poo Number", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.mastery4Speed), valuePerLevel = .02f, maxLevel = 25, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1074 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Start of a doubling unlock chain: 400, 800, 1600 and 3200, or 6000 for all four.
            // This node needs 1070 at level 5, and each later one needs the previous node owned.
            case 1076:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "Book a Trip", desc = "Unlock a new book", valuePerLevel = 1f, maxLevel = 1, baseCost = 400, unlockNodeRequired = new List<int>() { 1070 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Second unlock of the chain, 800 points.
            case 1077:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "My Schedule is Booked", desc = "Unlock a new book", valuePerLevel = 1f, maxLevel = 1, baseCost = 800, unlockNodeRequired = new List<int>() { 1076 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Third unlock of the chain, 1600 points.
            case 1078:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "The Good Book", desc = "Unlock a new book", valuePerLevel = 1f, maxLevel = 1, baseCost = 1600, unlockNodeRequired = new List<int>() { 1077 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Last unlock of the chain, 3200 points. Nothing lists it as a prerequisite.
            case 1079:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.flat, name = "Let's Book", desc = "Unlock a new book", valuePerLevel = 1f, maxLevel = 1, baseCost = 3200, unlockNodeRequired = new List<int>() { 1078 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Prices run 35 to 155, or 2375 to max. Level 5 opens 1101 and 1102, and level 10
            // opens lock 1994.
            case 1100:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gardenHarvestAmount, modType = ModType.mult, name = "Huge Harvests", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.gardenHarvestAmount), valuePerLevel = .02f, maxLevel = 25, baseCost = 35, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1993 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 2375 to max. Level 5 opens 1104.
            case 1101:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gardenEngineeringSpeed, modType = ModType.mult, name = "Egalitarian Engineering", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.gardenEngineeringSpeed), valuePerLevel = .02f, maxLevel = 25, baseCost = 35, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1100 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Step of 10 over a base of 40: 40 up to 280, or 4000 to max. Level 10 opens 1103.
            case 1102:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gardenPrepTime, modType = ModType.mult, name = "Doomsday Preppers", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.gardenPrepTime) + " & " + CustomFunx.GetGlobalModDescription(GlobalModTypes.gardenReplantTime), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 1100 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 20, base 50, step 25: 50 up to 525, or 5750 to max. This is the highest total
            // among 1100 to 1104.
            case 1103:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gardenGrowthCycleTime, modType = ModType.mult, name = "Lance Barnstrong", desc = "-1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.gardenGrowthCycleTime), valuePerLevel = .01f, maxLevel = 20, baseCost = 50, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1102 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Same 2375 curve as 1100. No entry lists it as a prerequisite.
            case 1104:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gardenSoilSturdiness, modType = ModType.mult, name = "Soiling Stout Soil", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.gardenSoilSturdiness), valuePerLevel = .02f, maxLevel = 25, baseCost = 35, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1101 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Lock at 125, needing 1100 at level 10. It opens three branches: 1080, 1090 and 1110
            // each need it at level 1.
            case 1994:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Night at the Locksbury", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 125, unlockNodeRequired = new List<int>() { 1100 }, unlockLevelsRequired = new List<int>() { 10 }, permanent = true };

            // Base 40, step 5: 40 up to 160, or 2500 to max. Level 5 opens 1081.
            case 1080:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compFoundrySpeed, modType = ModType.mult, name = "Fish and Chips", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compFoundrySpeed), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1994 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Base 50: 50 up to 170, or 2750 to max. Level 5 opens 1082.
            case 1081:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compComponentCost, modType = ModType.mult, name = "Compensating for Tiny Components", desc = "-1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compComponentCost), valuePerLevel = .01f, maxLevel = 25, baseCost = 50, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1080 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Level 5 opens three children, 10821, 10823 and 1083. Costs 2500 to max.
            case 1082:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compGlobalRam, modType = ModType.mult, name = "Accelerate to Ramming Speed", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compGlobalRam), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1081 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2500 to max. Level 5 opens 10822.
            case 10821:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compGlobalPowerGen, modType = ModType.mult, name = "Generous Generation", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compGlobalPowerGen), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1082 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Chain end under 10821. valuePerLevel is a positive .02f, and the minus sign is only
            // in desc.
            case 10822:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compGlobalPowerUse, modType = ModType.mult, name = "Penny Pinching Power", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compGlobalPowerUse), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 10821 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Flat +1 per level with the same 2500 curve as 1082. Level 5 opens 10824.
            case 10823:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compHeatThreshold, modType = ModType.flat, name = "Broken Thermostats", desc = "+1 " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compHeatThreshold), valuePerLevel = 1f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1082 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2500 to max. No entry lists it as a prerequisite.
            case 10824:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compGlobalHeatCool, modType = ModType.mult, name = "What a Cool Dude", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compGlobalHeatCool), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 10823 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2500 to max. Level 5 opens 1084.
            case 1083:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compGlobalStorage, modType = ModType.mult, name = "Stored and Bored", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compGlobalStorage), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1082 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2500 to max. Level 5 opens 1085.
            case 1084:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compGlobalCompute, modType = ModType.mult, name = "Divide By Zero", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compGlobalCompute), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1083 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2500 to max. Level 5 opens 1086.
            case 1085:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compUpgradeCost, modType = ModType.mult, name = "Everything is on Sale!", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compUpgradeCost), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1084 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 10, base 50, step 25: 50 up to 275, or 1625 to max. End of the chain.
            case 1086:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.compComponentPower, modType = ModType.mult, name = "Everything Has the Power", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.compComponentPower), valuePerLevel = .01f, maxLevel = 10, baseCost = 50, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1085 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Start of the chain 1090 to 1096, where each node needs the previous one at level 5.
            // Base 50 gives 2750 to max.
            case 1090:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.relicCharge, modType = ModType.mult, name = "Reliculous Relics", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.relicCharge), valuePerLevel = .01f, maxLevel = 25, baseCost = 50, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1994 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Base 40: 2500 to max.
            case 1091:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.relicActivateCooldown, modType = ModType.mult, name = "Activate it Like It's Cool", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.relicActivateCooldown), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1090 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base 40: 2500 to max.
            case 1092:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.relicEquipCooldown, modType = ModType.mult, name = "Equip it Like It's Cool", desc = "-2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.relicEquipCooldown), valuePerLevel = .02f, maxLevel = 25, baseCost = 40, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1091 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base 50: 2750 to max.
            case 1093:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.relicDrawbackReduce, modType = ModType.mult, name = "Draw Better Backs", desc = "-1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.relicDrawbackReduce), valuePerLevel = .01f, maxLevel = 25, baseCost = 50, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 1092 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 20, base 100, step 25: 100 up to 575, or 6750 to max.
            case 1094:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.relicProduction, modType = ModType.mult, name = "Pious Production", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.relicProduction), valuePerLevel = .01f, maxLevel = 20, baseCost = 100, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1093 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Same 6750 curve as 1094.
            case 1095:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.relicTriggerTime, modType = ModType.mult, name = "Chrono Triggered", desc = "-1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.relicTriggerTime), valuePerLevel = .01f, maxLevel = 20, baseCost = 100, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1094 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Flat, cap 10: 100 up to 325, or 2125 to max. End of the chain.
            case 1096:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.relicUpgPoints, modType = ModType.flat, name = "Pompous Points", desc = "+1 " + CustomFunx.GetGlobalModDescription(GlobalModTypes.relicUpgPoints), valuePerLevel = 1f, maxLevel = 10, baseCost = 100, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1095 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base 50, step 10: 50 up to 290, or 4250 to max. Level 5 opens 1111.
            case 1110:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dojoTrainSpeed, modType = ModType.mult, name = "Battered and Baked", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.dojoTrainSpeed), valuePerLevel = .02f, maxLevel = 25, baseCost = 50, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 1994 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Same 4250 curve. Level 5 opens 1112.
            case 1111:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dojoRepairSpeed, modType = ModType.mult, name = "Oven Repairperson", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.dojoRepairSpeed), valuePerLevel = .02f, maxLevel = 25, baseCost = 50, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 1110 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 20, base 75, step 25: 75 up to 550, or 6250 to max. Level 5 opens 1113.
            case 1112:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dojoActivitySpeed, modType = ModType.mult, name = "Bread of the Month CLub", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.dojoActivitySpeed), valuePerLevel = .01f, maxLevel = 20, baseCost = 75, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1111 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 20, base 100, step 25: 6750 to max. End of the chain.
            case 1113:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dojoTrainingEffect, modType = ModType.mult, name = "Bad Boss Bread", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.dojoTrainingEffect), valuePerLevel = .01f, maxLevel = 20, baseCost = 100, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 1112 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Needs both 1010 and 3010 at level 5, joining two branches. It gives a flat 5 space
            // per level, so the cap of 25 gives 125. Prices run 4 up to 100, or 1300 to max. Level
            // 5 opens lock 2990.
            case 2000:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.buildingSpace, modType = ModType.flat, name = "Space, the Final Fartier", desc = "+5 building space", valuePerLevel = 5f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 1010, 3010 }, unlockLevelsRequired = new List<int>() { 5, 5 } };

            // Lock for 25. It opens 2010.
            case 2990:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "This Lock's For You", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 25, unlockNodeRequired = new List<int>() { 2000 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true};

            // Cap 15, so prices run 6 up to 90, or 720 to max. Its level opens children at
            // different depths: 2011 at 5, 2012 at 6, 2013 at 7 and 2020 at 10.
            case 2010:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.buildSpeed, modType = ModType.mult, name = "I Feel the Need for Building Speed", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.buildSpeed), valuePerLevel = .02f, maxLevel = 15, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 2990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Prices run 7 up to 105, or 840 to max.
            case 2011:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.workerGainTime, modType = ModType.mult, name = "Hard Help is Good to Find", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.workerGainTime), valuePerLevel = .01f, maxLevel = 15, baseCost = 7, costIncPerLevel = 7, unlockNodeRequired = new List<int>() { 2010 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Prices run 8 up to 120, or 960 to max.
            case 2012:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.workerEffectiveness, modType = ModType.mult, name = "Bad Help is Soft to Find", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.workerEffectiveness), valuePerLevel = .02f, maxLevel = 15, baseCost = 8, costIncPerLevel = 8, unlockNodeRequired = new List<int>() { 2010 }, unlockLevelsRequired = new List<int>() { 6 } };

            // Flat and permanent, cap 25: 5 up to 125, or 1625 to max.
            case 2013:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.workerMax, modType = ModType.flat, name = "Mediocre Help is OK to Find", desc = "+1 " + CustomFunx.GetGlobalModDescription(GlobalModTypes.workerMax), valuePerLevel = 1f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 2010 }, unlockLevelsRequired = new List<int>() { 7 }, permanent = true };

            // Cap 15, base 15, step 5: 15 up to 85, or 750 to max. Level 5 opens 2021, 2023 and
            // 2030, and level 6 opens 2022.
            case 2020:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.buildEfficiency, modType = ModType.mult, name = "Prudent Productions", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.buildEfficiency), valuePerLevel = .01f, maxLevel = 15, baseCost = 15, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 2010 }, unlockLevelsRequired = new List<int>() { 10 } };

            // The step is smaller than the base: 10, 14, ..., 106, or 1450 to max.
            case 2021:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resourceCap, modType = ModType.mult, name = "Crapped Out or Capped Out", desc = "+4% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resourceCap), valuePerLevel = .04f, maxLevel = 25, baseCost = 10, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 2020 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 10, base and step 10: 10 up to 100, or 550 to max.
            case 2022:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.foremanLearnSpeed, modType = ModType.mult, name = "Training Hard or Hardly Training", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.foremanLearnSpeed), valuePerLevel = .03f, maxLevel = 10, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 2020 }, unlockLevelsRequired = new List<int>() { 6 } };

            // Flat, one point per level. 550 to max.
            case 2023:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.fortressUpgPoints, modType = ModType.flat, name = "Fortress Need Upgrade, Badly!", desc = "+1 fortress upgrade point", valuePerLevel = 1f, maxLevel = 10, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 2020 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 5 at base 50 and step 25: 50, 75, 100, 125 and 150, or 500 in all. Level 2 opens
            // 2031 and 2032.
            case 2030:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.maxInterventionPoints, modType = ModType.flat, name = "Maximum Overintervention", desc = "+1 " + CustomFunx.GetGlobalModDescription(GlobalModTypes.maxInterventionPoints), valuePerLevel = 1f, maxLevel = 5, baseCost = 50, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 2020 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 550 to max. Level 3 opens 2034.
            case 2031:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.interventionPointRegen, modType = ModType.mult, name = "Intervene Intermeme", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.interventionPointRegen), valuePerLevel = .03f, maxLevel = 10, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 2030 }, unlockLevelsRequired = new List<int>() { 2 } };

            // 550 to max. Level 3 opens 2033.
            case 2032:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.interventionCooldown, modType = ModType.mult, name = "Ice Ice Intervention", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.interventionCooldown), valuePerLevel = .02f, maxLevel = 10, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 2030 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Base 15, step 10: 15 up to 105, or 600 to max.
            case 2033:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.interventionDuration, modType = ModType.mult, name = "Quick, to the Intervene-mobile", desc = "+2% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.interventionDuration), valuePerLevel = .02f, maxLevel = 10, baseCost = 15, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 2032 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Base and step 20: 20 up to 200, or 1100 to max.
            case 2034:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.interventionPower, modType = ModType.mult, name = "Power Intervention Rangers", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.interventionPower), valuePerLevel = .01f, maxLevel = 10, baseCost = 20, costIncPerLevel = 20, unlockNodeRequired = new List<int>() { 2031 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Has three prerequisites, {2030, 2031, 2032}, each at level 5. Because 2030's cap is
            // 5, that one must be maxed. It is a single purchase of 250 and opens 2050.
            case 2040:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.numDivers, modType = ModType.flat, name = "All Right, We'll Get One More", desc = "+1 max divers", valuePerLevel = 1f, maxLevel = 1, baseCost = 250, unlockNodeRequired = new List<int>() { 2030, 2031, 2032 }, unlockLevelsRequired = new List<int>() { 5, 5, 5 }, permanent = true };

            // Prices run 5 up to 50, or 275 to max. The .1f per level matches the +10% text. Level
            // 2 opens 2051, and level 1 opens 2052 and 2053.
            case 2050:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.timeMulletMax, modType = ModType.mult, name = "Out of Time... Mullets", desc = "+10% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.timeMulletMax), valuePerLevel = .1f, maxLevel = 10, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 2040 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Flat 5 per level. A step of 15 over a base of 10 gives 10 up to 145, or 775 to max.
            case 2051:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.timeMulletOnlineGain, modType = ModType.flat, name = "I Don't Have Time for These Mullets", desc = "+5 Time Mullets gained per hour while online", valuePerLevel = 5f, maxLevel = 10, baseCost = 10, costIncPerLevel = 15, unlockNodeRequired = new List<int>() { 2050 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Base and step 8: 8 up to 80, or 440 to max.
            case 2052:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.timeMulletPerHour, modType = ModType.mult, name = "Where Do You Get Off... line?", desc = "+10% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.timeMulletPerHour), valuePerLevel = .1f, maxLevel = 10, baseCost = 8, costIncPerLevel = 8, unlockNodeRequired = new List<int>() { 2050 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Flat with a fractional value of .01f, matching the +.01x text. Prices run 20 up to
            // 200, or 1100 to max.
            case 2053:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.timeMulletPower, modType = ModType.flat, name = "Where Do You Get Off... line?", desc = "+.01x to Time Mullet effect per level", valuePerLevel = .01f, maxLevel = 10, baseCost = 20, costIncPerLevel = 20, unlockNodeRequired = new List<int>() { 2050 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Needs node 1 at level 1. Thirty levels at 1 up to 30 cost 465 to max, and the
            // 10-level sum is traced in CalculateCostFor10Levels. Level 5 opens 3010.
            case 3000:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveSpeed, modType = ModType.mult, name = "Dive Faster!", desc = "+3% faster dungeon diving", valuePerLevel = .03f, maxLevel = 30, baseCost = 1, costIncPerLevel = 1, unlockNodeRequired = new List<int>() { 1 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Cap 20: 2 up to 40, or 420 to max. Level 5 opens 3020 and also counts toward 2000.
            case 3010:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveTimeIncreasePerCompetion, modType = ModType.mult, name = "Getting Slower More Slowly", desc = ".5% reduction in dive time increase per completion", valuePerLevel = .005f, maxLevel = 20, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 3000 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Prices run 3 up to 75, or 975 to max. Level 5 opens lock 3990, and level 10 opens
            // 3021 and 3022.
            case 3020:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.xpActivity, modType = ModType.mult, name = "Featured Activity", desc = "+1% Feature and activity XP for all dives", valuePerLevel = .01f, maxLevel = 25, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 3010 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 40: 20 up to 215, or 4700 to max. It uses the same diveSpeed type as 3000 and
            // 3022. Level 10 opens 3023.
            case 3021:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveSpeed, modType = ModType.mult, name = "Double Time Diving", desc = "+2.5% faster dungeon diving", valuePerLevel = .025f, maxLevel = 40, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3020 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Same price and type as 3021. Level 10 opens 3024.
            case 3022:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveSpeed, modType = ModType.mult, name = "Swift Diving", desc = "+2.5% faster dungeon diving", valuePerLevel = .025f, maxLevel = 40, baseCost = 20, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3020 }, unlockLevelsRequired = new List<int>() { 10 } };

            // A single purchase of 200 under cap 1. Owning it opens 3025.
            case 3023:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.mult, name = "Searching for Bobby Research", desc = "Unlock a new research project", valuePerLevel = 1f, maxLevel = 1, baseCost = 200, permanent = true, unlockNodeRequired = new List<int>() { 3021 }, unlockLevelsRequired = new List<int>() { 10 } };

            // A single purchase of 200. Needs 3022 at level 10.
            case 3024:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.mult, name = "Renew, Reuse, Research", desc = "Unlock a new research project", valuePerLevel = 1f, maxLevel = 1, baseCost = 200, permanent = true, unlockNodeRequired = new List<int>() { 3022 }, unlockLevelsRequired = new List<int>() { 10 } };

            // A single purchase of 250. Needs 3023 owned.
            case 3025:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.unlock, modType = ModType.mult, name = "Guard Your Donkey", desc = "Unlock a new class for all heroes", valuePerLevel = 1f, maxLevel = 1, baseCost = 250, permanent = true, unlockNodeRequired = new List<int>() { 3023 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Lock for 25, needing 3020 at level 5. It opens 3030.
            case 3990:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "This is Your Brain on Locks", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 25, unlockNodeRequired = new List<int>() { 3020 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Cap 50 at base and step 1: 1 up to 50, or 1275 to max. Level 10 opens 3040, 3041 and
            // 3042.
            case 3030:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.adventureSpeed, modType = ModType.mult, name = "Accelerated Adventuring", desc = "+1% adventuring speed", valuePerLevel = .01f, maxLevel = 50, baseCost = 1, costIncPerLevel = 1, unlockNodeRequired = new List<int>() { 3990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Prices run 2 up to 100, or 2550 to max.
            case 3040:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.secretMapTravelSpeed, modType = ModType.mult, name = "Speedy Secrets", desc = "+1% secret map adventuring speed", valuePerLevel = .01f, maxLevel = 50, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 3030 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Same 2550 curve as 3040.
            case 3041:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mapCompletionRewards, modType = ModType.mult, name = "Get More for the Same", desc = "+2% map completion rewards", valuePerLevel = .02f, maxLevel = 50, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 3030 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Base and step 5 with cap 50: 5 up to 250, or 6375 to max.
            case 3042:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.secretMapEnemyNerf, modType = ModType.mult, name = "Secretive Wimps", desc = "1% weaker secret map enemies", valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3030 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Joins 3040, 3041 and 3042, each at level 5. A step of 3 under a base of 5 gives 5 up
            // to 152, or 3925 to max. Level 5 opens 3051, 3052, 3060, 3061 and 3062.
            case 3050:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dungeonEventSuccess, modType = ModType.mult, name = "Better Decisions", desc = "+1% dungeon event success chance", valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 3040, 3041, 3042 }, unlockLevelsRequired = new List<int>() { 5, 5, 5 } };

            // 6375 to max, the same curve as 3042.
            case 3051:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dungeonTicketChance, modType = ModType.mult, name = "Slippery Tickets", desc = "+3% chance for ticket drop from dungeon events", valuePerLevel = .03f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3050 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 2: 50, then 100, for 150 in all. Level 2 returns 0.
            case 3052:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.startingDungeonTickets, modType = ModType.flat, name = "Born on Third Base", desc = "+1 starting ticket on dungeon runs", valuePerLevel = 1f, maxLevel = 2, baseCost = 50,  costIncPerLevel = 50, unlockNodeRequired = new List<int>() { 3050 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 6375 to max. Level 5 opens 3070.
            case 3060:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.infPortalFewerEnemies, modType = ModType.mult, name = "Barren Portals", desc = "2% fewer Infinity Portal enemies", valuePerLevel = .02f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3050 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 20: 5 up to 100, or 1050 to max.
            case 3061:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.infPortalCooldown, modType = ModType.mult, name = "Pronto Portals", desc = "2.5% shorter infinity portal cooldowns", valuePerLevel = .025f, maxLevel = 20, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3050 }, unlockLevelsRequired = new List<int>() { 5 } };

            // The .0025f per level matches the 0.25% text. Cap 15: 10 up to 150, or 1200 to max.
            case 3062:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.infPortalEnemyGrowth, modType = ModType.mult, name = "Feeble Portals", desc = "0.25% slower infinity portal enemy power increase rate", valuePerLevel = .0025f, maxLevel = 15, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 3050 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Prices run 10 up to 250, or 3250 to max. Level 2 opens 3071, 3072 and 3080.
            case 3070:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dropChanceAll, modType = ModType.mult, name = "Like Rain on Your Wedding Day", desc = "1% All Drop Chance", valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 3060 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base 10, step 5: 10 up to 130, or 1750 to max.
            case 3071:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dropChanceMat, modType = ModType.mult, name = "Like a Beat", desc = "2% Material Drop Chance", valuePerLevel = .02f, maxLevel = 25, baseCost = 10, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3070 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Same 1750 curve as 3071.
            case 3072:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dropChanceUsable, modType = ModType.mult, name = "Like the Stock Market", desc = "2% Item Drop Chance", valuePerLevel = .02f, maxLevel = 25, baseCost = 10, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3070 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Same 1750 curve. Level 3 opens 3081 and 3082.
            case 3080:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.dropChanceEquip, modType = ModType.mult, name = "Like the Temperature in Winter", desc = "2% Equipment Drop Chance", valuePerLevel = .02f, maxLevel = 25, baseCost = 10, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 3070 }, unlockLevelsRequired = new List<int>() { 2 } };

            // Base 10, step 6: 10 up to 154, or 2050 to max.
            case 3081:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.equipmentRarity, modType = ModType.mult, name = "A Rare Turd is Hard to Flush", desc = "2% Equipment Drop Rarity", valuePerLevel = .02f, maxLevel = 25, baseCost = 10, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 3080 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Same 2050 curve as 3081.
            case 3082:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.equipQuality, modType = ModType.mult, name = "Quabity First", desc = "1% Equipment Drop Quality", valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 3080 }, unlockLevelsRequired = new List<int>() { 3 } };

            // A single purchase of 10 after node 1 reaches level 1. It opens 5010.
            case 5000:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.numDivers, modType = ModType.flat, name = "How About Another One?", desc = "+1 max divers", valuePerLevel = 1f, maxLevel = 1, baseCost = 10, unlockNodeRequired = new List<int>() { 1 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Flat 5 talent points per level, so 100 at the cap of 20. Prices run 2, 6, 10, ...,
            // 78, or 800 in all. Level 5 opens 5020.
            case 5010:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.talentPoints, modType = ModType.flat, name = "Talentless Show", desc = "+5 talent points for all heroes", valuePerLevel = 5f, maxLevel = 20, baseCost = 2, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 5000 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Cap 30: 3 up to 90, or 1395 to max. Its level gates 5021 at 5, 5022 at 6, 5023 at 7,
            // 5024 at 8 and 5025 at 9, plus lock 5980 and node 5030 at 5.
            case 5020:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.xpHero, modType = ModType.mult, name = "No Points in Experience", desc = "+2% hero XP", valuePerLevel = .02f, maxLevel = 30, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 5010 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Same 1395 curve as 5020.
            case 5021:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.xpSkill, modType = ModType.mult, name = "Skilled Skills", desc = "+2% skill XP", valuePerLevel = .02f, maxLevel = 30, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 5020 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Same 1395 curve. Level 20 opens 50221.
            case 5022:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.xpClass, modType = ModType.mult, name = "So Classy", desc = "+2% class XP", valuePerLevel = .02f, maxLevel = 30, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 5020 }, unlockLevelsRequired = new List<int>() { 6 } };

            // Cap 3: 50, 75 and 100, or 225 in all. Needs 5022 at level 20.
            case 50221:
                return new DiverUpgradeData() { id = id, modType = ModType.flat, name = "The Classiest", desc = "+1 Max Class Level", valuePerLevel = 1f, maxLevel = 3, baseCost = 50, costIncPerLevel = 25, unlockNodeRequired = new List<int>() { 5022 }, unlockLevelsRequired = new List<int>() { 20 }, permanent=true };

            // Same 1395 curve as 5020.
            case 5023:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.xpActivity, modType = ModType.mult, name = "After School Activities", desc = "+2% activity XP", valuePerLevel = .02f, maxLevel = 30, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 5020 }, unlockLevelsRequired = new List<int>() { 7 } };

            // Same 1395 curve as 5020.
            case 5024:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.xpFeature, modType = ModType.mult, name = "Feature, Not a Bug", desc = "+2% feature XP", valuePerLevel = .02f, maxLevel = 30, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 5020 }, unlockLevelsRequired = new List<int>() { 8 } };

            // Same 1395 curve as 5020. Needs it at level 9, the deepest of its siblings.
            case 5025:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.xpFaction, modType = ModType.mult, name = "Faction Traction", desc = "+2% faction XP", valuePerLevel = .02f, maxLevel = 30, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 5020 }, unlockLevelsRequired = new List<int>() { 9 } };

            // Lock for 50, needing 5020 at level 5. It opens 5040 and 5050.
            case 5980:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Once Upon a Lock", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 50, unlockNodeRequired = new List<int>() { 5020 }, unlockLevelsRequired = new List<int>() { 5}, permanent = true };

            // Base and step 5 with cap 25: 5 up to 125, or 1625 to max. Level 5 opens 5031 and
            // 5034.
            case 5030:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.damageRegular, modType = ModType.mult, name = "Damage, LLC", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.damageRegular), valuePerLevel = .01f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5020 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1625 to max. Level 5 opens 5032 and 5033.
            case 5031:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.damageCrit, modType = ModType.mult, name = "Crit is Lit", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.damageCrit), valuePerLevel = .01f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5030 }, unlockLevelsRequired = new List<int>() { 5 } };

            // The .03f per level matches the +3% text. 1625 to max.
            case 5032:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.damageSplash, modType = ModType.mult, name = "Bathing in Blood", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.damageSplash), valuePerLevel = .03f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5031 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1625 to max.
            case 5033:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.damageBoss, modType = ModType.mult, name = "#1 Boss", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.damageBoss), valuePerLevel = .01f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5031 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base and step 6: 6 up to 150, or 1950 to max. Level 5 opens 5035, and level 10 opens
            // 5036.
            case 5034:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.damagePhysical, modType = ModType.mult, name = "Let's Get Physical", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.damagePhysical), valuePerLevel = .01f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 5030 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1950 to max.
            case 5035:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.damageMagical, modType = ModType.mult, name = "That Was Magical", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.damageMagical), valuePerLevel = .01f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 5034 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1950 to max. Needs 5034 at level 10.
            case 5036:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.damagePsionic, modType = ModType.mult, name = "Psionic Not Bionic", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.damagePsionic), valuePerLevel = .01f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 5034 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Prices run 5 up to 125, or 1625 to max. Level 5 opens 5041 and 5044, and level 10
            // opens lock 5990.
            case 5040:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.defendRegular, modType = ModType.mult, name = "Damage, Lessened", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.defendRegular), valuePerLevel = .01f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5980 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 1625 to max. Level 5 opens 5042, and level 6 opens 5043.
            case 5041:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.defendCrit, modType = ModType.mult, name = "Weak Crits", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.defendCrit), valuePerLevel = .01f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5040 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1625 to max, at .03f per level.
            case 5042:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.chanceDeflect, modType = ModType.mult, name = "Can't Damage This", desc = "+3% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.chanceDeflect), valuePerLevel = .03f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5041 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base and step 6: 1950 to max.
            case 5043:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.defendSkill, modType = ModType.mult, name = "Their Skills Suck", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.defendSkill), valuePerLevel = .01f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 5041 }, unlockLevelsRequired = new List<int>() { 6 } };

            // 1625 to max. Level 5 opens 5045, and level 6 opens 5046.
            case 5044:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.defendPhysical, modType = ModType.mult, name = "Physically Defensive", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.defendPhysical), valuePerLevel = .01f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5040 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1950 to max.
            case 5045:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.defendMagical, modType = ModType.mult, name = "Magically Defensive", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.defendMagical), valuePerLevel = .01f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 5044 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1950 to max.
            case 5046:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.defendPsionic, modType = ModType.mult, name = "Mind Armor", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.defendPsionic), valuePerLevel = .01f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 5044 }, unlockLevelsRequired = new List<int>() { 6 } };

            // Base and step 10: 10 up to 250, or 3250 to max. Level 10 opens each of 5051 to 5054.
            case 5050:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.speedRez, modType = ModType.mult, name = "Back on Your Feet Fast", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.speedRez), valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 5980 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 3250 to max.
            case 5051:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.rezCountChanceIgnore, modType = ModType.mult, name = "Dying Doesn't Count", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.rezCountChanceIgnore), valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 5050 }, unlockLevelsRequired = new List<int>() { 10 } };

            // 3250 to max.
            case 5052:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.rezDecrementSpeed, modType = ModType.mult, name = "Bounting Cackwards", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.rezDecrementSpeed), valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 5050 }, unlockLevelsRequired = new List<int>() { 10 } };

            // 3250 to max.
            case 5053:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.rezHalfTimerChance, modType = ModType.mult, name = "Halfway (Dead) House", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.rezHalfTimerChance), valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 5050 }, unlockLevelsRequired = new List<int>() { 10 } };

            // 3250 to max.
            case 5054:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.rezWithBuffChance, modType = ModType.mult, name = "Stronger After After Death", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.rezWithBuffChance), valuePerLevel = .01f, maxLevel = 25, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 5050 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Lock for 100, needing 5040 at level 10. Sixteen resist nodes, ids 5100 to 5108 and
            // 5110 to 5116, each need it at level 1.
            case 5990:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Locky Lock and the Locked Bunch", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 100, unlockNodeRequired = new List<int>() { 5040 }, unlockLevelsRequired = new List<int>() { 10 }, permanent = true};

            // Every resist node has cap 50 with base and step 5, so prices run 5 up to 250 and
            // total 6375 to max. All sixteen together take 102000 points.
            case 5100:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistPoison, modType = ModType.mult, name = "Don't Poison on Me", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistPoison), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Level 10 of any resist node costs 5 + 10 * 5 = 55.
            case 5101:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistBleed, modType = ModType.mult, name = "Don't Let Them See You Bleed", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistBleed), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // A budget of 100 at level 0 buys five levels here (5 + 10 + 15 + 20 + 25 = 75),
            // because the sixth would reach 105.
            case 5102:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistBlind, modType = ModType.mult, name = "Blinded By the Light", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistBlind), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5103:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistSleep, modType = ModType.mult, name = "Don't Sleep on This", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistSleep), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5104:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistBurn, modType = ModType.mult, name = "Soothing Ointment", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistBurn), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5105:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistBerzerk, modType = ModType.mult, name = "Calm Down Already", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistBerzerk), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5106:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistFrozen, modType = ModType.mult, name = "Nice Insulation", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistFrozen), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5107:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistConfused, modType = ModType.mult, name = "Keep it Simple", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistConfused), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5108:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistFear, modType = ModType.mult, name = "The Only Thing to Fear is Everything", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistFear), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5110:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistDazed, modType = ModType.mult, name = "Not Dazed But Maybe Confused", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistDazed), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5111:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistInept, modType = ModType.mult, name = "Stop Trippin'", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistInept), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5112:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistJinxed, modType = ModType.mult, name = "Good Luck Charm", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistJinxed), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5113:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistSeal, modType = ModType.mult, name = "Can't Shut This Up", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistSeal), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5114:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistSlow, modType = ModType.mult, name = "Caffeine Injection", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistSlow), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max.
            case 5115:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistStoned, modType = ModType.mult, name = "That's Just Like, Your Opinion, Man", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistStoned), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 6375 to max. Level 49, the last purchase, costs 250.
            case 5116:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.resistStupidified, modType = ModType.mult, name = "Dare to be Stupid", desc = "+1% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.resistStupidified), valuePerLevel = .01f, maxLevel = 50, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 5990 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Needs node 1 at level 1. Cap 15 gives prices of 1 up to 15, or 120 to max. Level 5
            // opens 7010.
            case 7000:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveNormalRewards, modType = ModType.mult, name = "Boring Rewards", desc = "+3% standard dungeon rewards", valuePerLevel = .03f, maxLevel = 15, baseCost = 1, costIncPerLevel = 1, unlockNodeRequired = new List<int>() { 1 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Cap 25: 2 up to 50, or 650 to max. It gates most of the resource branches: 7040 at
            // level 1, 7020 and 7030 at level 5, and 7011 and 7012 at level 10.
            case 7010:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.diveNormalRewards, modType = ModType.mult, name = "More Boringer Rewards", desc = "+3% standard dungeon rewards", valuePerLevel = .03f, maxLevel = 25, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7000 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1625 to max.
            case 7011:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.portalKnowledge, modType = ModType.mult, name = "Extreme Portality", desc = "+1% portal knowledge gain", valuePerLevel = .01f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 7010 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Base and step 3: 3 up to 75, or 975 to max.
            case 7012:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.apothCreditBonus, modType = ModType.mult, name = "Credit Creditor", desc = "+3% more market credit gain", valuePerLevel = .03f, maxLevel = 25, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7010 }, unlockLevelsRequired = new List<int>() { 10 } };

            // Prices run 2 up to 50, or 650 to max. Level 5 opens 7021, 7022 and lock 7990. The
            // branch splits into two chains, 7021 to 7024 to 7026 and 7022 to 7023 to 7025, each
            // needing the previous node at level 5.
            case 7020:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ooze, modType = ModType.mult, name = "Ooze Criminal", desc = "+4% global ooze gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7010 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Step of 2 over a base of 4: 4 up to 52, or 700 to max. Opens 7024.
            case 7021:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ooze2, modType = ModType.mult, name = "Some Like it Ooze", desc = "+4% global amoebic ooze gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7020 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Step 3: 4 up to 76, or 1000 to max. Opens 7023.
            case 7022:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ooze3, modType = ModType.mult, name = "Ahem, Some Phlegm", desc = "+4% global phlegm ingot gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7020 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Step 4: 4 up to 100, or 1300 to max. Opens 7025.
            case 7023:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ooze4, modType = ModType.mult, name = "Times Gone Bile", desc = "+4% global viscous bile gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7022 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base 6, step 4: 6 up to 102, or 1350 to max. Opens 7026.
            case 7024:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ooze5, modType = ModType.mult, name = "That'sa Spicy Cube of Goo", desc = "+4% global gelatinous cube gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7021 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base and step 6: 6 up to 150, or 1950 to max. End of its chain.
            case 7025:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ooze6, modType = ModType.mult, name = "Vile Pile", desc = "+4% global vile ooze gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 7023 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 20, base and step 10: 10 up to 200, or 2100 to max.
            case 7026:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allOoze, modType = ModType.mult, name = "Slime All the Time", desc = "+1% global all ooze gain", valuePerLevel = .01f, maxLevel = 20, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 7024 }, unlockLevelsRequired = new List<int>() { 5 } };


            // First of a pair of locks, 25 points each. Node 7050 needs 7991, so the ore branch
            // costs 50 points in locks after ooze reaches level 5.
            case 7990:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Harry Locker and the Lockerer's Stone", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 25, unlockNodeRequired = new List<int>() { 7020 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Second lock of the pair, needing 7990 owned.
            case 7991:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Harry Locker and the Chamber of Locks", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 25, unlockNodeRequired = new List<int>() { 7990 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Same shape and prices as the ooze branch: 650 to max. Level 5 opens 7031, 7032 and
            // lock 7980.
            case 7030:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.wood, modType = ModType.mult, name = "You Wood", desc = "+4% global oak logs gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7010 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 700 to max. Opens 7034.
            case 7031:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.wood2, modType = ModType.mult, name = "See You on the Marrow", desc = "+4% global marrow logs gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7030 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1000 to max. Opens 7033.
            case 7032:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.wood3, modType = ModType.mult, name = "Unlucky Logs", desc = "+4% global leprilogs gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7030 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1300 to max. Opens 7035.
            case 7033:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.wood4, modType = ModType.mult, name = "Chilly Me Timbers", desc = "+4% global frozen logs gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7032 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1350 to max. Opens 7036.
            case 7034:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.wood5, modType = ModType.mult, name = "Glowing, Not Growing", desc = "+4% global nether logs gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7031 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1950 to max.
            case 7035:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.wood6, modType = ModType.mult, name = "Kenny Possessed Loggins", desc = "+4% global possessed log gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 7033 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2100 to max.
            case 7036:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allWood, modType = ModType.mult, name = "I Wood Not Do That", desc = "+1% global all logs gain", valuePerLevel = .01f, maxLevel = 20, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 7034 }, unlockLevelsRequired = new List<int>() { 5 } };

            // First of a pair of 25-point locks after wood level 5. Node 7060 needs 7981.
            case 7980:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "This Too Shall Lock", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 25, unlockNodeRequired = new List<int>() { 7030 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Second lock of the pair, needing 7980 owned.
            case 7981:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Lord of the Locks", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 25, unlockNodeRequired = new List<int>() { 7980 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };          

            // A step of 1 under a base of 2: 2 up to 26, or 350 to max. It needs only 7010 at
            // level 1. Level 5 opens 7041 and 7042, and level 10 opens 7200.
            case 7040:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mullets, modType = ModType.mult, name = "Something Mullet This Way Comes", desc = "+4% global golden mullet gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 2, costIncPerLevel = 1, unlockNodeRequired = new List<int>() { 7010 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 700 to max. Opens 7043.
            case 7041:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mullets2, modType = ModType.mult, name = "Not Mary Ann", desc = "+4% global ginger mullet gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7040 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base 6, step 3: 6 up to 78, or 1050 to max. Opens 7044.
            case 7042:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mullets3, modType = ModType.mult, name = "I See Dead Mullets", desc = "+4% global ghost mullet gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7040 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base 8, step 4: 8 up to 104, or 1400 to max.
            case 7043:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.mullets4, modType = ModType.mult, name = "Anime I Go Outside and Play?", desc = "+4% global anime mullet gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 8, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7041 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2100 to max.
            case 7044:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allMullets, modType = ModType.mult, name = "All For Mullets and Mullets For All", desc = "+1% global all mullet gain", valuePerLevel = .01f, maxLevel = 20, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 7042 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Needs 7991 at level 1. Same shape as the ooze branch, 650 to max. Level 5 opens
            // 7051, 7052 and lock 7992.
            case 7050:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ore, modType = ModType.mult, name = "Truth Ore Dare", desc = "+4% global iron ore gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7991 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 700 to max. Opens 7054.
            case 7051:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ore2, modType = ModType.mult, name = "High Ore Low", desc = "+4% global musgravite ore gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7050 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1000 to max. Opens 7053.
            case 7052:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ore3, modType = ModType.mult, name = "Black Ore White", desc = "+4% global malachite ore gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7050 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1300 to max. Opens 7055.
            case 7053:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ore4, modType = ModType.mult, name = "Orcs Ore Humans", desc = "+4% global azurite ore gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7052 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1350 to max. Opens 7056.
            case 7054:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ore5, modType = ModType.mult, name = "Sweet Ore Sour", desc = "+4% global cinnabar ore gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7051 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Larger base and step of 10: 10 up to 250, or 3250 to max.
            case 7055:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.ore6, modType = ModType.mult, name = "Fire Ore Ice", desc = "+4% global brimstone ore gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 7053 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2100 to max.
            case 7056:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allOre, modType = ModType.mult, name = "Good Ore Evil", desc = "+1% global all ore gain", valuePerLevel = .01f, maxLevel = 20, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 7054 }, unlockLevelsRequired = new List<int>() { 5 } };

            // First of a pair of 30-point locks after ore level 5. Node 7070 needs 7993.
            case 7992:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Harry Locker and the Prisoner of Locks", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 30, unlockNodeRequired = new List<int>() { 7050 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Second lock of the pair.
            case 7993:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Harry Locker and the Goblet of Locks", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 30, unlockNodeRequired = new List<int>() { 7992 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Needs 7981. Same shape as the ooze branch, 650 to max. Level 5 opens 7061, 7062 and
            // lock 7982.
            case 7060:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gems, modType = ModType.mult, name = "Gemini Gemini", desc = "+4% global aqua gem gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 2, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7981 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 700 to max. Opens 7064.
            case 7061:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gems2, modType = ModType.mult, name = "Jewel of the Denial", desc = "+4% lucent jewel gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 2, unlockNodeRequired = new List<int>() { 7060 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1000 to max. Opens 7063.
            case 7062:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gems3, modType = ModType.mult, name = "Auroralcite for Sore Eyes", desc = "+4% auroralcite gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7060 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1300 to max. Opens 7065.
            case 7063:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gems4, modType = ModType.mult, name = "One and Only Sun", desc = "+4% sun shard gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7062 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1350 to max. Opens 7066.
            case 7064:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gems5, modType = ModType.mult, name = "Quit Gelfling Around", desc = "+4% dark crystal gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7061 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1950 to max.
            case 7065:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.gems6, modType = ModType.mult, name = "Soul Stoners", desc = "+4% global soulstone gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 7063 }, unlockLevelsRequired = new List<int>() { 5 } };

            // First of a pair of 30-point locks after gems level 5. Node 7080 needs 7983.
            case 7982:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "The Two Locks", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 30, unlockNodeRequired = new List<int>() { 7060 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Second lock of the pair.
            case 7983:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "The Return of the Lock", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 30, unlockNodeRequired = new List<int>() { 7982 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // 2100 to max.
            case 7066:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allGems, modType = ModType.mult, name = "All Gem on the Western Front", desc = "+1% global all gems gain", valuePerLevel = .01f, maxLevel = 20, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 7064 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Needs 7993. Base and step 3: 3 up to 75, or 975 to max. Level 5 opens 7071, 7072 and
            // lock 7994.
            case 7070:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.runestones, modType = ModType.mult, name = "Runescones?  Yummy!", desc = "+4% global ordinary runestone gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7993 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Base 4, step 3: 1000 to max. Opens 7074.
            case 7071:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.runestones2, modType = ModType.mult, name = "Mystic Pizza", desc = "+4% global mystic runestone gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7070 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1300 to max. Opens 7073.
            case 7072:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.runestones3, modType = ModType.mult, name = "Oija Board", desc = "+4% global occult runestone gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7070 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1350 to max. Opens 7075.
            case 7073:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.runestones4, modType = ModType.mult, name = "Vi Would Be Proud", desc = "+4% global arcane runestone gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7072 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1950 to max. Opens 7076.
            case 7074:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.runestones5, modType = ModType.mult, name = "HexMex is the Best Food", desc = "+4% global hex runestone gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 7071 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base and step 8: 8 up to 200, or 2600 to max.
            case 7075:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.runestones6, modType = ModType.mult, name = "Crystal Palace", desc = "+4% global crystal runestone gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 8, costIncPerLevel = 8, unlockNodeRequired = new List<int>() { 7073 }, unlockLevelsRequired = new List<int>() { 5 } };

            // First of a pair of 40-point locks after runestones level 5. Node 7090 needs 7995.
            case 7994:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Harry Locker and the Prisoner of Locks", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 40, unlockNodeRequired = new List<int>() { 7070 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // Second lock of the pair.
            case 7995:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "Harry Locker and the Order of the Locks", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 40, unlockNodeRequired = new List<int>() { 7994 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Cap 20, base and step 12: 12 up to 240, or 2520 to max.
            case 7076:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allRunestones, modType = ModType.mult, name = "All Stones For All People", desc = "+1% global all runestone gain", valuePerLevel = .01f, maxLevel = 20, baseCost = 12, costIncPerLevel = 12, unlockNodeRequired = new List<int>() { 7074 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Needs 7983. Same prices as the runestone branch: 975 to max. Level 5 opens 7081 and
            // 7082.
            case 7080:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.prints, modType = ModType.mult, name = "Blueberry Papers", desc = "+4% global blueprints gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 3, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7983 }, unlockLevelsRequired = new List<int>() { 1 } };

            // 1000 to max. Opens 7084.
            case 7081:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.prints2, modType = ModType.mult, name = "Slapping Maps", desc = "+4% global map prints gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 3, unlockNodeRequired = new List<int>() { 7080 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1300 to max. Opens 7083.
            case 7082:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.prints3, modType = ModType.mult, name = "Cursive is Worthless", desc = "+4% global letter prints gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7080 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1350 to max. Opens 7085.
            case 7083:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.prints4, modType = ModType.mult, name = "Charting a Course", desc = "+4% global chart prints gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7082 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 1950 to max. Opens 7086.
            case 7084:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.prints5, modType = ModType.mult, name = "The Eye Seeing All", desc = "+4% global illuminati prints gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 6, costIncPerLevel = 6, unlockNodeRequired = new List<int>() { 7081 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2600 to max.
            case 7085:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.prints6, modType = ModType.mult, name = "Angry Prince", desc = "+4% global redprints gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 8, costIncPerLevel = 8, unlockNodeRequired = new List<int>() { 7083 }, unlockLevelsRequired = new List<int>() { 5 } };

            // 2520 to max.
            case 7086:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allPrints, modType = ModType.mult, name = "Goodnight Sweet Prints", desc = "+1% global all prints gain", valuePerLevel = .01f, maxLevel = 20, baseCost = 12, costIncPerLevel = 12, unlockNodeRequired = new List<int>() { 7084 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Needs 7995. Base and step 4: 1300 to max. Level 5 opens 7091 and 7092.
            case 7090:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.turds, modType = ModType.mult, name = "For Those About to Turd", desc = "+4% global turds gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7995 }, unlockLevelsRequired = new List<int>() { 1 } };

            // Base 5, step 4: 5 up to 101, or 1325 to max. Opens 7094.
            case 7091:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.turds2, modType = ModType.mult, name = "All Chewed Up", desc = "+4% global bubblegum turds gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 5, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7090 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base and step 5: 1625 to max. Opens 7093.
            case 7092:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.turds3, modType = ModType.mult, name = "Turds in Greenish Black", desc = "+4% global alien turd gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 7090 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base 7, step 5: 7 up to 127, or 1675 to max. Opens 7095.
            case 7093:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.turds4, modType = ModType.mult, name = "Turds on Ice", desc = "+4% global turdcicle gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 7, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 7092 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base and step 7: 7 up to 175, or 2275 to max. Opens 7096.
            case 7094:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.turds5, modType = ModType.mult, name = "It Burns on the Way Out", desc = "+4% global flaming turds gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 7, costIncPerLevel = 7, unlockNodeRequired = new List<int>() { 7091 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Base and step 9: 9 up to 225, or 2925 to max.
            case 7095:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.turds6, modType = ModType.mult, name = "We Have Such Turds to Show You", desc = "+4% global cubic turdconia gain", valuePerLevel = .04f, maxLevel = 25, baseCost = 9, costIncPerLevel = 9, unlockNodeRequired = new List<int>() { 7093 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Cap 20, base and step 15: 15 up to 300, or 3150 to max.
            case 7096:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.allTurds, modType = ModType.mult, name = "Sewers Be Jealous", desc = "+1% global all turds gain", valuePerLevel = .01f, maxLevel = 20, baseCost = 15, costIncPerLevel = 15, unlockNodeRequired = new List<int>() { 7094 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Needs 7040 at level 10. Prices run 4 up to 100, or 1300 to max. Level 5 opens 7210,
            // 7220 and 7250.
            case 7200:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.alchMaxVatCapacity, modType = ModType.mult, name = "Thicc Vats", desc = "+4% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.alchMaxVatCapacity), valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7040 }, unlockLevelsRequired = new List<int>() { 10 } };
            
            // 1300 to max. Level 5 opens 7211.
            case 7210:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.alchTransmuteSpeed, modType = ModType.mult, name = "One Thing into Another", desc = "+4% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.alchTransmuteSpeed), valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7200 }, unlockLevelsRequired = new List<int>() { 5 } };
           
            // 1300 to max. valuePerLevel is a positive .04f, and the minus sign is only in desc.
            case 7211:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.alchTransmuteCost, modType = ModType.mult, name = "Cheap Transmuting", desc = "-4% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.alchTransmuteCost), valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7210 }, unlockLevelsRequired = new List<int>() { 5 } };
           
            // 1300 to max. Level 5 opens 7221.
            case 7220:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.alchTransmogrifySpeed, modType = ModType.mult, name = "Another Thing into One", desc = "+4% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.alchTransmogrifySpeed), valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7200 }, unlockLevelsRequired = new List<int>() { 5 } };
           
            // 1300 to max.
            case 7221:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.alchTransmogrifyCost, modType = ModType.mult, name = "Transmogri-why?  It's Cheap!", desc = "-4% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.alchTransmogrifyCost), valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7220 }, unlockLevelsRequired = new List<int>() { 5 } };

            // Flat, permanent points with cap 5: 20, 40, 60, 80 and 100, or 300 in all. Level 3
            // opens 7260 and 7270, and level 5 opens lock 7960.
            case 7250:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.apothUpgradePoints, modType = ModType.flat, name = "Pointer Sisters", desc = "+1 " + CustomFunx.GetGlobalModDescription(GlobalModTypes.apothUpgradePoints), valuePerLevel = 1f, maxLevel = 5, baseCost = 20, costIncPerLevel = 20, unlockNodeRequired = new List<int>() { 7200 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };

            // 1300 to max.
            case 7260:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.apothDistillSpeed, modType = ModType.mult, name = "Dashing Distilling", desc = "+4% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.apothDistillSpeed), valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7250 }, unlockLevelsRequired = new List<int>() { 3 } };
           
            // 1300 to max.
            case 7270:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.apothBrewSpeed, modType = ModType.mult, name = "Briskly Brewing", desc = "+4% " + CustomFunx.GetGlobalModDescription(GlobalModTypes.apothBrewSpeed), valuePerLevel = .04f, maxLevel = 25, baseCost = 4, costIncPerLevel = 4, unlockNodeRequired = new List<int>() { 7250 }, unlockLevelsRequired = new List<int>() { 3 } };

            // Lock for 100, needing 7250 at level 5. It opens 7100.
            case 7960:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.nodelock, modType = ModType.mult, name = "The Lockmaid Tale", desc = "You shall not pass (until you unlock me)", valuePerLevel = 1f, maxLevel = 1, baseCost = 100, unlockNodeRequired = new List<int>() { 7250 }, unlockLevelsRequired = new List<int>() { 5 }, permanent = true };
           
            // Base and step 5: 1625 to max. Level 10 opens 7120.
            case 7100:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.heroHireCost, modType = ModType.mult, name = "Heroes Union Busting", desc = "-2% hero hire cost", valuePerLevel = .02f, maxLevel = 25, baseCost = 5, costIncPerLevel = 5, unlockNodeRequired = new List<int>() { 7960 }, unlockLevelsRequired = new List<int>() { 1 } };

            // A single purchase of 100: under cap 1, level 0 returns baseCost and level 1 returns
            // 0. Level 1 opens 7130.
            case 7120:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.numDivers, modType = ModType.flat, name = "You Think We Need One More?", desc = "+1 max divers", valuePerLevel = 1f, maxLevel = 1, baseCost = 100, costIncPerLevel = 100, unlockNodeRequired = new List<int>() { 7100 }, unlockLevelsRequired = new List<int>() { 10 }, permanent = true };

            // upgradeType none with a flat 10 per level. Prices run 10 up to 100, or 550 to max.
            case 7130:
                return new DiverUpgradeData() { id = id, upgradeType = GlobalModTypes.none, modType = ModType.flat, name = "Crests For Nothing", desc = "+10 quest crests", valuePerLevel = 10f, maxLevel = 10, baseCost = 10, costIncPerLevel = 10, unlockNodeRequired = new List<int>() { 7120 }, unlockLevelsRequired = new List<int>() { 1 }, permanent = true };

            // Any id not listed, including 0 and negative ids, returns null rather than throwing.
            default:
                return null;
        }
    }
}
