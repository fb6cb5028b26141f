/// <summary>
/// The armorer's stock as the armory screen (ArmoryMgr) shows it.
/// </summary>
public partial class Armorer
{
    partial void ShareMaxStock(GameManager GM)
    {
        GM.armoryMgr.maxStockAmount = maxStockAmount;
    }

    partial void RefreshShop(GameManager GM)
    {
        GM.armoryMgr.ChangePage(0);
    }
}
