/// <summary>
/// One of the dojo's training items and the hero assigned to it (heroID 0 for none). Its
/// definition is TrainingItemData.
/// </summary>
public class TrainingItem
{
    public int id;
    public int heroID;
    /// <summary>
    /// Seconds trained toward the next completed training, at the dojo's full pace.
    /// </summary>
    public float progress;

    public TrainingItem(int id)
    {
        this.id = id;
    }

    public TrainingItemData GetData()
    {
        return TrainingItemData.GetTrainingItemData(id);
    }

    /// <summary>
    /// Moves the training on by duration seconds at this pace (1 is full pace) and returns how
    /// many trainings it completed.
    /// </summary>
    public int Train(float duration, double pace)
    {
        float time = GetData().trainingTime;
        progress += (float)(duration * pace);
        int completed = (int)(progress / time);
        progress -= completed * time;
        return completed;
    }

    public void LoadHero(Hero hero)
    {
        heroID = hero.id;
    }

    public void RemoveHero()
    {
        heroID = 0;
    }
}
