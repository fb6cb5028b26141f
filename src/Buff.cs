using System.Collections.Generic;

/// <summary>
/// A timed change to one global bonus: modAmount is a multiplier (above 1 raises it, below 1
/// lowers it), lasting buffDuration seconds or, when battlesRemaining is above 0, that many
/// battles.
/// </summary>
[System.Serializable]
public class Buff
{
    public GlobalModTypes buff;
    public double modAmount = 1;
    public float buffDuration;
    public int battlesRemaining;
    public EffectSource source;
    public UpgradeDisplayType displayType = UpgradeDisplayType.xMultiplier;

    /// <summary>
    /// The bonuses a random buff can give a hero: the stats, damage and defence.
    /// </summary>
    public static readonly List<GlobalModTypes> randomHeroBuffs = new List<GlobalModTypes>
    {
        GlobalModTypes.maxHP, GlobalModTypes.strength, GlobalModTypes.toughness, GlobalModTypes.intelligence,
        GlobalModTypes.spirit, GlobalModTypes.agility, GlobalModTypes.aptitude, GlobalModTypes.perception,
        GlobalModTypes.luck, GlobalModTypes.mulletude, GlobalModTypes.damageAll, GlobalModTypes.defendAll,
    };

    public Buff()
    {
    }

    public Buff(GlobalModTypes buff, double modAmount, float buffDuration, int battlesRemaining, EffectSource source, UpgradeDisplayType displayType)
    {
        this.buff = buff;
        this.modAmount = modAmount;
        this.buffDuration = buffDuration;
        this.battlesRemaining = battlesRemaining;
        this.source = source;
        this.displayType = displayType;
    }

    /// <summary>
    /// Draws the bonus from the hero buffs; with rollAmount it also rolls its size, +5% to +15%
    /// times the boost (otherwise the set modAmount stays).
    /// </summary>
    public void RandomBuff(GameManager GM, bool rollAmount, double boost)
    {
        buff = CustomFunx.GetRandomItemInList(randomHeroBuffs);
        if (rollAmount)
        {
            modAmount = 1 + CustomFunx.GetRandomNumber(0.05, 0.15) * boost;
        }
    }

    public Buff Copy()
    {
        return new Buff(buff, modAmount, buffDuration, battlesRemaining, source, displayType);
    }

    /// <summary>
    /// The holder's own copy of a buff; a random one draws its bonus now.
    /// </summary>
    public Buff CopyFor(GameManager GM)
    {
        Buff own = Copy();
        if (own.buff == GlobalModTypes.random)
            own.RandomBuff(GM, false, 1);
        return own;
    }

    /// <summary>
    /// Time passes for the buffs that last a time; those run out are dropped. True when any were.
    /// </summary>
    public static bool PassTime(List<Buff> buffs, float seconds)
    {
        foreach (Buff b in buffs)
        {
            if (b.buffDuration > 0)
                b.buffDuration -= seconds;
        }
        return buffs.RemoveAll(b => b.IsExpired()) > 0;
    }

    /// <summary>
    /// A battle is over: the battle buffs count it, and those with none left are dropped. True when
    /// any were.
    /// </summary>
    public static bool PassBattle(List<Buff> buffs)
    {
        foreach (Buff b in buffs)
        {
            if (b.battlesRemaining > 0)
                b.battlesRemaining--;
        }
        return buffs.RemoveAll(b => b.IsExpired()) > 0;
    }

    /// <summary>
    /// Spent once no battles and no time are left.
    /// </summary>
    public bool IsExpired()
    {
        return battlesRemaining <= 0 && buffDuration <= 0;
    }
}
