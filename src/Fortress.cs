using System.Collections.Generic;

/// <summary>
/// The player's fortress: the buildings it holds. A building it doesn't hold is not in the list,
/// so GetBuilding returns null for it.
/// </summary>
public class Fortress
{
    public List<Building> buildings = new List<Building>();

    public Building GetBuilding(int id)
    {
        return buildings.Find(b => b.id == id);
    }
}
