/// <summary>
/// A reward a map grants once its exploration (completions, for dungeons) reaches requiredExplore:
/// a multiplier of the given type, or for unlockEquipment an extra equipment drop.
/// </summary>
public class MapExploreMilestone
{
    public float requiredExplore;
    public ExploreMilestoneType type;
    /// <summary>1.2 is +20%; plain unlocks use 1, so stacking them multiplies nothing.</summary>
    public float value = 1f;
    /// <summary>The equipment an unlockEquipment milestone adds to the map's drops; null otherwise.</summary>
    public Drop drop;

    public MapExploreMilestone(float requiredExplore, ExploreMilestoneType type, float value)
    {
        this.requiredExplore = requiredExplore;
        this.type = type;
        this.value = value;
    }

    /// <summary>An unlockEquipment milestone with no level range: its piece drops at the map's level.</summary>
    public MapExploreMilestone(float requiredExplore, ExploreMilestoneType type, float itemID, float dropChance)
    {
        this.requiredExplore = requiredExplore;
        this.type = type;
        drop = new Drop((int)itemID, dropChance, 1);
    }

    public MapExploreMilestone(float requiredExplore, ExploreMilestoneType type, int itemID, float dropChance, int levelLow, int levelHigh)
    {
        this.requiredExplore = requiredExplore;
        this.type = type;
        drop = new Drop(itemID, dropChance, levelLow, levelHigh);
    }
}
