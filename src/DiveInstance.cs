/// <summary>
/// One hero's running dive: the dungeon being dived, the time left and what comes after it. A
/// finished dive gives the dungeon's rewards, counts a dive completion there and starts the next
/// dive, one dungeon up or at the same level.
/// </summary>
public class DiveInstance
{
    public Hero hero;
    public int dungeonID;
    public MapData dungeonData;
    /// <summary>
    /// True: the next dive goes one dungeon up, when that dungeon is unlocked. False: redo the same
    /// level.
    /// </summary>
    public bool continueUpwards = true;
    /// <summary>
    /// Dive time still to go and the dive's whole time, in seconds at the normal dive speed.
    /// </summary>
    public float durationLeft, durationTotal;
    /// <summary>
    /// durationLeft as it is counted down: a float can't take off a frame's time from hours
    /// without losing most of it.
    /// </summary>
    double timeLeft;
    /// <summary>
    /// The dive speed multiplier as last worked out; it turns durationLeft into real seconds.
    /// </summary>
    public float speed = 1f;

    public DiveInstance(Hero hero, int dungeonID, GameManager GM)
    {
        this.hero = hero;
        speed = GetSpeed(GM);
        SetDungeon(dungeonID, GM);
    }

    /// <summary>
    /// Starts a new dive, from the beginning, in the dungeon of that level.
    /// </summary>
    public void SetDungeon(int dungeonID, GameManager GM)
    {
        this.dungeonID = dungeonID;
        dungeonData = GetDungeon(GM).GetData();
        durationTotal = dungeonData.baseDiveTime;
        timeLeft = durationTotal;
        durationLeft = durationTotal;
    }

    public Map GetDungeon(GameManager GM)
    {
        return GM.player.maps.GetMap(MapType.dungeon, dungeonID);
    }

    /// <summary>
    /// Real seconds until the dive ends at the current dive speed.
    /// </summary>
    public float GetEffectiveDurationLeft()
    {
        return durationLeft / speed;
    }

    /// <summary>
    /// Dive speed and the total diving boost multiply.
    /// </summary>
    public static float GetSpeed(GameManager GM)
    {
        return (float)(GM.GetGlobalModValue(GlobalModTypes.diveSpeed) * GM.GetGlobalModValue(GlobalModTypes.diveBoost));
    }

    /// <summary>
    /// Advances the dive by that many real seconds and returns how many dives finished. Time left
    /// over from a finished dive goes on into the next one. Offline progress gives the rewards
    /// without the message.
    /// </summary>
    public int AdvanceProgress(float duration, GameManager GM, bool offline = false)
    {
        speed = GetSpeed(GM);
        double progress = (double)duration * speed;
        int completions = 0;
        while (durationTotal > 0 && progress >= timeLeft)
        {
            progress -= timeLeft;
            CompleteDive(GM, offline);
            completions++;
        }
        timeLeft -= progress;
        durationLeft = (float)timeLeft;
        return completions;
    }

    /// <summary>
    /// Gives the completion rewards (raised by the normal dive rewards and the diving boost) and
    /// the unique dive rewards (raised by the special dive rewards and the diving boost), counts
    /// the completion, then starts the next dive.
    /// </summary>
    void CompleteDive(GameManager GM, bool offline)
    {
        double boost = GM.GetGlobalModValue(GlobalModTypes.diveBoost);
        double normal = GM.GetGlobalModValue(GlobalModTypes.diveNormalRewards) * boost;
        double special = GM.GetGlobalModValue(GlobalModTypes.diveSpecialRewards) * boost;
        foreach (Resource reward in dungeonData.completionRewards)
            GM.player.GainResource(reward.type, reward.amount * normal, GM);
        foreach (Resource reward in dungeonData.uniqueDiveRewards)
            GM.player.GainResource(reward.type, reward.amount * special, GM);
        GetDungeon(GM).metrics.GetMetric(MetricType.diveCompletions).value++;
        if (!offline)
            GM.PopUpMessage(hero.name + " finished a dive in " + dungeonData.mapName + "!");

        int next = dungeonID;
        if (continueUpwards)
        {
            if (GM.player.maps.GetMap(MapType.dungeon, dungeonID + 1).unlocked)
                next = dungeonID + 1;
        }
        SetDungeon(next, GM);
    }
}
