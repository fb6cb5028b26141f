using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The marketplace's bazaar: the materials on sale and their restock timer, the trades on offer
/// with their reset timers and stored resets, its upgrades and the upgrade points bought, the ooze
/// that disposals give, and whether spending points needs a confirmation.
/// </summary>
[Serializable]
public class Bazaar
{
    public List<ItemStock> itemStock = new List<ItemStock>();
    /// <summary>
    /// Seconds until the stock is replaced; a new game starts at 0, so the first stock comes with
    /// the first tick after the bazaar opens.
    /// </summary>
    public double stockResetTimer;

    public List<TradeOption> tradeOptions = new List<TradeOption>();
    /// <summary>
    /// Stored resets, each renewing one trade; one more is stored every ResetSingleTradeTimer, up
    /// to maxTradeResets.
    /// </summary>
    public int tradeResets;
    public const int maxTradeResets = 3;
    public double tradeResetTimer = singleTradeResetTime;
    /// <summary>
    /// Seconds until every trade is renewed; 0 at a new game, as the stock's timer.
    /// </summary>
    public double tradeResetAllTimer;

    /// <summary>
    /// The levels of the eight upgrades: 0 purchase quantity, 1 purchase quality, 2 restock speed,
    /// 3 exchange rate, 4 trade reset speed, 5 emblems, 6 disposal, 7 storage slots.
    /// </summary>
    public List<int> upgradeLevels = new List<int> { 0, 0, 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Upgrade points bought from each of the seven sources.
    /// </summary>
    public List<int> boughtUpgradePoints = new List<int> { 0, 0, 0, 0, 0, 0, 0 };
    public ResourceType selectedOozeType = ResourceType.ooze;
    public bool confirmPurchases = true;

    /// <summary>
    /// The resource each upgrade point source takes, from the common mullets (source 0) to the
    /// rare turds (source 6).
    /// </summary>
    private static readonly ResourceType[] upgradePointCosts =
    {
        ResourceType.mullets, ResourceType.wood, ResourceType.ore, ResourceType.gems, ResourceType.runestones,
        ResourceType.prints, ResourceType.turds,
    };

    /// <summary>
    /// The stock lasts an hour, the trades four hours, and a stored reset takes an hour, before
    /// the speed bonuses.
    /// </summary>
    public const double stockResetTime = 3600, allTradesResetTime = 14400, singleTradeResetTime = 3600;

    /// <summary>
    /// A point for each bazaar level and each point bought, less what the upgrades took: a level
    /// of an upgrade costs 1 point, and 1 more for every ten levels it already has.
    /// </summary>
    public int CalculateAvailableUpgradePoints(GameManager GM, GameFeature bazaarFeature)
    {
        int points = bazaarFeature.level + boughtUpgradePoints.Sum();
        foreach (int level in upgradeLevels)
        {
            for (int l = 0; l < level; l++)
                points -= 1 + l / 10;
        }
        return points;
    }

    /// <summary>
    /// Raises an upgrade a level, unless it is at its cap (emblems 18, storage slots +20).
    /// </summary>
    public void UpgradeBazaar(int which)
    {
        PadLists();
        if ((which == 5 && GetUpgradeValue(5, false) >= 18) || (which == 7 && GetUpgradeValue(7, false) >= 20))
            return;
        upgradeLevels[which]++;
    }

    /// <summary>
    /// An upgrade's value at its level, or at the next level with next: the emblem upgrade is its
    /// level, the storage upgrade 2 slots a level, the others a multiplier of 1 plus 10% a level.
    /// </summary>
    public double GetUpgradeValue(int which, bool next)
    {
        PadLists();
        int level = upgradeLevels[which] + (next ? 1 : 0);
        switch (which)
        {
            case 5:
                return level;
            case 7:
                return 2 * level;
            default:
                return 1 + 0.1 * level;
        }
    }

    public void BuyUpgradePoint(int which)
    {
        PadLists();
        boughtUpgradePoints[which]++;
    }

    public ResourceType GetUpgPointResTypeCost(int which)
    {
        return upgradePointCosts[which];
    }

    private void PadLists()
    {
        while (upgradeLevels.Count < 8)
            upgradeLevels.Add(0);
        while (boughtUpgradePoints.Count < 7)
            boughtUpgradePoints.Add(0);
    }

    /// <summary>
    /// How many materials the stock holds: 6, and 2 more for each bazaar level.
    /// </summary>
    public int DetermineStoreSellItemCap(GameManager GM, int level)
    {
        return 6 + 2 * level;
    }

    /// <summary>
    /// The stock entry of that material with that many left, or else the first one of it.
    /// </summary>
    public ItemStock GetItemStock(int id, int qty)
    {
        return itemStock.Find(s => s.itemID == id && s.quantity == qty) ?? itemStock.Find(s => s.itemID == id);
    }

    /// <summary>
    /// Emblems a trade takes or gives, the same at every rarity: trading up takes 10 of the lower
    /// emblem for one, divided by the exchange rate upgrade (2 at least); trading down gives 3
    /// times the rate for one, always fewer than trading up takes.
    /// </summary>
    public int GetEmblemExchangeRate(Rarity rarity, bool tradeUpwards)
    {
        double rate = GetUpgradeValue(3, false);
        int up = Math.Max(2, (int)Math.Ceiling(10 / rate));
        if (tradeUpwards)
            return up;
        return Math.Max(1, Math.Min((int)Math.Floor(3 * rate), up - 1));
    }

    /// <summary>
    /// Trades on offer: 2, one more every two bazaar levels, 6 at most.
    /// </summary>
    public int CalcAvailableTrades(GameFeature bazaarFeature)
    {
        return Math.Min(6, 2 + bazaarFeature.level / 2);
    }

    /// <summary>
    /// Renews every trade (with all, as many as are available) or the trade in slot which; after a
    /// trade was made (traded), its new offer gives a different material.
    /// </summary>
    public void GenerateNewTrade(GameManager GM, int which, bool all, bool traded)
    {
        if (all)
        {
            tradeOptions.Clear();
            for (int i = 0; i < CalcAvailableTrades(GM.player.GetFeature(Feature.bazaar)); i++)
                tradeOptions.Add(NewTrade(GM, -1));
        }
        else if (which >= 0 && which < tradeOptions.Count)
        {
            tradeOptions[which] = NewTrade(GM, traded ? tradeOptions[which].itemReceived.id : -1);
        }
        RefreshShop(GM);
    }

    /// <summary>
    /// A trade of the materials within the bazaar's reach: a rarer material for a pile of a
    /// commoner one, the pile doubling with each rarity between them.
    /// </summary>
    private TradeOption NewTrade(GameManager GM, int excludeId)
    {
        List<ItemData> mats = MaterialsInReach(GM);
        Rarity lowest = mats.Min(n => n.rarity);
        List<ItemData> received = mats.FindAll(m => m.rarity > lowest && m.id != excludeId);
        if (received.Count == 0)
            received = mats.FindAll(m => m.rarity > lowest);
        ItemData get = CustomFunx.GetRandomItemInList(received);
        ItemData give = CustomFunx.GetRandomItemInList(mats.FindAll(m => m.rarity < get.rarity));
        int giveQty = (int)Math.Round(CustomFunx.GetRandomNumber(3, 10) * Math.Pow(2, get.rarity - give.rarity - 1));
        int getQty = Math.Max(1, (int)Math.Round(CustomFunx.GetRandomNumber(1, 2) * GetUpgradeValue(0, false)));
        return new TradeOption(new Item(give.id, giveQty), new Item(get.id, getQty));
    }

    /// <summary>
    /// The materials the bazaar deals in: common up to a rarity that rises with its level and its
    /// quality bonus (rare at the start, awesome at last).
    /// </summary>
    private List<ItemData> MaterialsInReach(GameManager GM)
    {
        double quality = GM.GetGlobalModValue(GlobalModTypes.bazaarPurchQuality) * GetUpgradeValue(1, false);
        int top = Math.Min((int)Rarity.awesome, (int)Math.Floor((3 + GM.player.GetFeature(Feature.bazaar).level / 3d) * quality));
        return ItemData.GetMaterialList(0, 99, Rarity.common, (Rarity)top, false, false).ConvertAll(id => new ItemData(id));
    }

    /// <summary>
    /// Replaces the stock: as many materials as its cap, each 5 to 20 of them (times the quantity
    /// bonus) at about twice their worth.
    /// </summary>
    public void ResetStock(GameManager GM)
    {
        List<ItemData> mats = MaterialsInReach(GM);
        double quantity = GM.GetGlobalModValue(GlobalModTypes.bazaarPurchQuantity) * GetUpgradeValue(0, false);
        itemStock.Clear();
        for (int i = 0; i < DetermineStoreSellItemCap(GM, GM.player.GetFeature(Feature.bazaar).level); i++)
        {
            ItemData data = CustomFunx.GetRandomItemInList(mats);
            int qty = Math.Max(1, (int)Math.Round(CustomFunx.GetRandomNumber(5, 20) * quantity));
            itemStock.Add(new ItemStock(data.id, qty, Math.Ceiling(data.baseValue * CustomFunx.GetRandomNumber(1.6, 2.4))));
        }
        RefreshShop(GM);
    }

    /// <summary>
    /// Counts the timers down by the time passed times the workers' speed: a run-out stock is
    /// replaced and the trades renewed (each with the bazaar's alert), and a stored reset is added
    /// while there is room for one.
    /// </summary>
    public void DecrementTimers(float time, GameManager GM, float workerEffect)
    {
        double passed = time * workerEffect;
        GameFeature bazaarFeature = GM.player.GetFeature(Feature.bazaar);
        stockResetTimer -= passed;
        if (stockResetTimer <= 0)
        {
            stockResetTimer = CalculateStockResetTime(GM, false);
            ResetStock(GM);
            bazaarFeature.AddAlert(2, "The bazaar has restocked!");
        }
        tradeResetAllTimer -= passed;
        if (tradeResetAllTimer <= 0)
        {
            tradeResetAllTimer = ResetAllTradeTimer(GM, true);
            GenerateNewTrade(GM, 0, true, false);
            bazaarFeature.AddAlert(1, "The bazaar has new trades!");
        }
        if (tradeResets < maxTradeResets)
        {
            tradeResetTimer -= passed;
            if (tradeResetTimer <= 0)
            {
                tradeResets++;
                tradeResetTimer = ResetSingleTradeTimer(GM, true);
            }
        }
    }

    /// <summary>
    /// How long a stock lasts: an hour, divided by the restock speed (the global bonus and the
    /// restock upgrade, at its next level with next).
    /// </summary>
    public double CalculateStockResetTime(GameManager GM, bool next)
    {
        return stockResetTime / (GM.GetGlobalModValue(GlobalModTypes.bazaarRestockSpeed) * GetUpgradeValue(2, next));
    }

    /// <summary>
    /// How long the trades last before all are renewed, with or without the trade reset speed
    /// (the global bonus and the trade reset upgrade).
    /// </summary>
    public double ResetAllTradeTimer(GameManager GM, bool withBonuses)
    {
        return allTradesResetTime / (withBonuses ? TradeResetSpeed(GM) : 1);
    }

    /// <summary>
    /// How long a stored reset takes to come, with or without the trade reset speed.
    /// </summary>
    public double ResetSingleTradeTimer(GameManager GM, bool withBonuses)
    {
        return singleTradeResetTime / (withBonuses ? TradeResetSpeed(GM) : 1);
    }

    private double TradeResetSpeed(GameManager GM)
    {
        return GM.GetGlobalModValue(GlobalModTypes.bazaarTradeResetSpeed) * GetUpgradeValue(4, false);
    }

    /// <summary>
    /// The bazaar screen redraws the stock or the trades it shows.
    /// </summary>
    private void RefreshShop(GameManager GM)
    {
        if (GM.bazaarMgr.bazaarMode == BazaarMode.purchase)
            GM.bazaarMgr.UpdateStoreStock();
        else if (GM.bazaarMgr.bazaarMode == BazaarMode.trade)
            GM.bazaarMgr.DisplayTrades();
    }
}
