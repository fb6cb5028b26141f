using System.Collections.Generic;

/// <summary>
/// The global bonus of one modifier type, made up from its sources (upgrades, pages, buffs...),
/// each named: the multipliers multiply together and the flat amounts add up. The values are
/// worked out again only when asked to recalculate, so a changed source shows after a
/// recalculation. The player's upgrade grid nodes and particle milestones of the type count too,
/// always current.
/// </summary>
public class GlobalModifier
{
    public GlobalModTypes modifier;
    public Dictionary<string, double> multSources = new Dictionary<string, double>();
    public Dictionary<string, double> addSources = new Dictionary<string, double>();
    private double multValue = 1;
    private double addValue = 0;

    public GlobalModifier(GlobalModTypes modifier)
    {
        this.modifier = modifier;
    }

    /// <summary>
    /// Sets (or replaces) what one source gives; a multiplier of 1 or a flat 0 gives nothing.
    /// </summary>
    public void SetSource(string source, double amount, ModType modType)
    {
        if (modType == ModType.mult)
            multSources[source] = amount;
        else
            addSources[source] = amount;
    }

    public double GetMultValue(bool recalculate, GameManager GM)
    {
        if (recalculate)
            RecalculateMult();
        return multValue * GridValue(GM, ModType.mult);
    }

    public double GetAddValue(bool recalculate, GameManager GM)
    {
        if (recalculate)
            RecalculateAdd();
        return addValue + GridValue(GM, ModType.flat);
    }

    /// <summary>
    /// Works the cached values out again from the sources.
    /// </summary>
    public void Recalculate()
    {
        RecalculateMult();
        RecalculateAdd();
    }

    void RecalculateMult()
    {
        multValue = 1;
        foreach (double mult in multSources.Values)
            multValue *= mult;
    }

    void RecalculateAdd()
    {
        addValue = 0;
        foreach (double add in addSources.Values)
            addValue += add;
    }

    /// <summary>
    /// What the player's upgrade grids and particle milestones add, worked out on every call so that a node bought shows
    /// at once.
    /// </summary>
    double GridValue(GameManager GM, ModType modType)
    {
        if (GM == null || GM.player == null)
            return modType == ModType.mult ? 1 : 0;
        return GM.GetUpgradeModValue(modifier, modType);
    }
}
