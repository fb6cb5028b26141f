using System;
using System.Collections.Generic;

/// <summary>
/// Anyone who takes part in a fight: a hero, an enemy or a summoned helper. It holds its HP, its
/// status effects and buffs, and the time until it acts next.
/// </summary>
public abstract class Character
{
    public string name;
    public CombatStatus status = CombatStatus.alive;
    /// <summary>
    /// HP now and at most; maxHP follows the maxHP stat, refreshed by UpdateMaxHP.
    /// </summary>
    public double currentHP = 100;
    public double maxHP = 100;
    public List<StatusEffect> statusEffects = new List<StatusEffect>();
    public List<Buff> buffs = new List<Buff>();
    /// <summary>
    /// Seconds of combat until the next action.
    /// </summary>
    [NonSerialized] public float actionTimeLeft;

    /// <summary>
    /// Seconds of combat it takes one stack of a status effect to wear off.
    /// </summary>
    public const float secondsPerStack = 3f;

    /// <summary>
    /// The stat before any bonus.
    /// </summary>
    public abstract double GetBaseStat(Stats stat);

    /// <summary>
    /// The stat with the character's own buffs of the same name; the all-stats buffs raise every
    /// stat but HP, damage and block.
    /// </summary>
    public virtual double GetEffectiveStat(Stats stat, GameManager GM)
    {
        double value = GetBaseStat(stat) * GetBuffMult(StatMod(stat));
        if (stat != Stats.maxHP && stat != Stats.damage && stat != Stats.block)
            value *= GetBuffMult(GlobalModTypes.allstats);
        return value;
    }

    /// <summary>
    /// How much harder it hits: its own damage buffs.
    /// </summary>
    public virtual double GetDamageMult(GameManager GM)
    {
        return GetBuffMult(GlobalModTypes.damageAll) * GetBuffMult(GlobalModTypes.damageRegular);
    }

    /// <summary>
    /// What is left of a hit that is not pure: 10 toughness halves it, and defence buffs divide it.
    /// </summary>
    public virtual double GetDefenseMult(GameManager GM)
    {
        return 10 / (10 + GetEffectiveStat(Stats.toughness, GM)) / GetBuffMult(GlobalModTypes.defendAll);
    }

    /// <summary>
    /// The global bonus named like the stat (maxHP, strength, ...), or none.
    /// </summary>
    public static GlobalModTypes StatMod(Stats stat)
    {
        return Enum.TryParse(stat.ToString(), out GlobalModTypes mod) ? mod : GlobalModTypes.none;
    }

    /// <summary>
    /// The character's own buffs of one kind multiplied together (1 with none).
    /// </summary>
    public double GetBuffMult(GlobalModTypes mod)
    {
        double mult = 1;
        foreach (Buff b in buffs)
        {
            if (b.buff == mod)
                mult *= b.modAmount;
        }
        return mult;
    }

    public bool IsAlive()
    {
        return status == CombatStatus.alive;
    }

    /// <summary>
    /// Sets maxHP from the stat and holds the HP to it.
    /// </summary>
    public void UpdateMaxHP(GameManager GM)
    {
        maxHP = GetEffectiveStat(Stats.maxHP, GM);
        currentHP = Math.Min(currentHP, maxHP);
    }

    /// <summary>
    /// Takes a hit and returns the damage done; pure damage ignores the defences. At 0 HP the
    /// character dies. The dead take no damage.
    /// </summary>
    public double TakeDamage(double amount, DamageType damageType, DamageSource source, GameManager GM)
    {
        if (!IsAlive() || amount <= 0)
            return 0;
        if (damageType != DamageType.pure)
            amount *= GetDefenseMult(GM);
        currentHP -= amount;
        if (currentHP <= 0)
        {
            currentHP = 0;
            Die(GM);
        }
        return amount;
    }

    public virtual void Die(GameManager GM)
    {
        status = CombatStatus.dead;
        statusEffects.Clear();
    }

    /// <summary>
    /// Heals a share of max HP (0.1 = 10%), never past the max, and returns the HP healed. The
    /// dead heal nothing.
    /// </summary>
    public double RestoreHpPercent(double percent)
    {
        if (!IsAlive() || percent <= 0)
            return 0;
        double healed = Math.Min(maxHP * percent, maxHP - currentHP);
        currentHP += healed;
        return healed;
    }

    /// <summary>
    /// Takes on a copy of the buff; a random one draws its kind now, keeping its size.
    /// </summary>
    public void AddBuff(Buff buff, GameManager GM)
    {
        buffs.Add(buff.CopyFor(GM));
        UpdateMaxHP(GM);
    }

    /// <summary>
    /// Time passes for the buffs that last a time; those run out are dropped.
    /// </summary>
    public void UpdateBuffs(float seconds, GameManager GM)
    {
        if (Buff.PassTime(buffs, seconds))
            UpdateMaxHP(GM);
    }

    /// <summary>
    /// A battle is over: the battle buffs count it, and those with none left are dropped.
    /// </summary>
    public void EndBattle(GameManager GM)
    {
        if (Buff.PassBattle(buffs))
            UpdateMaxHP(GM);
    }

    /// <summary>
    /// Puts a status effect on the character if its chance comes up (a random one is drawn now);
    /// stacks of an effect it already has add up. Returns the effect, or none when it missed.
    /// </summary>
    public StatusEffects AddStatus(StatusEffect effect)
    {
        if (!IsAlive() || effect.stacks <= 0 || CustomFunx.GetRandomNumber(0, 1) >= effect.chance)
            return StatusEffects.none;
        StatusEffects kind = StatusEffect.Resolve(effect.effect);
        StatusEffect held = statusEffects.Find(s => s.effect == kind);
        if (held != null)
            held.stacks += effect.stacks;
        else
            statusEffects.Add(new StatusEffect(kind, effect.stacks, 1));
        return kind;
    }

    public float GetStacks(StatusEffects kind)
    {
        StatusEffect held = statusEffects.Find(s => s.effect == kind);
        return held == null ? 0 : held.stacks;
    }

    public bool HasBadStatus()
    {
        return statusEffects.Exists(s => StatusEffect.IsNegative(s.effect));
    }

    /// <summary>
    /// Takes up to stacks stacks off each of up to numEffects afflictions (boons with positive),
    /// picked at random; an effect with no stacks left is gone.
    /// </summary>
    public void CleanseStatus(GameManager GM, float stacks, int numEffects, bool positive = false)
    {
        List<StatusEffect> held = statusEffects.FindAll(s => positive ? StatusEffect.IsPositive(s.effect) : StatusEffect.IsNegative(s.effect));
        held.Shuffle();
        for (int i = 0; i < held.Count && i < numEffects; i++)
        {
            held[i].stacks -= stacks;
        }
        statusEffects.RemoveAll(s => s.stacks <= 0);
    }

    /// <summary>
    /// Puts numEffects random status effects of stacks stacks each on the character: boons, or
    /// boons and banes alike with boonOrBane. Returns the last one given.
    /// </summary>
    public StatusEffects RandomBattleStatusEffect(bool boonOrBane, int numEffects, GameManager GM, float stacks)
    {
        StatusEffects given = StatusEffects.none;
        for (int i = 0; i < numEffects; i++)
        {
            StatusEffects pick = boonOrBane ? StatusEffects.random : StatusEffects.randomPositive;
            given = AddStatus(new StatusEffect(pick, stacks, 1));
        }
        return given;
    }

    /// <summary>
    /// How fast the character acts (1 = normal): haste speeds it, slow and dazed slow it, 0.1 a
    /// stack; asleep, frozen or stoned it can't act at all.
    /// </summary>
    public float GetActionSpeed()
    {
        if (GetStacks(StatusEffects.sleep) > 0 || GetStacks(StatusEffects.frozen) > 0 || GetStacks(StatusEffects.stoned) > 0)
            return 0;
        return (1 + 0.1f * GetStacks(StatusEffects.haste)) / (1 + 0.1f * (GetStacks(StatusEffects.slow) + GetStacks(StatusEffects.dazed)));
    }

    /// <summary>
    /// A stretch of combat for the status effects: bleed, burn and poison take 1% of max HP a
    /// second per stack, regen heals as much, and every effect loses a stack each secondsPerStack.
    /// </summary>
    public void UpdateStatusEffects(float seconds, GameManager GM)
    {
        if (!IsAlive())
            return;
        float dots = GetStacks(StatusEffects.bleed) + GetStacks(StatusEffects.burn) + GetStacks(StatusEffects.poison);
        RestoreHpPercent(0.01 * GetStacks(StatusEffects.regen) * seconds);
        foreach (StatusEffect s in statusEffects)
        {
            s.stacks -= seconds / secondsPerStack;
        }
        statusEffects.RemoveAll(s => s.stacks <= 0);
        TakeDamage(maxHP * 0.01 * dots * seconds, DamageType.pure, DamageSource.status, GM);
    }

    /// <summary>
    /// Name, HP and status effects, as the fight shows them.
    /// </summary>
    public string GetStatusLine()
    {
        string line = name + ": " + (IsAlive() ? currentHP.Display_KMBT() + " / " + maxHP.Display_KMBT() + " HP" : "dead");
        foreach (StatusEffect s in statusEffects)
        {
            line += " " + DisplayConversions.GetStatusDisplayText(s.effect) + " x" + Math.Ceiling(s.stacks);
        }
        return line;
    }
}
