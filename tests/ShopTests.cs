using System.Linq;
using Xunit;

public class ShopTests
{
    [Fact]
    public void BazaarFirstStockFillsItsCapTradesGiveRarerAndStoredResetsStopAtTheMost()
    {
        Scene scene = Scene.Load();
        Player player = scene.GM.player;
        player.GetFeature(Feature.bazaar).Unlock(scene.GM);
        // The first decrement fills the stock up to its cap and makes 2 trades, each giving
        // something rarer than it takes. No trade resets are stored yet.
        player.bazaar.DecrementTimers(1, scene.GM, 1);
        Assert.Equal(player.bazaar.DetermineStoreSellItemCap(scene.GM, 1), player.bazaar.itemStock.Count);
        Assert.Equal(2, player.bazaar.tradeOptions.Count);
        Assert.All(player.bazaar.tradeOptions, t => Assert.True(t.itemReceived.GetData().rarity > t.itemGiven.GetData().rarity));
        Assert.Equal(0, player.bazaar.tradeResets);

        player.GetFeature(Feature.bazaar).alerts.Clear();
        // Already at the most, a further 7200 does not add resets, but the stock refresh still
        // raises alert 2.
        player.bazaar.tradeResets = Bazaar.maxTradeResets;
        player.bazaar.DecrementTimers(7200, scene.GM, 1);
        Assert.Equal(Bazaar.maxTradeResets, player.bazaar.tradeResets);
        Assert.Contains(player.GetFeature(Feature.bazaar).alerts, a => a.id == 2);
    }

    [Fact]
    public void UpgradePointsAreLevelsAndPurchasesLessWhatTheUpgradesTook()
    {
        Bazaar bazaar = new Bazaar();
        GameFeature feature = new GameFeature(Feature.bazaar) { level = 12 };
        // Buying a point here adds one point on top of the feature's 12 levels.
        bazaar.BuyUpgradePoint(3);
        for (int i = 0; i < 11; i++)
            bazaar.UpgradeBazaar(0);
        // Levels 0-9 cost 1 each, level 10 costs 2: 12 + 1 - 12 = 1.
        Assert.Equal(1, bazaar.CalculateAvailableUpgradePoints(null, feature));
        Assert.Equal(2.1, bazaar.GetUpgradeValue(0, false), 6);
        for (int i = 0; i < 30; i++)
        {
            bazaar.UpgradeBazaar(5);
            bazaar.UpgradeBazaar(7);
        }
        Assert.Equal(18, bazaar.GetUpgradeValue(5, false));
        Assert.Equal(20, bazaar.GetUpgradeValue(7, false));
    }

    [Fact]
    public void EmblemsTradedDownAreAlwaysFewerThanTradingUpTakes()
    {
        Bazaar bazaar = new Bazaar();
        // For rare, trading up takes 10 and trading down gives 3.
        Assert.Equal(10, bazaar.GetEmblemExchangeRate(Rarity.rare, true));
        Assert.Equal(3, bazaar.GetEmblemExchangeRate(Rarity.rare, false));
        // Across 40 levels of upgrade 3, trading common down always yields less than trading up
        // takes.
        for (int level = 0; level < 40; level++)
        {
            Assert.True(bazaar.GetEmblemExchangeRate(Rarity.common, false) < bazaar.GetEmblemExchangeRate(Rarity.common, true));
            bazaar.UpgradeBazaar(3);
        }
    }

    [Fact]
    public void GainedItemsFillTheirStacksThenFreeSlotsAndTheRestRaisesTheFullAlert()
    {
        Scene scene = Scene.Load();
        InventoryMgr inv = scene.GM.inventoryMgr;
        inv.invMaterialSize = 2;
        scene.GM.player.inv.materials.Add(new Item(10101, 15));
        // The stack cap is 20. 35 units fill the existing 15 to 20 (5 used), fill one new slot (20
        // used), and return the 10 left over. A bazaar gain is not counted as gainOther.
        Assert.Equal(10, inv.GainItem(new Item(10101, 35), false, Feature.bazaar));
        Assert.Equal(new[] { 20, 20 }, scene.GM.player.inv.materials.Select(m => m.quantity));
        Assert.Contains("material inventory is full", scene.GM.overviewMgr.GetGeneralAlert(GeneralAlertType.material).alertText);
        Assert.Equal(0, scene.GM.player.inv.GetItemMetrics(10101).GetMetricValue(MetricType.gainOther));
        Assert.Equal("2 / 2", scene.GM.inventoryUI.materialCountText.text);

        // The stacks are 20 and 3. Removing 5 takes all 3 from the smaller stack first and then 2
        // from the other, leaving one stack of 18.
        scene.GM.player.inv.materials[1].quantity = 3;
        inv.DestroyMaterial(10101, 5, Feature.bazaar);
        Assert.Equal(18, scene.GM.player.inv.materials.Single().quantity);
    }

    [Fact]
    public void ConsumablesArePackedIntoTheBagAsFarAsItHasRoomAndComeBack()
    {
        Scene scene = Scene.Load();
        Inventory inv = scene.GM.player.inv;
        // One bag slot takes 2 of the 5 potions and leaves 3. Moving them back merges into a stack
        // of 5.
        scene.GM.inventoryMgr.invBagSize = 1;
        Item potions = new Item(1090, 5);
        inv.consumables.Add(potions);
        potions.Use(scene.GM.inventoryMgr, scene.GM);
        Assert.Equal(2, inv.advBag.Single().quantity);
        Assert.Equal(3, potions.quantity);
        scene.GM.inventoryMgr.MoveItemFromBagToInventory(inv.advBag[0]);
        Assert.Empty(inv.advBag);
        Assert.Equal(5, inv.consumables.Single().quantity);
    }

    [Fact]
    public void EquipmentIsWornByTheSelectedHeroAndUnequippedWhenThereIsRoom()
    {
        Scene scene = Scene.Load();
        Equipment sword = new Equipment(100, Rarity.rare);
        scene.GM.player.inv.equipment.Add(sword);
        // With no hero selected, the use only asks for one.
        sword.Use(scene.GM.inventoryMgr, scene.GM);
        Assert.Contains("Choose a hero", scene.GM.popUpMessageText.text);
        Hero hero = scene.GM.player.heroes[0];
        scene.GM.heroMgr.selectedHero = hero;
        sword.Use(scene.GM.inventoryMgr, scene.GM);
        Assert.Same(sword, hero.GetEquipment(EquipSlot.weapon));
        Assert.Empty(scene.GM.player.inv.equipment);
        // With no equipment room, unequipping leaves the piece on the hero.
        scene.GM.inventoryMgr.invEquipSize = 0;
        scene.GM.inventoryMgr.UnequipButtonPressed(sword.GetData());
        Assert.Same(sword, hero.GetEquipment(EquipSlot.weapon));
        scene.GM.inventoryMgr.invEquipSize = 1;
        scene.GM.inventoryMgr.UnequipButtonPressed(sword.GetData());
        Assert.Same(sword, scene.GM.player.inv.equipment.Single());
    }

    [Fact]
    public void ArmorerStoresUpToItsSlotsAndReturnsWhileTheInventoryHasRoom()
    {
        Scene scene = Scene.Load();
        Player player = scene.GM.player;
        player.GetFeature(Feature.armory).Unlock(scene.GM);
        // Storage holds 12, so the 13th piece is refused with the full message.
        Assert.Equal(12, player.armorer.DetermineStorageSlots(scene.GM));
        for (int i = 0; i < 13; i++)
            player.inv.equipment.Add(new Equipment(1, Rarity.common));
        foreach (Equipment piece in player.inv.equipment.ToList())
            player.armorer.StoreEquipment(piece, scene.GM);
        Assert.Equal(12, player.armorer.storedEquipment.Count);
        Assert.Equal("The armory's storage is full!", scene.GM.popUpMessageText.text);
        // With one slot and one piece still in the inventory, returning a stored piece is refused.
        scene.GM.inventoryMgr.invEquipSize = 1;
        player.armorer.ReturnEquipment(player.armorer.storedEquipment[0], scene.GM);
        Assert.Equal("Your inventory is full!", scene.GM.popUpMessageText.text);
    }

    [Fact]
    public void SalvageRefusesLockedPiecesAndGivesSalvageOfTheLevelsTier()
    {
        Scene scene = Scene.Load();
        Equipment piece = new Equipment(1, Rarity.rare) { level = 16, locked = true };
        scene.GM.player.inv.equipment.Add(piece);
        scene.GM.blacksmithMgr.SelectItem(piece);
        // A locked piece is not salvaged.
        scene.GM.blacksmithMgr.SalvageItem(false, null);
        Assert.Single(scene.GM.player.inv.equipment);
        piece.locked = false;
        scene.GM.blacksmithMgr.SalvageItem(false, null);
        Assert.Empty(scene.GM.player.inv.equipment);
        // Tier 2 from level 11; 1.5 x sqrt(16) = 6.
        Assert.Equal(6, scene.GM.player.GetResource(ResourceType.salvage2).amount);
    }

    [Fact]
    public void ItemsTakenOutOfStorageAreHeldToTheInventorysRoom()
    {
        Scene scene = Scene.Load();
        ApothecaryMgr apothecary = scene.GM.apothecaryMgr;
        // One consumable slot takes 10 of the 25, leaving 15 in storage. Moving the 10 back brings
        // storage to 25 again.
        scene.GM.inventoryMgr.invConsumableSize = 1;
        Item stored = new Item(1090, 25);
        scene.GM.player.apothecary.storage.Add(stored);
        apothecary.SelectTransferItem(stored, true);
        apothecary.ChangeQuantityButton(99);
        apothecary.TransferItemToOrFromStorage();
        Assert.Equal(10, scene.GM.player.inv.consumables.Single().quantity);
        Assert.Equal(15, stored.quantity);
        apothecary.SelectTransferItem(scene.GM.player.inv.consumables[0], false);
        apothecary.ChangeQuantityButton(10);
        apothecary.TransferItemToOrFromStorage();
        Assert.Empty(scene.GM.player.inv.consumables);
        Assert.Equal(25, scene.GM.player.apothecary.GetStoredQty(1090));
    }
}
