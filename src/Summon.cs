/// <summary>
/// A helper summoned to the heroes' side (an animal, a banner, a medical tent, a totem or a
/// turret). Its power is a share of its summoner's: an animal or a turret hits for power times the
/// summoner's strength, a banner lifts the heroes' damage by a quarter of its power (0.6 gives
/// +15%), a medical tent heals power of the most hurt hero's max HP and a totem puts power stacks
/// of an affliction on an enemy. It lasts lifetime seconds of combat.
/// </summary>
public class Summon : Character
{
    public CombatEffectType summonType;
    public Hero summoner;
    public double power;
    public float timeLeft;

    public const float lifetime = 30f;

    public Summon(CombatEffectType summonType, Hero summoner, double power)
    {
        this.summonType = summonType;
        this.summoner = summoner;
        this.power = power;
        timeLeft = lifetime;
        name = GetSummonName(summonType);
    }

    public static string GetSummonName(CombatEffectType summonType)
    {
        switch (summonType)
        {
            case CombatEffectType.summonAnimal: return "Animal";
            case CombatEffectType.summonBanner: return "Banner";
            case CombatEffectType.summonMedical: return "Medical Tent";
            case CombatEffectType.summonTotem: return "Totem";
            case CombatEffectType.summonTurret: return "Turret";
            default: return "Helper";
        }
    }

    /// <summary>
    /// Its stats are power times the summoner's.
    /// </summary>
    public override double GetBaseStat(Stats stat)
    {
        return summoner.GetBaseStat(stat) * power;
    }
}
