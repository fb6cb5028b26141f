using System;
using System.Collections.Generic;

/// <summary>
/// The player's garden: its plots, the highest plant it grows so far (1 is the first), the
/// bioengineering of the next and the trolls fed with the plants.
/// </summary>
public class Garden
{
    public List<GardenPlot> gardenPlots = new List<GardenPlot>();
    /// <summary>
    /// The plants 1 to this one can be planted.
    /// </summary>
    public int highestUnlockedPlant = 1;
    /// <summary>
    /// When set, feeding a troll asks for a confirmation first.
    /// </summary>
    public bool confirmTrollFeeding;
    /// <summary>
    /// The trolls met so far, one upgrade each: a troll shows up once its plant is engineered.
    /// </summary>
    public List<GardenUpgrade> trollUpgrades = new List<GardenUpgrade>();
    /// <summary>
    /// Engineering seconds put into the next plant (or, once all 30 are engineered, the next bonus
    /// level).
    /// </summary>
    public double engineeringProgress;
    /// <summary>
    /// Levels engineered past the last plant: each adds 1% to the garden's harvests.
    /// </summary>
    public int bonusEngineeringLevel;

    /// <summary>
    /// Opens the garden with its first plot.
    /// </summary>
    public void UnlockGarden(GameManager GM)
    {
        GM.player.GetFeature(Feature.garden).Unlock(GM);
        UnlockTrolls();
        if (gardenPlots.Count == 0)
            UnlockNextPlot(GM);
    }

    public GardenPlot UnlockNextPlot(GameManager GM)
    {
        GardenPlot plot = new GardenPlot(gardenPlots.Count + 1);
        gardenPlots.Add(plot);
        return plot;
    }

    /// <summary>
    /// The troll's upgrade, or null while the troll is not met.
    /// </summary>
    public GardenUpgrade GetTrollUpgrade(int id)
    {
        return trollUpgrades.Find(u => u.id == id);
    }

    /// <summary>
    /// Meets every troll whose favourite plant is engineered.
    /// </summary>
    public void UnlockTrolls()
    {
        foreach (int id in GardenUpgradeData.GetUpgradeIdList())
        {
            int plant = GardenUpgradeData.GetGardenUpgradeData(id).plantTypeCost - ResourceType.garden1 + 1;
            if (plant <= highestUnlockedPlant && GetTrollUpgrade(id) == null)
                trollUpgrades.Add(new GardenUpgrade(id));
        }
    }

    /// <summary>
    /// Engineering seconds the next plant takes: twice its growing time (the last plant's for the
    /// bonus levels past it).
    /// </summary>
    public double GetEngineeringTimeRequired()
    {
        return PlantData.GetPlantData(Math.Min(highestUnlockedPlant + 1, 30)).minimumGrowthDuration * 2;
    }

    /// <summary>
    /// Puts engineering seconds into the next plant; true when that finished it, which unlocks the
    /// plant (and its trolls) or, past the last plant, adds a bonus level.
    /// </summary>
    public bool Engineer(double seconds)
    {
        engineeringProgress += seconds;
        if (engineeringProgress < GetEngineeringTimeRequired())
            return false;
        engineeringProgress -= GetEngineeringTimeRequired();
        if (highestUnlockedPlant < 30)
        {
            highestUnlockedPlant++;
            UnlockTrolls();
        }
        else
        {
            bonusEngineeringLevel++;
        }
        return true;
    }

    /// <summary>
    /// Sets each troll's bonus as a source of its global modifier (a multiplier, or a flat amount
    /// for the flat trolls). The unlock trolls give their rewards instead.
    /// </summary>
    public void SetTrollSources(GameManager GM)
    {
        foreach (GardenUpgrade troll in trollUpgrades)
        {
            GardenUpgradeData data = troll.GetData();
            GlobalModifier mod = GM.GetGlobalMod(data.upgradeType);
            if (mod == null || data.upgradeType == GlobalModTypes.unlock)
                continue;
            mod.SetSource("Troll " + data.id, troll.GetBonusValue(), data.ModType);
        }
    }
}
