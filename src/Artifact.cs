/// <summary>
/// An artifact the player has found; its definition is ArtifactData.
/// </summary>
public class Artifact
{
    public int id;

    public Artifact(int id)
    {
        this.id = id;
    }

    public ArtifactData GetData()
    {
        return new ArtifactData(id);
    }
}
