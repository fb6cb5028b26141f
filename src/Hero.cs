/// <summary>
/// One of the player's heroes: who they are, what they are busy with and their class.
/// </summary>
public class Hero
{
    /// <summary>
    /// Counts from 1; 0 marks no hero.
    /// </summary>
    public int id;
    public string name;
    public int avatar;
    public Activities activity = Activities.idle;
    public CombatStatus status = CombatStatus.alive;
    /// <summary>
    /// Seconds left until a dead hero is back.
    /// </summary>
    public float rezTimer;

    public HeroClass currentClass;
    public int currentClassID;
    public ClassData currentClassData;

    public Hero(int id, string name, int classId, int avatar)
    {
        this.id = id;
        this.name = name;
        this.avatar = avatar;
        currentClass = new HeroClass(classId);
        currentClassID = classId;
        currentClassData = new ClassData(classId);
    }
}
