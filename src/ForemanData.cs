/// <summary>
/// Catalogue of the foremen: the constructor fills who foreman id is and the fortress level at
/// which they join.
/// </summary>
public class ForemanData
{
    public int id;
    public string name = "";
    public string desc = "";
    public int unlockLevel;

    /// <summary>
    /// The foreman ids, in the order of the fortress's foreman slots.
    /// </summary>
    public static readonly int[] foremanIds = { 0, 1, 2, 3 };

    public ForemanData(int id)
    {
        this.id = id;
        switch (id)
        {
            case 0:
                name = "Gus";
                desc = "Has built more outhouses than anyone alive.  Is proud of this.";
                unlockLevel = 1;
                break;
            case 1:
                name = "Marge";
                desc = "Runs a tight ship.  Has never actually built a ship.";
                unlockLevel = 5;
                break;
            case 2:
                name = "Dirk";
                desc = "Claims the wall was crooked when he got there.";
                unlockLevel = 12;
                break;
            case 3:
                name = "Pip";
                desc = "Small, fast and always holding a hammer the wrong way round.";
                unlockLevel = 20;
                break;
        }
    }
}
