/*
 * Tests the blacksmith's modes, its item database, the apothecary's modes, the inventory quick
 * action and two feature-upgrade nodes through the Scene harness. The Blacksmith helper builds the
 * common starting point, and Pick switches the mode and then clicks slots. What a slot holds
 * depends on the mode: inventory pieces in most modes, recipes in Craft mode, and catalog items in
 * Database mode. Salvage reads the salvage1 amount, so each cost or refund shows up as a change
 * from the starting 10. Assertions read the popup text, the selection text, Show lines and the
 * player's state.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The blacksmith's modes, its equipment database, the apothecary's modes, the inventory's quick
/// action, and the rare pages of the blacksmith's and the artifactory's grids.
/// </summary>
public class BlacksmithTests
{
    /// <summary>
    /// The blacksmith's tab with the blacksmith open, one forge, some salvage and these pieces.
    /// </summary>
    static Scene Blacksmith(params Equipment[] pieces)
    {
        Scene scene = Scene.Load();
        scene.Click("player.blacksmith.UnlockBlacksmithFeature");
        // One forge is unlocked, so a second craft while it is busy is refused.
        scene.Click("player.blacksmith.UnlockNextForge");
        // The 10 salvage1 is the baseline behind the counts of 8, 9 and 11 that later tests
        // assert.
        scene.Click("player.GainResource", "salvage1", "10");
        foreach (Equipment piece in pieces)
            scene.GM.inventoryMgr.GainItem(piece);
        scene.Click("GameManager.ChangeTabs", "blacksmithGroup");
        return scene;
    }

    /// <summary>
    /// Clicks the mode's button, then the slots in that order.
    /// </summary>
    static void Pick(Scene scene, BlacksmithMode mode, params int[] slots)
    {
        // The mode is changed first because a slot click is routed by the current mode.
        scene.Click("BlacksmithMgr.ChangeMode", mode.ToString());
        foreach (int slot in slots)
            scene.Click("BlacksmithMgr.blacksmithSlots[" + slot + "].UseItem");
    }

    static double Salvage(Scene scene)
    {
        return scene.GM.player.GetResource(ResourceType.salvage1).amount;
    }

    [Fact]
    public void TwoPiecesEnhancedGrowTheirAffinityAndTheirPropertyForTheirSalvage()
    {
        Equipment stick = new Equipment(105, Rarity.common);
        stick.properties.Add(new SpecialProperty(GlobalModTypes.chanceCrit, 0.05));
        Scene scene = Blacksmith(new Equipment(102, Rarity.common), stick);
        Pick(scene, BlacksmithMode.Enhance, 0);
        // A common wand at its default level costs 1 salvage1 to enhance.
        Assert.Equal("Apprentice Wand\nCost: 1 Salvage 1", scene.GM.blacksmithMgr.selectionText.text);
        scene.Click("BlacksmithMgr.EnhanceItem");
        // The wand's elemental property starts at 0.1, as the enhancing-cost test shows, so one
        // enhance lifts it above that.
        Assert.True(scene.GM.player.inv.equipment[0].elementalProperties[0].value > 0.1f);
        // Clicking another slot changes the selection without picking the mode again.
        scene.Click("BlacksmithMgr.blacksmithSlots[1].UseItem");
        scene.Click("BlacksmithMgr.EnhanceItem");
        Assert.True(stick.properties[0].value > 0.05);
        Assert.Equal(1, stick.timesEnhanced);
        Assert.Equal("Pointy Stick was enhanced!", scene.GM.popUpMessageText.text);
        // Two enhances at 1 each bring the salvage to 10 − 2 = 8.
        Assert.Equal(8, Salvage(scene));
    }

    [Fact]
    public void APieceRerolledChangesItsStatValues()
    {
        Equipment sword = new Equipment(100, Rarity.common);
        Scene scene = Blacksmith(sword);
        // Stats are rolled first, so there is a damage value to compare against after the reroll.
        sword.RollStats(scene.GM);
        double swordDamage = sword.equipMods[0].baseAmount;
        Pick(scene, BlacksmithMode.Reroll, 0);
        scene.Click("BlacksmithMgr.RerollItem");
        Assert.NotEqual(swordDamage, sword.equipMods[0].baseAmount);
        // A reroll costs 1 salvage.
        Assert.Equal(9, Salvage(scene));
    }

    [Fact]
    public void TwoPiecesFusedGoOnAnIdleForgeAndFinishIntoTheInventory()
    {
        Scene scene = Blacksmith(new Equipment(100, Rarity.common), new Equipment(101, Rarity.rare));
        Pick(scene, BlacksmithMode.Fusion, 0);
        // With only one piece picked, fusion is refused with a message.
        scene.Click("BlacksmithMgr.FuseItems");
        Assert.Equal("Pick two pieces to fuse!", scene.GM.popUpMessageText.text);

        scene.Click("BlacksmithMgr.blacksmithSlots[1].UseItem");
        scene.Click("BlacksmithMgr.FuseItems");
        BlacksmithForge forge = scene.GM.player.blacksmith.forges[0];
        // The forge keeps both pieces in slot order, both leave the inventory, and the fusion
        // takes 60 s.
        Assert.Equal(new[] { 100, 101 }, forge.fusionEquipment.Select(e => e.id));
        Assert.Equal(60, forge.forgeTimeLeft);
        Assert.Empty(scene.GM.player.inv.equipment);
        Assert.Contains("actionLabelText: Fusing...", scene.Show("BlacksmithMgr.forgeSlots[0]"));

        // Ticking 60 s finishes the fusion, putting the first fuse-only item into the inventory,
        // where slot 0 shows it.
        scene.Click("BlacksmithMgr.TickForges", "60");
        Assert.Equal(ItemData.fuseOnlyEquips[0], scene.GM.player.inv.equipment.Single().id);
        Assert.True(scene.GM.blacksmithMgr.blacksmithSlots[0].gameObject.activeSelf);
    }

    [Fact]
    public void ARecipeCraftedGoesOnAnIdleForgeAndNoIdleForgeRefusesTheNext()
    {
        Scene scene = Blacksmith();
        Pick(scene, BlacksmithMode.Craft, 2);
        // Craft mode lists the recipes 100, 102 and 106, and slot 2 is the club.
        Assert.Equal(new[] { 100, 102, 106 }, scene.GM.blacksmithMgr.blacksmithSlots.Where(s => s.gameObject.activeSelf).Select(s => s.data.id));
        InventorySlot club = scene.GM.blacksmithMgr.blacksmithSlots[2];
        Assert.Contains("Blacksmith level 2 Required!", scene.GM.tooltipPopup.tooltips[club.tooltipImage.name]);
        scene.Click("BlacksmithMgr.CraftItem");
        // At blacksmith level 1 the club is refused, with the same text that its tooltip shows.
        Assert.Equal("Blacksmith level 2 Required!", scene.GM.popUpMessageText.text);

        scene.Click("BlacksmithMgr.blacksmithSlots[0].UseItem");
        // 1m 0s corresponds to the forge's 60 s time left.
        Assert.Equal("Wooden Sword (1m 0s)\nCost: 1 Salvage 1", scene.GM.blacksmithMgr.selectionText.text);
        scene.Click("BlacksmithMgr.CraftItem");
        Assert.Equal(100, scene.GM.player.blacksmith.forges[0].itemId);
        Assert.Equal(60, scene.GM.player.blacksmith.forges[0].forgeTimeLeft);
        // The only forge is busy, so the second craft is refused and only one cost is charged,
        // leaving 9.
        scene.Click("BlacksmithMgr.CraftItem");
        Assert.Equal("You have no idle forge!", scene.GM.popUpMessageText.text);
        Assert.Equal(9, Salvage(scene));

        scene.Click("BlacksmithMgr.TickForges", "60");
        Assert.Equal(100, scene.GM.player.inv.equipment.Single().id);
    }

    [Fact]
    public void PiecesFusedAndCraftedRaiseTheBlacksmithToCraftTheSturdyClub()
    {
        Scene scene = Blacksmith(new Equipment(100, Rarity.common), new Equipment(101, Rarity.common));
        // The extra 100 salvage pays for the repeated crafts below.
        scene.Click("player.GainResource", "salvage1", "100");
        GameFeature blacksmith = scene.GM.player.GetFeature(Feature.blacksmith);
        Pick(scene, BlacksmithMode.Fusion, 0, 1);
        scene.Click("BlacksmithMgr.FuseItems");
        scene.Click("BlacksmithMgr.TickForges", "1000");
        Assert.True(blacksmith.xp > 0);
        Pick(scene, BlacksmithMode.Craft, 0);
        // The loop is capped at 50 rounds: each round crafts, finishes and then salvages the
        // newest piece until the blacksmith reaches level 2.
        for (int i = 0; i < 50 && blacksmith.level < 2; i++)
        {
            scene.Click("BlacksmithMgr.CraftItem");
            scene.Click("BlacksmithMgr.TickForges", "60");
            scene.GM.blacksmithMgr.SalvageItem(true, scene.GM.player.inv.equipment.Last());
        }
        // Slot 2 is the club, which can now be crafted.
        scene.Click("BlacksmithMgr.blacksmithSlots[2].UseItem");
        scene.Click("BlacksmithMgr.CraftItem");
        Assert.Equal(106, scene.GM.player.blacksmith.forges[0].itemId);
    }

    [Fact]
    public void SalvageGivesSalvageAndALockedPieceIsRefused()
    {
        Equipment locked = new Equipment(100, Rarity.common) { locked = true };
        Scene scene = Blacksmith(locked, new Equipment(101, Rarity.common));
        // In Salvage mode, clicking the locked piece already shows the refusal, and the salvage
        // that follows removes nothing.
        Pick(scene, BlacksmithMode.Salvage, 0);
        Assert.StartsWith("You can't salvage locked equipment!", scene.GM.popUpMessageText.text);
        scene.Click("BlacksmithMgr.SalvageItem", "false", "null");
        Assert.Equal(2, scene.GM.player.inv.equipment.Count);

        scene.Click("BlacksmithMgr.blacksmithSlots[1].UseItem");
        scene.Click("BlacksmithMgr.SalvageItem", "false", "null");
        Assert.Same(locked, scene.GM.player.inv.equipment.Single());
        // Salvaging one common piece gives 1 salvage (10 + 1 = 11) and removes the piece.
        Assert.Equal(11, Salvage(scene));
        // Only one piece remains, so slot 1 is hidden.
        Assert.False(scene.GM.blacksmithMgr.blacksmithSlots[1].gameObject.activeSelf);
    }

    [Fact]
    public void EnhancingCostsThePiecesSalvageOfItsTierAndIsRefusedWithoutIt()
    {
        Equipment wand = new Equipment(102, Rarity.uncommon) { level = 15 };
        Scene scene = Blacksmith(wand);
        Pick(scene, BlacksmithMode.Enhance, 0);
        // Tier 2 from level 11; the uncommon factor 1.25 times the root of 15, rounded up.
        Resource cost = scene.GM.blacksmithMgr.GetActionCost();
        Assert.Equal(ResourceType.salvage2, cost.type);
        // Trace: 1.25 × √15 ≈ 1.25 × 3.873 ≈ 4.84, which rounds up to 5.
        Assert.Equal(5, cost.amount);
        scene.Click("BlacksmithMgr.EnhanceItem");
        // Only salvage1 is held, so the enhance is refused and the property keeps its 0.1.
        Assert.StartsWith("You can't afford that!", scene.GM.popUpMessageText.text);
        Assert.Equal(0.1f, wand.elementalProperties[0].value);
    }

    [Fact]
    public void TheDatabaseShowsAFoundItemsStatRowsAndQuestionMarksForOneNeverFound()
    {
        Scene scene = Blacksmith(new Equipment(100, Rarity.common));
        Pick(scene, BlacksmithMode.Database, 1);
        // The name line and the stat box lines are joined into one list to be searched.
        var sword = scene.Show("BlacksmithMgr.dbItemNameText").Concat(scene.Show("BlacksmithMgr.dictStatBoxContainer")).ToList();
        Assert.Equal("dbItemNameText: Wooden Sword", sword[0]);
        // One piece found is 10% discovered: the first row is revealed, the second only up to its
        // chance and range.
        Assert.Contains("baseStatText: 3.0 - 6.0", sword);
        Assert.Contains("chanceText: 50%", sword);
        Assert.Contains("baseStatText: 1.0 - 3.0", sword);
        // The first row's low value is revealed, while the second row's is still hidden.
        Assert.Equal(new[] { "0.45", "??" }, scene.GM.blacksmithMgr.dictStatBoxes.Take(2).Select(b => b.equipLowText.text));
        // The item has two stat rows, so the third box is hidden.
        Assert.False(scene.GM.blacksmithMgr.dictStatBoxes[2].gameObject.activeSelf);

        // Database slot 6 holds item 105, which was never found, so its name and ranges are all
        // hidden.
        scene.Click("BlacksmithMgr.blacksmithSlots[6].UseItem");
        Assert.Equal(105, scene.GM.blacksmithMgr.selectedDatabaseItem.id);
        Assert.Contains("dbItemNameText: ??????", scene.Show("BlacksmithMgr.dbItemNameText"));
        Assert.Contains("baseStatText: ??? - ???", scene.Show("BlacksmithMgr.dictStatBoxContainer"));
    }

    [Fact]
    public void EachPieceFoundDiscoversTenPercentOfItsItemUpToAll()
    {
        Scene scene = Scene.Load();
        for (int i = 0; i < 3; i++)
            scene.GM.inventoryMgr.GainItem(new Equipment(100, Rarity.common));
        ItemMetrics metrics = scene.GM.player.inv.GetItemMetrics(100);
        // Three pieces found give 3 × 10 = 30%.
        Assert.Equal(30, metrics.GetMetricValue(MetricType.percentDiscovered));
        for (int i = 0; i < 12; i++)
            scene.GM.inventoryMgr.GainItem(new Equipment(100, Rarity.common));
        // Fifteen pieces would come to 150%, but the value is capped at 100.
        Assert.Equal(100, metrics.GetMetricValue(MetricType.percentDiscovered));
    }

    [Fact]
    public void TheApothecarysModesRouteAClickToBrewingDistillingOrStorage()
    {
        Scene scene = Scene.Load();
        ApothecaryMgr apothecary = scene.GM.apothecaryMgr;
        // Item 10101 sits in the inventory and 10102 in the apothecary's storage, so the modes can
        // be told apart by which item a slot click picks.
        scene.GM.inventoryMgr.GainItem(new Item(10101, 5));
        scene.GM.player.apothecary.storage.Add(new Item(10102, 3));
        scene.Click("GameManager.ChangeTabs", "apothecaryGroup");
        // The consumable database shows the entries 1070 and 1090.
        Assert.Equal(new[] { 1070, 1090 }, apothecary.consumableDatabaseSlots.Where(s => s.gameObject.activeSelf).Select(s => s.data.id));

        scene.Click("ApothecaryMgr.ChangeMode", "brew");
        scene.Click("ApothecaryMgr.apothecarySlots[0].UseItem");
        Assert.Equal(10101, apothecary.selectedBrewItem.id);
        scene.Click("ApothecaryMgr.ChangeMode", "distill");
        scene.Click("ApothecaryMgr.apothecarySlots[0].UseItem");
        Assert.Equal(10101, apothecary.selectedDistillItem.id);
        scene.Click("ApothecaryMgr.ChangeMode", "storage");
        // In storage mode slot 0 holds the stored item, shown by the inventory receiving 10102
        // afterwards.
        scene.Click("ApothecaryMgr.apothecarySlots[0].UseItem");
        // A quantity of 99, more than the 3 held, transfers the whole stack and empties the slot.
        scene.Click("ApothecaryMgr.ChangeQuantityButton", "99");
        scene.Click("ApothecaryMgr.TransferItemToOrFromStorage");
        Assert.Equal(3, scene.GM.inventoryMgr.GetItemCountFromInventory(10102, ItemType.material, false, false));
        Assert.False(apothecary.apothecarySlots[0].gameObject.activeSelf);
    }

    [Fact]
    public void TheQuickActionSetToDonateDonatesAConsumableAndSetToNothingDoesNothing()
    {
        Scene scene = Scene.Load();
        scene.GM.inventoryMgr.GainItem(new Item(1090, 2));
        scene.Click("InventoryUI.ChangeQuickAction", "0");
        // Quick action 0 leaves the stack of 2 unchanged.
        scene.Click("InventoryUI.consumableSlots[0].QuickFunction");
        Assert.Equal(2, scene.GM.player.inv.consumables.Single().quantity);

        scene.Click("InventoryUI.ChangeQuickAction", "2");
        Assert.Equal("Right click: Donate", scene.GM.inventoryUI.quickActionText.text);
        // Donate removes the whole stack of 2 and pays out mullets.
        scene.Click("InventoryUI.consumableSlots[0].QuickFunction");
        Assert.Empty(scene.GM.player.inv.consumables);
        Assert.Equal(10, scene.GM.player.GetResource(ResourceType.mullets).amount);
    }

    [Fact]
    public void BuyingTheBlacksmithsNode2000HoldsPage5AndRaisesItsBonuses()
    {
        Scene scene = Blacksmith();
        scene.Click("BlacksmithMgr.ToggleFeatureOverlay");
        // Without blacksmith XP the confirmation buys nothing, and the node stays at level 0.
        scene.Click("BlacksmithMgr.featureUpgradeNodes[0].UpgradeConfirmation");
        Assert.Equal(0, scene.GM.player.blacksmith.GetFeatureUpgrade(2000).level);
        // The overlay is closed before gaining XP and opened again, so it shows the new state.
        scene.Click("BlacksmithMgr.ToggleFeatureOverlay");

        scene.Click("player.GetFeature(blacksmith).GainXP", "100");
        scene.Click("BlacksmithMgr.ToggleFeatureOverlay");
        scene.Click("BlacksmithMgr.featureUpgradeNodes[0].UpgradeConfirmation");
        // After the node is bought, crafting speed and equipment power both read 1.69, and the
        // overlay shows the same values.
        Assert.Equal(1.69, scene.GM.blacksmithMgr.craftSpeedBonus, 6);
        Assert.Equal(1.69, scene.GM.blacksmithMgr.equipPowerBonus, 6);
        Assert.Contains("overlayBonusText: Crafting Speed: 1.69x\nFusion Speed: 1.69x\nEquipment Power: 1.69x", scene.Show("BlacksmithMgr.featureOverlayPanel"));
        scene.Click("GameManager.ChangeTabs", "overviewGroup");
        // Buying the node adds one fragment to the overview's count.
        Assert.Equal("1 / 42", scene.GM.overviewMgr.ATfragmentText.text);
    }

    [Fact]
    public void BuyingTheArtifactorysNode2000HoldsPage31AndRaisesItsBonuses()
    {
        Scene scene = Scene.Load();
        scene.Click("player.artifactory.UnlockArtifactory");
        scene.Click("player.GetFeature(artifacts).GainXP", "100");
        scene.Click("ArtifactMgr.ToggleFeatureOverlay");
        Assert.Equal(1, scene.GM.artifactMgr.chargeSpeedBonus);
        scene.Click("ArtifactMgr.featureUpgradeNodes[0].UpgradeConfirmation");
        // The node doubles the charge speed from 1 to 2 and sets artifact power to 1.069.
        Assert.Equal(2, scene.GM.artifactMgr.chargeSpeedBonus, 6);
        Assert.Equal(1.069, scene.GM.artifactMgr.artifactPowerBonus, 6);
        scene.Click("GameManager.ChangeTabs", "overviewGroup");
        Assert.Equal("1 / 42", scene.GM.overviewMgr.ATfragmentText.text);
    }
}
