using System.Collections.Generic;

/// <summary>
/// The player's apothecary: the items kept in its storage, and its distillers.
/// </summary>
[System.Serializable]
public class Apothecary
{
    public List<Item> storage = new List<Item>();
    public List<Distiller> distillers = new List<Distiller>();

    /// <summary>
    /// How many of an item are in storage, over all its stacks.
    /// </summary>
    public int GetStoredQty(int id)
    {
        int qty = 0;
        foreach (Item item in storage)
        {
            if (item.id == id)
                qty += item.quantity;
        }
        return qty;
    }

    /// <summary>
    /// Unlocks another distiller, empty.
    /// </summary>
    public Distiller UnlockNextDistiller()
    {
        Distiller distiller = new Distiller(distillers.Count + 1);
        distiller.unlocked = true;
        distillers.Add(distiller);
        return distiller;
    }
}
