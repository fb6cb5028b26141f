/// <summary>
/// One effect of a computing part: the value it changes and by how much, flat or as a multiplier.
/// Pattern 0 is the part's own cell; other patterns reach the cells around it.
/// </summary>
public class ComponentEffect
{
    public ComponentType effectType;
    public float amount;
    public int applicationPattern;
    /// <summary>The ComponentData id the effect belongs to.</summary>
    public int sourceID;
    public ModType modType;

    public ComponentEffect(ComponentType effectType, float amount, int applicationPattern, int sourceID, ModType modType)
    {
        this.effectType = effectType;
        this.amount = amount;
        this.applicationPattern = applicationPattern;
        this.sourceID = sourceID;
        this.modType = modType;
    }
}
