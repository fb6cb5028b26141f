/// <summary>
/// A one-time tutorial hint: once completed it is not shown again.
/// </summary>
public class Hint
{
    public int id;
    public bool completed;

    public Hint(int id)
    {
        this.id = id;
    }

    public void CompleteHint()
    {
        completed = true;
    }
}
