/// <summary>
/// The class a hero is in; its definition is ClassData.
/// </summary>
public class HeroClass
{
    public int id;

    public HeroClass(int id)
    {
        this.id = id;
    }
}
