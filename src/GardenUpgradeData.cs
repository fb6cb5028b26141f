/*
 * Builds a fixed catalogue of garden upgrades: each numeric id maps to one GardenUpgradeData
 * record that holds the GlobalModTypes it feeds, the garden resource it costs, and its cost and
 * per-level settings. GetUpgradeIdList supplies the ids a caller can walk, and
 * GetGardenUpgradeData turns one id into a new record through a switch. Every id in the list has a
 * matching case and every case id is in the list, so both must be edited together. Fields the
 * switch leaves out keep the values from the field initializers. Nothing is cached: each lookup
 * allocates a fresh object and rebuilds its description text.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A mutable data record with public fields and no constructor. In the shown code, instances are
/// built only by GetGardenUpgradeData, where the field initializers run first and then the object
/// initializer overwrites the fields each case names. A caller that edits a returned instance
/// changes only that copy, because the next lookup builds a new one.
/// </summary>
public class GardenUpgradeData{
    /// <summary>
    /// Each case copies the switch argument here, so the stored id always equals the key that was
    /// used to fetch the record.
    /// </summary>
    public int id;

    /// <summary>
    /// The effect category this upgrade feeds. Several ids share one value: ids 15, 83 and 270 all
    /// use GlobalModTypes.unlock. Code that must tell upgrades apart should therefore key on id and
    /// not on upgradeType.
    /// </summary>
    public GlobalModTypes upgradeType;
    /// <summary>
    /// Returns a new list on every call, so a caller may sort or trim it without affecting later
    /// calls. The ids are grouped by tens, but within most groups they are not ascending: 23 comes
    /// before 21 and 22, and 32 comes before 30. Callers that iterate get exactly this order. Each
    /// id here has a case in GetGardenUpgradeData that returns a non-null record.
    /// </summary>
    public static List<int> GetUpgradeIdList(){
        // Each run of ids in this list shares one plantTypeCost tier. 1 to 7 cost garden1, 10 to
        // 15 cost garden2, and so on up to 300 and 301, which cost garden30. Two runs break the
        // pattern: 159 sits among the 160s because it also costs garden17, and 290 costs garden29
        // like 280.
        return new List<int>(){
            1, 
            2, 
            5,
            7, 
            10, 
            11, 
            12, 
            15,
            20, 
            23, 
            21, 
            22, 
            32, 
            30, 
            31, 
            33,
            40, 
            41, 
            43, 
            42, 
            53, 
            51, 
            52, 
            50, 
            62, 
            61, 
            63, 
            60, 
            70,
            71, 
            72, 
            73, 
            81, 
            82, 
            80, 
            83, 
            93, 
            91, 
            92, 
            90,
            100, 
            101, 
            102, 
            103, 
            110, 
            112, 
            113, 
            111, 
            120, 
            122, 
            123, 
            121, 
            132, 
            131, 
            133, 
            130,
            140, 
            141, 
            142, 
            143,
            151, 
            153, 
            150, 
            152,
            161, 
            160, 
            159, 
            162,
            170, 
            173, 
            171, 
            172,
            183, 
            180, 
            182, 
            181,
            190, 
            191,
            200, 
            201, 
            202,
            210,
            220, 
            230,
            231,
            240, 
            241,
            250, 
            251, 
            252,
            260,
            270, 
            280, 
            290, 
            300,
            301
        };
    }

    /// <summary>
    /// Display name, set by every case. Nothing here checks that names are unique.
    /// </summary>
    public string name;
    /// <summary>
    /// Built each time the factory runs. Many cases splice in
    /// PlantData.GetPlantData(n).displayName, so a change to a plant's display name shows up in
    /// this text on the next lookup, not in records built earlier.
    /// </summary>
    public string desc;
    /// <summary>
    /// The garden resource spent on this upgrade. When a case's description names a plant, the
    /// number passed to PlantData.GetPlantData matches the gardenN used here: id 20 reads plant 3
    /// and costs garden3.
    /// </summary>
    public ResourceType plantTypeCost;

    /// <summary>
    /// This field has the same name as its enum type. C# resolves ModType.mult to the enum member
    /// in both the initializer and the object initializers. Only ids 71, 111, 153 and 210 set it to
    /// flat. The cases that assign ModType.mult restate this initializer and change nothing.
    /// </summary>
    public ModType ModType = ModType.mult;
    /// <summary>
    /// Has no initializer, so it would be 0 if a case left it out. Every case sets it, and values
    /// range from 100 up to 10000 for the unlock entries.
    /// </summary>
    public double baseUpgradeCost;
    /// <summary>
    /// Stays 1.1 unless a case overrides it. The overrides run from 1.15 (ids 110, 113, 150, 290,
    /// 300, 301) up to 10 (id 270), so no case sets a value below this initializer.
    /// </summary>
    public double costIncreaseMultiple = 1.1;
    /// <summary>
    /// Stays 100 unless a case overrides it. The overrides range from 2 (id 270) to 50, and no case
    /// raises it above 100.
    /// </summary>
    public int maxLevel = 100;
    /// <summary>
    /// Has no initializer, so 0 if omitted, though every case sets it. Multiplicative entries use
    /// fractions from .005 to .05. The flat and unlock entries use whole numbers: 1, 2, or 10 for
    /// id 153.
    /// </summary>
    public double valuePerLevel;

    /// <summary>
    /// Maps an id to a newly allocated record, or null when the switch has no case for it. The
    /// lookup cost is not constant per call: for most ids, building desc calls
    /// PlantData.GetPlantData at least once, even when the caller only needs cost fields. PlantData
    /// must therefore be able to answer those plant ids whenever this factory runs.
    /// </summary>
    public static GardenUpgradeData GetGardenUpgradeData(int id)
    {

            // Every case ends in its own return, so there is no fall-through between cases. Case
            // order here is ascending by id, unlike the order in GetUpgradeIdList.
            switch (id)
            {
                // First of the garden1 tier (ids 1, 2, 5, 7). It omits ModType,
                // costIncreaseMultiple and maxLevel, so it inherits multiplicative mode, 1.1 and
                // 100 from the field initializers. Its description is fixed text, so no PlantData
                // call happens here.
                case (1):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.defendRegular,
                        name = "Chuck, Armored Troll",
                        desc = "It loves corn, and when fed enough it'll fart out a gas that will toughen up heroes who breathe it, reducing the damage they take in combat",
                        plantTypeCost = ResourceType.garden1,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01,

                    };
                // Matches id 1 in tier, defaults and .01 per level. Only the effect type and a
                // base cost of 105 instead of 100 differ.
                case (2):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.defendSkill,
                        name = "Ulhuggor, Sleepy Troll",
                        desc = "This thing loves corn and after eating a bunch will take a dump that smells like taking less damage from skills... somehow.",
                        plantTypeCost = ResourceType.garden1,
                        baseUpgradeCost = 105,
                        valuePerLevel = .01,

                    };
                // One of only two entries with valuePerLevel .05, five times the .01 that ids 1
                // and 2 use in the same tier. Base cost is 110.
                case (5):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.ooze,
                        name = "Slurg, Oozing Troll",
                        desc = "When fed corn, this... thing somehow increases the amount of ooze that exists across the entire Universe, so you get more from everything.",
                        plantTypeCost = ResourceType.garden1,
                        baseUpgradeCost = 110,
                        valuePerLevel = .05,

                    };
                // The other .05 entry, alongside id 5. At 120 it has the highest base cost in the
                // garden1 tier, and like its tier-mates it keeps every inherited default.
                case (7):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.turds,
                        name = "Pete, Poopy Troll",
                        desc = "This thing can fully digest corn, and when it does, whoo boy, the amount of turds in the whole world will increase.  Just amazing, really.",
                        plantTypeCost = ResourceType.garden1,
                        baseUpgradeCost = 120,
                        valuePerLevel = .05,

                    };
                // Opens the garden2 tier (10, 11, 12, 15). Like all garden2 entries its
                // description is fixed text, and it keeps the 1.1 multiple and the 100 level cap.
                case (10):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.damageRegular,
                        name = "Cole, Swole Troll",
                        desc = "After eating mullet blossoms, this thing secretes an ooze that when applied to heroes will permanently increase their damage.  Gross, but cool.",
                        plantTypeCost = ResourceType.garden2,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01,

                    };
                // Same shape as id 10, with base cost stepped from 100 to 105. The tier climbs
                // 100, 105, 110 in the same way as garden1's first two entries.
                case (11):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.damageSkill,
                        name = "Zulrajas, Magician Troll",
                        desc = "After gobbling down some mullet blossoms, this thing will cast a spell over all your heroes, increasing the damage they do in combat with skills.",
                        plantTypeCost = ResourceType.garden2,
                        baseUpgradeCost = 105,
                        valuePerLevel = .01,

                    };
                // Third step of the garden2 climb at 110, still .01 per level and still on the
                // inherited defaults.
                case (12):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.damageCrit,
                        name = "Thrud, Precise Troll",
                        desc = "After snorting whole mullet blossoms, this thing will sneaze and that glop will cause your heroes to cause more damage with their ciritical hits.",
                        plantTypeCost = ResourceType.garden2,
                        baseUpgradeCost = 110,
                        valuePerLevel = .01,

                    };
                // One of the three unlock entries, with 83 and 270. It uses a whole-number
                // valuePerLevel of 1, a cap of 3 levels and a cost multiple of 2, and its base of
                // 10000 is a hundred times id 10's.
                case (15):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.unlock,
                        name = "Arkur, Artificial Troll",
                        desc = "After chowing enough mulet blossoms, this thing will crap out a whole new artifact!  Just make sure you thoroughly clean it before putting it in the Artifactory!",
                        plantTypeCost = ResourceType.garden2,
                        baseUpgradeCost = 10000,
                        costIncreaseMultiple = 2,
                        valuePerLevel = 1,
                        maxLevel = 3,

                    };
                // First case whose description calls PlantData.GetPlantData. Plant 3 pairs with
                // garden3, and the call runs every time this id is built.
                case (20):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.maxHP,
                        name = "Hannibal, Cannibal Troll",
                        desc = ("Eating " + PlantData.GetPlantData(3).displayName+ " makes this dude smell weird, but smelling that wierd smell raises the maximum HP of your heroes!"),
                        plantTypeCost = ResourceType.garden3,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01

                    };
                // Same garden3 pattern as id 20 with base cost 125. It also makes its own
                // PlantData lookup for plant 3 each call.
                case (21):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.xpHero,
                        name = "Zulkis, Wise Troll",
                        desc = ("After eating " + PlantData.GetPlantData(3).displayName+ " this guy will spray spores everywhere and inhaling them will cause your heroes to get more hero XP."),
                        plantTypeCost = ResourceType.garden3,
                        baseUpgradeCost = 125,
                        valuePerLevel = .01

                    };
                // Base cost 150, the highest of the four garden3 entries. Everything else it omits
                // comes from the field initializers.
                case (22):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.buildSpeed,
                        name = "Hrork, Hasty Troll",
                        desc = ("Snarfing up " + PlantData.GetPlantData(3).displayName+ " makes this thing feel like it is flying high... and speeds up your building somehow also."),
                        plantTypeCost = ResourceType.garden3,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01

                    };
                // Listed before 21 and 22 in GetUpgradeIdList, although its case comes last here.
                // It is the only garden3 entry at .02 per level.
                case (23):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.wood,
                        name = "Woody, Wooden Troll",
                        desc = ("Gargling some " + PlantData.GetPlantData(3).displayName+ " really makes this guy grow... and every tree, everywhere also."),
                        plantTypeCost = ResourceType.garden3,
                        baseUpgradeCost = 110,
                        valuePerLevel = .02

                    };
                // Caps at 50 levels but keeps the inherited 1.1 multiple. The other 50-cap entries
                // (110, 113, 150, 290, 300, 301) also raise the multiple to 1.15.
                case (30):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.skillCooldown,
                        name = "Bow, Rain Troll",
                        desc = ("Eating " + PlantData.GetPlantData(4).displayName + " makes this guy emit a multicolored ray of light that permanently shortens the skill cooldowns of everything around."),
                        plantTypeCost = ResourceType.garden4,
                        baseUpgradeCost = 120,
                        maxLevel = 50,
                        valuePerLevel = .01

                    };
                // Garden4 tier, reading plant 4 for its text. Base 150 with .01 per level and no
                // overrides.
                case (31):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.buildEfficiency,
                        name = "Rosie, Frugal Troll",
                        desc = ("Chomping " + PlantData.GetPlantData(4).displayName + " allows this thing to telepathically teach your foremen to construct building with fewer resources... probably violating building codes while they're at it."),
                        plantTypeCost = ResourceType.garden4,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01

                    };
                // Listed first among the garden4 ids in GetUpgradeIdList. Base 100 is the tier's
                // lowest.
                case (32):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.spirit,
                        name = "Kitimra, Spiritual Troll",
                        desc = ("Snacking on " + PlantData.GetPlantData(4).displayName+ " will cause this thing to radiate a spritual arua, raising the spirit of all your heroes."),
                        plantTypeCost = ResourceType.garden4,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01

                    };
                // Highest garden4 base cost at 200 and the tier's only .02 entry. Plant 4 is
                // looked up again here.
                case (33):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.gardenEngineeringSpeed,
                        name = "Hragmuth, Hipster Troll",
                        desc = ("Gobbling up " + PlantData.GetPlantData(4).displayName+ " will cause this thing to improve new crop engineering speed by thinking it is better than everyone and disliking everything."),
                        plantTypeCost = ResourceType.garden4,
                        baseUpgradeCost = 200,
                        valuePerLevel = .02

                    };
                // Opens the garden5 tier (40 to 43), each reading plant 5 for its description.
                // Base 100 at .01 with inherited caps.
                case (40):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.craftingSpeed,
                        name = "Gnogduk, Crafty Troll",
                        desc = ("Gobbling up " + PlantData.GetPlantData(5).displayName+ " gives this guy dry mouth, but also bad BO that wafts over to the blacksmith and makes the forges craft stuff faster!"),
                        plantTypeCost = ResourceType.garden5,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01

                    };
                // One of three entries at .03 per level, with 61 and 151. Base 120.
                case (41):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.foremanLearnSpeed,
                        name = "Trundroarm, Tutor Troll",
                        desc = ("Grazing on " + PlantData.GetPlantData(5).displayName+ " gives this dude massive gas, and the resulting titanic farts, when smelled by your foremen, cause them to train faster"),
                        plantTypeCost = ResourceType.garden5,
                        baseUpgradeCost = 120,
                        valuePerLevel = .03

                    };
                // Listed after 43 in GetUpgradeIdList. Base 150 at .02. It shares its name's first
                // word with id 41; only id tells the two apart.
                case (42):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.speedHealing,
                        name = "Trundroarm, Vigorous Troll",
                        desc = ("Chomping on " + PlantData.GetPlantData(5).displayName+ " gives this guy dry mouth and the spray of spittle he emits after drinking makes everyone heal a little faster"),
                        plantTypeCost = ResourceType.garden5,
                        baseUpgradeCost = 150,
                        valuePerLevel = .02

                    };
                // Garden5 entry at .02 with base 120, the same figures as id 41 except for the
                // value.
                case (43):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.ore,
                        name = "Oreate, Stone(r) Troll",
                        desc = ("This thing loves the creepiness of " + PlantData.GetPlantData(5).displayName+ ", and turns them into an aura that multiplies hard gray rock."),
                        plantTypeCost = ResourceType.garden5,
                        baseUpgradeCost = 120,
                        valuePerLevel = .02

                    };
                // Opens the garden6 tier (50 to 53). None of the four garden6 descriptions calls
                // PlantData, so plant 6 is never looked up by this factory.
                case (50):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.artChargeAll,
                        name = "Visa, Charging Troll",
                        desc = ("This guy chows down on booty, uh, pepper and then emits inivisible energy rays that help artifacts charge faster... and also cooks dinner."),
                        plantTypeCost = ResourceType.garden6,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01

                    };
                // Garden6 entry with base 125 at .01. Its fixed text means building it involves no
                // external lookup.
                case (51):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.skillRecovery,
                        name = "Hultrug, Invigorated Troll",
                        desc = ("After devouring booty peppers, this guy belches some hellacious fumes that cause decresed skill recovery times for anyone who has ever smelled them."),
                        plantTypeCost = ResourceType.garden6,
                        baseUpgradeCost = 125,
                        valuePerLevel = .01

                    };
                // Garden6 entry with base 150 at .02, on all inherited caps and multiples.
                case (52):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.chanceDodge,
                        name = "Saadargait, Shifty Troll",
                        desc = ("After slurping up some booty peppers, this guy starts vibrating like crazy and those vibrations make everyone about to dodge stuff better."),
                        plantTypeCost = ResourceType.garden6,
                        baseUpgradeCost = 150,
                        valuePerLevel = .02

                    };
                // Listed first among the garden6 ids in GetUpgradeIdList. It has the tier's lowest
                // base, 100, at .02.
                case (53):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.xpSkill,
                        name = "Andragagous, Adroit Troll",
                        desc = ("Once this thing slurps up some booty, uh, peppers everyone gains more skill XP when they use skills."),
                        plantTypeCost = ResourceType.garden6,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // Opens the garden7 tier, reading plant 7. It is listed last of its tier in
                // GetUpgradeIdList, after 62, 61 and 63.
                case (60):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.dropChanceAll,
                        name = "Lodhebrok, Lucky Troll",
                        desc = ("After muching on some " + PlantData.GetPlantData(7).displayName+ ", this thing alters the world to make it more likely that loot drops from enemies.  Weird."),
                        plantTypeCost = ResourceType.garden7,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01

                    };
                // The second .03 entry, with base 110. Its text makes one plant 7 lookup.
                case (61):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.xpFaction,
                        name = "Catrorg, Clique Troll",
                        desc = ("After this thing scarfs down a lot of " + PlantData.GetPlantData(7).displayName+ ", you can collect its foot sweat and send it out to all the factions, then you get more faction XP no matter what faciton you align to!"),
                        plantTypeCost = ResourceType.garden7,
                        baseUpgradeCost = 110,
                        valuePerLevel = .03

                    };
                // Garden7 entry at base 100 and .02, inheriting every cap and multiple.
                case (62):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.chanceSplash,
                        name = "Sizzod, Stronk Troll",
                        desc = ("After this thing bench presses the " + PlantData.GetPlantData(7).displayName+ ", it smashes it into a tiny ball and swallows it whole.  Since it splashes into stomach acid, it also improves your heroes' chances of splash damage... of course!"),
                        plantTypeCost = ResourceType.garden7,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // Garden7 entry at base 120 and .02. It has the same cost figures as id 43 in
                // garden5.
                case (63):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.gems,
                        name = "Gemma, Gemerous Troll",
                        desc = ("After a nice " + PlantData.GetPlantData(7).displayName+ " snack, this thing issues a weird pulse from its ear... thing that increases the yield of gems from all sources across the Universe."),
                        plantTypeCost = ResourceType.garden7,
                        baseUpgradeCost = 120,
                        valuePerLevel = .02

                    };
                // Opens the garden8 tier, reading plant 8. Base 100 at .02.
                case (70):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.expedRewards,
                        name = "Erodjan, Wandering Troll",
                        desc = ("After long travels, eating " + PlantData.GetPlantData(8).displayName+ " has this thing making your long travels (expeditions) more rewarding!"),
                        plantTypeCost = ResourceType.garden8,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // First of the four flat entries. Its valuePerLevel of 2 appears in no other case,
                // and the 100-level cap and 1.1 multiple are still inherited.
                case (71):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.talentPoints,
                        name = "Grodog, Talented Troll",
                        desc = ("It takes talent to stuff your mouth full of " + PlantData.GetPlantData(8).displayName+ " and say tongue twisters, and after doing just that, this thing makes your heroes more talented!"),
                        plantTypeCost = ResourceType.garden8,
                        baseUpgradeCost = 120,
                        valuePerLevel = 2,
                        ModType = ModType.flat

                    };
                // Assigns ModType.mult, which only repeats the field initializer, so deleting that
                // line would not change the record.
                case (72):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.damageBoss,
                        name = "Agrash, Rebellious Troll",
                        desc = ("No one is the boss of this thing, and after chowing down on some " + PlantData.GetPlantData(8).displayName+ ", it'll help you pop that boss right in the mouth with your fist!"),
                        plantTypeCost = ResourceType.garden8,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01,
                        ModType = ModType.mult

                    };
                // Calls PlantData.GetPlantData(8) twice while building one string, so this id
                // costs two lookups per build. Its ModType.mult assignment is also redundant with
                // the initializer.
                case (73):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.equipmentRarity,
                        name = "Ezostag, Exotic Troll",
                        desc = ("Once this thing gobbles " + PlantData.GetPlantData(8).displayName+ ", it can't stop pooping " + PlantData.GetPlantData(8).displayName+ ", and that'll make you equipment more likely to be more rare, of course"),
                        plantTypeCost = ResourceType.garden8,
                        baseUpgradeCost = 200,
                        valuePerLevel = .02,
                        ModType = ModType.mult

                    };
                // Opens the garden9 tier but comes after 81 and 82 in GetUpgradeIdList. Base 150
                // at .02.
                case (80):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.expedSuccess,
                        name = "Szotag, Competent Troll",
                        desc = ("This dude knows what it is doing, and if you feed it " + PlantData.GetPlantData(9).displayName+ ", it'll somehow help your expeditions to know what they're doing better (more successfully), too!"),
                        plantTypeCost = ResourceType.garden9,
                        baseUpgradeCost = 150,
                        valuePerLevel = .02

                    };
                // Garden9 entry at base 100 and .02. Plant 9 is read for its text.
                case (81):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.alchMaxVatCapacity,
                        name = "Vludermorg, Bloated Troll",
                        desc = ("After consuming " + PlantData.GetPlantData(9).displayName+ " this thing bends the rules of the Universe, but only to make the inside of alchemy vats larger.  Weirdly specific, but better than nothing I guess."),
                        plantTypeCost = ResourceType.garden9,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // Garden9 entry at base 120 and .01, with no overrides beyond the per-case fields.
                case (82):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.mulletude,
                        name = "Mulletlord, Mulletacious Troll",
                        desc = ("This thing turns " + PlantData.GetPlantData(9).displayName+ " into pure unadulterated mulletude for everyone and everything nearby.  It is really quite something."),
                        plantTypeCost = ResourceType.garden9,
                        baseUpgradeCost = 120,
                        valuePerLevel = .01

                    };
                // Unlock entry with a fixed description, so no PlantData call. It shares base
                // 10000 and multiple 2 with id 15 but allows 5 levels instead of 3.
                case (83):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.unlock,
                        name = "Scho'nuff, Scholarly Troll",
                        desc = ("Books are made from paper, which is made from wood... but this thing eats wood and craps books!  Are its intestines a printing press?"),
                        plantTypeCost = ResourceType.garden9,
                        baseUpgradeCost = 10000,
                        costIncreaseMultiple = 2,
                        valuePerLevel = 1,
                        maxLevel = 5,

                    };
                // Opens the garden10 tier, reading plant 10. It is listed last of its tier in
                // GetUpgradeIdList, after 93, 91 and 92.
                case (90):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.researchSpeed,
                        name = "Kill Nye, Science Troll",
                        desc = ("The " + PlantData.GetPlantData(10).displayName+ " makes this thing's brain waves go nuts, and those brain waves make your research go faster!"),
                        plantTypeCost = ResourceType.garden10,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01

                    };
                // Garden10 entry at base 120 and .01, with every inherited default.
                case (91):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.luck,
                        name = "Charmhorn, Lucky Troll",
                        desc = ("Everyone knows " + PlantData.GetPlantData(10).displayName+ " is lucky, and whent his thing eat garlick, EVERYONE gets lucky (and everyone also nearly dies from smelling its breath, but that is something else)."),
                        plantTypeCost = ResourceType.garden10,
                        baseUpgradeCost = 120,
                        valuePerLevel = .01

                    };
                // Garden10 entry at base 150 and .01. It has one plant 10 lookup.
                case (92):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.dungeonEventSuccess,
                        name = "Callargh, Capricious Troll",
                        desc = ("Something about the scent of " + PlantData.GetPlantData(10).displayName+ " makes this troll improve the success chance of dungeon event decisions made by everyone around it when they gobble a bunch of it down."),
                        plantTypeCost = ResourceType.garden10,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01

                    };
                // Listed first among the garden10 ids. Base 100 at .02.
                case (93):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.combatRewards,
                        name = "Grogagog, Greedy Troll",
                        desc = ("Greedily gulping down massive amounts of " + PlantData.GetPlantData(10).displayName+ " makes this thing have horrendous breath... but smelling that breath increase combat rewards for everyone all the time!"),
                        plantTypeCost = ResourceType.garden10,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // Opens the garden11 tier, reading plant 11. Base 100 at .01.
                case (100):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.toughness,
                        name = "Hurglegurgle, Protective Troll",
                        desc = ("Upon snarfing down large quanitites of " + PlantData.GetPlantData(11).displayName+ ", this thing increases the toughness of all heroes around it.  Maybe from watching it eat that gross stuff over and over?"),
                        plantTypeCost = ResourceType.garden11,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01

                    };
                // Garden11 entry at base 120 and .02.
                case (101):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.runestones,
                        name = "Rargragarth, Runed Troll",
                        desc = ("This wise old thing somehow turns a smorgasbord of " + PlantData.GetPlantData(11).displayName+ " into an increased rate of gaining runestones, but don't ask anyone how."),
                        plantTypeCost = ResourceType.garden11,
                        baseUpgradeCost = 120,
                        valuePerLevel = .02

                    };
                // Unlike most descriptions, this one starts with the plant's display name instead
                // of fixed leading text. It costs the same single lookup.
                case (102):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.damageSplash,
                        name = "Rawrggg, Raging Troll",
                        desc = (PlantData.GetPlantData(11).displayName+ " makes this thing super angry and when this thing is angry, splashed damage is splashier, or perhaps damagier"),
                        plantTypeCost = ResourceType.garden11,
                        baseUpgradeCost = 125,
                        valuePerLevel = .01

                    };
                // Calls PlantData.GetPlantData(11) twice in one description, the second such case
                // after id 73.
                case (103):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.xpClass,
                        name = "Clangarango, Classy Troll",
                        desc = ("Classy trolls only eat " + PlantData.GetPlantData(11).displayName+ ", and after eating " + PlantData.GetPlantData(11).displayName+ ", the classiness of this troll oozes out onto everyone else and they get more class XP as a result"),
                        plantTypeCost = ResourceType.garden11,
                        baseUpgradeCost = 150,
                        valuePerLevel = .02

                    };
                // Opens the garden12 tier with fixed text, so no plant lookup. It pairs a 50-level
                // cap with the 1.15 multiple.
                case (110):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.blessingCost,
                        name = "Sterningioth, Stingy Troll",
                        desc = ("When this thing gobbles down the dong, uh, fruit, it lowers the cost of blessings through some sort of, uh, arrangement with the OMEGA MULLET... don't ask."),
                        plantTypeCost = ResourceType.garden12,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01,
                        costIncreaseMultiple = 1.15,
                        maxLevel = 50

                    };
                // Flat entry with whole-number value 1 and a cap of 4. Its cost multiple of 5 is
                // second only to id 270's 10, and its base of 1000 sits well above the fractional
                // entries.
                case (111):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.startingDungeonTickets,
                        name = "Turquoisefro, Ticket Troll",
                        desc = ("When this thing slurps up the dong, uh, fruit, it weirdly makes you start dungeons with more tickets!  Neat!"),
                        plantTypeCost = ResourceType.garden12,
                        baseUpgradeCost = 1000,
                        costIncreaseMultiple = 5,
                        valuePerLevel = 1,
                        maxLevel = 4,
                        ModType = ModType.flat
                    };
                // The first garden12 entry that reads PlantData, plant 12. Ids 110 and 111 use
                // fixed text, and its ModType.mult only restates the initializer.
                case (112):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.fusionSpeed,
                        name = "Triceraturd, Fused Troll",
                        desc = ("When one of these heads chow down on the " + PlantData.GetPlantData(12).displayName+ " your fusion efforts get faster... and they become closer to being one"),
                        plantTypeCost = ResourceType.garden12,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01,
                        ModType = ModType.mult

                    };
                // Garden12 entry with the 1.15 multiple and 50-level cap pairing, base 200 and
                // .02. The mult assignment is redundant.
                case (113):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.alchAllCost,
                        name = "Leonerd, Nerdy Troll",
                        desc = ("When this due experiments on and then eats " + PlantData.GetPlantData(12).displayName+ " your alchemy costs go down because SCIENCE!"),
                        plantTypeCost = ResourceType.garden12,
                        baseUpgradeCost = 200,
                        valuePerLevel = .02,
                        costIncreaseMultiple = 1.15,
                        maxLevel = 50,
                        ModType = ModType.mult

                    };
                // Opens the garden13 tier, reading plant 13. Base 100 at .01.
                case (120):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.strength,
                        name = "Hurglegurgle, Offensive Troll",
                        desc = ("Give this thing a heaping helping of " + PlantData.GetPlantData(13).displayName+ ", and everyone gets more stronk (and stronger!) due to the 14th law of thermodynaimcs"),
                        plantTypeCost = ResourceType.garden13,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01

                    };
                // Garden13 entry at base 200 and .01. It is listed last of its tier in
                // GetUpgradeIdList.
                case (121):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.diveSpeed,
                        name = "Thapangelusk, Thrill Seeking Troll",
                        desc = ("Let this thing dive headfirst into some " + PlantData.GetPlantData(13).displayName+ ", and everyone gets faster at diving into those dungeons!"),
                        plantTypeCost = ResourceType.garden13,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01

                    };
                // Garden13 entry at base 125 and .02, with inherited caps.
                case (122):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.apothBrewSpeed,
                        name = "Baristar, Plumpkin Splice Troll",
                        desc = ("This thing will turn that " + PlantData.GetPlantData(13).displayName+ " into powder, make a drink out of it, and then help you brew stuff faster"),
                        plantTypeCost = ResourceType.garden13,
                        baseUpgradeCost = 125,
                        valuePerLevel = .02

                    };
                // Garden13 entry at base 150 and .02.
                case (123):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.allBlacksmithResources,
                        name = "Slaggnogg, Salvaging Troll",
                        desc = ("After snarfing lots of " + PlantData.GetPlantData(13).displayName+ " this thing will inspire your blacksmith to get more sparkly rocks from pulping your crappy gear!"),
                        plantTypeCost = ResourceType.garden13,
                        baseUpgradeCost = 150,
                        valuePerLevel = .02

                    };
                // Opens the garden14 tier, reading plant 14, but is listed last of its tier in
                // GetUpgradeIdList. Base 200 at .01.
                case (130):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.studySpeed,
                        name = "Blagnog, Brainy Troll",
                        desc = ("After chowing down on some " + PlantData.GetPlantData(14).displayName+ ", this thing's brainwaves make everyone in the area able to study faster!"),
                        plantTypeCost = ResourceType.garden14,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01

                    };
                // Garden14 entry at base 125 and .02.
                case (131):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.xpActivity,
                        name = "Agrilious, Active Troll",
                        desc = ("This thing loves health food like " + PlantData.GetPlantData(14).displayName+ ", and eating them and working out produces powerful sweat that splashing around and makes heroes better at their activities!"),
                        plantTypeCost = ResourceType.garden14,
                        baseUpgradeCost = 125,
                        valuePerLevel = .02

                    };
                // Listed first among the garden14 ids. Base 100 at .02.
                case (132):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.apothDistillSpeed,
                        name = "Blakeratus, Hipster Troll",
                        desc = ("This thing is all about changing something into something else, and if you give it " + PlantData.GetPlantData(14).displayName+ " it will change that into faster distilling speed for you! "),
                        plantTypeCost = ResourceType.garden14,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // Caps at 25 levels but keeps the inherited 1.1 multiple, like ids 140, 230 and
                // 231. The other 25-cap entries raise the multiple to between 1.25 and 1.3.
                case (133):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.questRequirements,
                        name = "Skaffigaffguts, Shifty Troll",
                        desc = ("This sneaky thing inhales " + PlantData.GetPlantData(14).displayName+ " and makes quests require less stuff to complete somehow!"),
                        plantTypeCost = ResourceType.garden14,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01,
                        maxLevel = 25

                    };
                // Opens the garden15 tier, reading plant 15. Like id 133, it combines a 25-level
                // cap with the inherited 1.1 multiple.
                case (140):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.trialDifficulty,
                        name = "Architenzo, Ancient Troll",
                        desc = ("This thing loves " + PlantData.GetPlantData(15).displayName+ ", and after eating a bunch will make ALPHA MULLET trials a little less challenging."),
                        plantTypeCost = ResourceType.garden15,
                        baseUpgradeCost = 100,
                        valuePerLevel = .01,
                        maxLevel = 25

                    };
                // Garden15 entry at base 125 and .01 with no overrides.
                case (141):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.expedRarity,
                        name = "Ratigastiflast, Rampaging Troll",
                        desc = ("This thing will consume copious amounts of " + PlantData.GetPlantData(15).displayName+ ", and somehow that results in you getting more rare expeditions to choose from!"),
                        plantTypeCost = ResourceType.garden15,
                        baseUpgradeCost = 125,
                        valuePerLevel = .01

                    };
                // Garden15 entry at base 150 and .01.
                case (142):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.dungeonEventFailRedux,
                        name = "Drockthax, Delving Troll",
                        desc = ("This thing loves " + PlantData.GetPlantData(15).displayName+ " and it will reduce the failure chance of dungeon event decisions made by everyone around it."),
                        plantTypeCost = ResourceType.garden15,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01

                    };
                // Garden15 entry at base 200 and .01, the highest base in its tier.
                case (143):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.artSlotChargeSpeed,
                        name = "Slurgragurgle, Slotty Troll",
                        desc = ("Feed this thing " + PlantData.GetPlantData(15).displayName+ " and it will barf up artifact gem charger speeding up goo - slather that on your gems and they'll charge themselves faster!."),
                        plantTypeCost = ResourceType.garden15,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01

                    };
                // Opens the garden16 tier, reading plant 16. It uses the 1.15 multiple and
                // 50-level cap pairing with base 200.
                case (150):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.gardenHarvestAmount,
                        name = "Boalgragoth, Fecund Troll",
                        desc = ("After devouring " + PlantData.GetPlantData(16).displayName+ ", this thing exudes a power (and smelly) aura of growth, increasing the amount of plants you can harvest from your garden."),
                        plantTypeCost = ResourceType.garden16,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01,
                        costIncreaseMultiple = 1.15,
                        maxLevel = 50

                    };
                // The third and last .03 entry, with 41 and 61. Base 100 with inherited caps.
                case (151):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.dungeonCooldown,
                        name = "Churgolgruth, Chilly Troll",
                        desc = ("After inhaling " + PlantData.GetPlantData(16).displayName+ ", this thing allows dungeon to be explored again sooner after clearing!"),
                        plantTypeCost = ResourceType.garden16,
                        baseUpgradeCost = 100,
                        valuePerLevel = .03

                    };
                // Raises the multiple to 1.5 and caps at 20 levels. Base 250 is the highest in
                // garden16.
                case (152):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.blessingPower,
                        name = "Hraghul, Holy Troll",
                        desc = ("When this thing gobbles down the " + PlantData.GetPlantData(16).displayName+ ", it makes everyone more blessed!  I mean, of course it would!"),
                        plantTypeCost = ResourceType.garden16,
                        baseUpgradeCost = 250,
                        costIncreaseMultiple = 1.5,
                        valuePerLevel = .01,
                        maxLevel = 20

                    };
                // Flat entry whose valuePerLevel of 10 is the largest in the catalogue. It shares
                // the 1.5 multiple and 20-level cap with id 152.
                case (153):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.buildingSpace,
                        name = "Bruglarogrol, Bricked Troll",
                        desc = ("When this thing forms " + PlantData.GetPlantData(16).displayName+ " into bricks and builds little structures with, it teaches the foremen how fit more buildings into the fortress!  Amazing!"),
                        plantTypeCost = ResourceType.garden16,
                        baseUpgradeCost = 150,
                        costIncreaseMultiple = 1.5,
                        valuePerLevel = 10,
                        maxLevel = 20,
                        ModType = ModType.flat
                    };
                // Breaks the tens pattern: 159 costs garden17 and reads plant 17 like 160 to 162,
                // and GetUpgradeIdList places it between 160 and 162. Multiple 1.275 with a
                // 25-level cap.
                case (159):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.compFoundrySpeed,
                        name = "Pragstroglr, Printing Troll",
                        desc = ("After gargling a broth of " + PlantData.GetPlantData(17).displayName+ ", this troll can ensure your foudnries print chips faster!"),
                        plantTypeCost = ResourceType.garden17,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01,
                        costIncreaseMultiple = 1.275,
                        maxLevel = 25

                    };
                // Same 1.275 multiple and 25-level cap as id 159. Base 125 at .01.
                case (160):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.prestigePoints,
                        name = "Gaxwo, Prestigious Troll",
                        desc = ("After picking its teeth with " + PlantData.GetPlantData(17).displayName+ ", this magical being declares that prestige points must be more bountiful upon reinmulletations."),
                        plantTypeCost = ResourceType.garden17,
                        baseUpgradeCost = 125,
                        valuePerLevel = .01,
                        costIncreaseMultiple = 1.275,
                        maxLevel = 25

                    };
                // Garden17 entry on inherited caps, base 100 at .02.
                case (161):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.gardenPrepTime,
                        name = "Drogripath, Dirty Troll",
                        desc = ("After stabbing it into the ground and eating " + PlantData.GetPlantData(17).displayName+ " with a side of dirt, this troll helps your garden plots grow different things faster!"),
                        plantTypeCost = ResourceType.garden17,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // valuePerLevel .005 is the smallest in the catalogue, shared only with id 301.
                // Its cap and multiple are inherited, so it allows up to 100 levels.
                case (162):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.relicTriggerTime,
                        name = "Trigsane, Triggered Troll",
                        desc = ("Give this troll a pile of " + PlantData.GetPlantData(17).displayName+ " and just looking at it will trigger this troll, and triggering this troll will cause your relics to trigger a bit faster!"),
                        plantTypeCost = ResourceType.garden17,
                        baseUpgradeCost = 200,
                        valuePerLevel = .005

                    };
                // Opens the garden18 tier, reading plant 18. Base 100 at .02.
                case (170):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.interventionPointRegen,
                        name = "Prargthar, Paranoid Troll",
                        desc = ("After stuffing " + PlantData.GetPlantData(18).displayName+ " down its gullet, this troll will nervously generate more intervention points for you, so you get out of a pickle more often if needed."),
                        plantTypeCost = ResourceType.garden18,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // Garden18 entry at base 200 and .02.
                case (171):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.allDungeonResources,
                        name = "Cragthrope, Creepy Troll",
                        desc = ("After swallowing lots of " + PlantData.GetPlantData(18).displayName+ " this thing will make your divers gain more dungeon diving resources on their dives!"),
                        plantTypeCost = ResourceType.garden18,
                        baseUpgradeCost = 200,
                        valuePerLevel = .02

                    };
                // Multiple 1.25 with a 25-level cap and base 250, the highest in garden18.
                case (172):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.compHeatThreshold,
                        name = "Chestor Cheatoes, Flaming Hot Troll",
                        desc = ("After lighting lots of " + PlantData.GetPlantData(18).displayName+ " on fire and then swallowing them whole, this thing will make your mainframe tolerate heat better!!"),
                        plantTypeCost = ResourceType.garden18,
                        baseUpgradeCost = 250,
                        costIncreaseMultiple = 1.25,
                        valuePerLevel = .01,
                        maxLevel = 25

                    };
                // Same 1.25 multiple and 25-level cap as id 172, with base 150 at .02. Plant 18 is
                // read once.
                case (173):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.rezDecrementSpeed,
                        name = (" Troll"),
                        desc = ("After dining on some " + PlantData.GetPlantData(18).displayName+ " this troll will help your heroes lower their resurrection counters faster so they can come back to live sooner!"),
                        plantTypeCost = ResourceType.garden18,
                        baseUpgradeCost = 150,
                        costIncreaseMultiple = 1.25,
                        valuePerLevel = .02,
                        maxLevel = 25

                    };
                // Opens the garden19 tier, reading plant 19. It sits second in GetUpgradeIdList,
                // after 183.
                case (180):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.prints,
                        name = "Dorkotron, Blued Troll",
                        desc = ("This thing is super excited about blueprints, and when it eats " + PlantData.GetPlantData(19).displayName+ " that excitement translates into more blueprints for everyone!"),
                        plantTypeCost = ResourceType.garden19,
                        baseUpgradeCost = 120,
                        valuePerLevel = .02

                    };
                // Garden19 entry at base 200 and .01. It is listed last of its tier.
                case (181):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.relicCharge,
                        name = "Crownathan, In Charge Troll",
                        desc = ("This troll chews up " + PlantData.GetPlantData(19).displayName+ ", spits it out, and molds it into crowns.  And, somehow, causes relics to charge faster when equipped.  Wack. "),
                        plantTypeCost = ResourceType.garden19,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01

                    };
                // Garden19 entry at base 150 and .01 with inherited caps.
                case (182):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.compGlobalRam,
                        name = "Rhamrhodalod, Rammed Troll",
                        desc = ("This troll rams " + PlantData.GetPlantData(19).displayName+ ", up its nose, which then increases the RAM in your mainframe.  Nasal technology at its finest!"),
                        plantTypeCost = ResourceType.garden19,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01

                    };
                // Listed first among the garden19 ids. Base 100 at .02.
                case (183):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.secretMapTravelSpeed,
                        name = "Trargagrub, Traveling Troll",
                        desc = ("This troll stuffs " + PlantData.GetPlantData(19).displayName+ ", into its underwear, goes on a long journey, and then eats them.  Gross, but hey it makes you travel faster on secret maps!"),
                        plantTypeCost = ResourceType.garden19,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // Opens the two-entry garden20 tier, reading plant 20. Base 150 at .01.
                case (190):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.dojoTrainSpeed,
                        name = "Muffinloaf, Baking Troll",
                        desc = ("Eating " + PlantData.GetPlantData(20).displayName+ " really gets this thing going in the kitchen, and will get your heroes going with doughjough training tasks as well!"),
                        plantTypeCost = ResourceType.garden20,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01

                    };
                // Garden20 entry with multiple 1.25 and a 25-level cap at base 200.
                case (191):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.factionBoost,
                        name = "Rrhargragrag, Regal Troll",
                        desc = ("Masticating " + PlantData.GetPlantData(20).displayName+ " releases pungent odors that make your faction like you better and increase the benefits you get from them!"),
                        plantTypeCost = ResourceType.garden20,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01,
                        costIncreaseMultiple = 1.25,
                        maxLevel = 25

                    };
                // Opens the garden21 tier, reading plant 21. Its ModType.mult assignment matches
                // the initializer and has no effect.
                case (200):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.damagePhysical,
                        name = "The Stone, Ripped Troll",
                        desc = ("After crashing some " + PlantData.GetPlantData(21).displayName+ " between its abs and mixing it into a shake, this troll will share its secrets in a podcast that makes all your heroes able to do more pohysical damage!"),
                        plantTypeCost = ResourceType.garden21,
                        baseUpgradeCost = 120,
                        valuePerLevel = .01,
                        ModType = ModType.mult

                    };
                // Garden21 entry with multiple 1.25 and a 25-level cap. The explicit mult again
                // repeats the field initializer.
                case (201):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.relicDrawbackReduce,
                        name = "Sventhe, Cunning Troll",
                        desc = ("This sneaky troll can turn a pile of " + PlantData.GetPlantData(21).displayName+ " into less bad relic equipping side-effects and no one knows how!"),
                        plantTypeCost = ResourceType.garden21,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01,
                        costIncreaseMultiple = 1.25,
                        maxLevel = 25,
                        ModType = ModType.mult

                    };
                // Garden21 entry at base 200 and .01. It is the third garden21 case to restate
                // ModType.mult.
                case (202):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.compGlobalCompute,
                        name = "Hraglegag, Hacking Troll",
                        desc = ("After noshing on some " + PlantData.GetPlantData(21).displayName+ " this troll will hack the derptrix and help your mainframe generate more compute!"),
                        plantTypeCost = ResourceType.garden21,
                        baseUpgradeCost = 200,
                        valuePerLevel = .01,
                        ModType = ModType.mult

                    };
                // The only garden22 entry. It is flat with whole-number value 1, a 10-level cap, a
                // 1.5 multiple and base 2000.
                case (210):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.maxInterventionPoints,
                        name = "Ircogvolio, Intervening Troll",
                        desc = ("After consuming copious amounts of " + PlantData.GetPlantData(22).displayName+ ", this troll will allow you to save up more intervention points through weird spiritual space time mumbo jumbo."),
                        plantTypeCost = ResourceType.garden22,
                        baseUpgradeCost = 2000,
                        costIncreaseMultiple = 1.5,
                        valuePerLevel = 1,
                        ModType = ModType.flat,
                        maxLevel = 10

                    };
                // The only garden23 entry, reading plant 23. It restates ModType.mult and inherits
                // the 1.1 multiple and 100 cap.
                case (220):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.damageMagical,
                        name = "Lugrathgar, Learned Troll",
                        desc = ("After snorting a bunch of " + PlantData.GetPlantData(23).displayName+ ", this troll will get wasted and cast spells that someone make your heroes do a bit more magical damage"),
                        plantTypeCost = ResourceType.garden23,
                        baseUpgradeCost = 120,
                        valuePerLevel = .01,
                        ModType = ModType.mult

                    };
                // Opens the garden24 tier. It has a 25-level cap on the inherited 1.1 multiple,
                // plus a redundant ModType.mult.
                case (230):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.questNewGenChance,
                        name = "Quigliofrio, Questy Troll",
                        desc = ("After gobbling up a bunch of " + PlantData.GetPlantData(24).displayName+ ", this troll will emit a gas that makes quests more likely auto regenerate new quests when completed!"),
                        plantTypeCost = ResourceType.garden24,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02,
                        ModType = ModType.mult,
                        maxLevel = 25

                    };
                // Garden24 entry with the same 25-level cap and inherited multiple as id 230. Base
                // 150 at .01.
                case (231):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.relicProduction,
                        name = "Markstrongback, Productive Troll",
                        desc = ("After hauling around a bunch of " + PlantData.GetPlantData(24).displayName+ ", this troll will make relics produce more stuff, maybe by threatening to bury them?"),
                        plantTypeCost = ResourceType.garden24,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01,
                        ModType = ModType.mult,
                        maxLevel = 25

                    };
                // Opens the garden25 tier, reading plant 25. Base 150 at .01 with no overrides.
                case (240):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.itemEffectiveness,
                        name = "Eggruthulo, Effective Troll",
                        desc = ("After gorging on " + PlantData.GetPlantData(25).displayName+ ", this thing generates insights that increase the effectiveness of items used in combat.  Amazing!"),
                        plantTypeCost = ResourceType.garden25,
                        baseUpgradeCost = 150,
                        valuePerLevel = .01

                    };
                // Multiple 1.3 with a 25-level cap and base 250. The trailing comma after the last
                // assignment is legal in a C# object initializer.
                case (241):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.artifactPower,
                        name = "Evrilragragr, Emo Troll",
                        desc = ("The darkness in its soul longs for " + PlantData.GetPlantData(25).displayName+ " and when it gets it, it makes your artifacts stronger!"),
                        plantTypeCost = ResourceType.garden25,
                        baseUpgradeCost = 250,
                        maxLevel = 25,
                        costIncreaseMultiple = 1.3,
                        valuePerLevel = .01,

                    };
                // Opens the garden26 tier, reading plant 26. Multiple 1.25 with a 25-level cap.
                case (250):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.gardenGrowthCycleTime,
                        name = "Greulgrathulg, Green Thumb Troll",
                        desc = ("Using " + PlantData.GetPlantData(26).displayName+ " as bracelets does something magical to make plants grow slightly faster because why not?"),
                        plantTypeCost = ResourceType.garden26,
                        baseUpgradeCost = 250,
                        costIncreaseMultiple = 1.25,
                        valuePerLevel = .01,
                        maxLevel = 25

                    };
                // Garden26 entry on inherited caps, base 125 at .02.
                case (251):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.dojoRepairSpeed,
                        name = "Repardilarisnoll, Repairing Troll",
                        desc = ("Slurping a bunch of " + PlantData.GetPlantData(26).displayName+ " makes this thing get annoyed at long doughjough repair times and thus they get shorter, of course!"),
                        plantTypeCost = ResourceType.garden26,
                        baseUpgradeCost = 125,
                        valuePerLevel = .02

                    };
                // Base 300 ties id 290 for the highest among entries with fractional values.
                // Multiple 1.3 with a 25-level cap.
                case (252):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.researchPower,
                        name = "Reshuglargulr, Researching Troll",
                        desc = ("Piggin out on " + PlantData.GetPlantData(26).displayName+ " (brain food), makes this thing overpower your research projects, making them all better!"),
                        plantTypeCost = ResourceType.garden26,
                        baseUpgradeCost = 300,
                        maxLevel = 25,
                        costIncreaseMultiple = 1.3,
                        valuePerLevel = .01,

                    };
                // The only garden27 entry, reading plant 27. Base 100 at .02 with inherited caps.
                case (260):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.roamerBoost,
                        name = "Whereverimay, Roaming Troll",
                        desc = ("Snarfing a bunch of " + PlantData.GetPlantData(27).displayName+ " makes this thing get all roamy, but since it is getting a bit old for that, it boosts roamers instead!"),
                        plantTypeCost = ResourceType.garden27,
                        baseUpgradeCost = 100,
                        valuePerLevel = .02

                    };
                // The last unlock entry and the only garden28 one. It has the largest multiple,
                // 10, and the smallest cap, 2, at base 5000.
                case (270):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.unlock,
                        name = "Loafaloaf, Breaded Troll",
                        desc = ("Somehow, this thing will envelop some " + PlantData.GetPlantData(28).displayName+ ", put itself in the oven for 20 minutes at 350 degrees, and come out with a new DoughJough training task!"),
                        plantTypeCost = ResourceType.garden28,
                        baseUpgradeCost = 5000,
                        costIncreaseMultiple = 10,
                        valuePerLevel = 1,
                        maxLevel = 2

                    };
                // Opens the garden29 pair, reading plant 29. Multiple 1.25 with a 25-level cap.
                case (280):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.relicPower,
                        name = "Olddudetroll, Wizened Troll",
                        desc = ("Thsi troll will make tea out of " + PlantData.GetPlantData(29).displayName+ ", and by slurping it loudly, the sound reverberations make activated relics stronger!"),
                        plantTypeCost = ResourceType.garden29,
                        baseUpgradeCost = 250,
                        costIncreaseMultiple = 1.25,
                        valuePerLevel = .01,
                        maxLevel = 25

                    };
                // Costs garden29 like id 280, even though its id falls in the next block of tens.
                // Its description is fixed text, so no PlantData call happens here.
                case (290):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.allstats,
                        name = "Ezrath, Epic Troll",
                        desc = ("This thing, after gulping down ruby fruit, increases all the stats of all heroes everywhere.  Epic, indeed."),
                        plantTypeCost = ResourceType.garden29,
                        baseUpgradeCost = 300,
                        costIncreaseMultiple = 1.15,
                        valuePerLevel = .01,
                        maxLevel = 50

                    };
                // Opens the garden30 tier, reading plant 30. It uses the 1.15 multiple and
                // 50-level cap pairing.
                case (300):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.resistAllStatus,
                        name = "Lurtzog, Stoic Troll",
                        desc = ("After slupring up " + PlantData.GetPlantData(30).displayName+ ", this thing exudes a musk that helps those exposed to it resist negative status effects just a little."),
                        plantTypeCost = ResourceType.garden30,
                        baseUpgradeCost = 200,
                        costIncreaseMultiple = 1.15,
                        valuePerLevel = .01,
                        maxLevel = 50

                    };
                // Last id in both the switch and GetUpgradeIdList. It shares the .005 minimum with
                // id 162 but caps at 50 with the 1.15 multiple.
                case (301):
                    return new GardenUpgradeData
                    {
                        id = id,
                        upgradeType = GlobalModTypes.allFortressProduction,
                        name = "Grouchorgr, Grumpy Troll",
                        desc = ("After wolfing down some " + PlantData.GetPlantData(30).displayName+ ", this thing goes ballistic and fixes up all your fortress producers so that they proces a little bit more!  How random!"),
                        plantTypeCost = ResourceType.garden30,
                        baseUpgradeCost = 250,
                        costIncreaseMultiple = 1.15,
                        valuePerLevel = .005,
                        maxLevel = 50

                    };
                // Any id without a case returns null, including 0, negatives, and gaps such as 3
                // or 155. A caller that takes ids from anywhere other than GetUpgradeIdList must
                // check for null before reading fields.
                default:
                    return null;

            }

        

    }
}
