using UnityEngine;

/// <summary>
/// What a tile shows for a research project: its name and icon.
/// </summary>
public class ResearchData
{
    public int id;
    public string name = "";
    public Sprite icon;

    public ResearchData()
    {
    }

    /// <summary>
    /// The project of that id; the diver tree's projects are named.
    /// </summary>
    public ResearchData(int id)
    {
        this.id = id;
        icon = Resources.Load<Sprite>("Icons/Research/" + id);
        switch (id)
        {
            case 402: name = "Non-Combat Research Lab"; break;
            case 403: name = "Combat Research Lab"; break;
        }
    }
}
