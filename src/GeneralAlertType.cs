/// <summary>
/// The ids of the overview's general alerts about the inventory. OverviewManager keeps its general
/// alerts by int id (AddGeneralAlert, ClearGeneralAlert), one alert image per id, so these are int
/// constants; 3 is the idle workers alert.
/// </summary>
public static class GeneralAlertType
{
    /// <summary>
    /// The equipment inventory is full.
    /// </summary>
    public const int equipment = 0;
    /// <summary>
    /// The consumable inventory is full.
    /// </summary>
    public const int item = 1;
    /// <summary>
    /// The material inventory is full.
    /// </summary>
    public const int material = 2;
}
