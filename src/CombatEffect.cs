/// <summary>
/// One effect that an item or a skill has in combat: what it does, to whom, and how strongly.
/// baseEffect is the main amount (a fraction of max HP, a stack count, a number of seconds...) and
/// baseEffect2 the flat amount beside it.
/// </summary>
[System.Serializable]
public class CombatEffect
{
    public CombatEffectType effectType;
    public TargetType effectTargetType;
    /// <summary>
    /// How many it hits: 1 is one, 7 is all and -1 is a random number.
    /// </summary>
    public int targets = 1;
    public double baseEffect;
    public double baseEffect2;
    /// <summary>
    /// Seconds before a delayed effect, such as a bomb, goes off.
    /// </summary>
    public float delay;
    public StatusEffects statusEffToApply;
    public Buff buff;

    public CombatEffect(CombatEffectType effectType, TargetType effectTargetType, double baseEffect)
    {
        this.effectType = effectType;
        this.effectTargetType = effectTargetType;
        this.baseEffect = baseEffect;
    }
}
