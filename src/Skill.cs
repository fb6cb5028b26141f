/// <summary>
/// A skill a hero knows, by its catalogue id.
/// </summary>
[System.Serializable]
public class Skill
{
    public int id;
}
