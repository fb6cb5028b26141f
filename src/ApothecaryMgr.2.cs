/// <summary>
/// The apothecary's picks made from the inventory's slots (InventorySlot).
/// </summary>
public partial class ApothecaryMgr
{
    public void SelectItemToRetrieveFromStorage(InventorySlot slot)
    {
        SelectTransferItem(slot.item, true);
    }

    public void SelectItemToSendToStorage(InventorySlot slot)
    {
        SelectTransferItem(slot.item, false);
    }

    public void SelectItemToDistill(InventorySlot slot)
    {
        selectedDistillItem = slot.data ?? slot.item?.GetData();
    }

    public void ShowBrewItemInfoPanel(InventorySlot slot)
    {
        selectedBrewItem = slot.data ?? slot.item?.GetData();
    }
}
