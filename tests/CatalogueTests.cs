/*
 * Checks the static game catalogues by looking entries up by id and comparing their fields and
 * derived prices with fixed values. Each fact covers one catalogue: plants, garden upgrades, diver
 * upgrades, compute upgrades or components. Ids outside a catalogue are expected to give null from
 * the static lookups, or an object with a null name from the constructors. Only the last fact
 * builds a Scene, because a component's price depends on how many copies were created and on the
 * computing manager's cost bonus.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CatalogueTests
{
    [Fact]
    public void PlantsHaveTiersAndTimes()
    {
        PlantData corn = PlantData.GetPlantData(1);
        Assert.Equal("Cobbed Corn", corn.displayName);
        Assert.Equal(ResourceType.garden1, corn.type);
        Assert.Equal(1800f, corn.minimumGrowthDuration);
        // With these arguments the prep time equals corn's base growth of 1800, and the replant
        // time comes out at 720, which is 40% of it.
        Assert.Equal(1800f, PlantData.GetEffectivePrepTime(1, 2, 1));
        Assert.Equal(720f, PlantData.GetEffectiveReplantTime(1, 2, 1));
        Assert.Equal(43200f, PlantData.GetPlantData(30).minimumGrowthDuration);
        // Ids 0 and 31 sit on either side of the range 1 to 30, so both lookups must return null
        // rather than throw.
        Assert.Null(PlantData.GetPlantData(0));
        Assert.Null(PlantData.GetPlantData(31));
    }

    [Fact]
    public void GardenUpgradesListTheirCostsAndCaps()
    {
        GardenUpgradeData chuck = GardenUpgradeData.GetGardenUpgradeData(1);
        Assert.Equal("Chuck, Armored Troll", chuck.name);
        Assert.Equal(ResourceType.garden1, chuck.plantTypeCost);
        Assert.Equal((100d, 1.1, 100), (chuck.baseUpgradeCost, chuck.costIncreaseMultiple, chuck.maxLevel));
        GardenUpgradeData last = GardenUpgradeData.GetGardenUpgradeData(300);
        Assert.Equal((200d, 1.15, 50), (last.baseUpgradeCost, last.costIncreaseMultiple, last.maxLevel));
        Assert.Contains("White Lotus", last.desc);
        // Id 3 is a gap between listed garden upgrades, so the lookup yields null.
        Assert.Null(GardenUpgradeData.GetGardenUpgradeData(3));
    }

    [Fact]
    public void EveryListedGardenUpgradeExistsOnce()
    {
        List<int> ids = GardenUpgradeData.GetUpgradeIdList();
        // A distinct count equal to the raw count proves the list holds no duplicates, and the All
        // check proves each listed id resolves to an entry carrying that same id.
        Assert.Equal(96, ids.Distinct().Count());
        Assert.Equal(96, ids.Count);
        Assert.All(ids, id => Assert.Equal(id, GardenUpgradeData.GetGardenUpgradeData(id).id));
    }

    [Fact]
    public void DiverUpgradesPriceLevelsLinearly()
    {
        DiverUpgradeData root = DiverUpgradeData.GetDiverUpgradeData(1);
        // Level n costs n + 1: level 0 costs 1 and level 99 costs 100.
        Assert.Equal(1, root.CalculateUpgradeCost(0));
        Assert.Equal(100, root.CalculateUpgradeCost(99));
        // Three levels from level 2 cost 3 + 4 + 5 = 12.
        Assert.Equal(12, root.CalcCostForMultipleLevels(2, 3));
        // From level 0 to the cap the sum 1 + 2 + … + 100 is 5050, which puts the cap at level
        // 100.
        Assert.Equal(5050, root.CalculateCostToMax(0));
        // With 6 to spend from level 0, 1 + 2 + 3 = 6 buys three levels and spends exactly the
        // budget.
        Assert.Equal(3, root.CalculateMaxAffordableLevels(0, 6));
        Assert.Equal(6, root.CalculateCostForMaxAffordable(0, 6));
        Assert.Equal(275, DiverUpgradeData.GetDiverUpgradeData(1020).CalculateCostFor10Levels(0));
        Assert.Contains("fusion", DiverUpgradeData.GetDiverUpgradeData(1026).desc.ToLower());
        Assert.Null(DiverUpgradeData.GetDiverUpgradeData(2));
    }

    [Fact]
    public void DiverLevelsAtTheCapCostNothing()
    {
        DiverUpgradeData root = DiverUpgradeData.GetDiverUpgradeData(1);
        // At level 100 there is nothing left to buy, so every price is 0.
        Assert.Equal(0, root.CalculateUpgradeCost(100));
        // Asking for five levels from 98 bills only 98 and 99, at 99 + 100 = 199.
        Assert.Equal(199, root.CalcCostForMultipleLevels(98, 5));
        Assert.Equal(0, root.CalculateCostToMax(100));
        // The cap, not the budget of 1000, limits this to two levels.
        Assert.Equal(2, root.CalculateMaxAffordableLevels(98, 1000));
    }

    [Fact]
    public void ComputeUpgradesComeInGroups()
    {
        ComputeUpgradeData hoarding = new ComputeUpgradeData(1);
        Assert.Equal("Hoarding Hardy Heroes", hoarding.name);
        // Upgrade 1 is priced in a resource; upgrade 4950 below is priced in components, four of
        // component 100, and has no resource cost.
        Assert.Equal((ResourceType.compute, 100000d), (hoarding.resCost.type, hoarding.resCost.amount));
        ComputeUpgradeData fries = new ComputeUpgradeData(4950);
        Assert.Equal((100, 4), (fries.compCost.id, fries.compCost.amount));
        Assert.Null(fries.resCost);
        // The flags select groups: compute alone gives 51 ids, the first two flags together give
        // 60, the components group starts with 4950, and no flags give an empty list.
        Assert.Equal(51, ComputeUpgradeData.GetUpgradeList(compute: true).Count);
        Assert.Equal(60, ComputeUpgradeData.GetUpgradeList(true, true).Count);
        Assert.Equal(4950, ComputeUpgradeData.GetUpgradeList(components: true)[0]);
        Assert.Empty(ComputeUpgradeData.GetUpgradeList());
        // An unknown id still constructs an object; only its name stays null.
        Assert.Null(new ComputeUpgradeData(4).name);
    }

    [Fact]
    public void EveryListedComputeUpgradeIsDefined()
    {
        // Keeps the id lists and the definitions in step: every id in the three groups must build
        // an upgrade with a name.
        Assert.All(ComputeUpgradeData.GetUpgradeList(true, true, true), id => Assert.NotNull(new ComputeUpgradeData(id).name));
    }

    [Fact]
    public void ComponentsHaveEffectsAndCosts()
    {
        ComponentData battery = new ComponentData(100);
        Assert.Equal(ComponentType.power, battery.type);
        Assert.Equal("Potato Battery", battery.name);
        Assert.Equal(10f, battery.GetBaseValue(ComponentType.power));
        // An effect type the component does not have reads as 0 rather than failing.
        Assert.Equal(0f, battery.GetBaseValue(ComponentType.ram));
        Assert.Equal(1.2f, new ComponentData(601).GetBaseValue(ComponentType.power));
        Assert.Null(new ComponentData(1).name);
    }

    [Fact]
    public void ComponentCostsRiseWithEachBuilt()
    {
        Scene scene = Scene.Load();
        ComponentData slug = new ComponentData(101);
        // Slimy Slug costs two resources, 20 and 5 before any copy is made.
        Assert.Equal(new[] { 20d, 5d }, slug.GetTrueCost(scene.GM).Select(r => r.amount));
        scene.GM.player.computing.GetComponent(101).created = 1;
        // The price rises with the copies created: one gives 30 and 8, four give 117 and 29.
        Assert.Equal(new[] { 30d, 8d }, slug.GetTrueCost(scene.GM).Select(r => r.amount));
        scene.GM.player.computing.GetComponent(101).created = 4;
        Assert.Equal(new[] { 117d, 29d }, slug.GetTrueCost(scene.GM).Select(r => r.amount));
        scene.GM.computingMgr.componentCostBonus = 1000;
        // A cost bonus of 1000 brings both amounts down to 1.
        Assert.Equal(new[] { 1d, 1d }, slug.GetTrueCost(scene.GM).Select(r => r.amount));
        // Setting the slug's created count leaves the battery's at 0, so counts are kept per
        // component.
        Assert.Equal(0, scene.GM.player.computing.GetComponent(100).GetCreated());
    }
}
