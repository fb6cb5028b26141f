using System;
using System.Text;

/// <summary>
/// Turns numbers, times and game values into the short texts the screens show.
/// </summary>
public static class DisplayConversions
{
    private static readonly string[] suffixes = { "", "K", "M", "B", "T", "Qa", "Qi", "Sx", "Sp", "Oc", "No", "Dc" };

    /// <summary>
    /// Short number: 950, 12.5K, 3.42M, 1.2B, 7T...; beyond the suffixes, scientific (1.23e39).
    /// </summary>
    public static string Display_KMBT(this double value)
    {
        if (double.IsInfinity(value))
            return value > 0 ? "∞" : "-∞";
        double size = Math.Abs(value);
        if (size < 1000)
            return value.ToString("#,0.#");
        int tier = (int)Math.Floor(Math.Log10(size) / 3);
        if (tier >= suffixes.Length)
            return value.ToString("0.##e0");
        double scaled = value / Math.Pow(1000, tier);
        // Rounding can reach the next tier: 999.996K shows as 1M.
        if (Math.Abs(Math.Round(scaled, 2)) >= 1000 && tier + 1 < suffixes.Length)
        {
            tier++;
            scaled /= 1000;
        }
        return scaled.ToString("0.##") + suffixes[tier];
    }

    /// <summary>
    /// Whole numbers with separators up to a million (12,345), then the short form.
    /// </summary>
    public static string ConvertNumberForDisplay(double value)
    {
        if (Math.Abs(value) < 1000000)
            return value.ToString("n0");
        return Display_KMBT(value);
    }

    public static string Xmult(double value, int digits = 2)
    {
        if (Math.Abs(value) >= 1000)
            return Display_KMBT(value) + "x";
        return value.ToString("n" + digits) + "x";
    }

    /// <summary>
    /// A fraction as a percentage: 0.25 gives 25%.
    /// </summary>
    public static string Percentage(double value, int digits = 0)
    {
        return (value * 100).ToString("n" + digits) + "%";
    }

    /// <summary>
    /// A multiplier as the improvement it gives: 1.125 gives +12.5%.
    /// </summary>
    public static string FormatImprovementPercentage(double multiplier)
    {
        string text = Percentage(multiplier - 1, 1);
        return multiplier >= 1 ? "+" + text : text;
    }

    /// <summary>
    /// Seconds as days, hours, minutes and seconds, from the largest unit present, showing at most
    /// parts units: 3725 with 2 parts gives "1h 2m".
    /// </summary>
    public static string FormatTime_D_H_M_S(double seconds, int parts = 2)
    {
        long total = (long)Math.Floor(Math.Max(0, seconds));
        long[] amounts = { total / 86400, total % 86400 / 3600, total % 3600 / 60, total % 60 };
        string[] units = { "d", "h", "m", "s" };
        int first = 0;
        while (first < 3 && amounts[first] == 0)
            first++;
        StringBuilder sb = new StringBuilder();
        for (int i = first; i < units.Length && i < first + Math.Max(1, parts); i++)
        {
            if (sb.Length > 0)
                sb.Append(' ');
            sb.Append(amounts[i]).Append(units[i]);
        }
        return sb.ToString();
    }

    public static string FormatTimeInSeconds(double seconds)
    {
        return seconds.ToString("n1") + "s";
    }

    /// <summary>
    /// An amount per second shown per the chosen time (none shows the amount as it is).
    /// </summary>
    public static string Production(double perSecond, TimePerSettings per)
    {
        double amount = perSecond;
        string suffix = "";
        switch (per)
        {
            case TimePerSettings.perSecond: suffix = "/sec"; break;
            case TimePerSettings.perMinute: amount *= 60; suffix = "/min"; break;
            case TimePerSettings.perHour: amount *= 3600; suffix = "/hr"; break;
            case TimePerSettings.perDay: amount *= 86400; suffix = "/day"; break;
        }
        double size = Math.Abs(amount);
        string number = size >= 1000 ? Display_KMBT(amount) : amount.ToString(size >= 10 ? "n1" : "n2");
        return number + suffix;
    }

    public static string ConvertTimesToWords(int times)
    {
        if (times == 1)
            return "once";
        if (times == 2)
            return "twice";
        return times.ToString("n0") + " times";
    }

    /// <summary>
    /// A damage range: the amount less and plus its variance share (100 at 0.1 gives "90 - 110").
    /// </summary>
    public static string FormatDamage(double damage, float variance)
    {
        if (variance <= 0)
            return Display_KMBT(damage);
        return Display_KMBT(damage * (1 - variance)) + " - " + Display_KMBT(damage * (1 + variance));
    }

    /// <summary>
    /// A bonus value in its display type; callers add what it improves after it (a special
    /// property's tip does, and colours the value alone). Percent values are the fraction added:
    /// 0.05 gives +5%.
    /// </summary>
    public static string FormatBonusForDisplay(GlobalModTypes mod, double value, UpgradeDisplayType displayType, int digits)
    {
        string text;
        switch (displayType)
        {
            case UpgradeDisplayType.flat: text = "+" + value.ToString("n" + digits); break;
            case UpgradeDisplayType.flatDecimal1: text = "+" + value.ToString("n1"); break;
            case UpgradeDisplayType.flatDecimal2: text = "+" + value.ToString("n2"); break;
            case UpgradeDisplayType.onOff: text = value > 0 ? "On:" : "Off:"; break;
            case UpgradeDisplayType.percent: text = "+" + Percentage(value, digits); break;
            case UpgradeDisplayType.percentDecimal1: text = "+" + Percentage(value, 1); break;
            case UpgradeDisplayType.percentChance: text = Percentage(value, digits); break;
            case UpgradeDisplayType.reduxPercent: text = Percentage(1 / value, digits); break;
            case UpgradeDisplayType.time: text = FormatTime_D_H_M_S(value, 2); break;
            case UpgradeDisplayType.xMultiplier: text = Xmult(value, digits); break;
            default: text = value.ToString("n" + digits); break;
        }
        return text;
    }

    /// <summary>
    /// The status effect that a spawn modifier puts on enemies at the start of combat (spawnBlind
    /// gives "Blind").
    /// </summary>
    public static string SpawnDisplay(GlobalModTypes mod)
    {
        string name = mod.ToString();
        if (name.StartsWith("spawn") && Enum.TryParse(name.Substring(5).ToLower(), out StatusEffects effect))
            return GetStatusDisplayText(effect);
        return CustomFunx.GetGlobalModDescription(mod);
    }

    public static string GetStatusDisplayText(StatusEffects effect)
    {
        switch (effect)
        {
            case StatusEffects.none: return "None";
            case StatusEffects.random: return "Random Effect";
            case StatusEffects.randomPositive: return "Random Boost";
            case StatusEffects.randomNegative: return "Random Affliction";
        }
        string name = effect.ToString();
        return char.ToUpper(name[0]) + name.Substring(1);
    }

    public static string StatDisplayText(Stats stat)
    {
        switch (stat)
        {
            case Stats.none: return "None";
            case Stats.maxHP: return "Max HP";
            case Stats.all: return "All Stats";
        }
        string name = stat.ToString();
        return char.ToUpper(name[0]) + name.Substring(1);
    }

    public static string FormatSkillAlignment(SkillAlignment alignment)
    {
        switch (alignment)
        {
            case SkillAlignment.native: return "Native";
            case SkillAlignment.aligned: return "Aligned";
            case SkillAlignment.halfAligned: return "Half Aligned";
            case SkillAlignment.adjacent: return "Adjacent";
            case SkillAlignment.halfOpposed: return "Half Opposed";
            case SkillAlignment.opposed: return "Opposed";
        }
        return alignment.ToString();
    }

    /// <summary>
    /// The text in its rarity's colour; dragon, which has no colour of its own, stays plain.
    /// </summary>
    public static string FormatRarityString(Rarity rarity, string text)
    {
        UnityEngine.Color color;
        switch (rarity)
        {
            case Rarity.crappy: color = MyColors.crappy; break;
            case Rarity.common: color = MyColors.common; break;
            case Rarity.uncommon: color = MyColors.uncommon; break;
            case Rarity.rare: color = MyColors.rare; break;
            case Rarity.uber: color = MyColors.uber; break;
            case Rarity.epic: color = MyColors.epic; break;
            case Rarity.legendary: color = MyColors.legendary; break;
            case Rarity.mythic: color = MyColors.mythic; break;
            case Rarity.divine: color = MyColors.divine; break;
            case Rarity.awesome: color = MyColors.awesome; break;
            default: return text;
        }
        return "<color=#" + ToHex(color.r) + ToHex(color.g) + ToHex(color.b) + ">" + text + "</color>";
    }

    private static string ToHex(float channel)
    {
        return ((int)Math.Round(channel * 255)).ToString("X2");
    }

    public static string FormatElementString(Element element)
    {
        string name = element.ToString();
        return char.ToUpper(name[0]) + name.Substring(1);
    }

    /// <summary>
    /// An affinity or resistance held as a fraction, as a percentage (0.1 gives 10%), with a plus
    /// sign before a positive one when asked, and green when positive, red when negative when
    /// asked.
    /// </summary>
    public static string FormatResistanceValue(float value, bool showPlus, bool colored)
    {
        string text = Percentage(value, 0);
        if (showPlus && value > 0)
            text = "+" + text;
        if (colored && value != 0)
            text = (value > 0 ? "<color=green>" : "<color=red>") + text + "</color>";
        return text;
    }

    public static string ActivityName(Activities activity)
    {
        switch (activity)
        {
            case Activities.idle: return "Idle";
            case Activities.adventure: return "Adventuring";
            case Activities.build: return "Building";
            case Activities.gather: return "Gathering";
            case Activities.portaling: return "Making Portals";
        }
        return activity.ToString();
    }
    /// <summary>
    /// What a map's explore milestone gives, for the map screen's milestone list: "+20.0% equipment
    /// drop chance", "Unlocks epic drops", "New equipment: Rusty Sword"...
    /// </summary>
    public static string FormatMapMilestone(MapExploreMilestone milestone)
    {
        string gain = FormatImprovementPercentage(milestone.value);
        switch (milestone.type)
        {
            case ExploreMilestoneType.decreaseAffliction: return "Starting afflictions " + Xmult(milestone.value) + " rarer";
            case ExploreMilestoneType.dropChanceEquip: return gain + " equipment drop chance";
            case ExploreMilestoneType.dropChanceItem: return gain + " item drop chance";
            case ExploreMilestoneType.dropChanceMat: return gain + " material drop chance";
            case ExploreMilestoneType.dungeonFailRedux: return "Dungeon event failures " + Xmult(milestone.value) + " rarer";
            case ExploreMilestoneType.dungeonSuccess: return gain + " dungeon event success";
            case ExploreMilestoneType.fasterCooldown: return "Cooldown " + Xmult(milestone.value) + " faster";
            case ExploreMilestoneType.incCompRewards: return gain + " completion rewards";
            case ExploreMilestoneType.perWaveRewards: return gain + " battle rewards";
            case ExploreMilestoneType.portalKnowledge: return gain + " portal knowledge";
            case ExploreMilestoneType.rareEnemyChance: return gain + " rare enemy chance";
            case ExploreMilestoneType.slowEnemyGrowth: return "Enemy power growth " + Xmult(milestone.value) + " slower";
            case ExploreMilestoneType.unlockDropUber: return "Unlocks " + FormatRarityString(Rarity.uber, "uber") + " drops";
            case ExploreMilestoneType.unlockDropEpic: return "Unlocks " + FormatRarityString(Rarity.epic, "epic") + " drops";
            case ExploreMilestoneType.unlockDropLeg: return "Unlocks " + FormatRarityString(Rarity.legendary, "legendary") + " drops";
            case ExploreMilestoneType.unlockDropMythic: return "Unlocks " + FormatRarityString(Rarity.mythic, "mythic") + " drops";
            case ExploreMilestoneType.unlockDropDivine: return "Unlocks " + FormatRarityString(Rarity.divine, "divine") + " drops";
            case ExploreMilestoneType.unlockDungeon: return "Unlocks this world's dungeon";
            case ExploreMilestoneType.unlockSecret: return "Unlocks this world's secret area";
            case ExploreMilestoneType.unlockEquipment:
                return "New equipment: " + (milestone.drop == null ? "???" : new ItemData(milestone.drop.itemID).name);
            case ExploreMilestoneType.worldBoost: return gain + " explore on every map";
        }
        return milestone.type.ToString();
    }
}
