/// <summary>
/// One of the apothecary's distillers: the item it distils (the source) into another (the
/// target), with how much of each is in it. A higher source id than target id dilutes, a lower
/// one concentrates.
/// </summary>
public class Distiller
{
    public int id;
    public bool unlocked;
    public int sourceItemID, targetItemID;
    public double sourceItemQty, targetItemQty;
    [System.NonSerialized] public ItemData sourceItemData, targetItemData;

    public Distiller(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Puts qty of the source item in, to be distilled into the target item.
    /// </summary>
    public void LoadItems(int sourceId, double qty, int targetId)
    {
        sourceItemID = sourceId;
        sourceItemQty = qty;
        sourceItemData = new ItemData(sourceId);
        targetItemID = targetId;
        targetItemQty = 0;
        targetItemData = new ItemData(targetId);
    }

    /// <summary>
    /// Turns items of the source into produced of the target.
    /// </summary>
    public void Distill(double items, double produced)
    {
        sourceItemQty -= items;
        targetItemQty += produced;
    }

    /// <summary>
    /// Empties the distiller, ready to be loaded again.
    /// </summary>
    public void Clear()
    {
        sourceItemID = targetItemID = 0;
        sourceItemQty = targetItemQty = 0;
        sourceItemData = targetItemData = null;
    }
}
