using System.Collections.Generic;

/// <summary>
/// What one level of a building upgrade costs and takes.
/// </summary>
public class UpgradeCost
{
    public int level;
    public float timeToComplete;
    public double spaceUsed;
    /// <summary>
    /// What reaching this level adds to the upgrade's effect (or multiplies it by, for a
    /// multiplicative upgrade).
    /// </summary>
    public double increaseAmount;
    public List<ResourceCost> resourceCost = new List<ResourceCost>();
    /// <summary>
    /// Items the construction uses up besides the resources.
    /// </summary>
    public List<Item> itemCost = new List<Item>();
}

/// <summary>
/// One resource and amount in a cost.
/// </summary>
public class ResourceCost
{
    public ResourceType type;
    public double amount;

    public ResourceCost(ResourceType type, double amount)
    {
        this.type = type;
        this.amount = amount;
    }
}
