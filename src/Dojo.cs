using System.Collections.Generic;

/// <summary>
/// The player's dojo: the training items found so far, each with at most one hero.
/// </summary>
public class Dojo
{
    public List<TrainingItem> trainingItems = new List<TrainingItem>();

    public TrainingItem GetTrainingItem(int id)
    {
        return trainingItems.Find(t => t.id == id);
    }

    /// <summary>
    /// The training item the hero is assigned to, or null.
    /// </summary>
    public TrainingItem GetHeroTrainingItem(int heroId)
    {
        if (heroId == 0)
        {
            return null;
        }
        return trainingItems.Find(t => t.heroID == heroId);
    }

    /// <summary>
    /// Adds the next training item of the catalogue's order and returns it, or null when every one
    /// is found. Unless silent, a popup tells of it.
    /// </summary>
    public TrainingItem UnlockNextTrainingItem(GameManager GM, bool silent = false)
    {
        foreach (int id in TrainingItemData.GetTrainingItemIdList())
        {
            if (GetTrainingItem(id) == null)
            {
                TrainingItem item = new TrainingItem(id);
                trainingItems.Add(item);
                if (!silent)
                {
                    GM.PopUpBox("Training Item Discovered", "You found a new training item, " + item.GetData().name + "!  Go check it out at the DoughJough!", 3, Feature.dojo, "Icons/UI/Dojo/" + id);
                }
                return item;
            }
        }
        return null;
    }
}
