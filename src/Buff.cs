/// <summary>
/// A timed change to one global bonus: modAmount is a multiplier (above 1 raises it, below 1
/// lowers it), lasting buffDuration seconds or, when battlesRemaining is above 0, that many
/// battles.
/// </summary>
[System.Serializable]
public class Buff
{
    public GlobalModTypes buff;
    public double modAmount = 1;
    public float buffDuration;
    public int battlesRemaining;
}
