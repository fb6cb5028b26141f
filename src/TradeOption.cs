/// <summary>
/// A trade the bazaar offers: the player gives itemGiven and gets itemReceived.
/// </summary>
[System.Serializable]
public class TradeOption
{
    public Item itemGiven;
    public Item itemReceived;

    public TradeOption(Item itemGiven, Item itemReceived)
    {
        this.itemGiven = itemGiven;
        this.itemReceived = itemReceived;
    }
}
