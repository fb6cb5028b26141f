/// <summary>
/// A status effect to put on a character, or one it carries: the effect, its stacks (how strong
/// and how long it lasts: one stack wears off every few seconds of combat) and the chance that it
/// takes hold when inflicted (1 = always).
/// </summary>
[System.Serializable]
public class StatusEffect
{
    public StatusEffects effect;
    public float stacks;
    public float chance;

    public StatusEffect(StatusEffects effect, float stacks, float chance)
    {
        this.effect = effect;
        this.stacks = stacks;
        this.chance = chance;
    }

    /// <summary>
    /// The afflictions: bleed to berzerk. awesomified to thorns are boons; none and the random
    /// picks are neither.
    /// </summary>
    public static bool IsNegative(StatusEffects effect)
    {
        return effect >= StatusEffects.bleed && effect <= StatusEffects.berzerk;
    }

    public static bool IsPositive(StatusEffects effect)
    {
        return effect >= StatusEffects.awesomified && effect <= StatusEffects.thorns;
    }

    /// <summary>
    /// The effect itself, or for the random picks a concrete one drawn from their kind.
    /// </summary>
    public static StatusEffects Resolve(StatusEffects effect)
    {
        switch (effect)
        {
            case StatusEffects.random:
                return (StatusEffects)UnityEngine.Random.Range((int)StatusEffects.awesomified, (int)StatusEffects.berzerk + 1);
            case StatusEffects.randomPositive:
                return (StatusEffects)UnityEngine.Random.Range((int)StatusEffects.awesomified, (int)StatusEffects.thorns + 1);
            case StatusEffects.randomNegative:
                return (StatusEffects)UnityEngine.Random.Range((int)StatusEffects.bleed, (int)StatusEffects.berzerk + 1);
        }
        return effect;
    }
}
