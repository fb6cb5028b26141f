using UnityEngine;

/// <summary>
/// What a tile shows for a research project: its name and icon.
/// </summary>
public class ResearchData
{
    public int id;
    public string name = "";
    public Sprite icon;
}
