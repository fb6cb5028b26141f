/// <summary>
/// A shop tile's selection reaches its shop: the armory for a piece of equipment, the bazaar for a
/// material.
/// </summary>
public partial class StoreSellSlot
{
    partial void SelectInShop(bool keepQty)
    {
        if (item != null)
            GM.armoryMgr.SelectItem(this);
        else
            GM.bazaarMgr.SelectItem(this, keepQty);
    }
}
