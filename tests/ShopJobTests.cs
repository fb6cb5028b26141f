using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The inventory slot's, the armory's and the bazaar's jobs, through the scene as a player plays
/// them.
/// </summary>
public class ShopJobTests
{
    /// <summary>
    /// Passing true also finds inactive slots. Index 0 is the first slot in hierarchy order, and a
    /// later empty slot can still be reached.
    /// </summary>
    static InventorySlot[] Slots(Transform box)
    {
        return box.GetComponentsInChildren<InventorySlot>(true);
    }

    /// <summary>
    /// Unlocks each given feature before the marketplace tab opens. It then runs the scene for 1.2
    /// so tests begin with the tab already open and its first stock in place.
    /// </summary>
    static Scene Marketplace(params Feature[] features)
    {
        Scene scene = Scene.Load();
        foreach (Feature feature in features)
            scene.GM.player.GetFeature(feature).Unlock(scene.GM);
        scene.Click("GameManager.ChangeTabs", "marketplaceGroup");
        scene.Run(1.2);
        return scene;
    }

    [Fact]
    public void InventorySlotShowsAnOwnedItem()
    {
        Scene scene = Scene.Load();
        Equipment sword = new Equipment(100, Rarity.epic) { level = 7, element = RuneElement.Fire, locked = true };
        scene.GM.player.inv.equipment.Add(sword);
        scene.GM.player.inv.materials.Add(new Item(10103, 12));
        scene.GM.inventoryUI.SetupOnStartup();
        InventorySlot slot = Slots(scene.GM.inventoryUI.equipmentSlotBox)[0];
        Assert.Same(sword, slot.item);
        Assert.Equal(slot.epicGlow, slot.glowImage.sprite);
        Assert.Equal(MyColors.epic, slot.frame.color);
        Assert.Equal("Lv7", slot.levelText.text);
        Assert.Equal("Icons/Elements/Fire", slot.elementImage.sprite.name);
        Assert.True(slot.lockImage.gameObject.activeSelf);
        // Only the first of the four property marks is active for this piece.
        Assert.Equal(new[] { true, false, false, false }, slot.specialPropertySlot.Select(s => s.gameObject.activeSelf));
        Assert.Contains("Weapon - Level 7", scene.GM.tooltipPopup.tooltips[slot.tooltipImage.name]);
        InventorySlot mat = Slots(scene.GM.inventoryUI.materialSlotBox)[0];
        Assert.Equal("12", mat.quantityText.text);
        // A material slot shows its remove button.
        Assert.True(mat.removeButton.gameObject.activeSelf);
        // The second material slot has no item, so its tooltip stays hidden.
        Assert.False(Slots(scene.GM.inventoryUI.materialSlotBox)[1].tooltipImage.gameObject.activeSelf);
    }

    [Fact]
    public void UseItemActsByTheSlotsPlace()
    {
        Scene scene = Marketplace(Feature.armory);
        Player player = scene.GM.player;
        player.inv.consumables.Add(new Item(1090, 2));
        scene.GM.inventoryUI.SetupOnStartup();
        // Using a consumable from the inventory sends it to the adventure bag, and here both of
        // the 2 fit.
        Slots(scene.GM.inventoryUI.consumableSlotBox)[0].UseItem();
        Assert.Equal(2, player.inv.advBag.Single().quantity);
        // Using it from the bag brings it back and leaves the bag empty.
        Slots(scene.GM.inventoryUI.bagSlotBox)[0].UseItem();
        Assert.Empty(player.inv.advBag);

        // Being locked does not stop a piece from going into armory storage or coming back out.
        Equipment piece = new Equipment(1, Rarity.common) { locked = true };
        player.inv.equipment.Add(piece);
        scene.Click("ArmoryMgr.EnterStorageMode");
        scene.Click("ArmoryMgr.equipmentDisplayBoxes[0].UseItem");
        Assert.Same(piece, player.armorer.storedEquipment.Single());
        scene.Click("ArmoryMgr.storageDisplayBoxes[0].UseItem");
        Assert.Same(piece, player.inv.equipment.Single());

        // The same slot is given the blacksmith location, so using it follows the salvage mode
        // instead of equipping.
        InventorySlot smith = Slots(scene.GM.inventoryUI.equipmentSlotBox)[0];
        smith.slotLocation = Feature.blacksmith;
        scene.GM.blacksmithMgr.blacksmithMode = BlacksmithMode.Salvage;
        scene.GM.inventoryUI.SetupOnStartup();
        smith.UseItem();
        Assert.StartsWith("You can't salvage locked equipment!  ", scene.GM.popUpMessageText.text);
        piece.locked = false;
        // With quick salvage on, one use salvages straight away and gives 1 tier-1 salvage.
        player.blacksmith.quickSalvage = true;
        smith.UseItem();
        Assert.Empty(player.inv.equipment);
        Assert.Equal(1, player.GetResource(ResourceType.salvage1).amount);

        player.inv.consumables[0].quantity = 4;
        scene.GM.inventoryUI.SetupOnStartup();
        InventorySlot apothecary = Slots(scene.GM.inventoryUI.consumableSlotBox)[0];
        // From the adventure location, a use only selects the stack for the apothecary. The quick
        // function then stores all 4 of it.
        apothecary.slotLocation = Feature.adventure;
        apothecary.UseItem();
        Assert.Same(player.inv.consumables[0], scene.GM.apothecaryMgr.selectedTransferItem);
        apothecary.QuickFunction();
        Assert.Equal(4, player.apothecary.GetStoredQty(1090));
    }

    [Fact]
    public void QuickFunctionOnASellBoxSellsAtOnce()
    {
        Scene scene = Marketplace(Feature.armory);
        scene.GM.player.inv.equipment.Add(new Equipment(1, Rarity.common));
        scene.Click("ArmoryMgr.EnterSellMode");
        // The quick function on a sell box sells without first selecting the piece.
        scene.Click("ArmoryMgr.equipmentSellBoxes[0].QuickFunction");
        Assert.Empty(scene.GM.player.inv.equipment);
        Assert.StartsWith("You sold Rusty Sword for ", scene.GM.popUpMessageText.text);
    }

    [Fact]
    public void QuickFunctionFollowsTheRightClickSettingAndTrashClearsTheFullAlert()
    {
        Scene scene = Scene.Load();
        Player player = scene.GM.player;
        player.inv.consumables.Add(new Item(1090, 3));
        player.inv.materials.Add(new Item(10101, 4));
        scene.GM.inventoryUI.SetupOnStartup();
        InventorySlot potion = Slots(scene.GM.inventoryUI.consumableSlotBox)[0];
        // With the default right-click setting, the quick function leaves the consumable where it
        // is.
        potion.QuickFunction();
        Assert.Single(player.inv.consumables);
        // Setting 3 makes the quick function put the whole stack of 3 into apothecary storage.
        player.inv.rightClickItemAction = 3;
        potion.QuickFunction();
        Assert.Empty(player.inv.consumables);
        Assert.Equal(3, player.apothecary.GetStoredQty(1090));

        // The material-full alert is raised by hand. Trashing a material frees room and clears it.
        scene.GM.overviewMgr.AddGeneralAlert(GeneralAlertType.material, "full");
        Slots(scene.GM.inventoryUI.materialSlotBox)[0].TrashItem();
        Assert.Empty(player.inv.materials);
        Assert.Null(scene.GM.overviewMgr.GetGeneralAlert(GeneralAlertType.material));
    }

    [Fact]
    public void LockAndUnequipFromTheSlot()
    {
        Scene scene = Scene.Load();
        Equipment sword = new Equipment(100, Rarity.common);
        scene.GM.player.inv.equipment.Add(sword);
        scene.GM.inventoryUI.SetupOnStartup();
        InventorySlot slot = Slots(scene.GM.inventoryUI.equipmentSlotBox)[0];
        slot.LockOrUnlockItem();
        Assert.True(sword.locked);
        Assert.True(slot.lockImage.gameObject.activeSelf);
        slot.LockOrUnlockItem();
        Assert.False(slot.lockImage.gameObject.activeSelf);

        // A use equips the piece only once a hero is selected.
        scene.GM.heroMgr.selectedHero = scene.GM.player.heroes[0];
        slot.UseItem();
        Assert.Same(sword, scene.GM.player.heroes[0].GetEquipment(EquipSlot.weapon));
        // The slot has to be loaded with the worn piece before it can unequip it.
        slot.LoadEquippedEquipment(sword);
        slot.UnequipThis();
        Assert.Same(sword, scene.GM.player.inv.equipment.Single());
    }

    [Fact]
    public void DatabaseResourceEnemyAndMapDropTiles()
    {
        Scene scene = Scene.Load();
        InventorySlot tile = Slots(scene.GM.inventoryUI.materialSlotBox)[0];
        // A material never seen shows a question mark. One recorded purchase is enough to show it
        // with its rarity glow.
        tile.AddDatabaseMaterial(new ItemData(10102));
        Assert.Equal("Icons/UI/questionMark", tile.icon.sprite.name);
        scene.GM.player.inv.GetItemMetrics(10102).UpdateMetric(MetricType.bought, 1);
        tile.AddDatabaseMaterial(new ItemData(10102));
        Assert.Equal(tile.uncommonGlow, tile.glowImage.sprite);

        // 1500 credits are shown as "1.5K", both on the tile and at the end of its tooltip.
        scene.GM.player.GainResource(ResourceType.marketCredits, 1500, scene.GM);
        tile.AddResource(scene.GM.player.GetResource(ResourceType.marketCredits));
        Assert.Equal("1.5K", tile.quantityText.text);
        Assert.EndsWith("You have 1.5K", scene.GM.tooltipPopup.tooltips[tile.tooltipImage.name]);

        EnemyData enemy = new EnemyData { id = 101, name = "Barfy", desc = "Gross", enemyType = EnemyType.boss };
        // An enemy with no kills gets no tooltip. After one kill its icon shows, and as a boss it
        // takes the epic glow.
        tile.AddEnemy(enemy);
        Assert.False(tile.tooltipImage.gameObject.activeSelf);
        scene.GM.player.GetBeastiaryEntry(101, scene.GM).metrics.UpdateMetric(MetricType.kills, 1);
        tile.AddEnemy(enemy);
        Assert.Equal("Enemies/101", tile.icon.sprite.name);
        Assert.Equal(tile.epicGlow, tile.glowImage.sprite);

        // A chance of 0.05 is shown as "1 in 20" (1 / 0.05 = 20). The true argument is what turns
        // on the asterisk.
        tile.AddMapDrop(new ItemData(10102), 0.05, true);
        Assert.Equal("1 in 20", tile.quantityText.text);
        Assert.True(tile.asterisk.gameObject.activeSelf);
    }

    [Fact]
    public void ArmoryModesAndStockPages()
    {
        Scene scene = Marketplace(Feature.armory);
        // At armory level 3 a debug refresh stocks 10 pieces.
        scene.GM.player.GetFeature(Feature.armory).level = 3;
        scene.Click("ArmoryMgr.DEBUGrefreshStock");
        scene.Click("ArmoryMgr.ActivateTab");
        scene.Click("ArmoryMgr.EnterPurchaseMode");
        Assert.Equal(10, scene.GM.player.armorer.equipmentForSale.Count);
        Assert.Contains("pageText: Page 1 of 2", scene.Show("ArmoryMgr.pageText"));
        // With 10 pieces and "Page 1 of 2", page 2 holds the last 2, so a page fits 8. Pressing +1
        // again on the last page goes back to page 1.
        scene.Click("ArmoryMgr.ChangePage", "1");
        Assert.Contains("pageText: Page 2 of 2", scene.Show("ArmoryMgr.pageText"));
        ArmoryMgr armory = scene.Get<ArmoryMgr>();
        Assert.Equal(2, armory.armorySlots.Count(s => s.gameObject.activeSelf && s.data != null));
        scene.Click("ArmoryMgr.ChangePage", "1");
        Assert.Contains("pageText: Page 1 of 2", scene.Show("ArmoryMgr.pageText"));
        scene.Click("ArmoryMgr.EnterSellMode");
        // Sell mode shows its own page text and hides the purchase one.
        Assert.True(Scene.Visible(armory.sellPageText));
        Assert.False(Scene.Visible(armory.pageText));
        Assert.StartsWith("I can take", armory.armoryChat.text);
        scene.Click("ArmoryMgr.EnterStorageMode");
        Assert.Contains("storagePageText: Page 1 of 1", scene.Show("ArmoryMgr.storagePageText"));
    }

    [Fact]
    public void ArmoryPurchaseNeedsRoomAndMullets()
    {
        Scene scene = Marketplace(Feature.armory);
        Player player = scene.GM.player;
        ArmoryMgr armory = scene.Get<ArmoryMgr>();
        Equipment piece = player.armorer.equipmentForSale[0];
        // With no mullets the purchase button is off, and a purchase click adds nothing.
        scene.Click("ArmoryMgr.armorySlots[0].SelectItem");
        Assert.False(armory.purchaseButton.interactable);
        scene.Click("ArmoryMgr.PurchaseItem");
        Assert.Empty(player.inv.equipment);

        player.GainResource(ResourceType.mullets, 100, scene.GM);
        scene.Click("ArmoryMgr.armorySlots[0].SelectItem");
        Assert.True(armory.purchaseButton.interactable);
        scene.Click("ArmoryMgr.PurchaseItem");
        Assert.Same(piece, player.inv.equipment.Single());
        Assert.DoesNotContain(piece, player.armorer.equipmentForSale);
        // A purchase spends the piece's value in mullets, credits its level in market credits and
        // gives armory xp.
        Assert.Equal(100 - piece.GetValue(), player.GetResource(ResourceType.mullets).amount, 6);
        Assert.Equal(piece.level, player.GetResource(ResourceType.marketCredits).amount);
        Assert.True(player.GetFeature(Feature.armory).xp > 0);
        Assert.Equal(piece.GetData().name + " Purchased!", scene.GM.popUpMessageText.text);
        // 20 equipment slots minus the one just bought leaves 19.
        Assert.Equal("Your inventory has 19 empy slots", armory.inventoryText.text);

        // With room for only one piece and one already owned, purchasing is refused.
        scene.GM.inventoryMgr.invEquipSize = 1;
        scene.Click("ArmoryMgr.armorySlots[0].SelectItem");
        Assert.False(armory.purchaseButton.interactable);
        scene.Click("ArmoryMgr.PurchaseItem");
        Assert.Single(player.inv.equipment);
    }

    [Fact]
    public void ArmoryCostBonusLowersWhatAPurchaseSpends()
    {
        Scene scene = Scene.Load();
        // Set before the armory unlocks. A multiplier of 1.25 divides the price, so a piece worth
        // 10 costs 8.
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.armorerCostRedux).SetSource("test", 1.25, ModType.mult);
        scene.GM.player.GetFeature(Feature.armory).Unlock(scene.GM);
        scene.Click("GameManager.ChangeTabs", "marketplaceGroup");
        scene.Run(1.2);
        Equipment piece = scene.GM.player.armorer.equipmentForSale[0];
        scene.GM.player.GainResource(ResourceType.mullets, 100, scene.GM);
        scene.Click("ArmoryMgr.armorySlots[0].SelectItem");
        scene.Click("ArmoryMgr.PurchaseItem");
        Assert.Same(piece, scene.GM.player.inv.equipment.Single());
        Assert.Equal(100 - piece.GetValue() / 1.25, scene.GM.player.GetResource(ResourceType.mullets).amount, 6);
    }

    [Fact]
    public void ArmorySellsOneAndSellsAll()
    {
        Scene scene = Marketplace(Feature.armory);
        Player player = scene.GM.player;
        for (int i = 0; i < 3; i++)
            player.inv.equipment.Add(new Equipment(100, Rarity.rare) { level = 4 });
        // The third piece is locked. Selling it is refused, and sell-all leaves it behind.
        player.inv.equipment[2].locked = true;
        scene.Click("ArmoryMgr.EnterSellMode");
        scene.Click("ArmoryMgr.equipmentSellBoxes[2].UseItem");
        scene.Click("ArmoryMgr.SellItem");
        Assert.Equal("Cannot sell locked equipment!", scene.GM.popUpMessageText.text);
        scene.Click("ArmoryMgr.equipmentSellBoxes[0].UseItem");
        Resource offer = player.inv.equipment[0].sellOffer;
        Assert.Contains("sellResourceText: " + DisplayConversions.Display_KMBT(offer.amount), scene.Show("ArmoryMgr.sellResourceText"));
        scene.Click("ArmoryMgr.SellItem");
        Assert.Equal(2, player.inv.equipment.Count);
        // The resource starts empty, so after one sale it holds exactly the offer.
        Assert.Equal(offer.amount, player.GetResource(offer.type).amount, 6);

        scene.Click("ArmoryMgr.ShowConfirmSellAll");
        scene.Click("ArmoryMgr.SellAll");
        Assert.True(player.inv.equipment.Single().locked);
        Assert.Equal("Sold 1 equipment", scene.GM.popUpBoxTitle.text);
        // Each sale of a level 4 piece credits 4 market credits. One single sale plus one sell-all
        // sale gives 8.
        Assert.Equal(8, player.GetResource(ResourceType.marketCredits).amount);
    }

    [Fact]
    public void ArmoryStockTimerCountsDownOverRunAndRestocks()
    {
        Scene scene = Marketplace(Feature.armory);
        Player player = scene.GM.player;
        Equipment first = player.armorer.equipmentForSale[0];
        // 3 minus 2.1 leaves less than 2 and the stock is unchanged. Running past zero restocks 6
        // pieces, each with at most 4 property slots, and raises alert 0.
        player.armorer.stockResetTimer = 3;
        scene.Run(2.1);
        Assert.True(player.armorer.stockResetTimer < 2);
        Assert.Contains("stockRefreshText: Store stock refreshes in " + DisplayConversions.FormatTime_D_H_M_S(player.armorer.stockResetTimer),
            scene.Show("ArmoryMgr.stockRefreshText"));
        Assert.Contains(first, player.armorer.equipmentForSale);
        scene.Run(2.1);
        Assert.DoesNotContain(first, player.armorer.equipmentForSale);
        Assert.Equal(6, player.armorer.equipmentForSale.Count);
        Assert.All(player.armorer.equipmentForSale, e => Assert.True(e.properties.Count <= e.propertySlots && e.propertySlots <= 4));
        Assert.Contains(player.GetFeature(Feature.armory).alerts, a => a.id == 0);
    }

    [Fact]
    public void BazaarNavigationSwitchesScreens()
    {
        Scene scene = Marketplace(Feature.bazaar);
        BazaarMgr bazaar = scene.Get<BazaarMgr>();
        // Opening the purchase screen clears the bazaar's restock alert (id 2).
        scene.GM.player.GetFeature(Feature.bazaar).AddAlert(2, "restocked");
        scene.Click("BazaarMgr.NavButtonPress", "\"purchase\"");
        Assert.Equal(BazaarMode.purchase, bazaar.bazaarMode);
        Assert.Equal(Color.green, bazaar.purchaseButton.image.color);
        Assert.DoesNotContain(scene.GM.player.GetFeature(Feature.bazaar).alerts, a => a.id == 2);
        // Moving on to other screens turns the purchase button white again. The upgrades screen
        // shows its bonus text and hides the purchase page text.
        foreach (string screen in new[] { "disposal", "trade", "emblems", "database", "upgrades" })
            scene.Click("BazaarMgr.NavButtonPress", "\"" + screen + "\"");
        Assert.Equal(BazaarMode.upgrades, bazaar.bazaarMode);
        Assert.Equal(Color.white, bazaar.purchaseButton.image.color);
        Assert.True(Scene.Visible(bazaar.bonusesText));
        Assert.False(Scene.Visible(bazaar.purchPageText));
    }

    [Fact]
    public void BazaarSellsMaterialsHeldToRoomAndStock()
    {
        Scene scene = Marketplace(Feature.bazaar);
        Player player = scene.GM.player;
        BazaarMgr bazaar = scene.Get<BazaarMgr>();
        player.GainResource(ResourceType.mullets, 1000, scene.GM);
        scene.Click("BazaarMgr.NavButtonPress", "\"purchase\"");
        ItemStock stock = player.bazaar.itemStock[0];
        int held = stock.quantity;
        scene.Click("BazaarMgr.storeSellSlots[0].SelectItem");
        Assert.Equal("1", bazaar.purchaseItemAmountInput.text);
        // Adding 10 is limited to what the stall holds. A typed 500 is brought down to that same
        // amount when checked.
        scene.Click("BazaarMgr.ChangeQuantityButton", "10");
        Assert.Equal(System.Math.Min(10, held).ToString("n0"), bazaar.purchaseItemAmountInput.text);
        bazaar.purchaseItemAmountInput.text = "500";
        scene.Click("BazaarMgr.ValidateAmountEntered");
        Assert.Equal(held.ToString("n0"), bazaar.purchaseItemAmountInput.text);
        // With no material slots the buy button is off.
        scene.GM.inventoryMgr.invMaterialSize = 0;
        scene.Click("BazaarMgr.storeSellSlots[0].SelectItem");
        Assert.False(bazaar.purchaseItemButton.interactable);
        scene.GM.inventoryMgr.invMaterialSize = 20;
        scene.Click("BazaarMgr.storeSellSlots[0].SelectItem");
        // Adding 99 is limited to the stall's quantity. Buying all of it removes the stock entry,
        // spends quantity times cost, and records one purchase.
        scene.Click("BazaarMgr.ChangeQuantityButton", "99");
        scene.Click("BazaarMgr.PurchaseItem");
        Assert.Equal(held, scene.GM.inventoryMgr.GetItemCountFromInventory(stock.itemID, ItemType.material, false, false));
        Assert.DoesNotContain(stock, player.bazaar.itemStock);
        Assert.Equal(1000 - held * stock.cost, player.GetResource(ResourceType.mullets).amount, 6);
        Assert.Equal(1, player.inv.GetItemMetrics(stock.itemID).GetMetricValue(MetricType.bought));
    }

    [Fact]
    public void BazaarTradesAreMadeWhenAffordableAndReset()
    {
        Scene scene = Marketplace(Feature.bazaar);
        Player player = scene.GM.player;
        scene.Click("BazaarMgr.NavButtonPress", "\"trade\"");
        TradeOption trade = player.bazaar.tradeOptions[0];
        // The first attempt has none of the item asked for. Adding exactly that quantity lets the
        // trade go through, replace the option with a new one, and give 50 xp.
        scene.Click("BazaarMgr.MakeTrade", "0");
        Assert.Equal("You cannot afford that trade!", scene.GM.popUpBoxTitle.text);
        player.inv.materials.Add(new Item(trade.itemGiven.id, trade.itemGiven.quantity));
        scene.Click("BazaarMgr.MakeTrade", "0");
        Assert.Equal(trade.itemReceived.quantity, scene.GM.inventoryMgr.GetItemCountFromInventory(trade.itemReceived.id, ItemType.material, false, false));
        Assert.NotSame(trade, player.bazaar.tradeOptions[0]);
        Assert.Equal(50, player.GetFeature(Feature.bazaar).xp);

        TradeOption next = player.bazaar.tradeOptions[1];
        // With no stored resets, a reset leaves the option as it was. With one, the option is
        // replaced.
        scene.Click("BazaarMgr.ResetTrade", "1");
        Assert.Same(next, player.bazaar.tradeOptions[1]);
        player.bazaar.tradeResets = 1;
        scene.Click("BazaarMgr.ResetTrade", "1");
        Assert.NotSame(next, player.bazaar.tradeOptions[1]);
        Assert.Equal("Trade Reset!", scene.GM.popUpMessageText.text);
    }

    [Fact]
    public void EmblemsAreExchangedWhenAffordableAndTheyFit()
    {
        Scene scene = Marketplace(Feature.bazaar);
        Player player = scene.GM.player;
        scene.Click("BazaarMgr.NavButtonPress", "\"emblems\"");
        scene.Click("BazaarMgr.ConvertEmblem", "0");
        Assert.Equal("You Can't Afford That!", scene.GM.popUpBoxTitle.text);
        player.inv.materials.Add(new Item(10000, 10));
        player.GainResource(ResourceType.marketCredits, 750, scene.GM);
        // Enough emblems and credits, but one material slot is not enough room. With 20 slots, 10
        // of 10000 become 1 of 10001 and all 750 credits are spent.
        scene.GM.inventoryMgr.invMaterialSize = 1;
        scene.Click("BazaarMgr.ConvertEmblem", "0");
        Assert.Equal("It Don't Fit", scene.GM.popUpBoxTitle.text);
        scene.GM.inventoryMgr.invMaterialSize = 20;
        scene.Click("BazaarMgr.ConvertEmblem", "0");
        Assert.Equal(1, scene.GM.inventoryMgr.GetItemCountFromInventory(10001, ItemType.special, false, false));
        Assert.Equal(0, scene.GM.inventoryMgr.GetItemCountFromInventory(10000, ItemType.special, false, false));
        Assert.Equal(0, player.GetResource(ResourceType.marketCredits).amount);
    }

    [Fact]
    public void DisposalTurnsMaterialsIntoOoze()
    {
        Scene scene = Marketplace(Feature.bazaar);
        Player player = scene.GM.player;
        player.inv.materials.Add(new Item(10103, 4));
        scene.Click("BazaarMgr.NavButtonPress", "\"disposal\"");
        scene.Click("BazaarMgr.disposalInventorySlots[0].SelectItem");
        scene.Click("BazaarMgr.ChangeQuantityButton", "99");
        // The inventory is emptied after the stack was chosen, so disposing is refused.
        player.inv.materials.Clear();
        scene.Click("BazaarMgr.DisposeItemBtnPressed");
        Assert.Equal("You don't own any of that item to dispose!", scene.GM.popUpMessageText.text);

        player.inv.materials.Add(new Item(10103, 4));
        // Changing the page reloads the disposal slots from the refilled inventory.
        scene.Click("BazaarMgr.ChangeDisposalPage", "0");
        scene.Click("BazaarMgr.disposalInventorySlots[0].SelectItem");
        scene.Click("BazaarMgr.ChangeQuantityButton", "99");
        scene.Click("BazaarMgr.DisposeItemBtnPressed");
        Assert.Empty(player.inv.materials);
        // A level 1 rare gives 1.5 x 3 ooze each.
        Assert.Equal(18, player.GetResource(ResourceType.ooze).amount, 6);
        // The disposed metric counts each unit, so all 4 are recorded.
        Assert.Equal(4, player.inv.GetItemMetrics(10103).GetMetricValue(MetricType.disposed));
    }

    [Fact]
    public void MaterialsDatabaseShowsWhatWasFound()
    {
        Scene scene = Marketplace(Feature.bazaar);
        // Three recorded trades show up as the third gained-from line.
        scene.GM.player.inv.GetItemMetrics(10101).UpdateMetric(MetricType.traded, 3);
        scene.Click("BazaarMgr.NavButtonPress", "\"database\"");
        InventorySlot[] boxes = scene.Get<BazaarMgr>().databaseDisplayBoxes;
        // Expects the database boxes to follow the order of this same material list, so the index
        // picks the box for 10101. The box after it belongs to a material that was never found.
        int barfy = ItemData.GetMaterialList(0, 99, Rarity.common, Rarity.awesome, true, true).IndexOf(10101);
        boxes[barfy].UseItem();
        var shown = scene.Show("BazaarMgr.itemEntryContainer");
        Assert.Contains("itemNameText: Barfy Goo", shown);
        Assert.Contains("gainedFromText3: 3", shown);
        boxes[barfy + 1].UseItem();
        Assert.Contains("itemNameText: ??????", scene.Show("BazaarMgr.itemEntryContainer"));
    }

    [Fact]
    public void UpgradesSpendPointsThroughTheConfirmation()
    {
        Scene scene = Marketplace(Feature.bazaar);
        Player player = scene.GM.player;
        BazaarMgr bazaar = scene.Get<BazaarMgr>();
        scene.Click("BazaarMgr.NavButtonPress", "\"upgrades\"");
        // The first buy asks for confirmation. Once it is confirmed, upgrade 1 goes from 1.10x to
        // 1.20x.
        scene.Click("BazaarMgr.BuyUpgrade", "1");
        Assert.Equal("Are you sure you want to spend 1 upgrade point on that upgrade?", bazaar.confirmationText.text);
        scene.Click("BazaarMgr.ConfirmPurchase");
        Assert.Equal(1, player.bazaar.upgradeLevels[1]);
        Assert.Equal("1.10x -> 1.20x", bazaar.upgradeBonusText[1].text);
        scene.Click("BazaarMgr.ToggleConfirmation");
        scene.Click("BazaarMgr.BuyUpgrade", "1");
        Assert.Equal(1, player.bazaar.upgradeLevels[1]);

        // Without turds the upgrade point can't be bought. 5 turds pay for one point and are all
        // spent.
        scene.Click("BazaarMgr.BuyUpgradePoint", "6");
        Assert.Equal("You Can't Afford That", scene.GM.popUpBoxTitle.text);
        player.GainResource(ResourceType.turds, 5, scene.GM);
        scene.Click("BazaarMgr.BuyUpgradePoint", "6");
        Assert.Equal(1, player.bazaar.CalculateAvailableUpgradePoints(scene.GM, player.GetFeature(Feature.bazaar)));
        Assert.Equal(0, player.GetResource(ResourceType.turds).amount);
    }

    [Fact]
    public void BazaarWorkersAndTimersOverRun()
    {
        Scene scene = Marketplace(Feature.bazaar);
        Player player = scene.GM.player;
        BazaarMgr bazaar = scene.Get<BazaarMgr>();
        player.fortress.workers = 2;
        scene.Click("BazaarMgr.AdjustWorkers", "2");
        Assert.Equal("2", bazaar.workerText.text);
        // Two workers give an effect of 1.2. The restock text shows the stored timer divided by
        // it, so 1.2 left reads as 1.
        Assert.Equal(1.2f, bazaar.workerEffect, 3);
        scene.Click("BazaarMgr.NavButtonPress", "\"purchase\"");
        ItemStock first = player.bazaar.itemStock[0];
        player.bazaar.stockResetTimer = 2.4;
        // With 2.4 on the timer, the first 1.1 is not enough to restock. The further 2.1 is.
        scene.Run(1.1);
        Assert.Equal("Stock refreshes in " + DisplayConversions.FormatTime_D_H_M_S(player.bazaar.stockResetTimer / 1.2), bazaar.storeRestockText.text);
        Assert.Contains(first, player.bazaar.itemStock);
        scene.Run(2.1);
        Assert.DoesNotContain(first, player.bazaar.itemStock);
        scene.Click("BazaarMgr.NavButtonPress", "\"trade\"");
        // A trade timer of 1, run for 1.1, stores one trade reset.
        player.bazaar.tradeResetTimer = 1;
        scene.Run(1.1);
        Assert.Equal(1, player.bazaar.tradeResets);
        Assert.Equal("1", bazaar.availableTradeResetsText.text);
    }

    [Fact]
    public void BuildingTheMarketplaceOpensTheArmoryAndTheBazaar()
    {
        Scene scene = Scene.Load();
        Player player = scene.GM.player;
        scene.Click("GameManager.ChangeTabs", "fortressGroup");
        scene.Click("FortressMgr.GetBuildingSlot(51).UnlockBuilding");
        scene.Click("player.GainResource", "wood", "500");
        scene.Click("player.GainResource", "mullets", "500");
        scene.Click("FortressMgr.GetBuildingSlot(51).ManageBuilding");
        // Starting construction does not unlock the marketplace. Only when the build time runs out
        // are the marketplace, armory and bazaar opened, and building 51 becomes the market
        // building.
        scene.Click("FortressMgr.ConstructButtonPressed");
        Assert.False(player.GetFeature(Feature.marketplace).unlocked);
        player.fortress.GetBuilding(51).buildTimeToGo = 1;
        scene.Run(3);
        Assert.True(player.GetFeature(Feature.marketplace).unlocked);
        Assert.True(player.GetFeature(Feature.armory).unlocked);
        Assert.True(player.GetFeature(Feature.bazaar).unlocked);
        Assert.Same(player.fortress.GetBuilding(51), scene.GM.marketplaceMgr.marketBuilding);
    }
}
