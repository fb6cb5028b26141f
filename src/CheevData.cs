/// <summary>
/// Catalogue of the achievements ("cheevs"): the constructor fills the definition of one id.
/// Each tier reached earns a player upgrade point.
/// </summary>
public class CheevData
{
    public int id;
    public string name = "";
    /// <summary>
    /// What each tier needs, lowest first; {0} in the description is the amount.
    /// </summary>
    public double[] tiers = new double[0];
    public string desc = "";

    public CheevData(int id)
    {
        this.id = id;
        switch (id)
        {
            case 3500:
                name = "Master Builder";
                desc = "Reach {0} building levels in your fortress";
                tiers = new double[] { 5, 15, 30, 60, 100, 250, 500 };
                break;
        }
    }
}
