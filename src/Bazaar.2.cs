/// <summary>
/// The bazaar's stock and trades as the bazaar screen (BazaarMgr) shows them.
/// </summary>
public partial class Bazaar
{
    partial void RefreshShop(GameManager GM)
    {
        if (GM.bazaarMgr.bazaarMode == BazaarMode.purchase)
            GM.bazaarMgr.UpdateStoreStock();
        else if (GM.bazaarMgr.bazaarMode == BazaarMode.trade)
            GM.bazaarMgr.DisplayTrades();
    }
}
