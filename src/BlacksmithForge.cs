using System.Collections.Generic;

/// <summary>
/// One of the blacksmith's forges: crafting the equipment of itemId, fusing the two pieces of
/// fusionEquipment, or idle (itemId 0 and no pieces). forgeTimeLeft is the time left before the
/// speed bonus.
/// </summary>
public class BlacksmithForge
{
    public int id;
    public int itemId;
    public List<Equipment> fusionEquipment = new List<Equipment>();
    public float forgeTimeLeft;

    public BlacksmithForge(int id)
    {
        this.id = id;
    }

    public bool IsBusy()
    {
        return itemId > 0 || fusionEquipment.Count == 2;
    }

    /// <summary>
    /// The time left at that speed bonus (crafting or fusion).
    /// </summary>
    public float GetEffectiveTimeLeft(double speedBonus)
    {
        return (float)(forgeTimeLeft / speedBonus);
    }

    public void StartCrafting(int equipId, float time)
    {
        itemId = equipId;
        fusionEquipment.Clear();
        forgeTimeLeft = time;
    }

    public void StartFusion(Equipment first, Equipment second, float time)
    {
        itemId = 0;
        fusionEquipment = new List<Equipment> { first, second };
        forgeTimeLeft = time;
    }

    /// <summary>
    /// Works for seconds of game time at that speed bonus; the time left stops at 0.
    /// </summary>
    public void Forge(float seconds, double speedBonus)
    {
        if (!IsBusy())
            return;
        forgeTimeLeft -= (float)(seconds * speedBonus);
        if (forgeTimeLeft < 0)
            forgeTimeLeft = 0;
    }

    /// <summary>
    /// Leaves the forge idle.
    /// </summary>
    public void Clear()
    {
        itemId = 0;
        fusionEquipment = new List<Equipment>();
        forgeTimeLeft = 0;
    }
}
