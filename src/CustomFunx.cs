using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small shared helpers: random numbers, soft caps, plural endings, global modifier texts and
/// icons, resource families and sprites, showing and hiding objects.
/// </summary>
public static class CustomFunx
{
    /// <summary>
    /// A random number from min to max (fractions included).
    /// </summary>
    public static double GetRandomNumber(double min, double max)
    {
        return min + UnityEngine.Random.value * (max - min);
    }

    public static T GetRandomItemInList<T>(List<T> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// The first entry that matches; with none, a new one is made, added and returned.
    /// </summary>
    public static T FindOrAdd<T>(List<T> list, Predicate<T> match, Func<T> make) where T : class
    {
        T found = list.Find(match);
        if (found == null)
        {
            found = make();
            list.Add(found);
        }
        return found;
    }

    /// <summary>
    /// A random number from min to max, weighted towards min: the higher the weight, the rarer the
    /// values near max (a weight of 1 is even).
    /// </summary>
    public static double WeightedRange(double min, double max, double weight)
    {
        return min + Math.Pow(UnityEngine.Random.value, weight) * (max - min);
    }

    /// <summary>
    /// Values up to the cap pass unchanged; above it the part past the cap is dampened by the
    /// power (below 1), so 4 with a cap of 2 and a power of 0.5 gives 2 x 2^0.5.
    /// </summary>
    public static double Softcap(double value, double cap, double power)
    {
        if (value <= cap || cap <= 0)
            return value;
        return cap * Math.Pow(value / cap, power);
    }

    /// <summary>
    /// "s" for any count but 1; when the word does not end the text, a space follows.
    /// </summary>
    public static string PluralOrNot(int count, bool endsText = true)
    {
        string ending = count == 1 ? "" : "s";
        return endsText ? ending : ending + " ";
    }

    public static string IsOrAre(int count)
    {
        return count == 1 ? "is" : "are";
    }

    public static float TimeInSeconds(int days = 0, int hours = 0, int minutes = 0, float seconds = 0f)
    {
        return days * 86400f + hours * 3600f + minutes * 60f + seconds;
    }

    /// <summary>
    /// Applies an effectiveness to a reduction held as a multiplier below 1: the part taken off
    /// grows with the effectiveness, so 0.8 at 1.5 gives 0.7.
    /// </summary>
    public static double FlipValue(double value, double effectiveness)
    {
        return 1 - (1 - value) * effectiveness;
    }

    public static double CalcEquipPerLvlValue(double level, double perLevel)
    {
        return level * perLevel;
    }

    /// <summary>
    /// The divisor that build efficiency applies to a cost: the basic resources are reduced, the
    /// other types are not.
    /// </summary>
    public static double ResourceCostReductionByType(double efficiency, ResourceType type)
    {
        if (new Resource(type).GetSuperType() != ResourceSuperType.basic || efficiency <= 0)
            return 1;
        return efficiency;
    }

    public static void ShowObject(GameObject obj)
    {
        obj.SetActive(true);
    }

    public static void HideObject(GameObject obj)
    {
        obj.SetActive(false);
    }

    public static void SetButtonColor(Button button, Color color)
    {
        if (button.image != null)
            button.image.color = color;
    }

    /// <summary>
    /// Tier 0 to 5 of a basic resource family (tier 0 is the bare name, mullets to mullets6).
    /// </summary>
    public static ResourceType GetResourceTypeTier(ResourceBasicType basicType, int tier)
    {
        return GetResourceTypeList(basicType)[tier];
    }

    /// <summary>
    /// The six tiers of a basic resource family, lowest first; none for ResourceBasicType.none.
    /// </summary>
    public static List<ResourceType> GetResourceTypeList(ResourceBasicType basicType)
    {
        List<ResourceType> list = new List<ResourceType>();
        if (basicType == ResourceBasicType.none)
            return list;
        // The families sit in ResourceBasicType's order, six tiers each, from mullets on.
        ResourceType first = ResourceType.mullets + ((int)basicType - 1) * 6;
        for (int i = 0; i < 6; i++)
            list.Add(first + i);
        return list;
    }

    /// <summary>
    /// The global modifiers that raise the gain of a resource: the tier's own one first (where
    /// there is one), then the whole family's. Types without any give none.
    /// </summary>
    public static List<GlobalModTypes> GetResourceGlobalMods(ResourceType type)
    {
        List<GlobalModTypes> mods = new List<GlobalModTypes>();
        if (Enum.TryParse(type.ToString(), out GlobalModTypes own))
            mods.Add(own);
        if (type >= ResourceType.mullets && type <= ResourceType.turds6)
        {
            GlobalModTypes[] families = { GlobalModTypes.allMullets, GlobalModTypes.allOoze, GlobalModTypes.allWood, GlobalModTypes.allOre,
                GlobalModTypes.allGems, GlobalModTypes.allRunestones, GlobalModTypes.allPrints, GlobalModTypes.allTurds };
            mods.Add(families[(type - ResourceType.mullets) / 6]);
        }
        if (mods.Count == 0)
            mods.Add(GlobalModTypes.none);
        return mods;
    }

    public static Sprite GetResourceSprite(ResourceType type)
    {
        return Resources.Load<Sprite>("Icons/Resources/" + type.ToString());
    }

    /// <summary>
    /// A resource gain modifier shows its resource's icon; the others have their own.
    /// </summary>
    public static Sprite GetGlobalModIcon(GlobalModTypes mod)
    {
        if (Enum.TryParse(mod.ToString(), out ResourceType type))
            return GetResourceSprite(type);
        return Resources.Load<Sprite>("Icons/GlobalMods/" + mod.ToString());
    }

    /// <summary>
    /// What a global modifier improves, in title case ("Worker Effectiveness", "Golden Mullets
    /// Gain"), to follow an amount such as "+4% " or "1.50x ".
    /// </summary>
    public static string GetGlobalModDescription(GlobalModTypes mod)
    {
        switch (mod)
        {
            case GlobalModTypes.none: return "Nothing";
            case GlobalModTypes.allstats: return "All Stats";
            case GlobalModTypes.nodelock: return "Node Lock";
            case GlobalModTypes.random: return "Random Bonus";
            case GlobalModTypes.unlock: return "Unlock";
            case GlobalModTypes.resourceCap: return "Resource Cap";
            case GlobalModTypes.allFortressProduction: return "All Fortress Production";
            case GlobalModTypes.allDungeonResources: return "All Dungeon Resources";
            case GlobalModTypes.allBlacksmithResources: return "All Blacksmith Resources";
            case GlobalModTypes.maxHP: return "Max HP";
            case GlobalModTypes.numDivers: return "Max Divers";
            case GlobalModTypes.diveTimeIncreasePerCompetion: return "Dive Time Increase Per Completion";
        }
        if (Enum.TryParse(mod.ToString(), out ResourceType type))
            return new Resource(type).DisplayName() + " Gain";
        string name = mod.ToString();
        if (name.StartsWith("all") && name.Length > 3 && char.IsUpper(name[3]))
            return "All " + name.Substring(3) + " Gain";
        return SplitWords(name);
    }

    // The short forms in the modifier names, written out.
    private static readonly Dictionary<string, string> longForms = new Dictionary<string, string>
    {
        ["alch"] = "Alchemy", ["apoth"] = "Apothecary", ["art"] = "Artifact", ["comp"] = "Computing",
        ["exped"] = "Expedition", ["upg"] = "Upgrade", ["redux"] = "Reduction", ["purch"] = "Purchase",
        ["acty"] = "Activity", ["adv"] = "Adventure", ["inf"] = "Infinity", ["xp"] = "XP", ["canx"] = "Cancel",
        ["rez"] = "Resurrection", ["mat"] = "Material", ["equip"] = "Equipment", ["eff"] = "Efficiency",
        ["gen"] = "Generation", ["ram"] = "RAM", ["aoe"] = "AOE",
    };

    /// <summary>
    /// Splits a camelCase name into title-case words, writing out the short forms.
    /// </summary>
    private static string SplitWords(string name)
    {
        StringBuilder sb = new StringBuilder();
        int start = 0;
        for (int i = 1; i <= name.Length; i++)
        {
            bool split = i == name.Length
                || (char.IsUpper(name[i]) && !char.IsUpper(name[i - 1]))
                || (char.IsDigit(name[i]) != char.IsDigit(name[i - 1]));
            if (!split)
                continue;
            string word = name.Substring(start, i - start);
            if (sb.Length > 0)
                sb.Append(' ');
            if (longForms.TryGetValue(word.ToLower(), out string longForm))
                sb.Append(longForm);
            else
                sb.Append(char.ToUpper(word[0])).Append(word.Substring(1));
            start = i;
        }
        return sb.ToString();
    }

    /// <summary>
    /// How much rarity raises an equipment's stats and properties: 1 at common, less for crappy,
    /// then more for each rarity above.
    /// </summary>
    public static double GetEquipStatPropRarityMod(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.crappy: return 0.75;
            case Rarity.common: return 1;
            case Rarity.uncommon: return 1.25;
            case Rarity.rare: return 1.5;
            case Rarity.uber: return 1.85;
            case Rarity.epic: return 2.25;
            case Rarity.legendary: return 2.75;
            case Rarity.mythic: return 3.35;
            case Rarity.divine: return 4;
            case Rarity.awesome: return 5;
            case Rarity.dragon: return 6;
        }
        return 1;
    }

    public static string GetEquipmentSlotDescription(EquipSlot slot)
    {
        switch (slot)
        {
            case EquipSlot.weapon: return "Weapon";
            case EquipSlot.shield: return "Shield";
        }
        return slot.ToString();
    }

    /// <summary>
    /// True when the modifier is the element's own damage bonus (fire and fireDamage).
    /// </summary>
    public static bool DoesPropertyMatchElement(Element element, GlobalModTypes prop)
    {
        return element != Element.none && prop.ToString() == element.ToString() + "Damage";
    }

    /// <summary>
    /// A random special property that suits the slot: weapons roll attacking bonuses, shields
    /// defending ones.
    /// </summary>
    public static GlobalModTypes GetRandomEquipProperty(GameManager GM, EquipSlot slot)
    {
        List<GlobalModTypes> props;
        if (slot == EquipSlot.weapon)
        {
            props = new List<GlobalModTypes> { GlobalModTypes.strength, GlobalModTypes.agility, GlobalModTypes.intelligence, GlobalModTypes.luck,
                GlobalModTypes.chanceCrit, GlobalModTypes.damageAll, GlobalModTypes.damagePhysical, GlobalModTypes.damageMagical, GlobalModTypes.inflictStatusChance };
        }
        else
        {
            props = new List<GlobalModTypes> { GlobalModTypes.toughness, GlobalModTypes.spirit, GlobalModTypes.maxHP, GlobalModTypes.chanceDodge,
                GlobalModTypes.chanceDeflect, GlobalModTypes.defendAll, GlobalModTypes.defendPhysical, GlobalModTypes.defendMagical, GlobalModTypes.resistAllStatus };
        }
        return GetRandomItemInList(props);
    }

    /// <summary>
    /// Miasma modifiers are the spawn ones: enemies start combat with that status (spawnBlind).
    /// </summary>
    public static bool IsMiasma(GlobalModTypes mod)
    {
        return mod.ToString().StartsWith("spawn");
    }

    /// <summary>
    /// How fast a hero trains in the dojo beside its activity: full speed while idle, half while
    /// building, gathering or making portals, a quarter while adventuring; the dojo's global
    /// activity boost multiplies it.
    /// </summary>
    public static double GetDojoActivityMult(Activities activity, double globalActivityBoost)
    {
        double mult = 1;
        switch (activity)
        {
            case Activities.build:
            case Activities.gather:
            case Activities.portaling:
                mult = 0.5;
                break;
            case Activities.adventure:
                mult = 0.25;
                break;
        }
        return mult * globalActivityBoost;
    }

    public static Sprite GetDamageTypeIcon(DamageType damageType)
    {
        return Resources.Load<Sprite>("Icons/DamageTypes/" + damageType.ToString());
    }

    /// <summary>
    /// Fills an experience bar with the progress from the total at the current level to the total
    /// at the next. setRange first makes the bar run from 0 to 1; a maxed bar shows full.
    /// </summary>
    public static void SetExpBar(Slider bar, double expForLastLevel, double expForNextLevel, double exp, bool setRange, bool maxed)
    {
        if (setRange)
        {
            bar.minValue = 0;
            bar.maxValue = 1;
        }
        double span = expForNextLevel - expForLastLevel;
        if (maxed)
            bar.value = 1;
        else
            bar.value = span > 0 ? (float)((exp - expForLastLevel) / span) : 0;
    }

    /// <summary>
    /// Whom an effect reaches, in words: "1 enemy", "2 wounded allies", "all allies" (7 targets),
    /// "random enemies" (-1), "self".
    /// </summary>
    public static string BuildTargetString(int targets, TargetType targetType)
    {
        string one = "target", many = "targets";
        switch (targetType)
        {
            case TargetType.self:
                return "self";
            case TargetType.adversary:
                one = "enemy"; many = "enemies";
                break;
            case TargetType.ally:
            case TargetType.allyPartyExceptSelf:
                one = "ally"; many = "allies";
                break;
            case TargetType.needsHealing:
                one = "wounded ally"; many = "wounded allies";
                break;
            case TargetType.needsRez:
                one = "fallen ally"; many = "fallen allies";
                break;
        }
        if (targets == 7)
            return "all " + many;
        if (targets < 0)
            return "random " + many;
        return targets + " " + (targets == 1 ? one : many);
    }
    public static Sprite GetMapModIcon(MapModifier mod)
    {
        return Resources.Load<Sprite>("Icons/MapMods/" + mod.ToString());
    }

    /// <summary>
    /// A secret area's handicap as the map screen tells it; value is its strength (0.25 = 25%).
    /// </summary>
    public static string GetMapModDesc(MapModifier mod, double value)
    {
        string amount = DisplayConversions.Percentage(value);
        switch (mod)
        {
            case MapModifier.fewerEvents: return amount + " fewer events";
            case MapModifier.fewerRoamers: return amount + " fewer roamers";
            case MapModifier.lowerDamage: return "Heroes deal " + amount + " less damage";
            case MapModifier.lowerHpRegen: return "Heroes regenerate " + amount + " less HP";
            case MapModifier.moreBosses: return amount + " more bosses";
            case MapModifier.noBlock: return "Heroes can't block";
            case MapModifier.noItems: return "Heroes can't use items";
            case MapModifier.noSkills: return "Heroes can't use skills";
            case MapModifier.only1hero: return "Only 1 hero may enter";
            case MapModifier.only2heroes: return "Only 2 heroes may enter";
            case MapModifier.only3heroes: return "Only 3 heroes may enter";
            case MapModifier.only4heroes: return "Only 4 heroes may enter";
            case MapModifier.slowerRegAttackRecovery: return "Heroes recover from attacks " + amount + " slower";
            case MapModifier.slowerSkillCooldown: return "Skill cooldowns " + amount + " longer";
            case MapModifier.slowerSkillExecution: return "Skills execute " + amount + " slower";
            case MapModifier.slowerSkillRecovery: return "Heroes recover from skills " + amount + " slower";
            case MapModifier.strongerBosses: return "Bosses are " + amount + " stronger";
            case MapModifier.strongerEnemies: return "Enemies are " + amount + " stronger";
        }
        return mod.ToString();
    }

    /// <summary>
    /// The glow drawn behind a tile of that rarity.
    /// </summary>
    public static Sprite GetGlowImage(Rarity rarity)
    {
        return Resources.Load<Sprite>("Icons/UI/Glows/" + rarity.ToString());
    }

    /// <summary>
    /// The feature that keeps its own copy of a global modifier, so must read it again when it
    /// changes (mostly by the modifier's name: craftingSpeed the blacksmith, gardenPrepTime the
    /// garden, buildSpeed the fortress); none for the modifiers read where they are used.
    /// </summary>
    public static Feature GetRequiredFeatureUpdate(GlobalModTypes mod)
    {
        string name = mod.ToString();
        if (name.StartsWith("craft") || name.StartsWith("fusion") || name.StartsWith("blacksmith"))
            return Feature.blacksmith;
        if (name.StartsWith("apoth"))
            return Feature.apothecary;
        if (name.StartsWith("comp"))
            return Feature.computing;
        if (name.StartsWith("garden"))
            return Feature.garden;
        if (name.StartsWith("dojo"))
            return Feature.dojo;
        switch (mod)
        {
            case GlobalModTypes.resourceCap:
            case GlobalModTypes.buildSpeed:
            case GlobalModTypes.buildEfficiency:
            case GlobalModTypes.buildingSpace:
            case GlobalModTypes.workerEffectiveness:
            case GlobalModTypes.foremanLearnSpeed:
                return Feature.fortress;
        }
        return Feature.none;
    }

    /// <summary>
    /// Seconds a distiller takes for one source item: 5 a level diluting, twice that
    /// concentrating, divided by the speed bonus.
    /// </summary>
    public static float CalcDistillingTime(double level, bool concentrating, double speedBonus)
    {
        return (float)((concentrating ? 10 : 5) * level / speedBonus);
    }

    /// <summary>
    /// The target items that many source items give: two of the tier below for one diluted, one
    /// of the tier above for two concentrated (each tier is worth twice the one below), times the
    /// efficiency bonus.
    /// </summary>
    public static double CalcDistillingConversionAmount(double items, bool concentrating, double efficiencyBonus)
    {
        return (concentrating ? items / 2 : items * 2) * efficiencyBonus;
    }
}
