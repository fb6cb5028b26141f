using System.Collections.Generic;

/// <summary>
/// The player's blacksmith: its upgrade grid, the craft recipes it knows and its forges.
/// </summary>
public class Blacksmith : FeatureUpgradeGrid
{
    public bool confirmUpgrades;
    public List<int> craftRecipes = new List<int>();

    /// <summary>
    /// The recipes a new blacksmith knows. A recipe is the id of the equipment it crafts, as
    /// ItemData.expedOnlyRecipe lists them.
    /// </summary>
    static readonly int[] startingRecipes = { 100, 102, 106 };

    /// <summary>
    /// Opens the blacksmith with its starting recipes and its grid's open nodes.
    /// </summary>
    public void UnlockBlacksmithFeature(GameManager GM)
    {
        GM.player.GetFeature(Feature.blacksmith).Unlock(GM);
        foreach (int recipe in startingRecipes)
            UnlockCraftRecipe(recipe, GM);
        UnlockReadyNodes(Feature.blacksmith);
    }

    public void UnlockCraftRecipe(int recipeId, GameManager GM)
    {
        if (!craftRecipes.Contains(recipeId))
            craftRecipes.Add(recipeId);
    }

    /// <summary>
    /// With quick salvage on, picking equipment in salvage mode salvages it straight away.
    /// </summary>
    public bool quickSalvage;

    public List<BlacksmithForge> forges = new List<BlacksmithForge>();

    public BlacksmithForge UnlockNextForge()
    {
        BlacksmithForge forge = new BlacksmithForge(forges.Count + 1);
        forges.Add(forge);
        return forge;
    }
}
