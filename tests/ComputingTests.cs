/*
 * Tests the computing feature through clicks on ComputingMgr: fabricating components from chips,
 * placing them in a mainframe, running it for compute, and buying compute upgrades. Mainframe
 * builds a working setup, and the facts then add or remove parts and read the mainframe and
 * upgrade texts, resource amounts and global modifier values. Several checks are worked figures
 * for heat, compute rate, storage cap, upgrade prices and log-based bonuses.
 */
using Xunit;

public class ComputingTests
{
    /// <summary>
    /// Computing open at that level, with a mainframe that makes compute: a potato battery powers
    /// a sextant, an SRAM, a bucket and three fans that keep the heat at -1.
    /// </summary>
    static Scene Mainframe(int level = 1)
    {
        Scene scene = FoundryTests.Computing(level);
        scene.Click("player.GainResource", "chip1", "100");
        // Each id is fabricated and then placed; 200 three times gives the three fans.
        foreach (int id in new[] { 100, 300, 400, 500, 200, 200, 200 })
        {
            scene.Click("ComputingMgr.FabricateComponent", id.ToString());
            scene.Click("ComputingMgr.PlaceComponent", id.ToString());
        }
        return scene;
    }

    static double Amount(Scene scene, ResourceType type)
    {
        return scene.GM.player.GetResource(type).amount;
    }

    [Fact]
    public void PartsAreFabricatedFromChipsTheSecondCopyDearer()
    {
        Scene scene = FoundryTests.Computing();
        scene.Click("player.GainResource", "chip1", "20");
        scene.Click("ComputingMgr.FabricateComponent", "100");
        scene.Click("ComputingMgr.FabricateComponent", "300");
        scene.Click("ComputingMgr.FabricateComponent", "300");
        // The battery and two sextants use all 20 chips; the third copy would cost 15.
        Assert.Equal(0, Amount(scene, ResourceType.chip1));
        Assert.Contains("Sextant (300): held 2, placed 0, next 15 Chips 1", scene.Get<ComputingMgr>().componentsText.text);

        scene.Click("ComputingMgr.FabricateComponent", "100");
        Assert.Equal(new[] { "popUpMessageText: Not enough chips to fabricate Potato Battery" }, scene.Show("GameManager.popUpMessageText"));
        // The refused fabrication leaves the battery count at 1.
        Assert.Equal(1, scene.GM.player.computing.GetComponent(100).amount);
        scene.Click("ComputingMgr.FabricateComponent", "101");
        // With no chips left the slug is not made either.
        Assert.Equal(0, scene.GM.player.computing.GetComponent(101).created);
    }

    [Fact]
    public void MainframeMakesComputeUpToItsStorageWhilePowered()
    {
        Scene scene = Mainframe();
        ComputingMgr computing = scene.Get<ComputingMgr>();
        scene.Click("ComputingMgr.RemoveComponent", "100");
        // MakeCompute takes seconds of running; without the battery there is no power, so nothing
        // is made.
        scene.Click("ComputingMgr.MakeCompute", "100");
        Assert.Equal(0, Amount(scene, ResourceType.compute));
        Assert.Contains("Not enough power", computing.mainframeText.text);

        scene.Click("ComputingMgr.PlaceComponent", "100");
        // Three ticks of 10.2 s at 0.5 a second.
        scene.GM.gameSpeed = 10;
        scene.Run(3.1);
        Assert.Equal(15.3, Amount(scene, ResourceType.compute), 3);
        // 30,000 s at 0.5 a second is 15,000 more, 15,015.3 in all; storage caps it at 10,000 and
        // 5,015.3 is discarded.
        scene.Click("ComputingMgr.MakeCompute", "30000");
        Assert.Equal(10000, Amount(scene, ResourceType.compute));
        Assert.Equal(5015.3, scene.GM.player.computing.computeDiscarded, 3);
        Assert.StartsWith("Power: 10 made, 9 used\nHeat: -1 / 0\nCompute: 0.5/s, RAM 2/s\nStored: 10K / 10K\nDiscarded: 5.02K", computing.mainframeText.text);
    }

    [Fact]
    public void MainframeStopsWhenOverheatedOrWithoutRam()
    {
        Scene scene = Mainframe();
        // One fan fewer lifts the heat from -1 to 1, over the threshold of 0.
        scene.Click("ComputingMgr.RemoveComponent", "200");
        scene.Click("ComputingMgr.MakeCompute", "100");
        Assert.Equal(0, Amount(scene, ResourceType.compute));
        Assert.Contains("Heat: 1 / 0", scene.Get<ComputingMgr>().mainframeText.text);
        Assert.Contains("Overheated", scene.Get<ComputingMgr>().mainframeText.text);

        scene.Click("ComputingMgr.PlaceComponent", "200");
        // Without the SRAM no compute is made and none is counted as discarded.
        scene.Click("ComputingMgr.RemoveComponent", "400");
        scene.Click("ComputingMgr.MakeCompute", "100");
        Assert.Equal(0, Amount(scene, ResourceType.compute));
        Assert.Equal(0, scene.GM.player.computing.computeDiscarded);
    }

    [Fact]
    public void UpgradesPaidInComputeAndChipsFeedWhatTheyName()
    {
        Scene scene = FoundryTests.Computing(12);
        scene.Click("player.GainResource", "compute", "100000");
        scene.Click("player.GainResource", "chip1", "10");
        scene.Click("ComputingMgr.BuyUpgrade", "1");
        // Upgrade 1 raises the hero cap to 3 and costs all 100,000 compute.
        Assert.Equal(3, scene.Get<HeroMgr>().maxHeroes);
        Assert.Equal(0, Amount(scene, ResourceType.compute));
        scene.Click("ComputingMgr.BuyUpgrade", "10000");
        // Upgrade 10000 costs the 10 chips and gives 1.01 heat cooling; level 2 would cost 20.
        Assert.Equal(0, Amount(scene, ResourceType.chip1));
        Assert.Equal(1.01, scene.GM.GetGlobalModValue(GlobalModTypes.compGlobalHeatCool), 6);

        scene.Click("player.GainResource", "compute", "100000");
        scene.Click("ComputingMgr.BuyUpgrade", "1");
        Assert.Equal(new[] { "popUpMessageText: Hoarding Hardy Heroes is already at its max level" }, scene.Show("GameManager.popUpMessageText"));
        // The refused purchase spends nothing.
        Assert.Equal(100000, Amount(scene, ResourceType.compute));
        string upgrades = scene.Get<ComputingMgr>().upgradesText.text;
        Assert.Contains("Hoarding Hardy Heroes (1): level 1/1, +1, maxed", upgrades);
        Assert.Contains("Chips 'n Dales (10000): level 1/25, 1.01x, next 20 Chips 1", upgrades);
    }

    [Fact]
    public void UpgradeCostsRiseAndAreRefusedWhenShortOrLocked()
    {
        Scene scene = Mainframe(10);
        ComputingMgr computing = scene.Get<ComputingMgr>();
        scene.Click("player.GainResource", "compute", "2500");
        scene.Click("ComputingMgr.BuyUpgrade", "100");
        scene.Click("ComputingMgr.BuyUpgrade", "100");
        // 2,500 compute buys two levels, 1,000 then 1,500, each 1.5 times the last, so level 3
        // would cost 2,250.
        Assert.Equal(0, Amount(scene, ResourceType.compute));
        scene.Click("ComputingMgr.BuyUpgrade", "100");
        Assert.Equal(new[] { "popUpMessageText: Not enough Compute for Foundering Foundries" }, scene.Show("GameManager.popUpMessageText"));
        // Foundry speed rises 1% a level: 1.02 at level 2.
        Assert.Equal(1.02, scene.GM.GetGlobalModValue(GlobalModTypes.compFoundrySpeed), 6);
        Assert.Contains("Foundering Foundries (100): level 2/25, 1.02x, next 2,250 Compute", computing.upgradesText.text);

        // Paid in the parts held, not in those placed: four fans.
        scene.Click("ComputingMgr.RemoveComponent", "200");
        scene.Click("ComputingMgr.RemoveComponent", "200");
        // Two fans taken out of the mainframe are held but still short of the price.
        scene.Click("ComputingMgr.BuyUpgrade", "5000");
        Assert.Equal(new[] { "popUpMessageText: Not enough Oscillating Fan for I'm a Fan" }, scene.Show("GameManager.popUpMessageText"));
        scene.Click("ComputingMgr.RemoveComponent", "200");
        scene.Click("ComputingMgr.FabricateComponent", "200");
        // A third fan removed and a fourth fabricated make four held, and the purchase takes them
        // all.
        scene.Click("ComputingMgr.BuyUpgrade", "5000");
        Assert.Equal(0, scene.GM.player.computing.GetComponent(200).amount);
        Assert.Equal(0.5, scene.GM.GetGlobalModValue(GlobalModTypes.compHeatThreshold, false, ModType.flat));
        Assert.Contains("I'm a Fan (5000): level 1/10, +0.5, next 8 Oscillating Fan", computing.upgradesText.text);

        // Upgrade 10000, available at level 12, is refused at level 10 and left out of the text.
        scene.Click("ComputingMgr.BuyUpgrade", "10000");
        Assert.Equal(new[] { "popUpMessageText: That upgrade is not unlocked yet" }, scene.Show("GameManager.popUpMessageText"));
        Assert.DoesNotContain("(10000)", computing.upgradesText.text);
    }

    [Fact]
    public void CostBonusAndLogBonusFeedTheirModifiers()
    {
        Scene scene = FoundryTests.Computing(10);
        scene.Click("player.GainResource", "compute", "3000");
        scene.Click("ComputingMgr.BuyUpgrade", "110");
        // One level of upgrade 110 gives a 1.02 component cost bonus.
        Assert.Equal(1.02, scene.Get<ComputingMgr>().componentCostBonus, 6);

        // 1,000 compute left: log10(1000) × 1% × level 1.
        scene.Click("ComputingMgr.BuyUpgrade", "980");
        Assert.Equal(1000, Amount(scene, ResourceType.compute));
        Assert.Equal(1.03, scene.GM.GetGlobalModValue(GlobalModTypes.compGlobalCompute), 6);
    }

    [Fact]
    public void MonolithicMainframingStrengthensAPartWithThreeCopiesOrMore()
    {
        Scene scene = Mainframe();
        ComputingMgr computing = scene.Get<ComputingMgr>();
        scene.GM.player.computing.GetUpgrade(150).level = 2;
        // Setting the level directly skips the purchase, so the mainframe is recalculated before
        // heat is read.
        computing.CalculateMainframe();
        // The three fans (2 cooling each) cool 1% more (one copy above 2); the heat made stays 5.
        Assert.Equal(5 - 6 * 1.01, computing.heat, 5);
        scene.Click("player.GainResource", "chip1", "100");
        scene.Click("ComputingMgr.FabricateComponent", "200");
        scene.Click("ComputingMgr.PlaceComponent", "200");
        // Two copies above 2, the bonus down by 20% for the copy above 3.
        Assert.Equal(5 - 8 * (1 + 0.01 * 2 * 0.8), computing.heat, 5);
    }

    [Fact]
    public void ComputeMadeRaisesComputingsLevelAndWasteSomeWantSomeRaisesItsXp()
    {
        Scene scene = Mainframe();
        GameFeature computing = scene.GM.player.GetFeature(Feature.computing);
        // The slug is not listed at computing level 1.
        Assert.DoesNotContain("Slimy Slug", scene.Get<ComputingMgr>().componentsText.text);
        // 200 s at 0.5 a second: 100 XP, level 2.
        scene.Click("ComputingMgr.MakeCompute", "200");
        Assert.Equal(2, computing.level);
        Assert.Contains("Slimy Slug (101)", scene.Get<ComputingMgr>().componentsText.text);

        // 1,000 discarded: log10(1000) x 1% x level 2 more for the same 100 compute.
        scene.GM.player.computing.computeDiscarded = 1000;
        scene.GM.player.computing.GetUpgrade(970).level = 2;
        // XP is reset so only the second run is measured.
        computing.xp = 0;
        scene.Click("ComputingMgr.MakeCompute", "200");
        // 100 compute times 1.06 gives 106 XP.
        Assert.Equal(106, computing.xp, 6);
    }
}
