using System;
using System.Collections.Generic;

/// <summary>
/// The player's computing feature: the parts held and built, the parts placed on the mainframe,
/// the chip foundries and the compute upgrades bought.
/// </summary>
public class Computing
{
    public List<Component> components = new List<Component>();
    public List<Foundry> foundries = new List<Foundry>();
    /// <summary>
    /// The ComponentData id of each part placed on the mainframe, one entry a copy.
    /// </summary>
    public List<int> mainframe = new List<int>();
    public List<ComputeUpgrade> upgrades = new List<ComputeUpgrade>();
    /// <summary>
    /// Compute made while the mainframe's storage was full, and so lost.
    /// </summary>
    public double computeDiscarded;

    /// <summary>
    /// The player's record of a part; a part never met before gets an empty record, kept from then
    /// on.
    /// </summary>
    public Component GetComponent(int id)
    {
        return CustomFunx.FindOrAdd(components, c => c.id == id, () => new Component(id, 0));
    }

    public Foundry UnlockNextFoundry()
    {
        Foundry foundry = new Foundry(foundries.Count + 1);
        foundries.Add(foundry);
        return foundry;
    }

    /// <summary>
    /// The highest chip the foundries can make: chip 1, and one more tier every 5 levels of the
    /// computing feature (chip 2 at level 6), up to chip 10.
    /// </summary>
    public ResourceType GetMaxChip(GameFeature computingFeature)
    {
        return ResourceType.chip1 + Math.Min(9, Math.Max(0, computingFeature.level - 1) / 5);
    }

    /// <summary>
    /// The player's level in a compute upgrade; one never bought starts at level 0.
    /// </summary>
    public ComputeUpgrade GetUpgrade(int id)
    {
        return CustomFunx.FindOrAdd(upgrades, u => u.id == id, () => new ComputeUpgrade(id));
    }

    /// <summary>
    /// Every part fabricated so far, of all kinds.
    /// </summary>
    public int GetTotalCreated()
    {
        int created = 0;
        foreach (Component component in components)
            created += component.GetCreated();
        return created;
    }

    /// <summary>
    /// What the bought compute upgrades add to one global modifier: the product of their
    /// multipliers, or the sum of their flat amounts.
    /// </summary>
    public double GetModValue(GlobalModTypes type, ModType modType, Player player)
    {
        double value = modType == ModType.mult ? 1 : 0;
        foreach (ComputeUpgrade upgrade in upgrades)
        {
            if (upgrade.level <= 0 || upgrade.GetModType() != type || upgrade.GetData().modType != modType)
                continue;
            if (modType == ModType.mult)
                value *= upgrade.GetValue(player);
            else
                value += upgrade.GetValue(player);
        }
        return value;
    }
}
