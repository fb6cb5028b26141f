/// <summary>
/// The player's blessings at the Shrine of Blessings.
/// </summary>
public class Blessings
{
    public void UnlockBlessings(GameManager GM)
    {
        GM.player.GetFeature(Feature.blessings).Unlock(GM);
    }
}
