/// <summary>
/// One of the player's artifacts: whether it is charging and the charge it has built up, in
/// seconds of charging.
/// </summary>
public class Artifact
{
    public int id;
    public bool charging;
    public float charge;

    public Artifact(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Adds that many seconds of charge, sped up by the global artifact charge bonus.
    /// </summary>
    public void Charge(float seconds, GameManager GM)
    {
        charge += seconds * (float)GM.GetGlobalModValue(GlobalModTypes.artChargeAll);
    }
}
