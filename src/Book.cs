/// <summary>
/// A book the player has found; its definition is BookData.
/// </summary>
public class Book
{
    public int id;

    public Book(int id)
    {
        this.id = id;
    }

    public BookData GetData()
    {
        return new BookData(id);
    }
}
