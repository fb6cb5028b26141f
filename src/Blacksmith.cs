using System.Collections.Generic;

/// <summary>
/// The player's blacksmith: its upgrade grid and the craft recipes it knows.
/// </summary>
public class Blacksmith : FeatureUpgradeGrid
{
    public bool confirmUpgrades;
    public List<int> craftRecipes = new List<int>();

    /// <summary>
    /// The recipes a new blacksmith knows.
    /// </summary>
    static readonly int[] startingRecipes = { 8000, 8001, 8002 };

    public void UnlockBlacksmithFeature(GameManager GM)
    {
        GM.player.GetFeature(Feature.blacksmith).Unlock(GM);
        foreach (int recipe in startingRecipes)
            UnlockCraftRecipe(recipe, GM);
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
}
