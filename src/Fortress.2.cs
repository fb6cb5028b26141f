/// <summary>
/// The fortress's members that work through the fortress screen.
/// </summary>
public partial class Fortress
{
    /// <summary>
    /// Brings every building with a slot on the screen in line with its catalogue entry (effects,
    /// production slots) and works out what it produces.
    /// </summary>
    public void UpdateBuildings(FortressMgr fortressMgr)
    {
        foreach (Building building in buildings)
        {
            BuildingSlot slot = fortressMgr.GetBuildingSlot(building.id);
            if (slot == null)
                continue;
            building.ConfirmAllBuildingUpgradeValues(slot.data);
            slot.UpdateProductionValues();
        }
    }

    /// <summary>
    /// Sets the fortress screen's worker cap (see GetMaxWorkers).
    /// </summary>
    public void CalculateMaxWorkers(GameManager GM)
    {
        GM.fortressMgr.maxWorkers = GetMaxWorkers(GM);
    }
}
