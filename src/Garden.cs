using System.Collections.Generic;

/// <summary>
/// The player's garden: its plots.
/// </summary>
public class Garden
{
    public List<GardenPlot> gardenPlots = new List<GardenPlot>();

    /// <summary>
    /// Opens the garden with its first plot.
    /// </summary>
    public void UnlockGarden(GameManager GM)
    {
        GM.player.GetFeature(Feature.garden).Unlock(GM);
        if (gardenPlots.Count == 0)
            UnlockNextPlot(GM);
    }

    public GardenPlot UnlockNextPlot(GameManager GM)
    {
        GardenPlot plot = new GardenPlot(gardenPlots.Count + 1);
        gardenPlots.Add(plot);
        return plot;
    }
}
