using System.Collections.Generic;

/// <summary>
/// The player's whole state; the constructor builds a new game.
/// </summary>
public class Player
{
    public List<Unlocks> unlocks = new List<Unlocks>();
    public Blacksmith blacksmith = new Blacksmith();
    public Artifactory artifactory = new Artifactory();
    public List<Purchase> purchases = new List<Purchase>();

    public bool IsUnlocked(Unlocks unlock)
    {
        return unlocks.Contains(unlock);
    }

    public void Unlock(Unlocks unlock)
    {
        if (!unlocks.Contains(unlock))
            unlocks.Add(unlock);
    }

    /// <summary>
    /// Every purchase id has an entry: one not yet looked up is added unpaid.
    /// </summary>
    public Purchase GetPurchase(int id)
    {
        Purchase purchase = purchases.Find(p => p.id == id);
        if (purchase == null)
        {
            purchase = new Purchase(id);
            purchases.Add(purchase);
        }
        return purchase;
    }
}
