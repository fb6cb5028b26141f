using System;
using System.Collections.Generic;

/// <summary>
/// One of the fortress's foremen: whether they have joined, what they are doing (training,
/// building or recovering), the building they build, their queue of waiting constructions and
/// their trained upgrades. A foreman not building or recovering trains currentlyTraining.
/// </summary>
public class Foreman
{
    public int id;
    public bool unlocked;
    public ForemanMode foremanMode = ForemanMode.Training;
    /// <summary>
    /// Seconds of recovery left.
    /// </summary>
    public float activityTimer;
    public int currentlyTraining;
    /// <summary>
    /// The building being built (while building).
    /// </summary>
    public int buildingId;
    public List<QueuedBuild> queuedBuilds = new List<QueuedBuild>();
    public List<ForemanUpgrade> upgrades = new List<ForemanUpgrade>();

    public Foreman(int id)
    {
        this.id = id;
        foreach (int upgradeId in ForemanUpgradeData.upgradeIds)
            upgrades.Add(new ForemanUpgrade(upgradeId));
    }

    public ForemanData GetData()
    {
        return new ForemanData(id);
    }

    /// <summary>
    /// The name of the building being built (BuildingDB holds ids below 13, BuildingDB2 the
    /// others).
    /// </summary>
    public string GetBuildingName()
    {
        BuildingData data = Building.LookUpData(buildingId);
        return data == null ? "" : data.buildingName;
    }

    public ForemanUpgrade GetForemanUpgrade(int upgradeId)
    {
        return upgrades.Find(u => u.id == upgradeId);
    }

    /// <summary>
    /// The foreman's value in an upgrade at its trained level (see ForemanUpgradeData): 0 build
    /// speed, 1 build efficiency, 2 percent per worker, 3 queue size, 4 concurrent building, 5
    /// recovery speed, 6 learn speed, 7 build party bonus.
    /// </summary>
    public float GetUpgradeValue(int upgradeId)
    {
        ForemanUpgrade upgrade = GetForemanUpgrade(upgradeId);
        return new ForemanUpgradeData(upgradeId).GetValue(upgrade == null ? 0 : upgrade.level);
    }

    /// <summary>
    /// The factor each other running construction applies to this foreman's build speed (below 1
    /// slows it).
    /// </summary>
    public double GetConcurrentBuildValue(GameManager GM)
    {
        return GetUpgradeValue(4);
    }

    /// <summary>
    /// Whether one more construction fits in the queue: queued builds must be unlocked, the
    /// foreman must not be recovering, and the queue must be below its size (upgrade 3).
    /// </summary>
    public bool HasQueueAvailable(GameManager GM)
    {
        if (!GM.player.IsUnlocked(Unlocks.queuedBuilds) || foremanMode == ForemanMode.Recovery)
            return false;
        return queuedBuilds.Count < Convert.ToInt32(GetUpgradeValue(3));
    }

    public void StartBuilding(int buildingID)
    {
        foremanMode = ForemanMode.Building;
        buildingId = buildingID;
        activityTimer = 0;
    }

    public void QueueBuild(GameManager GM, int buildingID, int upgradeID)
    {
        queuedBuilds.Add(new QueuedBuild(buildingID, upgradeID));
    }

    /// <summary>
    /// Takes the first queued construction off the queue and returns it.
    /// </summary>
    public QueuedBuild StartBuildingFromQueue()
    {
        QueuedBuild queued = queuedBuilds[0];
        queuedBuilds.RemoveAt(0);
        return queued;
    }

    /// <summary>
    /// A finished construction frees the foreman to train again, unless it was supercharged: then
    /// the foreman recovers for a tenth of its build time, shortened by upgrade 5, first.
    /// </summary>
    public void FinishBuilding(float buildTime, bool supercharged)
    {
        foremanMode = ForemanMode.Training;
        activityTimer = 0;
        if (supercharged && buildTime > 0)
        {
            foremanMode = ForemanMode.Recovery;
            activityTimer = buildTime * 0.1f / GetUpgradeValue(5);
        }
    }

    /// <summary>
    /// Passes time in the foreman's current activity: recovery counts down to training; training
    /// advances currentlyTraining at learnSpeed (times upgrade 6) and returns the levels it gained.
    /// Building is advanced by the building itself.
    /// </summary>
    public int AdvanceActivity(float duration, double learnSpeed)
    {
        switch (foremanMode)
        {
            case ForemanMode.Recovery:
                activityTimer -= duration;
                if (activityTimer <= 0)
                {
                    activityTimer = 0;
                    foremanMode = ForemanMode.Training;
                }
                return 0;
            case ForemanMode.Training:
                ForemanUpgrade upgrade = GetForemanUpgrade(currentlyTraining);
                if (upgrade == null)
                    return 0;
                return upgrade.Train(duration * (float)(learnSpeed * GetUpgradeValue(6)));
        }
        return 0;
    }

    /// <summary>
    /// Switches training to another upgrade; the progress made on each upgrade is kept.
    /// </summary>
    public void StartTraining(int upgradeId)
    {
        if (GetForemanUpgrade(upgradeId) != null)
            currentlyTraining = upgradeId;
    }
}
