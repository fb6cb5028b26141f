/*
 * Covers the player's resource stock and the global modifiers it reads. GainResource returns the
 * amount actually added after modifiers and the resource cap. SpendResource and CanAffordResource
 * work on the stored amount, and modifier values stay cached until a call asks for recalculation.
 * Feature alerts and XP leveling are checked here as well.
 */
using Xunit;

public class ResourceTests
{
    [Fact]
    public void ResourcesAreGainedToTheCapSpentAndAfforded()
    {
        Scene scene = Scene.Load();
        Player player = scene.GM.player;
        // The default cap is 1000, so 1500 wood adds 1000 and a further 10 adds 0.
        Assert.Equal(1000.0, scene.Click("player.GainResource", "wood", "1500"));
        Assert.Equal(0.0, scene.Click("player.GainResource", "wood", "10"));
        Assert.Equal(1000, player.GetResource(ResourceType.wood).amount);
        scene.Click("player.SpendResource", "wood", "400");
        Assert.True(player.CanAffordResource(new Resource(ResourceType.wood, 600)));
        Assert.False(player.CanAffordResource(new Resource(ResourceType.wood, 601)));
        // The all-time total counts the 1000 actually gained and is not lowered by spending.
        Assert.Equal(1000, player.GetResource(ResourceType.wood).GetGainedAllTime());
    }

    [Fact]
    public void CapsApplyOnlyWhereTheyShouldAndFollowTheCapModifier()
    {
        Scene scene = Scene.Load();
        Player player = scene.GM.player;
        // These two resources are not capped. With the fifth argument true, 1500 ooze passes the
        // cap; with the fourth argument true, the capped 1000 ore is returned but not stored.
        Assert.Equal(5000, player.GainResource(ResourceType.mullets6, 5000, scene.GM));
        Assert.Equal(5000, player.GainResource(ResourceType.particles, 5000, scene.GM));
        Assert.Equal(1500, player.GainResource(ResourceType.ooze, 1500, scene.GM, false, true, false));
        Assert.Equal(1000, player.GainResource(ResourceType.ore, 1500, scene.GM, true));
        Assert.Equal(0, player.GetResource(ResourceType.ore).amount);

        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.resourceCap).SetSource("storage", 2, ModType.mult);
        // The cap follows the modifier only after UpdateResourceCaps, giving 1000 × 2 = 2000.
        scene.Click("GameManager.UpdateResourceCaps");
        Assert.Equal(2000, scene.GM.resourceCap);
        Assert.Equal(2000, player.GainResource(ResourceType.ore, 2500, scene.GM));
    }

    [Fact]
    public void GlobalModifiersMultiplyAndAddAfterARecalculation()
    {
        Scene scene = Scene.Load();
        GlobalModifier allMullets = scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.allMullets);
        allMullets.SetSource("page", 1.5, ModType.mult);
        allMullets.SetSource("upgrade", 2, ModType.mult);
        // A second source named upgrade replaces the first, so the product is 1.5 × 1.2 = 1.8, and
        // the flat sources add up to 5.
        allMullets.SetSource("upgrade", 1.2, ModType.mult);
        allMullets.SetSource("points", 2, ModType.flat);
        allMullets.SetSource("more points", 3, ModType.flat);
        // Without recalculation the cached value is still 1.
        Assert.Equal(1, scene.GM.GetGlobalModValue(GlobalModTypes.allMullets));
        Assert.Equal(1.8, scene.GM.GetGlobalModValue(GlobalModTypes.allMullets, true), 6);
        Assert.Equal(5, scene.GM.GetGlobalModValue(GlobalModTypes.allMullets, true, ModType.flat));
        // A modifier with no flat sources gives 0.
        Assert.Equal(0, scene.GM.GetGlobalModValue(GlobalModTypes.buildSpeed, true, ModType.flat));

        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.mullets2).SetSource("page", 2, ModType.mult);
        scene.GM.GetGlobalModValue(GlobalModTypes.mullets2, true);
        // 100 mullets2 become 100 × 2 × 1.8 = 360, so both its own modifier and the all-mullets
        // modifier apply; the fifth argument true skips them and adds the plain 100.
        Assert.Equal(360, scene.GM.player.GainResource(ResourceType.mullets2, 100, scene.GM), 6);
        Assert.Equal(100, scene.GM.player.GainResource(ResourceType.mullets2, 100, scene.GM, false, true));
    }

    [Fact]
    public void FeatureAlertsReplaceByIdAndXpLevelsOnlyOpenFeatures()
    {
        Scene scene = Scene.Load();
        GameFeature fortress = scene.GM.player.GetFeature(Feature.fortress);
        fortress.AddAlert(2, "Space is low");
        fortress.AddAlert(2, "Space is critically low");
        // Adding an alert with an existing id replaces its text.
        Assert.Equal("Space is critically low", Assert.Single(fortress.alerts, a => a.id == 2).alertText);
        fortress.ClearAlert(2);
        Assert.DoesNotContain(fortress.alerts, a => a.id == 2);

        Assert.False(fortress.GainXP(99, scene.GM));
        // From level 1, 99 XP is one short of 100. The next 284 complete level 1 with 283 left
        // over, which covers the 282 of level 2 and ends at level 3.
        Assert.True(fortress.GainXP(1 + 283, scene.GM));
        Assert.Equal(3, fortress.level);
        GameFeature tavern = scene.GM.player.GetFeature(Feature.tavern);
        // A locked feature gains no XP and returns false.
        Assert.False(tavern.GainXP(500, scene.GM));
        Assert.Equal(0, tavern.xp);
    }
}
