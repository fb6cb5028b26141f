/*
 * Drives the apothecary's distillers through the scene's click and run calls, and checks both the
 * Distiller model and what each DistillerSlot shows. Every test builds its scene with Apothecary,
 * which leaves one unlocked distiller, a stack of one material in the inventory and that material
 * selected. LoadSelectedItemIntoDistiller then loads the selected item, given only a distiller
 * index, a concentrate flag and a quantity. Time passes through Run, scaled by gameSpeed, and
 * collecting empties the distiller so it can take the next load.
 */
using Xunit;

public class DistillerTests
{
    /// <summary>
    /// A scene with one distiller, qty of a material in the inventory, picked to distill, and the
    /// apothecary's tab shown.
    /// </summary>
    static Scene Apothecary(int material, int qty)
    {
        Scene scene = Scene.Load();
        scene.Click("player.GetFeature(apothecary).Unlock");
        scene.Click("player.apothecary.UnlockNextDistiller");
        scene.GM.inventoryMgr.GainItem(new Item(material, qty));
        // The load calls name no item, so the selection set here decides what goes into the
        // distiller.
        scene.GM.apothecaryMgr.selectedDistillItem = new ItemData(material);
        scene.Click("GameManager.ChangeTabs", "apothecaryGroup");
        return scene;
    }

    [Fact]
    public void LoadedDistillerShowsSourceTargetAndDirection()
    {
        Scene scene = Apothecary(10102, 12);
        // The arguments are distiller 0, false to dilute rather than concentrate, and 10 items;
        // the 10 leave the inventory at load time, so 12 drop to 2.
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "false", "10");
        Assert.Equal(2, scene.GM.inventoryMgr.GetItemCountFromInventory(10102, ItemType.material, false, false));
        DistillerSlot slot = scene.GM.apothecaryMgr.distillerSlots[0];
        var shown = scene.Show("ApothecaryMgr.distillerSlots[0]");
        Assert.Contains("distillingFunctionLabel: Diluting", shown);
        Assert.Contains(slot.distillingSourceSlot.tooltipImage.name + " tooltip: " + new ItemData(10102).GenerateUsableTooltip(scene.GM), shown);
        // Diluting 10102 targets 10101, and both slots carry that item's usable tooltip.
        Assert.Contains(slot.distillingTargetSlot.tooltipImage.name + " tooltip: " + new ItemData(10101).GenerateUsableTooltip(scene.GM), shown);
        Assert.Equal("10", slot.distillingSourceSlot.quantityText.text);
        // Before any time runs, the source shows the whole loaded count and the target shows 0.
        Assert.Equal("0", slot.distillingTargetSlot.quantityText.text);
        Assert.True(slot.distilling);
        Assert.False(slot.concentrating);
    }

    [Fact]
    public void RunConcentratesTheSourceIntoTheTargetUntilComplete()
    {
        Scene scene = Apothecary(10101, 10);
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "true", "10");
        DistillerSlot slot = scene.GM.apothecaryMgr.distillerSlots[0];
        Assert.Contains("distillingFunctionLabel: Concentrating", scene.Show("ApothecaryMgr.distillerSlots[0]"));
        // Ten seconds an item: after 4 ticks of 10.2 s, 4 are done (the fifth under way) and 2 made.
        scene.GM.gameSpeed = 10;
        scene.Run(4.1);
        Assert.Equal("6", slot.distillingSourceSlot.quantityText.text);
        Assert.Equal("2", slot.distillingTargetSlot.quantityText.text);
        // 59s is the rest of the fifth item (10 - 0.8 = 9.2 s) plus five more items at 10 s each,
        // so 59.2 s, shown in whole seconds.
        Assert.Contains("durationLeftText: 59s", scene.Show("ApothecaryMgr.distillerSlots[0]"));

        // Seven more seconds at speed 10 are 70 s, which is past the 59 s left.
        scene.Run(7);
        Distiller distiller = scene.GM.player.apothecary.distillers[0];
        Assert.Equal(0, distiller.sourceItemQty);
        // Concentrating halves the count: 10 source items made 5.
        Assert.Equal(5, distiller.targetItemQty, 6);
        Assert.Equal("Distilling Complete!", scene.GM.popUpBoxTitle.text);
        Assert.Contains("durationLeftText: Complete!", scene.Show("ApothecaryMgr.distillerSlots[0]"));
        Assert.True(slot.collectButtonPanel.gameObject.activeSelf);
        Assert.False(slot.distilling);
        // The distill quest counts the 5 items made.
        Assert.Equal(5, scene.GM.player.quester.questProgress.Find(q => q.type == QuestType.distill).amount, 6);
    }

    [Fact]
    public void CollectingSendsTheOutputOnAndEmptiesTheDistiller()
    {
        Scene scene = Apothecary(10102, 3);
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "false", "3");
        scene.GM.gameSpeed = 10;
        // 3 items at 5 s each need 15 s, and 3.1 s at speed 10 gives 31 s, so the run ends before
        // the collect.
        scene.Run(3.1);
        scene.Click("ApothecaryMgr.distillerSlots[0].CollectItemFromDistiller", "storage");
        // Diluting doubles the count: 3 items of 10102 gave 6 of 10101, and the apothecary's xp of
        // 6 matches the 6 items sent.
        Assert.Equal(6, scene.GM.player.apothecary.GetStoredQty(10101));
        Assert.Equal("6 Barfy Goo sent to storage.", scene.GM.popUpMessageText.text);
        Assert.Equal(6, scene.GM.player.GetFeature(Feature.apothecary).xp, 6);
        // An empty Show result means the slot draws nothing once it is emptied.
        Assert.Empty(scene.Show("ApothecaryMgr.distillerSlots[0]"));

        // The distiller is empty again, so a second load is accepted; gameSpeed is still 10, so
        // 1.1 s is 11 s, past the 5 s that one item takes.
        scene.GM.inventoryMgr.GainItem(new Item(10102, 1));
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "false", "1");
        scene.Run(1.1);
        scene.Click("ApothecaryMgr.distillerSlots[0].CollectItemFromDistiller", "inventory");
        Assert.Equal(2, scene.GM.inventoryMgr.GetItemCountFromInventory(10101, ItemType.material, false, false));
        // Collecting to the inventory instead of storage adds the 2 items there and puts 10101 in
        // the first apothecary slot; the distiller's target id is cleared to 0.
        Assert.Equal(10101, scene.GM.apothecaryMgr.apothecarySlots[0].item.id);
        Assert.Equal(0, scene.GM.player.apothecary.distillers[0].targetItemID);
    }

    [Fact]
    public void LoadingNeedsAnEmptyDistillerTheItemsAndATierToReach()
    {
        Scene scene = Apothecary(10109, 5);
        // 10109 is refused for concentrating, and the popup names the reason.
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "true", "5");
        Assert.Equal("Awesome Dust can't be concentrated any further!", scene.GM.popUpMessageText.text);
        // Only 5 are held, so a load of 6 is refused before anything moves.
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "false", "6");
        Assert.Equal("You don't have 6 Awesome Dust!", scene.GM.popUpMessageText.text);
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "false", "2");
        // The second load finds the distiller busy with the first 2 and is refused, so the source
        // stays at 2 and the inventory keeps 5 - 2 = 3.
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "false", "2");
        Assert.Equal("That distiller isn't ready to be loaded!", scene.GM.popUpMessageText.text);
        Assert.Equal(2, scene.GM.player.apothecary.distillers[0].sourceItemQty);
        Assert.Equal(3, scene.GM.inventoryMgr.GetItemCountFromInventory(10109, ItemType.material, false, false));
    }

    [Fact]
    public void FeedingTheDistillTrollSpeedsDistilling()
    {
        Scene scene = Apothecary(10102, 10);
        // The troll upgrade is reached with plant 14 unlocked and trolls open, and 100 of the
        // garden14 resource is given so the purchase can go through.
        scene.GM.player.garden.highestUnlockedPlant = 14;
        scene.GM.player.garden.UnlockTrolls();
        scene.Click("player.GainResource", "garden14", "100");
        scene.Click("GardenMgr.ShowUpgradePanel");
        // The slot index is where upgrade 132 sits in the id list, so the click buys that upgrade
        // wherever it is placed.
        scene.Click("GardenMgr.upgradeSlots[" + GardenUpgradeData.GetUpgradeIdList().IndexOf(132) + "].PurchaseUpgrade");
        // Buying it sets the distill speed bonus to 1.02, which the load and the run below then
        // use.
        Assert.Equal(1.02, scene.GM.apothecaryMgr.apothecaryDistillSpeedBonus, 6);
        scene.Click("ApothecaryMgr.LoadSelectedItemIntoDistiller", "0", "false", "10");
        scene.Run(2);
        // 10 items at 5 s each, 1.02 times faster: 49.02 s, less the first tick (1.02 s).
        Assert.Contains("durationLeftText: 47s", scene.Show("ApothecaryMgr.distillerSlots[0]"));
    }
}
