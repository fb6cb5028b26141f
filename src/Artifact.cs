/// <summary>
/// An artifact the player has found; its definition is ArtifactData. charge is the charge it has
/// built up, in seconds of charging.
/// </summary>
public class Artifact
{
    public int id;
    public float charge;

    public Artifact(int id)
    {
        this.id = id;
    }

    public ArtifactData GetData()
    {
        return new ArtifactData(id);
    }

    /// <summary>
    /// Adds that many seconds of charge, sped up by the global artifact charge bonus.
    /// </summary>
    public void Charge(float seconds, GameManager GM)
    {
        charge += seconds * (float)GM.GetGlobalModValue(GlobalModTypes.artChargeAll);
    }
}
