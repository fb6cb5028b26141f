using System.Collections.Generic;

/// <summary>
/// Static catalogue of the dojo's training items; each call builds a fresh definition.
/// </summary>
public class TrainingItemData
{
    public int id;
    public string name;
    public string desc;
    /// <summary>
    /// The hero's stat that each completed training raises, and by how much.
    /// </summary>
    public Stats trainedStat;
    public double statGain = 1;
    /// <summary>
    /// Seconds one training takes at the dojo's full pace (an idle hero, no bonuses).
    /// </summary>
    public float trainingTime;

    /// <summary>
    /// The ids in the order the dojo unlocks them.
    /// </summary>
    public static List<int> GetTrainingItemIdList()
    {
        return new List<int>() { 1, 2, 3, 4 };
    }

    /// <summary>
    /// Builds the definition for one id; an id without a case returns null.
    /// </summary>
    public static TrainingItemData GetTrainingItemData(int id)
    {
        switch (id)
        {
            case (1):
                return new TrainingItemData
                {
                    id = id,
                    name = "Wooden Dummy",
                    trainedStat = Stats.strength,
                    trainingTime = 600,
                    desc = "It never hits back, which makes it the favourite of every beginner"
                };
            case (2):
                return new TrainingItemData
                {
                    id = id,
                    name = "Punching Bag",
                    trainedStat = Stats.toughness,
                    trainingTime = 900,
                    desc = "Filled with sand and the dreams of former heroes"
                };
            case (3):
                return new TrainingItemData
                {
                    id = id,
                    name = "Weighted Vest",
                    trainedStat = Stats.agility,
                    trainingTime = 1200,
                    desc = "Heavy enough that taking it off feels like flying"
                };
            case (4):
                return new TrainingItemData
                {
                    id = id,
                    name = "Meditation Mat",
                    trainedStat = Stats.spirit,
                    trainingTime = 1800,
                    desc = "Sitting still is training too, if you squint"
                };
            default:
                return null;
        }
    }
}
