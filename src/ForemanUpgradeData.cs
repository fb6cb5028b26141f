using System;

/// <summary>
/// Catalogue of what a foreman can train: the constructor fills the definition of one upgrade
/// id. A foreman's value in an upgrade is baseValue plus valuePerLevel for each level (held to
/// maxValue where one is set); training level n+1 takes baseTime x timeGrowth^n seconds at
/// learn speed 1.
/// </summary>
public class ForemanUpgradeData
{
    public int id;
    public string name = "";
    public string desc = "";
    /// <summary>
    /// Who teaches it.
    /// </summary>
    public string author = "";
    /// <summary>
    /// What training it improves, as the foreman's activity shows it.
    /// </summary>
    public string upgradeDesc = "";
    public float baseValue = 1f;
    public float valuePerLevel;
    /// <summary>
    /// 0 means no limit.
    /// </summary>
    public float maxValue;
    public float baseTime = 600f;
    public float timeGrowth = 1.5f;

    /// <summary>
    /// The upgrade ids, in the order the foreman panel lists them.
    /// </summary>
    public static readonly int[] upgradeIds = { 0, 1, 2, 3, 4, 5, 6, 7 };

    public ForemanUpgradeData(int id)
    {
        this.id = id;
        switch (id)
        {
            case 0:
                name = "Hammer Time";
                author = "Sledge McGee";
                desc = "Swinging harder and faster makes every construction go quicker";
                upgradeDesc = "Build speed";
                valuePerLevel = .05f;
                break;
            case 1:
                name = "Measure Twice";
                author = "Professor Plumb";
                desc = "Less waste means constructions cost fewer basic resources";
                upgradeDesc = "Build efficiency";
                valuePerLevel = .04f;
                baseTime = 900f;
                break;
            case 2:
                name = "Motivational Yelling";
                author = "Drill Sergeant Dougie";
                desc = "Each fortress worker adds this many percent to the foreman's build speed";
                upgradeDesc = "Worker motivation";
                valuePerLevel = .5f;
                baseTime = 1200f;
                break;
            case 3:
                name = "Clipboard Mastery";
                author = "Middle Manager Mel";
                desc = "How many constructions the foreman can keep queued (once queued builds are unlocked)";
                upgradeDesc = "Queue size";
                valuePerLevel = 1f;
                maxValue = 5f;
                baseTime = 3600f;
                timeGrowth = 3f;
                break;
            case 4:
                name = "Juggling";
                author = "Jester Jim";
                desc = "Builds slow down less when several constructions run at once";
                upgradeDesc = "Concurrent building";
                baseValue = .8f;
                valuePerLevel = .02f;
                maxValue = 1f;
                baseTime = 1800f;
                break;
            case 5:
                name = "Power Naps";
                author = "Sleepy Sue";
                desc = "Recovers faster after a supercharged construction";
                upgradeDesc = "Recovery speed";
                valuePerLevel = .1f;
                break;
            case 6:
                name = "Quick Study";
                author = "Librarian Lou";
                desc = "Learns every other training faster";
                upgradeDesc = "Learn speed";
                valuePerLevel = .05f;
                baseTime = 1200f;
                break;
            case 7:
                name = "Team Player";
                author = "Coach Carl";
                desc = "Makes the heroes helping with construction even more helpful";
                upgradeDesc = "Build party bonus";
                valuePerLevel = .05f;
                baseTime = 1800f;
                break;
        }
    }

    public float GetValue(int level)
    {
        float value = baseValue + valuePerLevel * level;
        if (maxValue > 0)
            value = Math.Min(value, maxValue);
        return value;
    }

    /// <summary>
    /// Seconds of training (at learn speed 1) from level to level + 1.
    /// </summary>
    public float GetTrainingTime(int level)
    {
        return baseTime * (float)Math.Pow(timeGrowth, level);
    }
}
