using System;
using System.Collections.Generic;

/// <summary>
/// The player's whole state; the constructor builds a new game.
/// </summary>
public class Player
{
    public List<Unlocks> unlocks = new List<Unlocks>();
    public Blacksmith blacksmith = new Blacksmith();
    public Artifactory artifactory = new Artifactory();
    public Computing computing = new Computing();
    public PlayerMaps maps = new PlayerMaps();
    public Quester quester = new Quester();
    public ResearchLab researchLab = new ResearchLab();
    public Fortress fortress = new Fortress();
    public Dojo dojo = new Dojo();
    public List<Resource> resources = new List<Resource>();
    public List<GameFeature> features = new List<GameFeature>();
    public PlayerSettings settings = new PlayerSettings();
    public List<Hint> hints = new List<Hint>();
    public List<PlotProgress> plotProgress = new List<PlotProgress>();
    public List<Hero> heroes = new List<Hero>();
    public List<Purchase> purchases = new List<Purchase>();
    public Inventory inv = new Inventory();
    public Apothecary apothecary = new Apothecary();
    public DungeonDivers dungeonDivers = new DungeonDivers();

    /// <summary>
    /// A new game: none of each resource, every feature locked but the fortress, the story not
    /// started, and one hero.
    /// </summary>
    public Player()
    {
        foreach (ResourceType type in Enum.GetValues(typeof(ResourceType)))
        {
            if (type != ResourceType.none)
                resources.Add(new Resource(type));
        }
        foreach (Feature feature in Enum.GetValues(typeof(Feature)))
        {
            if (feature != Feature.none)
                features.Add(new GameFeature(feature));
        }
        GameFeature fortress = GetFeature(Feature.fortress);
        fortress.unlocked = true;
        fortress.level = 1;
        foreach (int id in PlotProgress.storyIds)
            plotProgress.Add(new PlotProgress(id));
        heroes.Add(new Hero(1, "Bob", 2, 1));
    }

    public bool IsUnlocked(Unlocks unlock)
    {
        return unlocks.Contains(unlock);
    }

    public void Unlock(Unlocks unlock)
    {
        if (!unlocks.Contains(unlock))
            unlocks.Add(unlock);
    }

    public GameFeature GetFeature(Feature feature)
    {
        return features.Find(f => f.feature == feature);
    }

    public Resource GetResource(ResourceType type)
    {
        return resources.Find(r => r.type == type);
    }

    /// <summary>
    /// Adds a resource and returns the amount gained. Unless modsApplied says the amount already
    /// has them, the type's global gain bonuses multiply it; the gain is then held to the cap
    /// unless heldToCap is false. With calculateOnly nothing changes: it only tells the amount.
    /// </summary>
    public double GainResource(ResourceType type, double amount, GameManager GM, bool calculateOnly = false, bool modsApplied = false, bool heldToCap = true)
    {
        if (amount <= 0)
            return 0;
        if (!modsApplied)
        {
            foreach (GlobalModTypes mod in CustomFunx.GetResourceGlobalMods(type))
                amount *= GM.GetGlobalModValue(mod);
        }
        Resource resource = GetResource(type);
        if (heldToCap)
            amount = Math.Max(0, Math.Min(amount, resource.cap - resource.amount));
        if (!calculateOnly)
        {
            resource.amount += amount;
            resource.gainedAllTime += amount;
        }
        return amount;
    }

    public double GainResource(Resource resource, GameManager GM)
    {
        return GainResource(resource.type, resource.amount, GM);
    }

    /// <summary>
    /// Takes the amount away; a holding never goes below 0 (callers check CanAffordResource first).
    /// </summary>
    public void SpendResource(ResourceType type, double amount)
    {
        Resource resource = GetResource(type);
        resource.amount = Math.Max(0, resource.amount - amount);
    }

    public bool CanAffordResource(Resource cost)
    {
        return GetResource(cost.type).amount >= cost.amount;
    }

    /// <summary>
    /// The hint of that id; one not looked up before starts not completed.
    /// </summary>
    public Hint GetHint(int id)
    {
        return CustomFunx.FindOrAdd(hints, h => h.id == id, () => new Hint(id));
    }

    /// <summary>
    /// The story step of that id; one not in the new game's list starts locked.
    /// </summary>
    public PlotProgress GetPlotProgress(int id)
    {
        return CustomFunx.FindOrAdd(plotProgress, p => p.id == id, () => new PlotProgress(id));
    }

    /// <summary>
    /// Every purchase id has an entry: one not yet looked up is added unpaid.
    /// </summary>
    public Purchase GetPurchase(int id)
    {
        return CustomFunx.FindOrAdd(purchases, p => p.id == id, () => new Purchase(id));
    }

    // The fortress's features, the player's own upgrade grid, faction and achievements.
    public Expeditions expeditions = new Expeditions();
    public Blessings blessings = new Blessings();
    public Library library = new Library();
    public Garden garden = new Garden();
    public Reliquary reliquary = new Reliquary();
    /// <summary>
    /// The player's own upgrade grid (Feature.none), bought with the points GameManager counts.
    /// </summary>
    public FeatureUpgradeGrid playerUpgrades = new FeatureUpgradeGrid();
    /// <summary>
    /// 0 while the player belongs to no faction.
    /// </summary>
    public int currentFactionID;
    public List<Cheev> cheevs = new List<Cheev>();

    public FeatureUpgrade GetFeatureUpgrade(int id)
    {
        return playerUpgrades.GetFeatureUpgrade(id);
    }

    /// <summary>
    /// Every achievement has an entry: one not yet looked up starts with no progress.
    /// </summary>
    public Cheev GetCheev(int id)
    {
        return CustomFunx.FindOrAdd(cheevs, c => c.id == id, () => new Cheev(id));
    }

    /// <summary>
    /// What the player's upgrade grids (the diver tree and the compute upgrades too) add to one
    /// global modifier: the product of their multipliers, or the sum of their flat amounts.
    /// </summary>
    public double GetUpgradeGridModValue(GlobalModTypes type, ModType modType)
    {
        double fortressValue = fortress.GetModValue(Feature.fortress, type, modType);
        double blacksmithValue = blacksmith.GetModValue(Feature.blacksmith, type, modType);
        double artifactValue = artifactory.GetModValue(Feature.artifacts, type, modType);
        double relicValue = reliquary.GetModValue(Feature.relics, type, modType);
        double playerValue = playerUpgrades.GetModValue(Feature.none, type, modType);
        double diverValue = dungeonDivers.GetModValue(type, modType);
        double computingValue = computing.GetModValue(type, modType, this);
        if (modType == ModType.mult)
            return fortressValue * blacksmithValue * artifactValue * relicValue * playerValue * diverValue * computingValue;
        return fortressValue + blacksmithValue + artifactValue + relicValue + playerValue + diverValue + computingValue;
    }

    /// <summary>
    /// A talent's bonus over a group of heroes: baseValue plus what each hero's bonus adds above
    /// 1. which picks the bonus: 1 the talent's active bonus (for the heroes doing the activity), 0
    /// its passive one (for the whole roster).
    /// </summary>
    public double TalentBonusRollUp(GameManager GM, List<Hero> heroList, int talentId, int which, double baseValue = 1)
    {
        double bonus = baseValue;
        foreach (Hero hero in heroList)
            bonus += hero.GetTalentBonus(GM, talentId, which) - 1;
        return bonus;
    }

    /// <summary>
    /// The product of one class passive over the heroes of that class.
    /// </summary>
    public double PassiveBonusRollUp(List<Hero> heroList, int classId, int which)
    {
        double bonus = 1;
        foreach (Hero hero in heroList)
        {
            if (hero.currentClassID == classId)
                bonus *= hero.currentClassData.GetPassiveBonus(which, hero.currentClass, hero);
        }
        return bonus;
    }

    // The armory, the bazaar and the beastiary.
    public Armorer armorer = new Armorer();
    public Bazaar bazaar = new Bazaar();
    public List<BeastiaryEntry> beastiary = new List<BeastiaryEntry>();

    /// <summary>
    /// Every enemy id has an entry: one not yet looked up is added with nothing counted.
    /// </summary>
    public BeastiaryEntry GetBeastiaryEntry(int id, GameManager GM)
    {
        return CustomFunx.FindOrAdd(beastiary, e => e.id == id, () => new BeastiaryEntry(id));
    }

    /// <summary>
    /// Whether the inventory holds the item's quantity times multiplier (rounded up) of it.
    /// </summary>
    public bool CanAffordItem(Item cost, GameManager GM, float multiplier)
    {
        int needed = (int)Math.Ceiling(cost.quantity * multiplier);
        return GM.inventoryMgr.GetItemCountFromInventory(cost.id, cost.GetData().type, false, false) >= needed;
    }

    // The adventure: the wipeout, the buffs on every hero and the player's own counts.
    /// <summary>
    /// Seconds until a wiped-out party is back; 0 when it is not wiped out.
    /// </summary>
    public float wipeoutTimer;
    /// <summary>
    /// Buffs for every hero (and the player's combat rewards); they count into the global bonuses.
    /// </summary>
    public List<Buff> buffs = new List<Buff>();
    public MapMetrics metrics = new MapMetrics();

    /// <summary>
    /// Adds a buff for every hero (a random one draws its kind now); updateMods counts it into the
    /// global bonuses at once.
    /// </summary>
    public void AddBuff(Buff buff, bool updateMods, GameManager GM)
    {
        buffs.Add(buff.CopyFor(GM));
        if (updateMods)
            ApplyBuffs(GM);
    }

    /// <summary>
    /// Time passes for the buffs that last a time; those run out are dropped from the bonuses.
    /// </summary>
    public void UpdateBuffs(float seconds, GameManager GM)
    {
        if (Buff.PassTime(buffs, seconds))
            ApplyBuffs(GM);
    }

    /// <summary>
    /// A battle is over: the battle buffs count it, and those with none left are dropped.
    /// </summary>
    public void EndBattle(GameManager GM)
    {
        if (Buff.PassBattle(buffs))
            ApplyBuffs(GM);
    }

    /// <summary>
    /// Sets each global bonus's "buffs" source to its buffs multiplied together and works it out
    /// again.
    /// </summary>
    void ApplyBuffs(GameManager GM)
    {
        foreach (GlobalModifier modifier in GM.globalMods)
        {
            double mult = 1;
            foreach (Buff b in buffs)
            {
                if (b.buff == modifier.modifier)
                    mult *= b.modAmount;
            }
            if (mult != 1 || modifier.multSources.ContainsKey("buffs"))
            {
                modifier.SetSource("buffs", mult, ModType.mult);
                modifier.GetMultValue(true, GM);
            }
        }
    }

    /// <summary>
    /// Gains a random basic resource (mullets, ooze, wood, ore, gems, runestones, prints or
    /// turds) and returns what was gained. Every 4 levels open the next tier (up to the sixth),
    /// lower tiers coming more often; the amount is 10 to 20 times the level and the boost, a
    /// quarter for each tier up.
    /// </summary>
    public Resource GainRandomResource(GameManager GM, int level, double boost)
    {
        ResourceBasicType family = (ResourceBasicType)UnityEngine.Random.Range((int)ResourceBasicType.mullets, (int)ResourceBasicType.turds + 1);
        int maxTier = Math.Min(5, Math.Max(level - 1, 0) / 4);
        int tier = Math.Min(maxTier, (int)Math.Floor(CustomFunx.WeightedRange(0, maxTier + 1, 2)));
        ResourceType type = CustomFunx.GetResourceTypeTier(family, tier);
        double amount = CustomFunx.GetRandomNumber(10, 20) * Math.Max(level, 1) * boost / Math.Pow(4, tier);
        return new Resource(type, GainResource(type, amount, GM));
    }
}
