/// <summary>
/// One of the artifactory's chargers and the artifact it charges (0 for none).
/// </summary>
public class ArtifactCharger
{
    public int id;
    public int artifactId;

    public ArtifactCharger(int id)
    {
        this.id = id;
    }
}
