using System;

/// <summary>
/// One plot of the garden: what it does and its plant. duration is the time it has grown (or
/// been idle, or engineered); while replanting or preparing it is the time left before the
/// garden's and the plot's time bonuses apply.
/// </summary>
public class GardenPlot
{
    public int id;
    public GardenPlotFunction currentActivity = GardenPlotFunction.none;
    /// <summary>
    /// The plant's id (PlantData); 0 until something is planted.
    /// </summary>
    public int currentlyGrowing;
    public float duration;
    /// <summary>
    /// The plot's own upgrades by id (see GetUpgradeValue), all at level 0 in a new plot.
    /// </summary>
    public int[] upgradeLevels = new int[4];

    /// <summary>
    /// Harvests hold at this many growth cycles, times the global soil sturdiness.
    /// </summary>
    public const double optimalCycles = 10;

    public GardenPlot(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// The value of one of the plot's upgrades: 1 multiplies its harvest and 2 its growth speed
    /// (+10% a level); 3 multiplies the time replanting and preparing take (x0.9 a level).
    /// </summary>
    public double GetUpgradeValue(int id)
    {
        int level = upgradeLevels[id];
        return id == 3 ? Math.Pow(0.9, level) : 1 + 0.1 * level;
    }

    /// <summary>
    /// Prepares the plot for a new plant, which then grows: the preparing time is
    /// PlantData.GetEffectivePrepTime's without the bonuses.
    /// </summary>
    public void Plant(int plantId)
    {
        currentlyGrowing = plantId;
        currentActivity = GardenPlotFunction.transition;
        duration = PlantData.GetPlantData(plantId).minimumGrowthDuration / .50f;
    }

    /// <summary>
    /// Harvests a growing plot and replants the same plant, which takes
    /// PlantData.GetEffectiveReplantTime's time without the bonuses. Other plots are left as they
    /// are.
    /// </summary>
    public void Replant(GameManager GM)
    {
        if (currentActivity != GardenPlotFunction.grow)
            return;
        Harvest(GM);
        currentActivity = GardenPlotFunction.replant;
        duration = PlantData.GetPlantData(currentlyGrowing).minimumGrowthDuration / 1.25f;
    }

    public void StartEngineering()
    {
        currentActivity = GardenPlotFunction.engineer;
        duration = 0;
    }

    /// <summary>
    /// Gives the player the crop of a growing plot, which then stands idle; returns the amount
    /// gained (0 for a plot not growing).
    /// </summary>
    public double Harvest(GameManager GM)
    {
        if (currentActivity != GardenPlotFunction.grow)
            return 0;
        double gained = GM.player.GainResource(PlantData.GetPlantData(currentlyGrowing).type, GetCurrentHarvestAmount(GM), GM);
        currentActivity = GardenPlotFunction.none;
        duration = 0;
        return gained;
    }

    /// <summary>
    /// Seconds one growth cycle takes: the plant's growing time, shortened by the global growth
    /// cycle bonus and the plot's growth speed.
    /// </summary>
    public double GetCycleTime(GameManager GM)
    {
        return PlantData.GetPlantData(currentlyGrowing).minimumGrowthDuration / GM.GetGlobalModValue(GlobalModTypes.gardenGrowthCycleTime) / GetUpgradeValue(2);
    }

    /// <summary>
    /// Growth cycles completed so far (with the part of the current one).
    /// </summary>
    public double GetCycles(GameManager GM)
    {
        return duration / GetCycleTime(GM);
    }

    public double GetOptimalCycles(GameManager GM)
    {
        return optimalCycles * GM.GetGlobalModValue(GlobalModTypes.gardenSoilSturdiness);
    }

    /// <summary>
    /// The crop so far: the plant's growth amount for each whole cycle up to the optimal limit,
    /// times the global harvest bonus and the plot's harvest upgrade. 0 before the first cycle.
    /// </summary>
    public double GetCurrentHarvestAmount(GameManager GM)
    {
        if (currentActivity != GardenPlotFunction.grow)
            return 0;
        double cycles = Math.Floor(Math.Min(GetCycles(GM), GetOptimalCycles(GM)));
        return PlantData.GetPlantData(currentlyGrowing).baseGrowthAmount * cycles * GM.GetGlobalModValue(GlobalModTypes.gardenHarvestAmount) * GetUpgradeValue(1);
    }

    /// <summary>
    /// Moves the plot on by seconds of game time; returns 1 when its activity (or, engineering,
    /// the plant engineered) changed, else 0. Growing and idle plots count time up; engineering
    /// plots put it, times the global engineering speed, into the garden's next plant; replanting
    /// and preparing count down, faster by the garden's reductions, slower by the plot's time
    /// upgrade, and grow the plant when done.
    /// </summary>
    public int GrowOrEngineer(float seconds, GameManager GM)
    {
        switch (currentActivity)
        {
            case GardenPlotFunction.grow:
            case GardenPlotFunction.none:
                duration += seconds;
                return 0;
            case GardenPlotFunction.engineer:
                duration += seconds;
                return GM.player.garden.Engineer(seconds * GM.GetGlobalModValue(GlobalModTypes.gardenEngineeringSpeed)) ? 1 : 0;
            case GardenPlotFunction.replant:
                duration -= seconds * (float)GM.gardenMgr.regrowRedutionMult / (float)GetUpgradeValue(3);
                break;
            case GardenPlotFunction.transition:
                duration -= seconds * (float)GM.gardenMgr.prepRedutionMult / (float)GetUpgradeValue(3);
                break;
        }
        if (duration > 0)
            return 0;
        currentActivity = GardenPlotFunction.grow;
        duration = 0;
        return 1;
    }
}
