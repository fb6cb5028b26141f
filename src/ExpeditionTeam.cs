/// <summary>
/// One of the teams that go on expeditions.
/// </summary>
public class ExpeditionTeam
{
    public int id;

    public ExpeditionTeam(int id)
    {
        this.id = id;
    }
}
