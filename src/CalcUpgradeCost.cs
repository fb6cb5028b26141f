using System;
using System.Collections.Generic;

/// <summary>
/// Works out the cost of an upgrade level that is not listed, from the first level's values and
/// how they grow per level.
/// </summary>
public class CalcUpgradeCost
{
    public float buildTimeInitial;
    public float buildTimeIncrease = 1f;
    public double spaceInitial;
    public List<ResourceCost> resourceCostInitial = new List<ResourceCost>();
    public double costIncrease = 1;
    public IncreaseType increaseType = IncreaseType.multiplicative;
    /// <summary>
    /// The effect increase of every generated level (see UpgradeCost.increaseAmount).
    /// </summary>
    public double increaseAmount;

    public UpgradeCost GenerateUpgradeCost(int level)
    {
        int steps = Math.Max(0, level - 1);
        UpgradeCost cost = new UpgradeCost();
        cost.level = level;
        cost.timeToComplete = buildTimeInitial * (float)Math.Pow(buildTimeIncrease, steps);
        cost.spaceUsed = spaceInitial;
        cost.increaseAmount = increaseAmount;
        foreach (ResourceCost initial in resourceCostInitial)
        {
            double amount = increaseType == IncreaseType.multiplicative
                ? initial.amount * Math.Pow(costIncrease, steps)
                : initial.amount + costIncrease * steps;
            cost.resourceCost.Add(new ResourceCost(initial.type, amount));
        }
        return cost;
    }
}
