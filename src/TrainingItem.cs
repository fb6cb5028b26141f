/// <summary>
/// One of the dojo's training items and the hero assigned to it (heroID 0 for none). Its
/// definition is TrainingItemData.
/// </summary>
public class TrainingItem
{
    public int id;
    public int heroID;

    public TrainingItem(int id)
    {
        this.id = id;
    }

    public TrainingItemData GetData()
    {
        return TrainingItemData.GetTrainingItemData(id);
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
