/// <summary>
/// An infinity portal: battle after battle of growing enemies, with a cooldown after each probe.
/// </summary>
public class InfinityPortal : Map
{
    /// <summary>Seconds of a portal's cooldown before its fasterCooldown milestones and bonuses.</summary>
    public const float baseCooldown = 14400f;
    /// <summary>Seconds left before the portal can be probed again; 0 when it can.</summary>
    public float cooldown;
    /// <summary>The full cooldown after a probe, as SetCooldown last worked it out.</summary>
    public float cooldownTime = baseCooldown;

    public InfinityPortal(int mapLevel) : base(MapType.infinity, mapLevel)
    {
    }

    /// <summary>
    /// Works out the full cooldown after a probe and returns it: four hours, shortened by the
    /// portal's fasterCooldown milestones reached (1.1 makes it 1.1 times shorter) and times the
    /// global infPortalCooldown bonus.
    /// </summary>
    public float SetCooldown(GameManager GM)
    {
        cooldownTime = baseCooldown / (float)GetData().GetMilestoneValue(ExploreMilestoneType.fasterCooldown, explore)
            * (float)GM.GetGlobalModValue(GlobalModTypes.infPortalCooldown);
        return cooldownTime;
    }

    /// <summary>A probe is over: the portal rests for its full cooldown.</summary>
    public void StartCooldown(GameManager GM)
    {
        cooldown = SetCooldown(GM);
    }
}
