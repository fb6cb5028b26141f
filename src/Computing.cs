using System;
using System.Collections.Generic;

/// <summary>
/// The player's computing feature: the parts held and built, and the chip foundries.
/// </summary>
public class Computing
{
    public List<Component> components = new List<Component>();
    public List<Foundry> foundries = new List<Foundry>();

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
}
