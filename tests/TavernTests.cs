/*
 * Hires heroes at a tavern that is built through the fortress screen. BuildTavern opens the
 * fortress tab, starts construction on building slot 13 and runs the scene before returning it.
 * The tests check the hire list text, the assigned ids, the mullets spent, refusal at the barracks
 * limit or with too few mullets, and the bonuses that divide the hire cost.
 */
using System.Linq;
using Xunit;

/// <summary>
/// Hiring heroes at the tavern, through the scene as a player would.
/// </summary>
public class TavernTests
{
    static Scene BuildTavern()
    {
        Scene scene = Scene.Load();
        scene.Click("GameManager.ChangeTabs", "fortressGroup");
        scene.Click("FortressMgr.GetBuildingSlot(13).ManageBuilding");
        scene.Click("FortressMgr.ConstructButtonPressed");
        // Runs 31 steps so the construction started above can complete before the tavern is used.
        scene.Run(31);
        return scene;
    }

    [Fact]
    public void HiringTwoHeroesGivesThemIdsAndSpendsTheCostUpToTheMaximum()
    {
        Scene scene = BuildTavern();
        // Building 55 at level 1, followed by CalculateMaxHeroes, raises the hero limit to 3,
        // shown as "heroes 1/3".
        scene.GM.player.fortress.GetBuilding(55).level = 1;
        scene.Click("HeroMgr.CalculateMaxHeroes");
        scene.Click("FortressMgr.GetBuildingSlot(13).ManageBuilding");
        scene.Click("FortressMgr.GoToFeatureButtonPressed");
        Assert.Equal(scene.GM.tavernGroup, scene.GM.currentTab);
        Hero[] waiting = scene.Get<TavernMgr>().heroesToHire.ToArray();
        var shown = scene.Show("TavernMgr");
        Assert.Contains("heroesToHireText: " + string.Join("\n", waiting.Select(h => h.name + " the " + h.currentClassData.className)), shown);
        Assert.Contains("hireCostText: Hire cost: 100 mullets (heroes 1/3)", shown);

        // The test expects the two hires to spend all 400 granted mullets.
        scene.Click("player.GainResource", "mullets", "400");
        // Hiring index 0 twice takes the first two waiting heroes in order. They get ids 2 and 3
        // after the starting hero's 1.
        scene.Click("TavernMgr.HireHero", "0");
        scene.Click("TavernMgr.HireHero", "0");
        Assert.Equal(new[] { 1, 2, 3 }, scene.GM.player.heroes.Select(h => h.id));
        Assert.Equal(new[] { waiting[0], waiting[1] }, scene.GM.player.heroes.Skip(1));
        Assert.Equal(new[] { waiting[2] }, scene.Get<TavernMgr>().heroesToHire);
        Assert.Equal(0, scene.GM.player.GetResource(ResourceType.mullets).amount);
        Assert.Equal(waiting[1].name + " the " + waiting[1].currentClassData.className + " joined your heroes!", scene.GM.popUpMessageText.text);
        Assert.Contains("nameText: " + waiting[1].name, scene.Show("HeroMgr.heroSlotsBox"));

        // At 3 heroes the third hire is refused and none of the 900 mullets are spent.
        scene.Click("player.GainResource", "mullets", "900");
        scene.Click("TavernMgr.HireHero", "0");
        Assert.Equal("You already have 3 heroes, the most your barracks can hold!", scene.GM.popUpMessageText.text);
        Assert.Equal(3, scene.GM.player.heroes.Count);
        Assert.Equal(900, scene.GM.player.GetResource(ResourceType.mullets).amount);
    }

    [Fact]
    public void HireCostIsDividedByTheBonusesAndRefusedWithoutTheMullets()
    {
        Scene scene = BuildTavern();
        TavernMgr tavern = scene.Get<TavernMgr>();
        // A 1.25 multiplier divides the base cost of 100 down to 80. A tavern upgrade effect of 2
        // then halves that to 40.
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.heroHireCost).SetSource("test", 1.25, ModType.mult);
        scene.GM.GetGlobalModValue(GlobalModTypes.heroHireCost, true);
        Assert.Equal(80, tavern.GetHireCost(), 6);
        scene.GM.player.fortress.GetBuilding(13).GetBuildingUpgrade(0).effectAmount = 2;
        Assert.Equal(40, tavern.GetHireCost(), 6);

        // With 39 mullets, one short of 40, the hire is refused and the heroes, the waiting list
        // and the mullets stay unchanged.
        scene.Click("player.GainResource", "mullets", "39");
        string name = tavern.heroesToHire[0].name;
        scene.Click("TavernMgr.HireHero", "0");
        Assert.Equal("You need 40 mullets to hire " + name + "!", scene.GM.popUpMessageText.text);
        Assert.Single(scene.GM.player.heroes);
        Assert.Equal(3, tavern.heroesToHire.Count);
        Assert.Equal(39, scene.GM.player.GetResource(ResourceType.mullets).amount);
    }
}
