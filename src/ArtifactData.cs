using UnityEngine;

/// <summary>
/// What a tile shows for an artifact: its name and icon.
/// </summary>
public class ArtifactData
{
    public int id;
    public string name = "";
    public Sprite icon;
}
