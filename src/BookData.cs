using UnityEngine;

/// <summary>
/// What a tile shows for a library book: its name and cover.
/// </summary>
public class BookData
{
    public int id;
    public string name = "";
    public Sprite bookImage;
}
