/// <summary>
/// One of the player's paid extras. It starts unpaid: purchased counts how many times it was
/// bought, and nothing in the game sets it.
/// </summary>
[System.Serializable]
public class Purchase
{
    public int id;
    public int purchased;

    public Purchase(int id)
    {
        this.id = id;
    }
}
