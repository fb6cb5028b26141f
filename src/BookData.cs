using UnityEngine;

/// <summary>
/// Catalogue of the library's books: the constructor fills the definition of one id.
/// </summary>
public class BookData
{
    public int id;
    public string name = "Untitled";
    public Sprite bookImage;

    /// <summary>
    /// The books in the order they are found.
    /// </summary>
    public static readonly int[] bookIds = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

    public BookData(int id)
    {
        this.id = id;
        bookImage = Resources.Load<Sprite>("Icons/Books/" + id);
        switch (id)
        {
            case 1: name = "Mullets Through the Ages"; break;
            case 2: name = "So You Want to Build a Fortress"; break;
            case 3: name = "Ooze: A Field Guide"; break;
            case 4: name = "101 Uses for Turds"; break;
            case 5: name = "The Art of Hammering"; break;
            case 6: name = "Runes for Dummies"; break;
            case 7: name = "Advanced Portal Theory"; break;
            case 8: name = "The Troll Cookbook"; break;
            case 9: name = "Heroes and How to Hire Them"; break;
            case 10: name = "Gems Are Forever"; break;
            case 11: name = "The Omega Mullet Speaks"; break;
            case 12: name = "An Incomplete History of Everything"; break;
        }
    }
}
