using System.Collections.Generic;

/// <summary>
/// The player's library: the books found.
/// </summary>
public class Library
{
    public List<Book> books = new List<Book>();

    /// <summary>
    /// Opens the library with its first book.
    /// </summary>
    public void UnlockLibrary(GameManager GM)
    {
        GM.player.GetFeature(Feature.library).Unlock(GM);
        if (books.Count == 0)
            UnlockNextBook(GM, 0, true);
    }

    /// <summary>
    /// Finds a book: the one of id which, or for 0 the next of the catalogue not yet found; null
    /// when there is none left. Unless silent, a popup tells of it.
    /// </summary>
    public Book UnlockNextBook(GameManager GM, int which = 0, bool silent = false)
    {
        foreach (int id in BookData.bookIds)
        {
            if ((which == 0 || id == which) && books.Find(b => b.id == id) == null)
            {
                Book book = new Book(id);
                books.Add(book);
                if (!silent)
                    GM.PopUpBox("Book Discovered", "You found " + book.GetData().name + "!  Go read it at the library!", 2, Feature.library, "", book.GetData().bookImage);
                return book;
            }
        }
        return null;
    }
}
