/// <summary>
/// A world's dungeon: once run, it can't be entered again until its cooldown has passed.
/// </summary>
public class Dungeon : Map
{
    /// <summary>Seconds of a dungeon's cooldown before the global dungeonCooldown bonus.</summary>
    public const float baseCooldown = 3600f;
    /// <summary>Seconds left before the dungeon can be entered again; 0 when it can.</summary>
    public float cooldown;

    public Dungeon(int mapLevel) : base(MapType.dungeon, mapLevel)
    {
    }

    /// <summary>
    /// The full cooldown after a run: an hour, times the global dungeonCooldown bonus (below 1
    /// shortens it).
    /// </summary>
    public float GetCooldown(GameManager GM)
    {
        return baseCooldown * (float)GM.GetGlobalModValue(GlobalModTypes.dungeonCooldown);
    }

    /// <summary>A run is over: the dungeon rests for its full cooldown.</summary>
    public void StartCooldown(GameManager GM)
    {
        cooldown = GetCooldown(GM);
    }
}
