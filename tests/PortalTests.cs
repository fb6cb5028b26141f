/*
 * Checks one portal upgrade's costs and values across levels, and that an unknown id gives null.
 */
using Xunit;

public class PortalTests
{
    [Fact]
    public void PortalUpgradesCostMoreEachLevelAndNothingOnceMaxed()
    {
        PortalUpgradeData data = PortalUpgradeData.GetPortalUpgradeData(0);
        // Costs rise by 3, 4, then 5 per level, and a maxed upgrade costs 0.
        Assert.Equal(new[] { 5.0, 8, 12, 17 }, new[] { data.GetCost(0), data.GetCost(1), data.GetCost(2), data.GetCost(3) });
        Assert.Equal(0, data.GetCost(data.maxLevel));
        Assert.Equal(1.5, data.GetValue(10), 6);
        Assert.Equal(0.6, PortalUpgradeData.GetPortalUpgradeData(3).GetValue(20), 6);
        Assert.Null(PortalUpgradeData.GetPortalUpgradeData(99));
    }
}
