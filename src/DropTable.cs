using System.Collections.Generic;

/// <summary>
/// The drops a map or an enemy can give. A table starts empty, as most areas leave some of their
/// tables unset.
/// </summary>
public class DropTable
{
    public List<Drop> drops = new List<Drop>();

    /// <summary>
    /// Picks one entry's id, weighted by the entries' chances: of chances 0.1 and 0.3, the second
    /// comes up three times in four. The table's chances are shares here, not a roll to pass, so
    /// some entry always comes up; an empty table gives 0.
    /// </summary>
    public int GetRandomDrop()
    {
        double total = 0;
        foreach (Drop drop in drops)
            total += drop.dropChance;

        double roll = UnityEngine.Random.value * total;
        foreach (Drop drop in drops)
        {
            roll -= drop.dropChance;
            if (roll < 0)
                return drop.itemID;
        }

        // A roll of exactly the total lands past the last share.
        return drops.Count > 0 ? drops[drops.Count - 1].itemID : 0;
    }

    public bool HasSpecificDrop(int itemID)
    {
        foreach (Drop drop in drops)
        {
            if (drop.itemID == itemID)
                return true;
        }
        return false;
    }
}
