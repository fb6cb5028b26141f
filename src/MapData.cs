/*
 * Builds the fixed description of one game area from a level number and a MapType. The constructor
 * stores both arguments, switches on the level and then on the type. Each branch writes that
 * area's enemy ids, stat bases, multipliers, drop tables, milestones, rewards and the fields only
 * its kind uses, such as grid size or portal thresholds. Instance field initializers run before
 * the constructor body, so every list and DropTable already exists whether a branch replaces it or
 * leaves it alone. No state is shared between instances, and no further call is needed once the
 * constructor returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public partial class MapData
{
	// Every area sets only the fields that apply to it. The rest keep these defaults: lists and
	// drop tables start empty and callers walk them unchecked, and mapName "" marks a level and
	// type pair that holds no area.
	public int mapLevel;
	/// <summary>
	/// Always equals the type argument: the one branch that reassigns it, the level 2 overworld,
	/// writes the same value the constructor already stored.
	/// </summary>
	public MapType mapType;
	public string mapName = "";
	/// <summary>
	/// Stays null wherever no branch writes it: the level 1 trial, the tunnels at levels 12 to 15,
	/// and any level and type pair without a branch. Branches whose text joins two literals with +
	/// still produce one constant string.
	/// </summary>
	public string mapDesc;
	/// <summary>
	/// Keeps the enum's zero value where no branch assigns it. Among the listed branches, only the
	/// tunnels at levels 12 to 15 leave it that way.
	/// </summary>
	public MapTerrainType terrainType;
	/// <summary>
	/// Starts true and only ever moves to false. The level 7 portal, the portals at levels 8 to 13
	/// and the tunnels at levels 11 to 15 clear it, and no branch sets it back to true.
	/// </summary>
	public bool currentlyAvailable = true;
	/// <summary>
	/// Color is a struct, so an area that never assigns it holds (0, 0, 0, 0), which is transparent
	/// black. Branches that do assign it use the Unity presets or new Color(r, g, b), and both give
	/// an alpha of 1.
	/// </summary>
	public Color dungeonColor;

	// Overworld, secret and infinity battles
	public int waves;
	/// <summary>
	/// Overworld values climb from 40 at level 1 to 4200 at level 15, and secret values climb from
	/// 250 to 10000. Portals use single digits that fall from 12 at level 2 to 4.5 at level 7.
	/// Portals that set no stats keep 0.
	/// </summary>
	public float baseWaveEffort;

	// Enemies
	public float baseDamage;
	/// <summary>
	/// Sits well below baseDamage in every branch that sets both, from 1 against 0.25 in the level
	/// 1 overworld to 400 against 75 in the level 15 secret.
	/// </summary>
	public float baseBlock;
	/// <summary>
	/// The tunnel carries the largest value of its level from level 2 on. Level 10 gives 225, 250
	/// and 270 to its overworld, dungeon and secret and 440 to its tunnel. Integer literals such as
	/// 20 or 100 widen to float without loss.
	/// </summary>
	public float baseEnemyStats;
	/// <summary>
	/// Several branches write float literals such as 1.5f, 1.75f, 2.0f or 1.25f into these double
	/// fields. Each of those values is exact in binary, so the widening conversion stores exactly
	/// 1.5, 1.75, 2.0 or 1.25.
	/// </summary>
	public double minibossMultFactor;
	/// <summary>
	/// Set by dungeon, secret, tunnel, portal and trial branches. No overworld branch sets it or
	/// fills boss, so both keep their initial values in every overworld.
	/// </summary>
	public double bossMultFactor;
	/// <summary>
	/// Also never set by an overworld branch. Elsewhere it ranges from 1.25 in the level 1 dungeon
	/// to 1.5 in the level 1 secret, and many branches use 1.3 to 1.35.
	/// </summary>
	public double minionMultFactor;
	/// <summary>
	/// Each branch replaces the initial list rather than adding to it. Id 1 leads many dungeon,
	/// secret and tunnel lists, and among overworlds it leads only those of levels 5, 12 and 14.
	/// </summary>
	public List<int> enemiesEncountered = new List<int>();
	/// <summary>
	/// Miniboss ids often sit at 80 to 83 inside the hundred block of the regular enemies, for
	/// example 280 to 282 beside enemies 200 to 209. Level 14's lists take one such id from each
	/// block.
	/// </summary>
	public List<int> miniBossesEncountered = new List<int>();
	/// <summary>
	/// Most branches list a single boss id. The level 4 portal and level 8 tunnel list two, level
	/// 14's dungeon lists seven and level 14's secret lists six.
	/// </summary>
	public List<int> boss = new List<int>();
	/// <summary>
	/// No branch below level 5 fills this list. Every hero entry passes 1 as its middle argument
	/// and varies the last, from 0.1 to 0.77.
	/// </summary>
	public List<SpecialProperty> defaultHeroProperties = new List<SpecialProperty>();
	/// <summary>
	/// Every enemy entry passes 1 as its last argument and varies the middle one. Levels 5 to 7 use
	/// single resistances (resistPoison, resistFrozen, resistBurn). From level 10, damageAll and
	/// defendAll come in pairs with equal values, rising from 0.1 to 0.8.
	/// </summary>
	public List<SpecialProperty> defaultEnemyProperties = new List<SpecialProperty>();
	/// <summary>
	/// Read together with modifierValue by index. Every branch that assigns mapModifier assigns
	/// modifierValue with the same count, from 1 entry at level 1 to 5 at level 10, and every list
	/// starts with strongerEnemies.
	/// </summary>
	public List<MapModifier> mapModifier = new List<MapModifier>();
	/// <summary>
	/// The values are not all fractions. Level 12 pairs strongerBosses with 1.25 and level 13 pairs
	/// slowerRegAttackRecovery with 1.33, while noItems gets 0 at level 5 and 1 at levels 8, 14 and
	/// 15.
	/// </summary>
	public List<double> modifierValue = new List<double>();

	// Drops; rareEnemies lists enemy ids as its item ids
	public Rarity highestDefaultAvailableDrop;
	/// <summary>
	/// Overworld, dungeon and secret branches use 10000 plus 100 times the level, e.g. 10300 at
	/// level 3 and 11500 at level 15. Tunnels from level 3 choose other blocks, portals at levels 1
	/// to 3 use 10200, and portals above level 3 keep 0.
	/// </summary>
	public int dropStartID;
	/// <summary>
	/// Overworld values fall with level, from 0.05 at level 1 to 0.0035 at level 15. Secrets and
	/// dungeons sit a little above their overworld. The level 1 tunnel writes 0f, the only zero any
	/// branch assigns.
	/// </summary>
	public double baseMatDrop;
	/// <summary>
	/// Branches assign usableDrops.drops, not usableDrops itself, so they depend on this
	/// initializer having created the DropTable before the constructor body runs. Removing the
	/// initializer would make the first such assignment fail.
	/// </summary>
	public DropTable usableDrops = new DropTable();
	/// <summary>
	/// Every entry passes four arguments. Ids listed together usually share one fraction and one
	/// trailing pair. The last few ids of a run (119, 139 and 140, 169 and 170, 199 to 202, 219 to
	/// 222, 239 to 242, 259 to 262) often get their own fraction and pair.
	/// </summary>
	public DropTable equipDrops = new DropTable();
	/// <summary>
	/// Each branch that fills it gives one entry, except level 5's secret, which adds id 304 at
	/// 0.1. Id 304 also appears in the enemiesEncountered lists of level 3 and level 14 areas.
	/// </summary>
	public DropTable rareEnemies = new DropTable();

	// Exploration and rewards
	public List<MapExploreMilestone> milestones = new List<MapExploreMilestone>();
	/// <summary>
	/// Most branches that set it give three Resource entries. The level 1 tunnel gives one, and the
	/// level 2 overworld and dungeon and the level 6 and 7 dungeons give two. Tunnels after level 1
	/// and all portals leave it empty.
	/// </summary>
	public List<Resource> completionRewards = new List<Resource>();

	// Dungeons, tunnels and trials: a grid of floors, and the targets that clear it
	public int max_x;
	public int max_y;
	/// <summary>
	/// Tunnels and the trial use 1 floor. Dungeons use 2 floors at levels 1 to 4 and at level 9, 3
	/// floors at levels 5 to 8 and 10 to 12, and 4 floors from level 13.
	/// </summary>
	public int floors;
	public float minPercentageCellsPerFloor;
	/// <summary>
	/// Every named tunnel sets it, together with explorePrecentRequired, from 60 at level 1 to 300
	/// at level 11. Among dungeons only levels 1, 10, 13, 14 and 15 set it; the others keep 0.
	/// </summary>
	public int killsRequired;
	/// <summary>
	/// Tunnel values never fall from one level to the next, going from 0.90 to 0.975. Dungeons that
	/// set it use 0.5 to 0.65, all written as float literals.
	/// </summary>
	public float explorePrecentRequired;
	/// <summary>
	/// Only dungeons set it: 6 at level 1, 69 at level 10, 100 at levels 12 and 13, and 105 at
	/// levels 14 and 15.
	/// </summary>
	public int collectionRequired;
	public bool bossKillRequired;
	/// <summary>
	/// Only named tunnels set it: 50 at level 1, rising to 140 at level 10, then 100 at level 11.
	/// </summary>
	public int spaceAwarded;
	/// <summary>
	/// Only dungeon branches set it, each through CustomFunx.TimeInSeconds with 0 as the first
	/// argument and 0f as the last. Only the middle two change, from (3, 0) at level 1 to (47, 0)
	/// at level 15.
	/// </summary>
	public float baseDiveTime;
	/// <summary>
	/// Only dungeons set it: 1 to 6 for levels 1 to 6, then steps of 2 or 3 up to 27 at level 14
	/// and 31 at level 15.
	/// </summary>
	public int pointsPerCompletion;
	/// <summary>
	/// Only dungeons fill it: two entries through level 5, three at levels 6 to 10 and four from
	/// level 11, all of diving resource types.
	/// </summary>
	public List<Resource> uniqueDiveRewards = new List<Resource>();

	// Infinity portals
	public List<int> waveThresholds = new List<int>();
	/// <summary>
	/// From level 8 the descriptions are mostly "???" strings, but the count still matches
	/// waveThresholds.
	/// </summary>
	public List<string> thresholdDescription = new List<string>();
	/// <summary>
	/// Every portal branch sets perNewBattleBonus. perRepeatBattleBonus is set only by the portals
	/// at levels 1 to 7, so later portals leave it at its field default.
	/// </summary>
	public Resource perNewBattleBonus;
	public Resource perRepeatBattleBonus;
	/// <summary>
	/// Portals at levels 1 to 7 set values between 1.05 and 1.075, with level 5's 1.069 just under
	/// level 4's 1.07. Later portals keep 0.
	/// </summary>
	public double powerIncreasePerBattle;

	/// <summary>
	/// Each outer case runs one inner switch and ends in break, which C# requires because cases
	/// cannot fall through. Neither switch has a default branch. A level outside 1 to 15, or a type
	/// the level does not list, returns with only mapLevel and mapType set. No outside state is
	/// read, so equal arguments give equal values in separate list objects.
	/// </summary>
	public MapData(int level, MapType type)
	{
		mapLevel = level;
		mapType = type;
		
		// Dispatches on the level first. Each case body is a flat run of assignments, with no
		// arithmetic besides the CustomFunx.TimeInSeconds calls and Color construction, so
		// changing one area never touches another.
		switch(level)
		{
			//MAP LEVEL 1
			case 1:
			// Level 1 is the only level with a trial branch. It lists overworld, dungeon, secret,
			// tunnel, infinity and trial.
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// The level 1 overworld sets no boss, bossMultFactor, minionMultFactor or
				// rareEnemies entry, so those keep their initial values. It is the only overworld
				// whose highestDefaultAvailableDrop is common.
				mapName = "Turdtorial Area"; 
				mapDesc = "A training area for little babies filled only with wimpy Mr. Barfy enemies.  No one can possibly be defeated here."; 
				terrainType = MapTerrainType.grass;
				
				waves = 3; 
				baseWaveEffort = 40f;
				baseDamage = 1f;
				baseBlock = 0.25f;
				baseEnemyStats = 3f;
				minibossMultFactor = 1.9;
		
				// The level 1 overworld, dungeon and secret share these seven ids, 100 to 106, and
				// the single miniboss 180. The level 1 tunnel puts id 1 in front of the same
				// seven.
				enemiesEncountered = new List<int>{ 100, 101, 102, 103, 104, 105, 106 };
				miniBossesEncountered = new List<int>{ 180 };
				highestDefaultAvailableDrop = Rarity.common;
				dropStartID = 10100;
				baseMatDrop = 0.05;
				// Three-argument Drop entries appear in usableDrops and rareEnemies, and
				// four-argument ones in equipDrops. Every three-argument entry written here passes
				// 1 as its last argument.
				usableDrops.drops = new List<Drop> {
						new Drop(1090, 0.02, 1)
					};
				// Six equipment ids, 100 to 105, at 0.1. The level 1 dungeon, secret and tunnel
				// reuse these ids with larger trailing pairs: 2 and 5, 3 and 6, then 4 and 10.
				equipDrops.drops = new List<Drop> {
						new Drop(100, 0.1, 1, 3), new Drop(101, 0.1, 1, 3), new Drop(102, 0.1, 1, 3),
						new Drop(103, 0.1, 1, 3), new Drop(104, 0.1, 1, 3), new Drop(105, 0.1, 1, 3)
					};
				// Thresholds rise from 1 to 400 and end with three worldBoost steps of 1.1, 1.15
				// and 1.2. Every later overworld ends the same way at larger thresholds: 200, 400
				// and 800 at levels 2 and 3, then 250, 500 and 1000.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(1f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(10f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(15f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(20f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(75f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(200f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(400f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				
				// Level 1 rewards grow by kind. Mullets doubles from 50 to 100 to 200 across
				// overworld, dungeon and secret, while ooze goes 10, 50, 100 and wood goes 5, 25,
				// 50.
				completionRewards = new List<Resource> {
					new Resource(ResourceType.mullets,50f), 
					new Resource(ResourceType.ooze,10f),
					new Resource(ResourceType.wood,5f)
				};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// The only dungeon below level 10 that sets killsRequired, explorePrecentRequired
				// and collectionRequired. Its minibossMultFactor 1.5 and bossMultFactor 1.7 are
				// the lowest of any dungeon.
				mapName = "Turdtorial Dungeon"; 
				mapDesc = "A training dungeon filled with the wimpiest possible enemies.  The biggest danger is stubbing your toe."; 
				terrainType = MapTerrainType.cave;
				
				max_x = 7; 
				max_y = 7;
				floors = 2;
				killsRequired = 40; explorePrecentRequired = 0.5f;
				collectionRequired = 6;
				baseDamage = 2f;
				baseBlock = 0.3f;
				baseEnemyStats = 4f; 
				minibossMultFactor = 1.5f;
				bossMultFactor = 1.7;
				minionMultFactor = 1.25f;
		
				enemiesEncountered = new List<int>{ 100, 101, 102, 103, 104, 105, 106 };
				miniBossesEncountered = new List<int>{ 180 };
				// Boss 195 is shared by the level 1 dungeon, secret and tunnel, so changing the
				// boss of one level 1 area means editing up to three branches.
				boss = new List<int>{ 195 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.mullets,100f), 
					new Resource(ResourceType.ooze,50f),
					new Resource(ResourceType.wood,25f)
				};
				
				// The dive time is computed here by a call rather than stored as a literal. The
				// value therefore depends on CustomFunx.TimeInSeconds when each MapData is built.
				baseDiveTime = CustomFunx.TimeInSeconds(0, 3, 0, 0f);
				pointsPerCompletion = 1;
				// Dive rewards start with diving1 and diving2. Each later dungeon moves up one
				// pair (diving2 and diving3 at level 2, diving3 and diving4 at level 3, and so on)
				// until level 6 adds a third entry.
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving1, 50),
					new Resource(ResourceType.diving2, 10)
				};
				highestDefaultAvailableDrop = Rarity.common;
				dropStartID = 10100;
				baseMatDrop = 0.06;
				usableDrops.drops = new List<Drop> {
						new Drop(1070, 0.05, 1),
						new Drop(1090, 0.075, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(100, 0.2, 2, 5), new Drop(101, 0.2, 2, 5), new Drop(102, 0.2, 2, 5),
						new Drop(103, 0.2, 2, 5), new Drop(104, 0.2, 2, 5), new Drop(105, 0.2, 2, 5)
					};
				// The dungeon list has no unlockDungeon or unlockSecret. It holds dungeonSuccess
				// at 2 and dungeonFailRedux at 12, and its unlockEquipment entries name 120 and
				// 121, ids that first reach an equipDrops table in level 2's secret.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(5f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(10f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(12f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockEquipment, 120, 0.02f, 1, 2),
						new MapExploreMilestone(20f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 121, 0.02f, 1, 2),
						new MapExploreMilestone(40f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(45f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// Its baseWaveEffort of 250 is over six times the overworld's 40. Its
				// strongerEnemies value of 0.4 is the largest strongerEnemies value any branch
				// writes.
				mapName = "Secret Turdtorial"; 
				mapDesc = "This most basic and simple secret area possible.  This is a bit harder than the dungeon, but not by much."; 
				terrainType = MapTerrainType.dirt;
				
				waves = 3;
				baseWaveEffort = 250f;
				baseDamage = 5f;
				baseBlock = 1.5f;
				baseEnemyStats = 7.5f; 
				minibossMultFactor = 2.0f;
				bossMultFactor = 2.5f;
				minionMultFactor = 1.5f;
		
				enemiesEncountered = new List<int>{ 100, 101, 102, 103, 104, 105, 106 };
				miniBossesEncountered = new List<int>{ 180 };
				boss = new List<int>{ 195 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.mullets,200f), 
					new Resource(ResourceType.ooze,100f),
					new Resource(ResourceType.wood,50f)
				};
				
				mapModifier = new List<MapModifier> { MapModifier.strongerEnemies };
				modifierValue = new List<double> { 0.4 };
				highestDefaultAvailableDrop = Rarity.common;
				dropStartID = 10100;
				baseMatDrop = 0.06;
				usableDrops.drops = new List<Drop> {
						new Drop(1070, 0.02, 1),
						new Drop(1090, 0.05, 1)
					};
				// Same six ids as the overworld, at 0.15 with pair 3 and 6. The fraction sits
				// between the overworld's 0.1 and the dungeon's 0.2.
				equipDrops.drops = new List<Drop> {
						new Drop(100, 0.15, 3, 6), new Drop(101, 0.15, 3, 6), new Drop(102, 0.15, 3, 6),
						new Drop(103, 0.15, 3, 6), new Drop(104, 0.15, 3, 6), new Drop(105, 0.15, 3, 6)
					};
				// Secret milestone lists run from 6 to 12 entries, with thresholds no higher than
				// 25 and no worldBoost steps.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 120, 0.025f, 2, 5),
						new MapExploreMilestone(5f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(6f, ExploreMilestoneType.unlockEquipment, 121, 0.025f, 2, 5),
						new MapExploreMilestone(8f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.dropChanceMat, 1.5f),
						new MapExploreMilestone(15f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// The only tunnel that sets completionRewards, here a single entry of 1000
				// mullets. Like the other named tunnels it sets no milestones and no dive fields.
				mapName = "Barfy Burrow"; 
				mapDesc = "The main tunnel leading deeper into the tunnel complex from the initial main cavern, but it has become infested with barfies"; 
				terrainType = MapTerrainType.cave;
				
				max_x = 7; max_y = 8;
				floors = 1;
				killsRequired = 60; explorePrecentRequired = 0.90f;
				
				baseDamage = 6f;
				baseBlock = 1f;
				baseEnemyStats = 8f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.3;
				minionMultFactor = 1.35;
				
				enemiesEncountered = new List<int>{ 1, 100, 101, 102, 103, 104, 105, 106 };
				miniBossesEncountered = new List<int>{ 180 };
				boss = new List<int>{ 195 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.mullets,1000f), 
				};
				spaceAwarded = 50;
				highestDefaultAvailableDrop = Rarity.common;
				dropStartID = 10100;
				baseMatDrop = 0f;
				// Equip drops are assigned before usable drops here, the reverse of the order most
				// branches use. The two assignments are independent, so the order has no effect.
				equipDrops.drops = new List<Drop> {
						new Drop(100, 0.2, 4, 10), new Drop(101, 0.2, 4, 10), new Drop(102, 0.2, 4, 10),
						new Drop(103, 0.2, 4, 10), new Drop(104, 0.2, 4, 10), new Drop(105, 0.2, 4, 10)
					};
				// Every tunnel that sets usableDrops gives each entry the same 0.01 fraction.
				// Tunnel tables differ only in which ids they list.
				usableDrops.drops = new List<Drop> {
						new Drop(1000, 0.01, 1),
						new Drop(1010, 0.01, 1),
						new Drop(1030, 0.01, 1),
						new Drop(1090, 0.01, 1)
					};
				break;
				
			// Sets baseWaveEffort 10 but no waves. Enemies come from the 200 block also used by
			// level 2's areas, plus 1007 from the 1000 block, with minibosses 280 to 282 and boss
			// 295.
			case MapType.infinity:
				mapName = "Infinite Slime"; 
				mapDesc = "A portal straight into the source of all things slime.  You're going to have to bathe and scrub for hours after this.";
				
				terrainType = MapTerrainType.slime;
				baseWaveEffort = 10f;
				baseDamage = 10f;
				baseBlock = 1.5f;
				baseEnemyStats = 20;
				minibossMultFactor = 1.6;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.33;

				enemiesEncountered = new List<int>{ 200, 201, 202, 204, 206, 208, 1007 };
				miniBossesEncountered = new List<int>{ 280, 281, 282 };
				boss = new List<int>{ 295 };
				// Five thresholds spaced 10 apart, the only portal with five. Each description
				// sits at the same index as its threshold.
				waveThresholds = new List<int> { 10, 20, 30, 40, 50 } ;
				thresholdDescription = new List<string> { "1,000 Ooze", "1.05x All Ooze Gain", "500 Amoebic Ooze", 
						"1.025x Portal Knowledge Gain", "Unlock 'Ooze Collector' activity" };
				perNewBattleBonus = new Resource(ResourceType.mullets5, 5);
				perRepeatBattleBonus = new Resource(ResourceType.ooze3, 1);
				powerIncreasePerBattle = 1.05;
				// The only portal set to mythic. Levels 2 and 3 use crappy, and portals above
				// level 3 assign nothing.
				highestDefaultAvailableDrop = Rarity.mythic;
				dropStartID = 10200;
				baseMatDrop = 0.06;
				
				// Id 5000 is used by most branches from level 2 to level 5. 5001 follows from
				// level 5's tunnel, and 5002 first appears in level 9's tunnel and then in every
				// branch from level 11. The level 2 and 3 portals use 5001 and 5003.
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.0075, 1)
					};
				// Four consecutive ids, 1420 to 1423, at equal fractions. Other branches list at
				// most one or two of them.
				usableDrops.drops = new List<Drop> {
						new Drop(1420, 0.01, 1),
						new Drop(1421, 0.01, 1),
						new Drop(1422, 0.01, 1),
						new Drop(1423, 0.01, 1)
					};
				// Each portal milestone list has three entries: fasterCooldown, perWaveRewards and
				// slowEnemyGrowth at 1.1, 1.25 and 1.05. Between portals only the thresholds
				// change, from 100, 250 and 500 here to 250, 500 and 1000 at levels 5 and 6.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(100f, ExploreMilestoneType.fasterCooldown, 1.1f),
						new MapExploreMilestone(250f, ExploreMilestoneType.perWaveRewards, 1.25f),
						new MapExploreMilestone(500f, ExploreMilestoneType.slowEnemyGrowth, 1.05f),
					};
				break;
				
			//TRIAL
			case MapType.trial:
				// This branch can only be reached through case 1, yet it writes mapLevel 10, so
				// MapData(1, MapType.trial) reports level 10. It sets no mapDesc, drops,
				// milestones, rewards or kill targets. Its minibossMultFactor is 1 and
				// miniBossesEncountered keeps its initial list.
				mapLevel = 10;
				mapName = "ALPHA MULLET Trial"; 
				dungeonColor = Color.yellow;
				terrainType = MapTerrainType.trial;
				max_x = 8; 
				max_y = 7;
				floors = 1;
				baseDamage = 25f;
				baseBlock = 5f;
				baseEnemyStats = 100;
				minibossMultFactor = 1f;
				bossMultFactor = 2f;
				minionMultFactor = 1.33;

				// Trial ids 100001 to 100005 and boss 100000 lie far outside the ranges that every
				// other branch uses.
				enemiesEncountered = new List<int>{ 100001, 100002, 100003, 100004, 100005 };
				boss = new List<int>{ 100000 };
				break;
				
				
			}
			// Ends case 1. Every outer case closes with its own break after the inner switch, and
			// C# rejects fall-through, so removing one would not compile.
			break;
			
			//MAP LEVEL 2
			case 2:
			// Level 2 lists the five non-trial types. Levels 2 to 13 have no trial case, so a
			// trial at any of those levels keeps its initial values apart from mapLevel and
			// mapType.
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// Writes the value the constructor already stored from type. No other branch
				// repeats mapType.
				mapType = MapType.overworld; 
				mapName = "Slime (West)World"; 
				mapDesc = "The archetypical early RPG area that just has various pathetic slimes.  So generic and derivative.";
				terrainType = MapTerrainType.desert;
				waves = 3; 
				// baseWaveEffort jumps from level 1's 40 to 250, the same figure the level 1
				// secret uses. waves stays 3.
				baseWaveEffort = 250f;
				baseDamage = 4.5f;
				baseBlock = 0.5f;
				baseEnemyStats = 8f;
				minibossMultFactor = 1.6;
		
				// Ten enemy ids, 200 to 209, and minibosses 280 to 282. The level 2 dungeon uses
				// the same ids with 1 in front and adds boss 295.
				enemiesEncountered = new List<int>{ 200, 201, 202, 203, 204, 205, 206, 207, 208, 209 };
				miniBossesEncountered = new List<int>{ 280, 281, 282 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 10200;
				baseMatDrop = 0.025;
				
				// The first overworld with a rareEnemies entry. Its 0.002 is the smallest
				// rareEnemies fraction in the file.
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.002, 1)
					};
				// Five entries, from 0.02 down to 0.008, the last four one thousandth apart.
				usableDrops.drops = new List<Drop> {
						new Drop(1090, 0.02, 1),
						new Drop(1000, 0.011, 1),
						new Drop(1070, 0.01, 1),
						new Drop(1010, 0.009, 1),
						new Drop(1030, 0.008, 1)
					};
				// 0.125f is exact in binary, so the value stays 0.125 whether Drop takes a float
				// or a double.
				equipDrops.drops = new List<Drop> {
						new Drop(100, 0.125f, 4, 10), new Drop(101, 0.125f, 4, 10), new Drop(102, 0.125f, 4, 10),
						new Drop(103, 0.125f, 4, 10), new Drop(104, 0.125f, 4, 10), new Drop(105, 0.125f, 4, 10)
					};
				// The unlockDrop milestones open uber at 5, epic at 12, legendary at 35 and mythic
				// at 69, on top of the rare default. unlockDungeon at 1 and unlockSecret at 8 come
				// before most of them.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(1f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(12f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockEquipment, 2, 0.01f, 1, 5),
						new MapExploreMilestone(20f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(42f, ExploreMilestoneType.unlockEquipment, 120, 0.02f, 3, 6),
						new MapExploreMilestone(50f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(60f, ExploreMilestoneType.unlockEquipment, 121, 0.02f, 3, 6),
						new MapExploreMilestone(65f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(69f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(200f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(400f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(800f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				// Two rewards only, ooze and ooze2; the level 2 dungeon keeps the same pair at
				// larger amounts.
				completionRewards = new List<Resource> {
					new Resource(ResourceType.ooze,50f), 
					new Resource(ResourceType.ooze2,1f),
				};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// The first dungeon with a dungeonColor and with rareEnemies. It sets no kill,
				// explore or collection target, so those stay 0.
				mapName = "Slime Chute"; 
				mapDesc = "A tunnel into the underground that slimes use like a waterslide.  There is slippery ichor everywhere.  Super gross."; 
				terrainType = MapTerrainType.cave;
				dungeonColor = Color.green;
				max_x = 8; max_y = 8;
				floors = 2;
				
				baseDamage = 8f;
				baseBlock = 0.75f;
				baseEnemyStats = 12f;
				minibossMultFactor = 1.7;
				bossMultFactor = 1.95;
				minionMultFactor = 1.3;
		
				enemiesEncountered = new List<int>{ 1, 200, 201, 202, 203, 204, 205, 206, 207, 208, 209 };
				miniBossesEncountered = new List<int>{ 280, 281, 282 };
				boss = new List<int>{ 295 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.ooze,100f), 
					new Resource(ResourceType.ooze2,5f),
				};
				
				// Arguments (0, 4, 30, 0f), the second step of the dive-time progression after
				// level 1's (0, 3, 0, 0f).
				baseDiveTime = CustomFunx.TimeInSeconds(0, 4, 30, 0f);
				pointsPerCompletion = 2;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving2, 45),
					new Resource(ResourceType.diving3, 10)
				};
				// Epic for dungeons at levels 2 to 4; from level 5, dungeons use uber.
				highestDefaultAvailableDrop = Rarity.epic;
				dropStartID = 10200;
				baseMatDrop = 0.03;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.003, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1090, 0.03, 1),
						new Drop(1070, 0.023, 1),
						new Drop(1000, 0.022, 1),
						new Drop(1010, 0.021, 1),
						new Drop(1030, 0.02, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(100, 0.25f, 5, 12), new Drop(101, 0.25f, 5, 12), new Drop(102, 0.25f, 5, 12),
						new Drop(103, 0.25f, 5, 12), new Drop(104, 0.25f, 5, 12), new Drop(105, 0.25f, 5, 12)
					};
				// Dungeon lists share a shape: incCompRewards early, dungeonSuccess and
				// dungeonFailRedux, rarity unlocks and three worldBoost steps at 50, 100 and 250.
				// This list unlocks legendary and mythic, and from level 3 dungeons add divine.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(3f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockEquipment, 2, 0.015f, 3, 7),
						new MapExploreMilestone(10f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(12f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(13f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(18f, ExploreMilestoneType.unlockEquipment, 120, 0.1f, 4, 8),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 121, 0.1f, 4, 8),
						new MapExploreMilestone(25f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// The first secret with two modifiers: strongerEnemies at 0.3 and lowerHpRegen at
				// 0.7.
				mapName = "Secrets of the Ooze (Slimes)"; 
				mapDesc = "Spoiler alert: slimes hold no secrets, this is a harder area for no reason.  Might as well just quit now."; 
				terrainType = MapTerrainType.city;
				
				waves = 3;
				baseWaveEffort = 1000f;
				baseDamage = 10f;
				baseBlock = 1.5f;
				baseEnemyStats = 16f;
				minibossMultFactor = 1.75f;
				bossMultFactor = 2f;
				minionMultFactor = 1.4;
		
				// Ids 202, 204, 206 and 208 appear twice each, so the list has 15 entries for 11
				// distinct ids. No other enemiesEncountered list repeats an id.
				enemiesEncountered = new List<int>{ 1, 200, 201, 202, 202, 203, 204, 204, 205, 206, 206, 207, 208, 208, 209 };
				miniBossesEncountered = new List<int>{ 280, 281, 282 };
				boss = new List<int>{ 295 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.ooze,200f), 
					new Resource(ResourceType.ooze2,10f),
					new Resource(ResourceType.ooze3,1f),
				};
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.lowerHpRegen
				};
				modifierValue = new List<double> { 0.3, 0.7 };
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 10200;
				baseMatDrop = 0.035;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.004, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1050, 0.025, 1),
						new Drop(1400, 0.02, 1),
						new Drop(1520, 0.01, 1)
					};
				// Nine entries mix the old ids 100 to 105 with 119, 120 and 121. Id 119 gets the
				// lowest fraction and pair, 0.05 with 1 and 2.
				equipDrops.drops = new List<Drop> {
						new Drop(119, 0.05, 1, 2),
						new Drop(120, 0.1, 5, 10), new Drop(121, 0.1, 5, 10), new Drop(100, 0.15, 6, 14), new Drop(101, 0.15, 6, 14), new Drop(102, 0.15, 6, 14),
						new Drop(103, 0.15, 6, 14), new Drop(104, 0.15, 6, 14), new Drop(105, 0.15, 6, 14)
					};
				// Opens with an unlockEquipment at threshold 1, the lowest threshold any branch
				// gives an equipment unlock.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(1f, ExploreMilestoneType.unlockEquipment, 2, 0.02f, 4, 10),
						new MapExploreMilestone(3f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(12f, ExploreMilestoneType.dropChanceMat, 1.5f),
						new MapExploreMilestone(15f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Enemies are 1 plus 200, 201, 202, 204, 206 and 208, a six-id subset of the
				// overworld's 200 block. The dungeonColor is green, the same as the level 2
				// dungeon's.
				mapName = "Slimy Side Shaft"; 
				mapDesc = "Another sizeable cavern just off the main tunnel shaft.  LOL, shaft.  This one seems to have been infested with slimes and living farts."; 
				terrainType = MapTerrainType.cave;
				dungeonColor = Color.green;
				max_x = 9; 
				max_y = 8;
				floors = 1;
				killsRequired = 80; explorePrecentRequired = 0.91f;
				
				baseDamage = 14f;
				baseBlock = 2.5f;
				baseEnemyStats = 35f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2f;
				minionMultFactor = 1.35;
				
				enemiesEncountered = new List<int>{ 1, 200, 201, 202, 204, 206, 208 };
				miniBossesEncountered = new List<int>{ 280, 281, 282 };
				boss = new List<int>{ 295 };
				
				// Ten more than level 1's tunnel; from here tunnels add 5 to 25 per level up to
				// 140 at level 10.
				spaceAwarded = 60;
				// Named tunnels at levels 2 to 10 all use divine. Level 1's tunnel uses common and
				// level 11's sets none.
				highestDefaultAvailableDrop = Rarity.divine;
				dropStartID = 10200;
				baseMatDrop = 0.04;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.005, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1001, 0.01, 1),
						new Drop(1011, 0.01, 1),
						new Drop(1031, 0.01, 1),
						new Drop(1091, 0.01, 1),
						new Drop(1110, 0.01, 1)
					};
				// Twelve entries: 120 and 121 at 0.15, ids 110 to 118 at 0.05, and 119 at half
				// that, 0.025.
				equipDrops.drops = new List<Drop> {
						new Drop(120, 0.15, 7, 14), new Drop(121, 0.15, 7, 14),
						new Drop(110, 0.05, 3, 6), new Drop(111, 0.05, 3, 6), new Drop(112, 0.05, 3, 6),
						new Drop(113, 0.05, 3, 6),  new Drop(114, 0.05, 3, 6), new Drop(115, 0.05, 3, 6),
						new Drop(116, 0.05, 3, 6), new Drop(117, 0.05, 3, 6), new Drop(118, 0.05, 3, 6), new Drop(119, 0.025, 2, 4)
					};
				break;
				
			// Reuses the level 6 overworld's enemies and minibosses and the level 6 dungeon's boss
			// 695. It sets rareEnemies but no usableDrops or equipDrops.
			case MapType.infinity:
				mapName = "Ice Age Apocalypse"; 
				mapDesc = "A land of infinite snow and ice.  Oh, and snowy monsters wanting to eat you and turn you into a turdcicle.";
				terrainType = MapTerrainType.snow;
				baseWaveEffort = 12f;
				baseDamage = 15f;
				baseBlock = 2.5f;
				baseEnemyStats = 30;
				minibossMultFactor = 1.6;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.33;

				enemiesEncountered = new List<int>{ 206, 600, 601, 602, 603, 604, 605, 606, 607, 608, 609, 610 };
				miniBossesEncountered = new List<int>{ 680, 681, 682, 683 };
				boss = new List<int>{ 695 };
				// Six thresholds ending at 75, the first portal with six entries.
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 75 } ;
				thresholdDescription = new List<string> { "1.2x Resource Cap", "1.05x All Wood Production", "+10 Max Workers", 
						"+25 Talent Points for All Heroes", "+50 Building Space", "+5 Fortress Upg Points" };
				perNewBattleBonus = new Resource(ResourceType.mullets5, 6);
				perRepeatBattleBonus = new Resource(ResourceType.wood4, 1);
				powerIncreasePerBattle = 1.06;
				highestDefaultAvailableDrop = Rarity.crappy;
				dropStartID = 10200;
				baseMatDrop = 0.06;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.0075, 1)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(100f, ExploreMilestoneType.fasterCooldown, 1.1f),
						new MapExploreMilestone(250f, ExploreMilestoneType.perWaveRewards, 1.25f),
						new MapExploreMilestone(500f, ExploreMilestoneType.slowEnemyGrowth, 1.05f),
					};
				break;
				
			}
			break;
			//MAP LEVEL 3
			case 3:
			// Level 3 lists all five non-trial types.
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// The first overworld whose equipDrops skip ids 100 to 105. It offers 114 to 118
				// plus 120 and 121, and its milestones unlock 110 to 113 and 119.
				mapName = "The Five Lands"; 
				mapDesc = "The sequel to The Four Lands, itself a sequel to The Three Lands.  A generic fantasy landscape filled with common fantasy enemy tropes."; 
				terrainType = MapTerrainType.grass;
				
				waves = 3; 
				baseWaveEffort = 400;
				baseDamage = 11f;
				baseBlock = 1.25f;
				baseEnemyStats = 24f;
				minibossMultFactor = 1.62;
		
				enemiesEncountered = new List<int>{ 300, 301, 302, 303, 304, 305, 306, 307, 308, 309, 310 };
				miniBossesEncountered = new List<int>{ 380, 381, 382 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 10300;
				baseMatDrop = 0.02;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.005, 1)
					};
				// Eight entries: a leading 0.02, then 0.011 down to 0.005 one thousandth apart.
				usableDrops.drops = new List<Drop> {
						new Drop(1091, 0.02, 1),
						new Drop(1030, 0.011, 1),
						new Drop(1110, 0.01, 1),
						new Drop(1071, 0.009, 1),
						new Drop(1000, 0.008, 1),
						new Drop(1010, 0.007, 1),
						new Drop(1050, 0.006, 1),
						new Drop(1400, 0.005, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(114, 0.075, 1, 3), new Drop(115, 0.075, 1, 3), new Drop(116, 0.075, 1, 3),
						new Drop(117, 0.075, 1, 3), new Drop(118, 0.075, 1, 3), new Drop(120, 0.075, 5, 10), new Drop(121, 0.075, 5, 10)};
				// Milestones at 17, 19, 21 and 23 each unlock one of ids 110 to 113 at 0.075f with
				// pair 1 and 3. These match the fraction and pair of this branch's equipDrops
				// entries for 114 to 118.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(12f, ExploreMilestoneType.unlockEquipment, 119, 0.05f, 1, 3),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(17f, ExploreMilestoneType.unlockEquipment, 110, 0.075f, 1, 3),
						new MapExploreMilestone(19f, ExploreMilestoneType.unlockEquipment, 111, 0.075f, 1, 3),
						new MapExploreMilestone(21f, ExploreMilestoneType.unlockEquipment, 112, 0.075f, 1, 3),
						new MapExploreMilestone(23f, ExploreMilestoneType.unlockEquipment, 113, 0.075f, 1, 3),
						new MapExploreMilestone(25f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(35f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(42f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(60f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(69f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(200f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(400f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(800f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets,500f), 
					new Resource(ResourceType.wood,100f), new Resource(ResourceType.wood2,5f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// Building terrain and boss 390; level 14's dungeon lists 390 again among its
				// seven bosses.
				mapName = "Paranoidor"; 
				mapDesc = "A castle occupied by a single dirty hermit who may or may not be going crazy as the last of his kind... and monsters who want to eat your face."; 
				terrainType = MapTerrainType.building;
				max_x = 8; 
				max_y = 9;
				floors = 2;
				baseDamage = 13f;
				baseBlock = 2f;
				baseEnemyStats = 32f;
				minibossMultFactor = 1.6;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;
		
				enemiesEncountered = new List<int>{ 1, 300, 301, 302, 303, 304, 305, 306, 307, 308, 309, 310 };
				miniBossesEncountered = new List<int>{ 380, 381, 382 };
				boss = new List<int>{ 390 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.mullets,4000f), 
					new Resource(ResourceType.wood,400f),
					new Resource(ResourceType.wood2,10f),
				};
				
				baseDiveTime = CustomFunx.TimeInSeconds(0, 6, 0, 0f);
				pointsPerCompletion = 3;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving3, 40),
					new Resource(ResourceType.diving4, 10)
				};
				highestDefaultAvailableDrop = Rarity.epic;
				dropStartID = 10300;
				baseMatDrop = 0.025;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.006, 1)
					};
				// Nine entries, the most of any dungeon up to this level, and the first use of
				// 1600 in file order.
				usableDrops.drops = new List<Drop> {
						new Drop(1091, 0.03, 1),
						new Drop(1110, 0.02, 1),
						new Drop(1071, 0.019, 1),
						new Drop(1000, 0.018, 1),
						new Drop(1010, 0.017, 1),
						new Drop(1030, 0.016, 1),
						new Drop(1050, 0.01, 1),
						new Drop(1400, 0.009, 1),
						new Drop(1600, 0.008, 1)
					};
				// Eleven entries: ids 110 to 118 at 0.18 with pair 2 and 5, and 120 and 121 at
				// 0.16 with 6 and 12.
				equipDrops.drops = new List<Drop> {
						new Drop(110, 0.18, 2, 5), new Drop(111, 0.18, 2, 5), new Drop(112, 0.18, 2, 5),
						new Drop(113, 0.18, 2, 5), new Drop(114, 0.18, 2, 5), new Drop(115, 0.18, 2, 5),
						new Drop(116, 0.18, 2, 5), new Drop(117, 0.18, 2, 5), new Drop(118, 0.18, 2, 5),
						new Drop(120, 0.16, 6, 12), new Drop(121, 0.16, 6, 12)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(3f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.unlockEquipment, 119, 0.15f, 2, 5),
						new MapExploreMilestone(10f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(12f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(13f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(20f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// Pairs strongerEnemies at 0.25 with fewerRoamers at 0.5. No other branch uses
				// fewerRoamers.
				mapName = "Skull Mountain"; 
				mapDesc = "The rundown former base of some baddy called the Larlock Word"; 
				terrainType = MapTerrainType.mountains;
				
				waves = 3;
				baseWaveEffort = 1600f;
				baseDamage = 15f;
				baseBlock = 3f;
				baseEnemyStats = 40f;
				minibossMultFactor = 1.88;
				bossMultFactor = 2.05;
				minionMultFactor = 1.35;
		
				enemiesEncountered = new List<int>{ 1, 300, 301, 302, 303, 304, 305, 306, 307, 308, 309, 310 };
				miniBossesEncountered = new List<int>{ 380, 381, 382 };
				boss = new List<int>{ 390 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.wood,1000f), 
					new Resource(ResourceType.wood2,100f),
					new Resource(ResourceType.wood3,1f),
				};
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.fewerRoamers
				};
				modifierValue = new List<double> { 0.25, 0.5 };
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 10300;
				baseMatDrop = 0.03;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.007, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1001, 0.013, 1),
						new Drop(1111, 0.012, 1),
						new Drop(1031, 0.011, 1),
						new Drop(1050, 0.01, 1),
						new Drop(1420, 0.009, 1),
						new Drop(1520, 0.008, 1),
						new Drop(1600, 0.007, 1)
					};
				// Twelve entries: 110 to 118 at 0.125f, 119 at 0.1, and 120 and 121 at 0.2, the
				// largest fraction any branch gives 120 or 121.
				equipDrops.drops = new List<Drop> {
						new Drop(110, 0.125f, 3, 7), new Drop(111, 0.125f, 3, 7), new Drop(112, 0.125f, 3, 7),
						new Drop(113, 0.125f, 3, 7), new Drop(114, 0.125f, 3, 7), new Drop(115, 0.125f, 3, 7),
						new Drop(116, 0.125f, 3, 7), new Drop(117, 0.125f, 3, 7), new Drop(118, 0.125f, 3, 7),
						new Drop(119, 0.1, 3, 6), new Drop(120, 0.2, 7, 14), new Drop(121, 0.2, 7, 14)
					};
				// Six entries, the shortest secret list. It has no unlockEquipment entry, unlike
				// every other secret.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(12f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.dropChanceEquip, 1.25f),
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Mixes ids from the 300 and 400 blocks. Boss 495 and minibosses 480 to 482 come
				// from level 4's areas, and 380 stays from its own level.
				mapName = "Deep Shaft"; 
				mapDesc = "A shaft that goes deep into the mountain... real deep.  But somehow a bunch of nature critters has made this their home and they won't let you coexist, so it is time to clear them out."; 
				terrainType = MapTerrainType.cave;
				max_x = 10; max_y = 9;
				floors = 1;
				killsRequired = 90; explorePrecentRequired = 0.92f;
				
				baseDamage = 22f;
				baseBlock = 4.5f;
				baseEnemyStats = 67f;
				minibossMultFactor = 1.69;
				bossMultFactor = 1.98;
				minionMultFactor = 1.34;
				
				enemiesEncountered = new List<int>{ 1, 302, 306, 307, 308, 309, 400, 401, 402, 403, 404, 405, 406, 407, 408, 409, 410};
				miniBossesEncountered = new List<int>{ 380, 480, 481, 482 };
				boss = new List<int>{ 495 };
				spaceAwarded = 70;
				highestDefaultAvailableDrop = Rarity.divine;
				// 10400 rather than 10300; level 4's overworld, dungeon and secret use the same
				// value.
				dropStartID = 10400;
				baseMatDrop = 0.035;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.005, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1002, 0.01, 1),
						new Drop(1012, 0.01, 1),
						new Drop(1031, 0.01, 1),
						new Drop(1050, 0.01, 1),
						new Drop(1071, 0.01, 1),
						new Drop(1092, 0.01, 1),
						new Drop(1111, 0.01, 1)
					};
				// Brings ids 130 to 140 into equipment tables: nine at 0.075 and 139 and 140 at
				// 0.125f.
				equipDrops.drops = new List<Drop> {
						new Drop(130, 0.075, 3, 7), new Drop(131, 0.075, 3, 7), new Drop(132, 0.075, 3, 7),
						new Drop(133, 0.075, 3, 7), new Drop(134, 0.075, 3, 7), new Drop(135, 0.075, 3, 7),
						new Drop(136, 0.075, 3, 7), new Drop(137, 0.075, 3, 7), new Drop(138, 0.075, 3, 7),
						new Drop(139, 0.125f, 2, 5), new Drop(140, 0.125f, 2, 5)
					};
				break;
				
			// Enemies come from the 300, 400, 500 and 800 blocks, with minibosses from levels 3 to
			// 5 and boss 895.
			case MapType.infinity:
				mapName = "Sorry to Bug You"; 
				mapDesc = "Is there anything worse than an infinite amount of bugs?  The answer is most definitely no.";
				terrainType = MapTerrainType.swamp;
				// 8, below level 2's 12. From here each portal's baseWaveEffort is lower than the
				// one before, down to 4.5 at level 7.
				baseWaveEffort = 8f;
				baseDamage = 18f;
				baseBlock = 3f;
				baseEnemyStats = 25;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;

				enemiesEncountered = new List<int>{ 308, 405, 407, 408, 504, 505, 506, 507, 510, 808 };
				miniBossesEncountered = new List<int>{ 380, 482, 580, 583 };
				boss = new List<int>{ 895 };
				// Six thresholds, 10 to 60 in steps of 10.
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 60 } ;
				thresholdDescription = new List<string> { "Unlock Alchemy Vat", "1.05x All Ore Production", "Unlock Distiller", 
						"Unlock Brewer", "1.25x Extra Crest Chance", "+1 Offered Monthly Quest" };
				perNewBattleBonus = new Resource(ResourceType.mullets5, 8);
				perRepeatBattleBonus = new Resource(ResourceType.mullets3, 5);
				powerIncreasePerBattle = 1.065;
				highestDefaultAvailableDrop = Rarity.crappy;
				dropStartID = 10200;
				baseMatDrop = 0.06;
				
				// Id 5003 appears in no other branch.
				rareEnemies.drops = new List<Drop> {
						new Drop(5003, 0.0075, 1)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(150f, ExploreMilestoneType.fasterCooldown, 1.1f),
						new MapExploreMilestone(300f, ExploreMilestoneType.perWaveRewards, 1.25f),
						new MapExploreMilestone(600f, ExploreMilestoneType.slowEnemyGrowth, 1.05f),
					};
				break;
				
			}
			break;
			//MAP LEVEL 4
			case 4:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// The first overworld with 4 waves; its baseWaveEffort is 700.
				mapName = "The Doongocks"; 
				mapDesc = "A forested area near the coast where a seemingly abandoned town is being reclaimed by foliage - seems like a great place for an adventure."; 
				terrainType = MapTerrainType.forest;
				
				waves = 4; 
				baseWaveEffort = 700;
				baseDamage = 18f;
				baseBlock = 3.5f;
				baseEnemyStats = 42f;
				minibossMultFactor = 1.75f;
		
				enemiesEncountered = new List<int>{ 400, 401, 402, 403, 404, 405, 406, 407, 408, 409, 410 };
				miniBossesEncountered = new List<int>{ 480, 481, 482 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 10400;
				baseMatDrop = 0.015;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.005, 1)
					};
				// Ten entries: a leading 0.015, then 0.012 down to 0.004 one thousandth apart.
				usableDrops.drops = new List<Drop> {
						new Drop(1091, 0.015, 1),
						new Drop(1071, 0.012, 1),
						new Drop(1110, 0.011, 1),
						new Drop(1001, 0.01, 1),
						new Drop(1011, 0.009, 1),
						new Drop(1031, 0.008, 1),
						new Drop(1400, 0.007, 1),
						new Drop(1420, 0.006, 1),
						new Drop(1500, 0.005, 1),
						new Drop(1600, 0.004, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(110, 0.1, 5, 12), new Drop(111, 0.1, 5, 12), new Drop(112, 0.1, 5, 12),
						new Drop(113, 0.1, 5, 12), new Drop(114, 0.1, 5, 12), new Drop(115, 0.1, 5, 12),
						new Drop(116, 0.1, 5, 12), new Drop(117, 0.1, 5, 12), new Drop(118, 0.1, 5, 12) };
				// Twenty entries. unlockDropMythic and dropChanceEquip share threshold 75, and the
				// equipment unlock for id 4 sits at 13.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(4f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.unlockEquipment, 4, 0.05f, 1, 5),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockEquipment, 119, 0.1f, 4, 10),
						new MapExploreMilestone(35f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(45f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(55f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(60f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(65f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(75f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(80f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets,1500f), 
					new Resource(ResourceType.wood,250f), new Resource(ResourceType.ore,100f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// minionMultFactor 1.35 with bossMultFactor 2.0, the pair every dungeon from level
				// 3 to level 8 uses.
				mapName = "Under the Wishing Well"; 
				mapDesc = "A system of boobytrapped tunnels under the Doongocks that has become infested with 12-year-olds looking for treasure"; 
				terrainType = MapTerrainType.cave;
				max_x = 9; 
				max_y = 10;
				floors = 2;
				baseDamage = 21f;
				baseBlock = 4f;
				baseEnemyStats = 52f;
				minibossMultFactor = 1.75f;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;
		
				enemiesEncountered = new List<int>{ 1, 400, 401, 402, 403, 404, 405, 406, 407, 408, 409, 410 };
				miniBossesEncountered = new List<int>{ 480, 481, 482, 483 };
				boss = new List<int>{ 495 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.mullets,10000f), 
					new Resource(ResourceType.wood,1000f),
					new Resource(ResourceType.ore,500f),
				};
				
				baseDiveTime = CustomFunx.TimeInSeconds(0, 7, 30, 0f);
				pointsPerCompletion = 4;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving4, 35),
					new Resource(ResourceType.diving5, 10)
				};
				highestDefaultAvailableDrop = Rarity.epic;
				dropStartID = 10400;
				baseMatDrop = 0.03;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.006, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1011, 0.015, 1),
						new Drop(1001, 0.014, 1),
						new Drop(1031, 0.013, 1),
						new Drop(1051, 0.012, 1),
						new Drop(1500, 0.011, 1),
						new Drop(1520, 0.01, 1),
						new Drop(1130, 0.006, 1),
						new Drop(1170, 0.005, 1)
					};
				// Eleven entries with wider pairs than earlier dungeons: 6 to 14 for ids 110 to
				// 118 and 8 to 15 for 120 and 121.
				equipDrops.drops = new List<Drop> {
						new Drop(110, 0.22, 6, 14), new Drop(111, 0.22, 6, 14), new Drop(112, 0.22, 6, 14),
						new Drop(113, 0.22, 6, 14), new Drop(114, 0.22, 6, 14), new Drop(115, 0.22, 6, 14),
						new Drop(116, 0.22, 6, 14), new Drop(117, 0.22, 6, 14), new Drop(118, 0.22, 6, 14),
						new Drop(120, 0.19, 8, 15), new Drop(121, 0.19, 8, 15)
					};
				// Two unlockEquipment entries for id 4, at 7 and 18 with fractions 0.05 and 0.025.
				// The three worldBoost steps are all 1.25 instead of 1.1, 1.15 and 1.2; level 14's
				// dungeon does the same.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(4f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.unlockEquipment, 4, 0.05f, 3, 7),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockEquipment, 139, 0.02f, 1, 3),
						new MapExploreMilestone(10f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(12f, ExploreMilestoneType.unlockEquipment, 140, 0.02f, 1, 3),
						new MapExploreMilestone(13f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(18f, ExploreMilestoneType.unlockEquipment, 4, 0.025f, 3, 7),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(25f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.25f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.25f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.25f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// Two modifiers at equal values: strongerEnemies and slowerSkillCooldown, both
				// 0.25.
				mapName = "Three-Eyed Willy's Lair"; 
				mapDesc = "A secluded and sealed off grotto that probably used to house a pirate ship or something.";
				terrainType = MapTerrainType.lakes;
				
				waves = 4;
				baseWaveEffort = 2450f;
				baseDamage = 23f;
				baseBlock = 4.5f;
				baseEnemyStats = 64f;
				minibossMultFactor = 1.75f;
				bossMultFactor = 2.05;
				minionMultFactor = 1.35;
		
				enemiesEncountered = new List<int>{ 1, 400, 401, 402, 403, 404, 405, 406, 407, 408, 409, 410 };
				miniBossesEncountered = new List<int>{ 480, 481, 482, 483 };
				boss = new List<int>{ 495 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.mullets,20000f), 
					new Resource(ResourceType.wood,2000f),
					new Resource(ResourceType.ore,1000f),
				};
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.slowerSkillCooldown
				};
				modifierValue = new List<double> { 0.25, 0.25 };
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 10400;
				baseMatDrop = 0.033;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.007, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1500, 0.015, 1),
						new Drop(1092, 0.014, 1),
						new Drop(1111, 0.013, 1),
						new Drop(1401, 0.012, 1),
						new Drop(1421, 0.011, 1),
						new Drop(1601, 0.005, 1)
					};
				// Nine ids, 130 to 138, at 0.05 with pair 1 and 5. Ids 139 and 140 come only
				// through the milestones at 4 and 6.
				equipDrops.drops = new List<Drop> {
						new Drop(130, 0.05, 1, 5), new Drop(131, 0.05, 1, 5), new Drop(132, 0.05, 1, 5),
						new Drop(133, 0.05, 1, 5), new Drop(134, 0.05, 1, 5), new Drop(135, 0.05, 1, 5),
						new Drop(136, 0.05, 1, 5), new Drop(137, 0.05, 1, 5), new Drop(138, 0.05, 1, 5) };
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 4, 0.1f, 4, 10),
						new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 139, 0.05f, 1, 5),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(6f, ExploreMilestoneType.unlockEquipment, 140, 0.05f, 1, 5),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.2f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Takes the 600 block also used by level 6's areas and level 2's portal, with boss
				// 695 and a cyan dungeonColor.
				mapName = "Frosty Cavern"; 
				// Joining two string literals with + is a constant expression, so the compiler
				// produces one string and nothing is concatenated at run time.
				mapDesc = "Someone left the AC on in here far too long and the entrace to this cavern frosted over, hiding it.  "
					+ "Now that you've found it, time to clear out the enemies, knock down the icicles, and get building."; 
				terrainType = MapTerrainType.cave;
				dungeonColor = Color.cyan;
				max_x = 10; 
				max_y = 11;
				floors = 1;
				// 100 kills at 0.93, continuing the tunnel rise from 90 and 0.92 at level 3.
				killsRequired = 100; explorePrecentRequired = 0.93f;
				
				baseDamage = 50f;
				baseBlock = 10f;
				baseEnemyStats = 100f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2f;
				minionMultFactor = 1.35;
				
				enemiesEncountered = new List<int>{ 1, 600, 601, 602, 603, 604, 605, 606, 607, 608, 609, 610};
				miniBossesEncountered = new List<int>{ 680, 681, 682, 683 };
				boss = new List<int>{ 695 };
				spaceAwarded = 75;
				highestDefaultAvailableDrop = Rarity.divine;
				dropStartID = 10400;
				baseMatDrop = 0.028;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.005, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1003, 0.01, 1),
						new Drop(1050, 0.01, 1),
						new Drop(1071, 0.01, 1),
						new Drop(1093, 0.01, 1),
						new Drop(1112, 0.01, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(130, 0.18, 7, 14), new Drop(131, 0.18, 7, 14), new Drop(132, 0.18, 7, 14),
						new Drop(133, 0.18, 7, 14), new Drop(134, 0.18, 7, 14), new Drop(135, 0.18, 7, 14),
						new Drop(136, 0.18, 7, 14), new Drop(137, 0.18, 7, 14), new Drop(138, 0.18, 7, 14),
						new Drop(139, 0.15, 6, 10), new Drop(140, 0.15, 6, 10)
					};
				break;
				
			// Sets no drop field, so dropStartID stays 0, highestDefaultAvailableDrop keeps the
			// enum's zero value and every DropTable keeps its initial contents. Its enemies,
			// minibosses and bosses match the level 8 tunnel's.
			case MapType.infinity:
				mapName = "Checkmate"; 
				mapDesc = "Imagine playing chess, but the board is infinitely long and filled with an infinite number of opposing pieces.  "
					+ "That's what this is... with a little extra physical punishment.";
				terrainType = MapTerrainType.chess;
				baseWaveEffort = 7f;
				baseDamage = 24f;
				baseBlock = 6f;
				baseEnemyStats = 40;
				minibossMultFactor = 1.69;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.33;

				enemiesEncountered = new List<int>{ 6000, 6001, 6002, 6003, 6004, 6005, 6006, 6007 };
				miniBossesEncountered = new List<int>{ 6020, 6021 };
				boss = new List<int>{ 6030, 6031 };
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 60 } ;
				thresholdDescription = new List<string> { "+1 Blacksmith Queue", "1.05x All Gem Production", "1.1x Crafting/Fusion Speed", 
						"New Crafting Recipe", "+5 Blacksmith Upgrade Points", "New Blacksmith Forge" };
				// Both bonuses use mullets5, 10 for a new battle and 1 for a repeat.
				perNewBattleBonus = new Resource(ResourceType.mullets5, 10);
				perRepeatBattleBonus = new Resource(ResourceType.mullets5, 1);
				powerIncreasePerBattle = 1.07;
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(200f, ExploreMilestoneType.fasterCooldown, 1.1f),
						new MapExploreMilestone(400f, ExploreMilestoneType.perWaveRewards, 1.25f),
						new MapExploreMilestone(800f, ExploreMilestoneType.slowEnemyGrowth, 1.05f),
					};
				break;
			}
			break;
			//MAP LEVEL 5
			case 5:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// The first overworld with starting properties. Heroes get spawnPoison and
				// spawnBurn at 0.15, and enemies get resistPoison at 0.4.
				mapName = "The Flameswamp"; 
				mapDesc = "A dangerous swamp with flame squirts, thunder sand, and rodents (squirrels?) of fairly usual size.";
				terrainType = MapTerrainType.swamp;
				waves = 4;
				baseWaveEffort = 1000f;
				baseDamage = 28f;
				baseBlock = 5f;
				baseEnemyStats = 60f;
				minibossMultFactor = 1.75f;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnPoison,1,0.15f), 
						new SpecialProperty(GlobalModTypes.spawnBurn,1,0.15f)};
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistPoison,0.4,1)};
		
				enemiesEncountered = new List<int>{ 1, 500, 501, 502, 503, 504, 505, 506, 507, 508, 509, 510 };
				miniBossesEncountered = new List<int>{ 580, 581, 582, 583 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 10500;
				baseMatDrop = 0.0125;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.006, 1)
					};
				// Eight entries, the last followed by a comma before the closing brace, which C#
				// collection initializers accept.
				usableDrops.drops = new List<Drop> {
						new Drop(1051, 0.011, 1),
						new Drop(1092, 0.01, 1),
						new Drop(1200, 0.009, 1),
						new Drop(1111, 0.007, 1),
						new Drop(1170, 0.006, 1),
						new Drop(1130, 0.005, 1),
						new Drop(1201, 0.003, 1),
						new Drop(1202, 0.001, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(134, 0.055, 1, 3), new Drop(135, 0.055, 1, 3), new Drop(136, 0.055, 1, 3),
						new Drop(137, 0.055, 1, 3), new Drop(138, 0.055, 1, 3) };
				// Twenty-six entries, the longest list so far. decreaseAffliction makes its first
				// appearance at 12, and single-id unlocks for 130 to 133, 139 and 140 run from 28
				// to 45.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(12f, ExploreMilestoneType.decreaseAffliction, 1.2f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockEquipment, 5, 0.05f, 1, 5),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(22f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(28f, ExploreMilestoneType.unlockEquipment, 130, 0.055f, 1, 3),
						new MapExploreMilestone(30f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 131, 0.055f, 1, 3),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 132, 0.055f, 1, 3),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockEquipment, 133, 0.055f, 1, 3),
						new MapExploreMilestone(42f, ExploreMilestoneType.unlockEquipment, 139, 0.02f, 1, 2),
						new MapExploreMilestone(45f, ExploreMilestoneType.unlockEquipment, 140, 0.02f, 1, 2),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(55f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(60f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(65f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(69f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(80f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(90f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				// The first completionRewards to use mullets2, alongside ooze and ooze2.
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets2,250f), 
					new Resource(ResourceType.ooze,250f), new Resource(ResourceType.ooze2,25f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// The first three-floor dungeon. Heroes get spawnSlow at 0.2 and spawnDazed at
				// 0.1; enemies get resistPoison at 0.45.
				mapName = "The Gorge of Despair"; 
				mapDesc = "A very sad place that can just drain years of your life away, at least if you are strapped to that weird machine over there"; 
				terrainType = MapTerrainType.cave;
				// Alpha is 1 from the three-argument constructor. Level 12's dungeon repeats these
				// exact components.
				dungeonColor = new Color(0.07f, 0.33f, 0.07f);
				max_x = 8; max_y = 9;
				floors = 3;
				baseDamage = 34f;
				baseBlock = 6f;
				baseEnemyStats = 72f;
				minibossMultFactor = 1.75f;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnSlow,1,0.2f), 
						new SpecialProperty(GlobalModTypes.spawnDazed,1,0.1f)};
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistPoison,0.45,1)};
		
				enemiesEncountered = new List<int>{ 1, 500, 501, 502, 503, 504, 505, 506, 507, 508, 509, 510 };
				miniBossesEncountered = new List<int>{ 580, 581, 582, 583 };
				boss = new List<int>{ 595 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 9, 0, 0f);
				pointsPerCompletion = 5;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving5, 30),
					new Resource(ResourceType.diving6, 10)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 10500;
				baseMatDrop = 0.025;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5000, 0.005, 1)
					};
				// Ten entries, with a trailing comma after the last. Fractions fall by 0.001 down
				// to 0.011, then by 0.0005 down to 0.0085.
				usableDrops.drops = new List<Drop> {
						new Drop(1092, 0.015, 1),
						new Drop(1051, 0.014, 1),
						new Drop(1071, 0.013, 1),
						new Drop(1111, 0.012, 1),
						new Drop(1150, 0.011, 1),
						new Drop(1170, 0.0105, 1),
						new Drop(1200, 0.01, 1),
						new Drop(1201, 0.0095, 1),
						new Drop(1202, 0.009, 1),
						new Drop(1203, 0.0085, 1),
						
					};
				equipDrops.drops = new List<Drop> {
						new Drop(130, 0.16, 2, 5), new Drop(131, 0.16, 2, 5), new Drop(132, 0.16, 2, 5),
						new Drop(133, 0.16, 2, 5), new Drop(134, 0.16, 2, 5), new Drop(135, 0.16, 2, 5),
						new Drop(136, 0.16, 2, 5), new Drop(137, 0.16, 2, 5), new Drop(138, 0.16, 2, 5),
						new Drop(139, 0.14, 2, 4), new Drop(140, 0.14, 2, 4)
					};
				// Assigned before milestones here, unlike earlier dungeons. Field assignments in a
				// branch are independent, so the order has no effect.
				completionRewards = new List<Resource> {new Resource(ResourceType.ooze,1000f), 
					new Resource(ResourceType.gems,500f), new Resource(ResourceType.runestones,25f)};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 5, 0.15f, 3, 7),
						new MapExploreMilestone(6f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(10f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(17f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(22f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(40f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// Heroes get spawnFear at 0.15 and enemies get resistPoison at 0.5. The branch
				// carries three modifiers.
				mapName = "Cliffs of Craziness"; 
				mapDesc = "A rocky area with super tall and steep cliffs.  Climbing them would be inconceivable.  Don't look down, you might be afraid of heights.";
				terrainType = MapTerrainType.mountains;
				
				waves = 4;
				baseWaveEffort = 3200f;
				baseDamage = 39f;
				baseBlock = 7f;
				baseEnemyStats = 84f;
				minibossMultFactor = 1.75f;
				bossMultFactor = 2.05;
				minionMultFactor = 1.35;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnFear,1,0.15f) };
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistPoison,0.5,1)};
		
				enemiesEncountered = new List<int>{ 1, 500, 501, 502, 503, 504, 505, 506, 507, 508, 509, 510 };
				miniBossesEncountered = new List<int>{ 580, 581, 582, 583 };
				boss = new List<int>{ 595 };
				
				completionRewards = new List<Resource> {
					new Resource(ResourceType.ore,5000f), 
					new Resource(ResourceType.ore2,400f),
					new Resource(ResourceType.ore3,25f),
				};
				
				// lowerHpRegen at 0.6 falls between level 2's 0.7 and level 9's 0.5. noItems is
				// paired with 0.
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.lowerHpRegen,
					MapModifier.noItems
				};
				modifierValue = new List<double> { 0.25, 0.6, 0 };
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 10500;
				baseMatDrop = 0.03;
				
				// The only rareEnemies table with two entries.
				rareEnemies.drops = new List<Drop> {
						new Drop(304, 0.1, 1), 
						new Drop(5000, 0.0055, 1)
					};
				// Eleven entries with a trailing comma. The smallest fraction, 0.00075, is exactly
				// a twentieth of the largest, 0.015.
				usableDrops.drops = new List<Drop> {
						new Drop(1200, 0.015, 1),
						new Drop(1072, 0.01, 1),
						new Drop(1201, 0.0075, 1),
						new Drop(1002, 0.007, 1),
						new Drop(1012, 0.006, 1),
						new Drop(1032, 0.005, 1),
						new Drop(1052, 0.004, 1),
						new Drop(1131, 0.003, 1),
						new Drop(1150, 0.002, 1),
						new Drop(1202, 0.0015, 1),
						new Drop(1203, 0.00075, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(130, 0.175, 3, 7), new Drop(131, 0.175, 3, 7), new Drop(132, 0.175, 3, 7),
						new Drop(133, 0.175, 3, 7), new Drop(134, 0.175, 3, 7), new Drop(135, 0.175, 3, 7),
						new Drop(136, 0.175, 3, 7), new Drop(137, 0.175, 3, 7), new Drop(138, 0.175, 3, 7),
						new Drop(139, 0.15, 3, 5), new Drop(140, 0.15, 3, 5)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 5, 0.12f, 4, 10),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceMat, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Uses the 700 block that level 7's overworld, dungeon and secret share, with boss
				// 795, red dungeonColor and dropStartID 10700.
				mapName = "Farty Furnace"; 
				mapDesc = "These tunnels are not well ventilated - combine that with all the heat from these massive monster farts "
					+ "and you get this lava ridden stench disaster.  I'd hate to be the NPC that has a building here."; 
				terrainType = MapTerrainType.cave;
				dungeonColor = Color.red;
				max_x = 11; 
				max_y = 12;
				floors = 1;
				killsRequired = 125; explorePrecentRequired = 0.94f;
				
				baseDamage = 80f;
				baseBlock = 20f;
				baseEnemyStats = 140f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;
				
				enemiesEncountered = new List<int>{ 1, 700, 701, 702, 703, 704, 705, 706, 707, 708, 709, 710 };
				miniBossesEncountered = new List<int>{ 780, 781, 782, 783 };
				boss = new List<int>{ 795 };
				spaceAwarded = 80;
				highestDefaultAvailableDrop = Rarity.divine;
				dropStartID = 10700;
				baseMatDrop = 0.026;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.005, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1004, 0.01, 1),
						new Drop(1051, 0.01, 1),
						new Drop(1072, 0.01, 1),
						new Drop(1094, 0.01, 1),
						new Drop(1113, 0.01, 1)
					};
				// Brings 160 to 170 into tunnel equipment: nine at 0.14 with pair 2 and 7, and 169
				// and 170 at 0.12.
				equipDrops.drops = new List<Drop> {
						new Drop(160, 0.14, 2, 7), new Drop(161, 0.14, 2, 7), new Drop(162, 0.14, 2, 7),
						new Drop(163, 0.14, 2, 7), new Drop(164, 0.14, 2, 7), new Drop(165, 0.14, 2, 7),
						new Drop(166, 0.14, 2, 7), new Drop(167, 0.14, 2, 7), new Drop(168, 0.14, 2, 7),
						new Drop(169, 0.12, 2, 5), new Drop(170, 0.12, 2, 5)
					};
				break;
				
			// Thresholds 15, 30, 42, 60, 69 and 80 are unevenly spaced, with gaps of 15, 12, 18, 9
			// and 11.
			case MapType.infinity:
				mapName = "World War Stupid"; 
				mapDesc = "There was a war that lasted forever, and idiots developed and released biological weapons that turned everyone "
					+ "into zombies and such.  Now the world goes on forever, too.";
				terrainType = MapTerrainType.city;
				baseWaveEffort = 6f;
				baseDamage = 27.5f;
				baseBlock = 7.5f;
				baseEnemyStats = 60;
				minibossMultFactor = 1.68;
				bossMultFactor = 1.95;
				minionMultFactor = 1.32;
				
				// Fifteen ids from the 300, 600, 700 and 1200 blocks; 1220, 1221, 1230 and 1231
				// reappear in level 12's dungeon and secret.
				enemiesEncountered = new List<int>{ 301, 607, 702, 1200, 1202, 1203, 1204, 1205, 1207, 1208, 1209, 1220, 1221, 1230, 1231 };
				miniBossesEncountered = new List<int>{ 1280, 1281, 1283 };
				boss = new List<int>{ 1290 };
				waveThresholds = new List<int> { 15, 30, 42, 60, 69, 80 } ;
				thresholdDescription = new List<string> { "Discover New Artifact", "1.05x All Runestone Production", 
					"1.1x Charging Speed", "Discover New Artifact", "+3 Artifact Upg Points", "Artifact Charging Gem"};
				// mullets6 at 1 for a new battle against mullets4 at 10 for a repeat.
				perNewBattleBonus = new Resource(ResourceType.mullets6, 1);
				perRepeatBattleBonus = new Resource(ResourceType.mullets4, 10);
				powerIncreasePerBattle = 1.069;
				milestones = new List<MapExploreMilestone> {
					new MapExploreMilestone(250f, ExploreMilestoneType.fasterCooldown, 1.1f),
					new MapExploreMilestone(500f, ExploreMilestoneType.perWaveRewards, 1.25f),
					new MapExploreMilestone(1000f, ExploreMilestoneType.slowEnemyGrowth, 1.05f)
				};
				break;
				
			}
			break;
			//MAP LEVEL 6
			case 6:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// Assigns baseDamage and baseBlock before waves. None of these assignments reads
				// another field, so their order has no effect.
				mapName = "Alwayswinter Wood"; 
				mapDesc = "How does any of the foliage stay alive if it is always winter?  Seems implausible."; 
				terrainType = MapTerrainType.snow;
				
				baseDamage = 42f;
				baseBlock = 8f;
				waves = 4;
				baseWaveEffort = 1300f;
				baseEnemyStats = 90f;
				minibossMultFactor = 1.7;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnFrozen,1,0.18f) };
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistFrozen,0.5,1)};
		
				enemiesEncountered = new List<int>{ 206, 600, 601, 602, 603, 604, 605, 606, 607, 608, 609, 610 };
				miniBossesEncountered = new List<int>{ 680, 681, 682, 683 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 10600;
				baseMatDrop = 0.011;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.004, 1)
					};
				// Twelve entries with a trailing comma, fractions running from 0.008 down to
				// 0.001.
				usableDrops.drops = new List<Drop> {
						new Drop(1002, 0.008, 1),
						new Drop(1012, 0.0075, 1),
						new Drop(1032, 0.007, 1),
						new Drop(1052, 0.0065, 1),
						new Drop(1190, 0.006, 1),
						new Drop(1131, 0.004, 1),
						new Drop(1150, 0.0035, 1),
						new Drop(1191, 0.003, 1),
						new Drop(1401, 0.0025, 1),
						new Drop(1421, 0.002, 1),
						new Drop(1521, 0.0015, 1),
						new Drop(1192, 0.001, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(130, 0.075, 5, 12), new Drop(131, 0.075, 5, 12), new Drop(132, 0.075, 5, 12),
						new Drop(133, 0.075, 5, 12), new Drop(134, 0.075, 5, 12), new Drop(135, 0.075, 5, 12),
						new Drop(136, 0.075, 5, 12), new Drop(137, 0.075, 5, 12), new Drop(138, 0.075, 5, 12) };
				// Twenty-one entries. unlockDropEpic and unlockSecret share threshold 25, and
				// decreaseAffliction appears three times, at 17, 30 and 90.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.unlockEquipment, 5, 0.05f, 1, 5),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(17f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 139, 0.05f, 3, 6),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(30f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 140, 0.05f, 3, 6),
						new MapExploreMilestone(42f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(60f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(69f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(90f, ExploreMilestoneType.decreaseAffliction, 1.2f),
						new MapExploreMilestone(110f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(130f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				// mullets2 at 400 with wood4 and turds4, each of the last two in single digits.
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets2,400f), 
					new Resource(ResourceType.wood4,3f), new Resource(ResourceType.turds4,1f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// Its dungeonColor is light blue. Heroes get spawnFrozen at 0.2 and enemies
				// resistFrozen at 0.5, the same enemy value as the level 6 overworld.
				mapName = "Gauntletgrim"; 
				mapDesc = "This place has really short ceilings, like it was made for kids or, uh, Dwarves.  Can I say Dwarves?  Elf needs food, badly!"; 
				terrainType = MapTerrainType.cave;
				dungeonColor = new Color(0.35f, 0.84f, 0.95f);
				max_x = 9; 
				max_y = 9;
				floors = 3;
				baseDamage = 50f;
				baseBlock = 10f;
				baseEnemyStats = 105f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnFrozen,1,0.2f)};
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistFrozen,0.5,1)};
		
				enemiesEncountered = new List<int>{ 1, 600, 601, 602, 603, 604, 605, 606, 607, 608, 609, 610 };
				miniBossesEncountered = new List<int>{ 680, 681, 682, 683 };
				boss = new List<int>{ 695 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 10, 30, 0f);
				pointsPerCompletion = 6;
				// The first dive list with three entries, and it goes back to diving1 at 50
				// alongside diving6 and diving7.
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving1, 50),
					new Resource(ResourceType.diving6, 25),
					new Resource(ResourceType.diving7, 10)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 10600;
				baseMatDrop = 0.0225;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.0045, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1190, 0.012, 1),
						new Drop(1052, 0.011, 1),
						new Drop(1072, 0.01, 1),
						new Drop(1601, 0.009, 1),
						new Drop(1401, 0.007, 1),
						new Drop(1191, 0.006, 1),
						new Drop(1192, 0.0025, 1),
						new Drop(1610, 0.002, 1),
						new Drop(1193, 0.001, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(130, 0.18, 6, 14), new Drop(131, 0.18, 6, 14), new Drop(132, 0.18, 6, 14),
						new Drop(133, 0.18, 6, 14), new Drop(134, 0.18, 6, 14), new Drop(135, 0.18, 6, 14),
						new Drop(136, 0.18, 6, 14), new Drop(137, 0.18, 6, 14), new Drop(138, 0.18, 6, 14),
						new Drop(139, 0.15, 5, 10), new Drop(140, 0.15, 5, 10)
					};
				// unlockEquipment for id 6 at 4, then for 169 at 20 and 170 at 30, ids that this
				// dungeon's own equipDrops does not list.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 6, 0.13f, 3, 7),
						new MapExploreMilestone(7f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(10f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(12f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 169, 0.02f, 1, 3),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockEquipment, 170, 0.02f, 1, 3),
						new MapExploreMilestone(35f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				// Two rewards, runestones and prints.
				completionRewards = new List<Resource> {
					new Resource(ResourceType.runestones,500f), 
					new Resource(ResourceType.prints,25f)
				};
				break;
				
			//SECRET
			case MapType.secret:
				// Three modifiers; moreBosses at 1 appears here for the first time. Heroes get
				// spawnFrozen at 0.25.
				mapName = "Icegustbreeze Dale"; 
				mapDesc = "As one would expect from the name, this place is pretty chilly.  Better bundle up!";
				terrainType = MapTerrainType.snow;
				
				waves = 4;
				baseWaveEffort = 3900;
				baseDamage = 60f;
				baseBlock = 11f;
				baseEnemyStats = 120f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.05;
				minionMultFactor = 1.35;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnFrozen,1,0.25f)};
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistFrozen,0.5,1)};
		
				enemiesEncountered = new List<int>{ 600, 601, 602, 603, 604, 605, 606, 607, 608, 609, 610 };
				miniBossesEncountered = new List<int>{ 680, 681, 682, 683 };
				boss = new List<int>{ 695 };
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.moreBosses,
					MapModifier.slowerSkillCooldown
				};
				// Index by index: strongerEnemies 0.3, moreBosses 1, slowerSkillCooldown 0.33.
				modifierValue = new List<double> { 0.3, 1, 0.33 };
				
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 10600;
				baseMatDrop = 0.024;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.005, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1093, 0.014, 1),
						new Drop(1112, 0.013, 1),
						new Drop(1170, 0.012, 1),
						new Drop(1501, 0.011, 1),
						new Drop(1610, 0.01, 1)
					};
				// Nine ids, 160 to 168, at 0.045 with pair 1 and 5.
				equipDrops.drops = new List<Drop> {
						new Drop(160, 0.045, 1, 5), new Drop(161, 0.045, 1, 5), new Drop(162, 0.045, 1, 5),
						new Drop(163, 0.045, 1, 5), new Drop(164, 0.045, 1, 5), new Drop(165, 0.045, 1, 5),
						new Drop(166, 0.045, 1, 5), new Drop(167, 0.045, 1, 5), new Drop(168, 0.045, 1, 5) };
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets2,1250f), 
					new Resource(ResourceType.wood4,10f), new Resource(ResourceType.turds4,2f)};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 6, 0.09f, 4, 10),
						new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 139, 0.035f, 1, 5),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(6f, ExploreMilestoneType.unlockEquipment, 140, 0.035f, 1, 5),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Takes the 500 block used by level 5's areas, with boss 595, green dungeonColor
				// and dropStartID 10800.
				mapName = "Moist Mine"; 
				mapDesc = "Imagine a swamp in a cave, except instead of water making it swampy it is urine - that is what this tunnel is like"; 
				terrainType = MapTerrainType.cave;
				dungeonColor = Color.green;
				max_x = 13; 
				max_y = 12;
				floors = 1;
				killsRequired = 150; explorePrecentRequired = 0.95f;
				
				baseDamage = 100f;
				baseBlock = 22.5f;
				baseEnemyStats = 175f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;
				
				enemiesEncountered = new List<int>{ 1, 500, 501, 502, 503, 504, 505, 506, 507, 508, 509, 510 };
				miniBossesEncountered = new List<int>{ 580, 581, 582, 583 };
				boss = new List<int>{ 595 };
				spaceAwarded = 85;
				highestDefaultAvailableDrop = Rarity.divine;
				dropStartID = 10800;
				baseMatDrop = 0.02;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.0055, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1004, 0.01, 1),
						new Drop(1013, 0.01, 1),
						new Drop(1032, 0.01, 1),
						new Drop(1051, 0.01, 1),
						new Drop(1073, 0.01, 1),
						new Drop(1094, 0.01, 1),
						new Drop(1113, 0.01, 1)
					};
				// Thirteen ids, 190 to 202, the first equipDrops table to list 199 to 202.
				equipDrops.drops = new List<Drop> {
						new Drop(190, 0.12, 1, 3), new Drop(191, 0.12, 1, 3), new Drop(192, 0.12, 1, 3),
						new Drop(193, 0.12, 1, 3), new Drop(194, 0.12, 1, 3), new Drop(195, 0.12, 1, 3),
						new Drop(196, 0.12, 1, 3), new Drop(197, 0.12, 1, 3), new Drop(198, 0.12, 1, 3),
						new Drop(199, 0.1, 1, 2), new Drop(200, 0.1, 1, 2), new Drop(201, 0.1, 1, 2),
						new Drop(202, 0.1, 1, 2)
					};
				break;
				
			// Reuses the level 7 overworld's enemies and minibosses and the level 7 dungeon's boss
			// 795. It is the first portal with defaultHeroProperties: spawnBurn at 0.33.
			case MapType.infinity:
				mapName = "The Burning Fires of Heck"; 
				mapDesc = "This seems to be the place where moderately bad people go when they die, thankfully, because H E double hockey sticks "
					+ "would be way worse than here";
				terrainType = MapTerrainType.lava;
				baseWaveEffort = 5f;
				baseDamage = 32f;
				baseBlock = 10f;
				baseEnemyStats = 69;
				minibossMultFactor = 1.69;
				bossMultFactor = 1.975;
				minionMultFactor = 1.325;

				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnBurn,1,0.33f) };
				enemiesEncountered = new List<int>{ 204, 700, 701, 702, 703, 704, 705, 706, 707, 708, 709, 710 };
				miniBossesEncountered = new List<int>{ 780, 781, 782, 783 };
				boss = new List<int>{ 795 };
				// Thresholds 10, 20, 30, 42, 50, 69, with the fourth and last off the steps of 10.
				waveThresholds = new List<int> { 10, 20, 30, 42, 50, 69 } ;
				thresholdDescription = new List<string> { "+1 Available Expedition", "1.05x All Blueprint Production", 
					"New Expedition Type", "-10% Expedition Prep Time", "Reduce Armaments Drawbacks", "+1 Expedition Team"};
				perNewBattleBonus = new Resource(ResourceType.turds5, 1);
				perRepeatBattleBonus = new Resource(ResourceType.ore5, 1);
				// 1.0725, between level 5's 1.069 and level 7's 1.075.
				powerIncreasePerBattle = 1.0725;
				milestones = new List<MapExploreMilestone> {
					new MapExploreMilestone(250f, ExploreMilestoneType.fasterCooldown, 1.1f),
					new MapExploreMilestone(500f, ExploreMilestoneType.perWaveRewards, 1.25f),
					new MapExploreMilestone(1000f, ExploreMilestoneType.slowEnemyGrowth, 1.05f)
				};
				break;
				
			}
			break;
			//MAP LEVEL 7
			case 7:
			// Level 7 lists the five non-trial types, and its portal is the first one marked
			// unavailable.
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// The first overworld with 5 waves. Heroes get spawnBurn at 0.16 and enemies
				// resistBurn at 0.5.
				mapName = "Mustardfar"; 
				mapDesc = "In a land far, far away, lava is everywhere, which is good for cooking hot dogs as long as "
					+ "you stay on the high ground, but you should try some one million sunblock to help keep from burning."; 
				terrainType = MapTerrainType.lava;
				
				waves = 5;
				baseWaveEffort = 1500;
				baseDamage = 64f;
				baseBlock = 12f;
				baseEnemyStats = 118f;
				minibossMultFactor = 1.7;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnBurn,1,0.16f) };
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistBurn,0.5,1)};
		
				enemiesEncountered = new List<int>{ 204, 700, 701, 702, 703, 704, 705, 706, 707, 708, 709, 710 };
				miniBossesEncountered = new List<int>{ 780, 781, 782, 783 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 10700;
				baseMatDrop = 0.01;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.005, 1)
					};
				// Ten entries with a trailing comma, from 0.01 down to 0.0015.
				usableDrops.drops = new List<Drop> {
						new Drop(1002, 0.01, 1),
						new Drop(1012, 0.0095, 1),
						new Drop(1032, 0.009, 1),
						new Drop(1052, 0.008, 1),
						new Drop(1093, 0.0075, 1),
						new Drop(1112, 0.007, 1),
						new Drop(1180, 0.0065, 1),
						new Drop(1003, 0.006, 1),
						new Drop(1181, 0.004, 1),
						new Drop(1182, 0.0015, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(164, 0.05, 1, 3), new Drop(165, 0.05, 1, 3), new Drop(166, 0.05, 1, 3),
						new Drop(167, 0.05, 1, 3), new Drop(168, 0.05, 1, 3) };
				// Twenty-four entries. The id 7 unlock sits at 20, single-id unlocks for 160 to
				// 163 run from 22 to 40, and 169 and 170 follow at 55 and 65.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 7, 0.04f, 1, 5),
						new MapExploreMilestone(22f, ExploreMilestoneType.unlockEquipment, 160, 0.05f, 1, 3),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 161, 0.05f, 1, 3),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 162, 0.05f, 1, 3),
						new MapExploreMilestone(35f, ExploreMilestoneType.decreaseAffliction, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockEquipment, 163, 0.05f, 1, 3),
						new MapExploreMilestone(42f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(55f, ExploreMilestoneType.unlockEquipment, 169, 0.0175f, 1, 2),
						new MapExploreMilestone(60f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(65f, ExploreMilestoneType.unlockEquipment, 170, 0.0175f, 1, 2),
						new MapExploreMilestone(69f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(80f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(90f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(120f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				// Rewards pair mullets2 at 700 with single units of ore6 and turds5.
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets2,700f), 
					new Resource(ResourceType.ore6,1f), new Resource(ResourceType.turds5,1f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// A 10 by 10 grid over 3 floors. Heroes get spawnBurn at 0.25 and enemies
				// resistBurn at 0.55.
				mapName = "The Low Ground"; 
				mapDesc = "Since the high ground is where you want to be, the low ground (underground in a lava area) is definitely where you DON'T want to be."; 
				terrainType = MapTerrainType.cave;
				dungeonColor = new Color(0.69f, 0.1f, 0.1f);
				max_x = 10; max_y = 10;
				floors = 3;
				baseDamage = 75f;
				baseBlock = 14f;
				baseEnemyStats = 132f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnBurn,1,0.25f) };
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistBurn,0.55,1)};
		
				enemiesEncountered = new List<int>{ 1, 700, 701, 702, 703, 704, 705, 706, 707, 708, 709, 710 };
				miniBossesEncountered = new List<int>{ 780, 781, 782, 783 };
				boss = new List<int>{ 795 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 13, 30, 0f);
				pointsPerCompletion = 8;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving2, 50), 
					new Resource(ResourceType.diving7, 20),
					new Resource(ResourceType.diving8, 10)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 10700;
				baseMatDrop = 0.022;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.0055, 1)
					};
				// Ten entries set off by blank lines into runs of three, three, two and two; the
				// blank lines have no effect on the list.
				usableDrops.drops = new List<Drop> {
						new Drop(1180, 0.015, 1),
						new Drop(1072, 0.012, 1),
						new Drop(1171, 0.011, 1),
						
						new Drop(1510, 0.01, 1),
						new Drop(1530, 0.009, 1),
						new Drop(1601, 0.0085, 1),
						
						new Drop(1181, 0.008, 1),
						new Drop(1182, 0.006, 1),
						
						new Drop(1610, 0.005, 1),
						new Drop(1183, 0.0025, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(160, 0.14, 2, 5), new Drop(161, 0.14, 2, 5), new Drop(162, 0.14, 2, 5),
						new Drop(163, 0.14, 2, 5), new Drop(164, 0.14, 2, 5), new Drop(165, 0.14, 2, 5),
						new Drop(166, 0.14, 2, 5), new Drop(167, 0.14, 2, 5), new Drop(168, 0.14, 2, 5),
						new Drop(169, 0.12, 2, 4), new Drop(170, 0.12, 2, 4)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 7, 0.11f, 3, 7),
						new MapExploreMilestone(7f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(12f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				completionRewards = new List<Resource> {
					new Resource(ResourceType.prints,500f), 
					new Resource(ResourceType.turds,25f)
				};
				break;
				
			//SECRET
			case MapType.secret:
				// Modifiers include only4heroes at 1 and fewerEvents at 0.5, and only4heroes
				// appears in no other branch.
				mapName = "Anakid Landjogger's Hideout"; 
				mapDesc = "A place where a whiney kid that hates sand went and built a base after being turned into an emo cyborg";
				terrainType = MapTerrainType.lava;
				
				waves = 5;
				baseWaveEffort = 4500;
				baseDamage = 84f;
				baseBlock = 16f;
				baseEnemyStats = 148f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.05;
				minionMultFactor = 1.35;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnBurn,1,0.3f) };
				defaultEnemyProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.resistBurn,0.6,1)};
		
				enemiesEncountered = new List<int>{ 700, 701, 702, 703, 704, 705, 706, 707, 708, 709, 710 };
				miniBossesEncountered = new List<int>{ 780, 781, 782, 783 };
				boss = new List<int>{ 795 };
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.only4heroes,
					MapModifier.fewerEvents
				};
				modifierValue = new List<double> { 0.3, 1, 0.5 };
				
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 10700;
				baseMatDrop = 0.024;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.006, 1)
					};
				// Seven entries whose fractions drop sharply after the second: 0.01 and 0.007,
				// then 0.0023 down to 0.001.
				usableDrops.drops = new List<Drop> {
						new Drop(1013, 0.01, 1),
						new Drop(1033, 0.007, 1),
						new Drop(1053, 0.0023, 1),
						new Drop(1073, 0.0018, 1),
						new Drop(1093, 0.0016, 1),
						new Drop(1112, 0.0014, 1),
						new Drop(1522, 0.001, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(160, 0.15, 3, 7), new Drop(161, 0.15, 3, 7), new Drop(162, 0.15, 3, 7),
						new Drop(163, 0.15, 3, 7), new Drop(164, 0.15, 3, 7), new Drop(165, 0.15, 3, 7),
						new Drop(166, 0.15, 3, 7), new Drop(167, 0.15, 3, 7), new Drop(168, 0.15, 3, 7),
						new Drop(169, 0.12, 3, 5), new Drop(170, 0.12, 3, 5)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets2,2500f), 
					new Resource(ResourceType.ore6,2f), new Resource(ResourceType.turds5,2f)};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 7, 0.08f, 4, 10),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Uses the 1000 block shared by level 10's overworld, dungeon and secret, with
				// boss 1095 and dropStartID 10900.
				mapName = "Soggy Shaft"; 
				mapDesc = "This tunnel has flooded and a bunch of sea critter have taken up residence.  Clear them out so "
					+ "you can drain this place and build stuff."; 
				terrainType = MapTerrainType.cave;
				dungeonColor = Color.blue;
				max_x = 13; max_y = 13;
				floors = 1;
				killsRequired = 195; explorePrecentRequired = 0.96f;
				
				baseDamage = 145f;
				baseBlock = 31f;
				baseEnemyStats = 240f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;
				
				enemiesEncountered = new List<int>{ 1, 1000, 1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010 };
				miniBossesEncountered = new List<int>{ 1080, 1081, 1082, 1083 };
				boss = new List<int>{ 1095 };
				spaceAwarded = 90;
				highestDefaultAvailableDrop = Rarity.divine;
				dropStartID = 10900;
				baseMatDrop = 0.024;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.006, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1005, 0.01, 1),
						new Drop(1013, 0.01, 1),
						new Drop(1032, 0.01, 1),
						new Drop(1052, 0.01, 1),
						new Drop(1073, 0.01, 1),
						new Drop(1095, 0.01, 1),
						new Drop(1114, 0.01, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(190, 0.14, 6, 15), new Drop(191, 0.14, 6, 15), new Drop(192, 0.14, 6, 15),
						new Drop(193, 0.14, 6, 15), new Drop(194, 0.14, 6, 15), new Drop(195, 0.14, 6, 15),
						new Drop(196, 0.14, 6, 15), new Drop(197, 0.14, 6, 15), new Drop(198, 0.14, 6, 15),
						new Drop(199, 0.1, 5, 11), new Drop(200, 0.1, 5, 11), new Drop(201, 0.1, 5, 11),
						new Drop(202, 0.1, 5, 11)
					};
				break;
			// The first portal marked unavailable. It still defines stats, enemies, thresholds and
			// bonuses but no milestones, so milestones keeps its initial list.
			case MapType.infinity:
				mapName = "Forest Moon of Endork"; 
				mapDesc = "Ah, a nice relaxing tranquil forest with no people or animals in sight.  Oh wait, it seems to be "
					+ "fulled with an infinite amount of plants that want to eat you in a bizarre twist.";
				terrainType = MapTerrainType.forest;
				baseWaveEffort = 4.5f;
				baseDamage = 35f;
				baseBlock = 12f;
				baseEnemyStats = 72;
				minibossMultFactor = 1.69;
				bossMultFactor = 1.97;
				minionMultFactor = 1.32;

				enemiesEncountered = new List<int>{ 307, 309, 400, 402, 403, 406, 410, 501, 502, 509, 903 };
				// Miniboss 7031 and boss 7030 appear in no other branch.
				miniBossesEncountered = new List<int>{ 481, 582, 7031 };
				boss = new List<int>{ 7030 };
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnSleep,1,0.25f) };
				// Thresholds 12, 24, 42, 50, 69, 80; the first two are multiples of 12 rather than
				// 10.
				waveThresholds = new List<int> { 12, 24, 42, 50, 69, 80 } ;
				thresholdDescription = new List<string> { "New Research Project", "1.05x All Turd Production", 
					"1.1x Research Speed", "1.1x Research Efficiency", "New Research Project", "Eliminate Slurry Eff Upg Drawback"};
				perNewBattleBonus = new Resource(ResourceType.wood6, 1);
				perRepeatBattleBonus = new Resource(ResourceType.wood5, 2);
				powerIncreasePerBattle = 1.075;
				currentlyAvailable = false;
				break;
			
			}
			break;
			//MAP LEVEL 8
			case 8:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// Heroes get spawnJinxed at 0.25. No defaultEnemyProperties entry is written here,
				// and the level 8 dungeon and secret write none either.
				mapName = "Middle Girth"; 
				mapDesc = "A place of overly described fatness and a short ugly bald stooge yapping about \"his Precious\""; 
				terrainType = MapTerrainType.mountains;
				
				waves = 5;
				baseWaveEffort = 1800;
				baseDamage = 85f;
				baseBlock = 18f;
				baseEnemyStats = 150f;
				minibossMultFactor = 1.7;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnJinxed,1,0.25f) };
		
				enemiesEncountered = new List<int>{ 800, 801, 802, 803, 804, 805,806, 807, 808, 809, 810 };
				miniBossesEncountered = new List<int>{ 880, 881, 882, 883 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 10800;
				baseMatDrop = 0.009;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.0055, 1)
					};
				// Nine entries with a trailing comma, from 0.007 down to 0.003.
				usableDrops.drops = new List<Drop> {
						new Drop(1004, 0.007, 1),
						new Drop(1073, 0.0065, 1),
						new Drop(1132, 0.006, 1),
						new Drop(1151, 0.0055, 1),
						new Drop(1171, 0.005, 1),
						new Drop(1602, 0.0045, 1),
						new Drop(1610, 0.004, 1),
						new Drop(1501, 0.0035, 1),
						new Drop(1611, 0.003, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(160, 0.06, 5, 12), new Drop(161, 0.06, 5, 12), new Drop(162, 0.06, 5, 12),
						new Drop(163, 0.06, 5, 12), new Drop(164, 0.06, 5, 12), new Drop(165, 0.06, 5, 12),
						new Drop(166, 0.06, 5, 12), new Drop(167, 0.06, 5, 12), new Drop(168, 0.06, 5, 12) };
				// Twenty-two entries, with decreaseAffliction at 15, 55 and 85 and unlocks for 169
				// and 170 at 27 and 32.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(12f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockEquipment, 8, 0.035f, 1, 5),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 169, 0.045f, 3, 6),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 170, 0.045f, 3, 6),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(42f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(55f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(80f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(85f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(90f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(110f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(120f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(130f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets3,200f), 
					new Resource(ResourceType.ore3,50f), new Resource(ResourceType.turds3,5f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// Brown dungeonColor, 11 by 11 over 3 floors. Heroes get spawnJinxed at 0.25.
				mapName = "The Tower of Isenturd"; 
				mapDesc = "A tower owned by some old grouchy dude that is surrounded by walking trees that are fighting with orcs, for some dumb reason"; 
				terrainType = MapTerrainType.building;
				dungeonColor = new Color(0.56f, 0.36f, 0.1f);
				max_x = 11; max_y = 11;
				floors = 3;
				baseDamage = 100f;
				baseBlock = 20f;
				baseEnemyStats = 165f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnJinxed,1,0.25f) };
				
				enemiesEncountered = new List<int>{ 1, 800, 801, 802, 803, 804, 805,806, 807, 808, 809, 810 };
				miniBossesEncountered = new List<int>{ 880, 881, 882, 883 };
				boss = new List<int>{ 895 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 16, 30, 0f);
				pointsPerCompletion = 10;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving3, 50), 
					new Resource(ResourceType.diving8, 15),
					new Resource(ResourceType.diving9, 10)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 10800;
				baseMatDrop = 0.02;
		
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.006, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1171, 0.015, 1),
						new Drop(1003, 0.012, 1),
						new Drop(1013, 0.012, 1),
						new Drop(1033, 0.01, 1),
						new Drop(1053, 0.01, 1),
						new Drop(1094, 0.009, 1),
						new Drop(1401, 0.009, 1),
						new Drop(1421, 0.0075, 1),
						new Drop(1522, 0.005, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(160, 0.16, 6, 14), new Drop(161, 0.16, 6, 14), new Drop(162, 0.16, 6, 14),
						new Drop(163, 0.16, 6, 14), new Drop(164, 0.16, 6, 14), new Drop(165, 0.16, 6, 14),
						new Drop(166, 0.16, 6, 14), new Drop(167, 0.16, 6, 14), new Drop(168, 0.16, 6, 14),
						new Drop(169, 0.13, 5, 10), new Drop(170, 0.13, 5, 10)
					};
				// Two entries share threshold 15. The unlockEquipment entry at 5 uses a
				// four-argument form, so MapExploreMilestone accepts that shape as well as the
				// six-argument one used at 4.
				milestones = new List<MapExploreMilestone> {
					new MapExploreMilestone(2f, ExploreMilestoneType.incCompRewards, 1.2f),
					new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 8, 0.1f, 3, 7),
					new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 8f, 0.1f),
					new MapExploreMilestone(8f, ExploreMilestoneType.unlockDropLeg, 1f),
					new MapExploreMilestone(9f, ExploreMilestoneType.dungeonSuccess, 1.15f),
					new MapExploreMilestone(15f, ExploreMilestoneType.portalKnowledge, 1.2f),
					new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
					new MapExploreMilestone(18f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
					new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 199, 0.02f, 1, 3),
					new MapExploreMilestone(22f, ExploreMilestoneType.unlockEquipment, 200, 0.02f, 1, 3),
					new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceMat, 1.2f),
					new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 201, 0.02f, 1, 3),
					new MapExploreMilestone(30f, ExploreMilestoneType.incCompRewards, 1.2f),
					new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 202, 0.02f, 1, 3),
					new MapExploreMilestone(35f, ExploreMilestoneType.dropChanceMat, 1.2f),
					new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
					new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
					new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
					new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
				};
				completionRewards = new List<Resource> {
					new Resource(ResourceType.turds,250f), 
					new Resource(ResourceType.turds2,50f),
					new Resource(ResourceType.turds3,10f)
				};
				break;
				
			//SECRET
			case MapType.secret:
				// Three modifiers: strongerEnemies at 0.15, noItems at 1 and noSkills at 1. Heroes
				// start with spawnJinxed at 0.4.
				mapName = "Mount Douche"; 
				mapDesc = "A big ol' mountain that has a cavern inside where there is a pool of hot, bubbly saline solution that will "
					+ "dissolve cursed rings or anything really";
				terrainType = MapTerrainType.mountains;
				
				waves = 5;
				baseWaveEffort = 5400;
				baseDamage = 110f;
				baseBlock = 22f;
				baseEnemyStats = 175f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.05;
				minionMultFactor = 1.35;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnJinxed,1,0.4f) };
				
				enemiesEncountered = new List<int>{ 800, 801, 802, 803, 804, 805,806, 807, 808, 809, 810 };
				miniBossesEncountered = new List<int>{ 880, 881, 882, 883 };
				boss = new List<int>{ 895 };
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.noItems,
					MapModifier.noSkills
				};
				modifierValue = new List<double> { 0.15, 1, 1 };
				
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 10800;
				baseMatDrop = 0.022;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.007, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1422, 0.01, 1),
						new Drop(1003, 0.009, 1),
						new Drop(1074, 0.0085, 1),
						new Drop(1094, 0.008, 1),
						new Drop(1113, 0.008, 1),
						new Drop(1402, 0.0075, 1),
						new Drop(1502, 0.0075, 1),
						new Drop(1521, 0.0075, 1),
						new Drop(1611, 0.007, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(190, 0.04, 1, 5), new Drop(191, 0.04, 1, 5), new Drop(192, 0.04, 1, 5),
						new Drop(193, 0.04, 1, 5), new Drop(194, 0.04, 1, 5), new Drop(195, 0.04, 1, 5),
						new Drop(196, 0.04, 1, 5), new Drop(197, 0.04, 1, 5), new Drop(198, 0.04, 1, 5)
					};
				// The four unlockEquipment entries for 199 to 202 run in reverse id order, 202 at
				// 4 down to 199 at 9.
				milestones = new List<MapExploreMilestone> {
					new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 8, 0.075f, 4, 10),
					new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 202, 0.03f, 1, 5),
					new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
					new MapExploreMilestone(6f, ExploreMilestoneType.unlockEquipment, 201, 0.03f, 1, 5),
					new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
					new MapExploreMilestone(8f, ExploreMilestoneType.unlockEquipment, 200, 0.03f, 1, 5),
					new MapExploreMilestone(9f, ExploreMilestoneType.unlockEquipment, 199, 0.03f, 1, 5),
					new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
					new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
					new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
					new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f),
					new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceEquip, 1.25f)
				};
				// Rewards step down by tier: ooze2 at 500, ooze3 at 200 and ooze4 at 50.
				completionRewards = new List<Resource> {
					new Resource(ResourceType.ooze2,500f), 
					new Resource(ResourceType.ooze3,200f),
					new Resource(ResourceType.ooze4,50f)
				};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Chess terrain and the same enemy, miniboss and boss ids as level 4's portal,
				// with no dungeonColor.
				mapName = "Chess Creature Commode"; 
				mapDesc = "You'd think that magically animated chess pieces wouldn't have to take dumps, but the smell around here tells you otherwise"; 
				terrainType = MapTerrainType.chess;
				max_x = 14; 
				max_y = 13;
				floors = 1;
				killsRequired = 200; explorePrecentRequired = 0.965f;
				
				baseDamage = 175f;
				baseBlock = 35f;
				baseEnemyStats = 280f;
				minibossMultFactor = 1.69;
				bossMultFactor = 1.99;
				minionMultFactor = 1.34;
				
				enemiesEncountered = new List<int>{ 6000, 6001, 6002, 6003, 6004, 6005, 6006, 6007 };
				miniBossesEncountered = new List<int>{ 6020, 6021 };
				boss = new List<int>{ 6030, 6031 };
				spaceAwarded = 100;
				highestDefaultAvailableDrop = Rarity.divine;
				dropStartID = 11000;
				baseMatDrop = 0.023;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.007, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1005, 0.01, 1),
						new Drop(1013, 0.01, 1),
						new Drop(1033, 0.01, 1),
						new Drop(1052, 0.01, 1),
						new Drop(1073, 0.01, 1),
						new Drop(1095, 0.01, 1),
						new Drop(1114, 0.01, 1)
					};
				// Thirteen ids, 210 to 222, the first table to list them: nine at 0.1 and four at
				// 0.08.
				equipDrops.drops = new List<Drop> {
						new Drop(210, 0.1, 1, 4), new Drop(211, 0.1, 1, 4), new Drop(212, 0.1, 1, 4),
						new Drop(213, 0.1, 1, 4), new Drop(214, 0.1, 1, 4), new Drop(215, 0.1, 1, 4),
						new Drop(216, 0.1, 1, 4), new Drop(217, 0.1, 1, 4), new Drop(218, 0.1, 1, 4),
						new Drop(219, 0.08, 1, 3), new Drop(220, 0.08, 1, 3), new Drop(221, 0.08, 1, 3),
						new Drop(222, 0.08, 1, 3)
					};
				break;
			// Sets only text, six thresholds with matching descriptions, perNewBattleBonus and
			// currentlyAvailable false. Stats, enemies, baseWaveEffort and powerIncreasePerBattle
			// keep their initial values.
			case MapType.infinity:
				mapName = "TBD"; 
				mapDesc = "TBD";
				terrainType = MapTerrainType.swamp;
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 75 } ;
				thresholdDescription = new List<string> { "???", "???", 
					"???", "???", "???", "???"};
				perNewBattleBonus = new Resource(ResourceType.mullets6, 2);
				currentlyAvailable = false;
				break;
			
			}
			break;
			//MAP LEVEL 9
			case 9:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// Heroes start with spawnSeal at 0.25; no enemy properties are set.
				mapName = "Turdnia"; 
				mapDesc = "A magical place that has been chronicled to be full of turds, witches, talking mutant animals, "
					+ "and other nonsense, or at least it used to be, before people stopped believing"; 
				terrainType = MapTerrainType.grass;
				
				waves = 5;
				baseWaveEffort = 2100;
				baseDamage = 105f;
				baseBlock = 23f;
				baseEnemyStats = 190f;
				minibossMultFactor = 1.69;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnSeal,1,0.25f) };
		
				enemiesEncountered = new List<int>{ 900, 901, 902, 903, 904, 905,906, 907, 908, 909, 910 };
				miniBossesEncountered = new List<int>{ 980, 981, 982, 983 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 10900;
				baseMatDrop = 0.008;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.006, 1)
					};
				// Eight entries, from 0.006 down to 0.0045.
				usableDrops.drops = new List<Drop> {
						new Drop(1013, 0.006, 1),
						new Drop(1033, 0.0059, 1),
						new Drop(1053, 0.0058, 1),
						new Drop(1094, 0.0057, 1),
						new Drop(1113, 0.0056, 1),
						new Drop(1522, 0.0055, 1),
						new Drop(1530, 0.0053, 1),
						new Drop(1510, 0.0045, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(194, 0.045, 1, 3), new Drop(195, 0.045, 1, 3), new Drop(196, 0.045, 1, 3),
						new Drop(197, 0.045, 1, 3), new Drop(198, 0.045, 1, 3) };
				// Twenty-six entries. It is the first overworld in file order whose list does not
				// start with unlockDungeon: unlockDropUber comes at 10 and unlockDungeon at 15.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 9, 0.03f, 1, 5),
						new MapExploreMilestone(22f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockEquipment, 193, 0.045f, 1, 3),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 192, 0.045f, 1, 3),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 191, 0.045f, 1, 3),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 190, 0.045f, 1, 3),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(42f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(45f, ExploreMilestoneType.unlockEquipment, 201, 0.015f, 1, 2),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(55f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(60f, ExploreMilestoneType.unlockEquipment, 200, 0.015f, 1, 2),
						new MapExploreMilestone(65f, ExploreMilestoneType.unlockEquipment, 199, 0.015f, 1, 2),
						new MapExploreMilestone(69f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(80f, ExploreMilestoneType.unlockEquipment, 202, 0.015f, 1, 2),
						new MapExploreMilestone(90f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(110f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(120f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets3,400f), 
					new Resource(ResourceType.turds3,10f), new Resource(ResourceType.turds4,2f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// 14 by 14 over 2 floors, the largest dungeon grid in the file.
				mapName = "Cair Parasmell Ruins"; 
				mapDesc = "Was a sweet castle a long ago, now it is just a pile of mossy stones with some stinky tunnels "
					+ "underneath because the four rulers suddenly left without telling anyone, like a bunch of thoughtless jerks"; 
				terrainType = MapTerrainType.building;
				max_x = 14; max_y = 14;
				floors = 2;
				baseDamage = 120f;
				baseBlock = 24f;
				baseEnemyStats = 215f;
				minibossMultFactor = 1.69;
				bossMultFactor = 1.95;
				minionMultFactor = 1.34;

				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnSeal,1,0.25f)};
				enemiesEncountered = new List<int>{ 1, 900, 901, 902, 903, 904, 905,906, 907, 908, 909, 910 };
				miniBossesEncountered = new List<int>{ 980, 981, 982, 983 };
				boss = new List<int>{ 995 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 19, 30, 0f);
				pointsPerCompletion = 12;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving4, 50), 
					new Resource(ResourceType.diving9, 10),
					new Resource(ResourceType.diving10, 10)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 10900;
				baseMatDrop = 0.018;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.0065, 1)
					};
				// Five entries, from 0.011 down to 0.007 one thousandth apart.
				usableDrops.drops = new List<Drop> {
						new Drop(1005, 0.011, 1),
						new Drop(1074, 0.01, 1),
						new Drop(1095, 0.009, 1),
						new Drop(1114, 0.008, 1),
						new Drop(1402, 0.007, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(190, 0.12, 2, 5), new Drop(191, 0.12, 2, 5), new Drop(192, 0.12, 2, 5),
						new Drop(193, 0.12, 2, 5), new Drop(194, 0.12, 2, 5), new Drop(195, 0.12, 2, 5),
						new Drop(196, 0.12, 2, 5), new Drop(197, 0.12, 2, 5), new Drop(198, 0.12, 2, 5),
						new Drop(199, 0.1, 2, 4), new Drop(200, 0.1, 2, 4), new Drop(201, 0.1, 2, 4),
						new Drop(202, 0.1, 2, 4)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 9, 0.1f, 3, 7),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(9f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(12f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(35f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				completionRewards = new List<Resource> {
					new Resource(ResourceType.wood2,500f), 
					new Resource(ResourceType.ore2,250f),
					new Resource(ResourceType.turds6,1f)
				};
				break;
				
			//SECRET
			case MapType.secret:
				// Uses the 600 block, lists 695 among its minibosses and takes boss 996. Its four
				// modifiers pair with 0.25, 0.5, 0.5 and 1.
				mapName = "Pale Witch's Demense"; 
				mapDesc = "A permanently cold place ruled by some crazy lady who employs small people, gives treats to kids as "
					+ "a means to enslave them, and turns creatures to stone.  Fun place.";
				terrainType = MapTerrainType.snow;
				
				waves = 5;
				baseWaveEffort = 6300;
				baseDamage = 130f;
				baseBlock = 25f;
				baseEnemyStats = 235f;
				minibossMultFactor = 1.69;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.34;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnSeal,1,0.3f) };
				
				enemiesEncountered = new List<int>{ 600, 601, 602, 603, 604, 605, 606, 607, 608, 609, 610 };
				miniBossesEncountered = new List<int>{ 680, 681, 682, 683, 695 };
				boss = new List<int>{ 996 };
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.slowerSkillCooldown,
					MapModifier.lowerHpRegen,
					MapModifier.moreBosses
				};
				modifierValue = new List<double> { 0.25, 0.5, 0.5, 1 };
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 10900;
				baseMatDrop = 0.02;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.007, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1004, 0.015, 1),
						new Drop(1005, 0.014, 1),
						new Drop(1014, 0.013, 1),
						new Drop(1133, 0.012, 1),
						new Drop(1172, 0.011, 1),
						new Drop(1511, 0.01, 1),
						new Drop(1531, 0.009, 1),
						new Drop(1603, 0.008, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(190, 0.12, 3, 7), new Drop(191, 0.12, 3, 7), new Drop(192, 0.12, 3, 7),
						new Drop(193, 0.12, 3, 7), new Drop(194, 0.12, 3, 7), new Drop(195, 0.12, 3, 7),
						new Drop(196, 0.12, 3, 7), new Drop(197, 0.12, 3, 7), new Drop(198, 0.12, 3, 7),
						new Drop(199, 0.1, 3, 5), new Drop(200, 0.1, 3, 5), new Drop(201, 0.1, 3, 5),
						new Drop(202, 0.1, 3, 5)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 9, 0.0675f, 4, 10),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets4,100f), 
					new Resource(ResourceType.wood4,2500f), new Resource(ResourceType.turds4,25f)};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Enemies are the 1100 block with 1115 and 1116 placed after 1105 and 1106, out of
				// numeric order; rareEnemies uses 5002.
				mapName = "Mech Mucus Mine"; 
				mapDesc = "A tunnel that has been taken over by mechs and tainted with their gross byproducts.  "
					+ "And you thought living things smelled bad.";
				terrainType = MapTerrainType.cave;
				max_x = 14; max_y = 14;
				floors = 1;
				killsRequired = 225; explorePrecentRequired = 0.97f;
				
				baseDamage = 205f;
				baseBlock = 42f;
				baseEnemyStats = 350f;
				minibossMultFactor = 1.69;
				bossMultFactor = 1.99;
				minionMultFactor = 1.35;
				
				enemiesEncountered = new List<int>{ 1, 1100, 1101, 1102, 1103, 1104, 1105, 1115, 1106, 1116, 1107, 1108, 1109, 1110 };
				miniBossesEncountered = new List<int>{ 1180, 1181, 1182, 1183 };
				boss = new List<int>{ 1195 };
				spaceAwarded = 125;
				highestDefaultAvailableDrop = Rarity.divine;
				dropStartID = 11100;
				baseMatDrop = 0.022;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.005, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1006, 0.01, 1),
						new Drop(1013, 0.01, 1),
						new Drop(1033, 0.01, 1),
						new Drop(1052, 0.01, 1),
						new Drop(1074, 0.01, 1),
						new Drop(1096, 0.01, 1),
						new Drop(1115, 0.01, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(210, 0.11, 4, 11), new Drop(211, 0.11, 4, 11), new Drop(212, 0.11, 4, 11),
						new Drop(213, 0.11, 4, 11), new Drop(214, 0.11, 4, 11), new Drop(215, 0.11, 4, 11),
						new Drop(216, 0.11, 4, 11), new Drop(217, 0.11, 4, 11), new Drop(218, 0.11, 4, 11),
						new Drop(219, 0.08, 3, 8), new Drop(220, 0.08, 3, 8), new Drop(221, 0.08, 3, 8),
						new Drop(222, 0.08, 3, 8)
					};
				break;
			// Only the first description, "Discover New Book", differs from "???".
			case MapType.infinity:
				mapName = "TBD"; 
				mapDesc = "TBD";
				terrainType = MapTerrainType.swamp;
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 75 } ;
				thresholdDescription = new List<string> { "Discover New Book", "???", 
					"???", "???", "???", "???"};
				perNewBattleBonus = new Resource(ResourceType.mullets6, 2);
				currentlyAvailable = false;
				break;
			
			}
			break;
			//MAP LEVEL 10
			case 10:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// The first overworld with damageAll and defendAll enemy properties, both at 0.1.
				// Heroes start with spawnDazed at 0.1.
				mapName = "Waturdworld"; 
				mapDesc = "The polar ice caps have melted and the whole world smells like an overflowing toilet.  "
					+ "Walking around here feels like walking in sewage soaked carpet."; 
				terrainType = MapTerrainType.lakes;
				
				waves = 5;
				baseWaveEffort = 2400;
				baseDamage = 125f;
				baseBlock = 26f;
				baseEnemyStats = 225f;
				minibossMultFactor = 1.68;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnDazed,1,0.1f)};
				enemiesEncountered = new List<int>{ 1000, 1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010 };
				miniBossesEncountered = new List<int>{ 1080, 1081, 1082, 1083 };
				// Assigned after the enemy lists. The order has no effect because no assignment
				// reads another field.
				defaultEnemyProperties =  new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.1,1), new SpecialProperty(GlobalModTypes.defendAll,0.1,1)
				};
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 11000;
				baseMatDrop = 0.007;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.0055, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1005, 0.005, 1),
						new Drop(1054, 0.0049, 1),
						new Drop(1074, 0.0047, 1),
						new Drop(1114, 0.0045, 1),
						new Drop(1402, 0.0043, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(190, 0.05, 5, 12), new Drop(191, 0.05, 5, 12), new Drop(192, 0.05, 5, 12),
						new Drop(193, 0.05, 5, 12), new Drop(194, 0.05, 5, 12), new Drop(195, 0.05, 5, 12),
						new Drop(196, 0.05, 5, 12), new Drop(197, 0.05, 5, 12), new Drop(198, 0.05, 5, 12) };
				// Twenty-six entries, with a trailing comma after the last.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(10f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockEquipment, 10, 0.025f, 1, 5),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 200, 0.04f, 3, 6),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 202, 0.04f, 3, 6),
						new MapExploreMilestone(35f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(37f, ExploreMilestoneType.unlockEquipment, 199, 0.04f, 3, 6),
						new MapExploreMilestone(40f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(42f, ExploreMilestoneType.unlockEquipment, 201, 0.04f, 3, 6),
						new MapExploreMilestone(45f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(55f, ExploreMilestoneType.dropChanceMat, 1.15f),
						new MapExploreMilestone(60f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(69f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(80f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(110f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(120f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(130f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(140f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f),
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets4,100f), 
					new Resource(ResourceType.runestones2,50f), new Resource(ResourceType.prints,200f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// Sets killsRequired 350, explorePrecentRequired 0.65 and collectionRequired 69,
				// the first dungeon since level 1 to set any of them.
				mapName = "Moist Cave of Moistness"; 
				mapDesc = "Everything is moist and smelly down here.  The color reminds of the color toilet water gets when "
					+ "you put those cleaning things in your toilet tank."; 
				terrainType = MapTerrainType.cave;
				dungeonColor = Color.cyan;
				max_x = 12; 
				max_y = 12;
				floors = 3;
				killsRequired = 350; explorePrecentRequired = 0.65f;
				collectionRequired = 69;
				
				baseDamage = 140f;
				baseBlock = 27f;
				baseEnemyStats = 250f;
				minibossMultFactor = 1.68;
				bossMultFactor = 1.95;
				minionMultFactor = 1.33;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnDazed,1,0.1f)};
		
				enemiesEncountered = new List<int>{ 1, 1000, 1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010 };
				miniBossesEncountered = new List<int>{ 1080, 1081, 1082, 1083 };
				boss = new List<int>{ 1095 };
				
				defaultEnemyProperties =  new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.1,1), new SpecialProperty(GlobalModTypes.defendAll,0.1,1)
				};
				baseDiveTime = CustomFunx.TimeInSeconds(0, 24, 15, 0f);
				pointsPerCompletion = 15;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving5, 50), 
					new Resource(ResourceType.diving6, 50),
					new Resource(ResourceType.diving10, 15)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 11000;
				baseMatDrop = 0.017;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.006, 1)
					};
				// Seven entries, split by a blank line into five and two.
				usableDrops.drops = new List<Drop> {
						new Drop(1014, 0.012, 1),
						new Drop(1133, 0.011, 1),
						new Drop(1422, 0.01, 1),
						new Drop(1502, 0.009, 1),
						new Drop(1531, 0.008, 1),
						
						new Drop(1172, 0.006, 1),
						new Drop(1603, 0.005, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(190, 0.14, 6, 14), new Drop(191, 0.14, 6, 14), new Drop(192, 0.14, 6, 14),
						new Drop(193, 0.14, 6, 14), new Drop(194, 0.14, 6, 14), new Drop(195, 0.14, 6, 14),
						new Drop(196, 0.14, 6, 14), new Drop(197, 0.14, 6, 14), new Drop(198, 0.14, 6, 14),
						new Drop(199, 0.1, 5, 10), new Drop(200, 0.1, 5, 10), new Drop(201, 0.1, 5, 10),
						new Drop(202, 0.1, 5, 10)
					}; 
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 10, 0.09f, 3, 7),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(9f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockEquipment, 219, 0.015f, 1, 3),
						new MapExploreMilestone(12f, ExploreMilestoneType.unlockEquipment, 222, 0.015f, 1, 3),
						new MapExploreMilestone(15f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 221, 0.015f, 1, 3),
						new MapExploreMilestone(22f, ExploreMilestoneType.unlockEquipment, 220, 0.015f, 1, 3),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(35f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				completionRewards = new List<Resource> {
					new Resource(ResourceType.ore2,500f), 
					new Resource(ResourceType.gems2,250f),
					new Resource(ResourceType.runestones2,125f)
				};
				break;
				
			//SECRET
			case MapType.secret:
				// Five modifiers all at 0.25, the most modifiers of any branch.
				mapName = "Not So Dry Land"; 
				mapDesc = "Everyone is freaking out trying to find this mysterious dry land, but hey, it is still mostly wet "
					+ "and still smells like a toilet";
				terrainType = MapTerrainType.lakes;
				
				waves = 5;
				baseWaveEffort = 7000;
				baseDamage = 155f;
				baseBlock = 28f;
				baseEnemyStats = 270f;
				minibossMultFactor = 1.68;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.33;

				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnDazed,1,0.15f)};
		
				enemiesEncountered = new List<int>{ 1000, 1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010 };
				miniBossesEncountered = new List<int>{ 1080, 1081, 1082, 1083 };
				boss = new List<int>{ 1095 };
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.1,1), new SpecialProperty(GlobalModTypes.defendAll,0.1,1)
				};
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.slowerRegAttackRecovery,
					MapModifier.slowerSkillCooldown,
					MapModifier.slowerSkillExecution,
					MapModifier.slowerSkillRecovery
				};
				modifierValue = new List<double> { 0.25, 0.25, 0.25, 0.25, 0.25 };
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 11000;
				baseMatDrop = 0.018;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5001, 0.0065, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1006, 0.01, 1),
						new Drop(1034, 0.01, 1),
						new Drop(1054, 0.01, 1),
						new Drop(1075, 0.01, 1),
						new Drop(1095, 0.01, 1),
						new Drop(1114, 0.01, 1),
						new Drop(1152, 0.005, 1),
						new Drop(1523, 0.005, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(210, 0.035, 1, 5), new Drop(211, 0.035, 1, 5), new Drop(212, 0.035, 1, 5),
						new Drop(213, 0.035, 1, 5), new Drop(214, 0.035, 1, 5), new Drop(215, 0.035, 1, 5),
						new Drop(216, 0.035, 1, 5), new Drop(217, 0.035, 1, 5), new Drop(218, 0.035, 1, 5)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 10, 0.06f, 4, 10),
						new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 222, 0.025f, 1, 5),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(6f, ExploreMilestoneType.unlockEquipment, 220, 0.025f, 1, 5),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockEquipment, 219, 0.025f, 1, 5),
						new MapExploreMilestone(9f, ExploreMilestoneType.unlockEquipment, 221, 0.025f, 1, 5),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.mullets3,1500f), 
					new Resource(ResourceType.wood5,300f), new Resource(ResourceType.ore5,50f)};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// The first tunnel with starting properties: heroes get spawnConfused at 0.2, and
				// enemies get damageAll and defendAll at 0.55 and resistAllStatus at 0.25.
				mapName = "Diarrhea Depths"; 
				mapDesc = "It is like a river of liquid turd down here.  The stench seems to be causing hallucinations.  "
					+ "Good luck draining that and getting the smell out."; 
				terrainType = MapTerrainType.cave;
				
				max_x = 14; max_y = 15;
				floors = 1;
				killsRequired = 250; explorePrecentRequired = 0.97f;
				baseDamage = 250f;
				baseBlock = 40f;
				baseEnemyStats = 440f;
				minibossMultFactor = 1.68;
				bossMultFactor = 1.97;
				minionMultFactor = 1.34;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnConfused,1,0.2f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.55,1), new SpecialProperty(GlobalModTypes.defendAll,0.55,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.25,1)
				};
		
				enemiesEncountered = new List<int>{ 1, 1300, 1301, 1302, 1303, 1304, 1305, 1306, 1307, 1308, 1309, 1310 };
				miniBossesEncountered = new List<int>{ 1380, 1381, 1382, 1383 };
				boss = new List<int>{ 1395 };
				spaceAwarded = 140;
				highestDefaultAvailableDrop = Rarity.divine;
				dropStartID = 11300;
				baseMatDrop = 0.020;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0055, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1007, 0.01, 1),
						new Drop(1013, 0.01, 1),
						new Drop(1033, 0.01, 1),
						new Drop(1052, 0.01, 1),
						new Drop(1075, 0.01, 1),
						new Drop(1097, 0.01, 1),
						new Drop(1116, 0.01, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(230, 0.075, 1, 4), new Drop(231, 0.075, 1, 4), new Drop(232, 0.075, 1, 4),
						new Drop(233, 0.075, 1, 4), new Drop(234, 0.075, 1, 4), new Drop(235, 0.075, 1, 4),
						new Drop(236, 0.075, 1, 4), new Drop(237, 0.075, 1, 4), new Drop(238, 0.075, 1, 4),
						new Drop(239, 0.06, 1, 3), new Drop(240, 0.06, 1, 3), new Drop(241, 0.06, 1, 3),
						new Drop(242, 0.06, 1, 3)
					};
				break;
			// Descriptions read "Lure New Troll" first and "New Garden Plot" last, with "???"
			// between.
			case MapType.infinity:
				mapName = "TBD"; 
				mapDesc = "TBD";
				terrainType = MapTerrainType.swamp;
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 75 } ;
				thresholdDescription = new List<string> { "Lure New Troll", "???", 
					"???", "???", "???", "New Garden Plot"};
				perNewBattleBonus = new Resource(ResourceType.mullets6, 2);
				currentlyAvailable = false;
				break;
			
			}
			break;
			//MAP LEVEL 11
			case 11:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// Enemy properties add resistPoison at 50 and resistAllStatus at 0.25 to damageAll
				// and defendAll at 0.25. Heroes start with spawnInept at 0.33.
				mapName = "Dorksny World"; 
				mapDesc = "This debris and trash strewn place used to be a theme park about a rat or something.  "
					+ "Kinda dumb if you think about it."; 
				terrainType = MapTerrainType.city;
				
				waves = 5;
				baseWaveEffort = 2800;
				baseDamage = 160f;
				baseBlock = 30f;
				baseEnemyStats = 265f;
				minibossMultFactor = 1.67;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnInept,1,0.33f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.25,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.25,1),
					new SpecialProperty(GlobalModTypes.resistPoison,50,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.25,1),
				};
		
				enemiesEncountered = new List<int>{ 1100, 1101, 1102, 1103, 1104, 1105, 1106, 1107, 1108, 1109, 1110 };
				miniBossesEncountered = new List<int>{ 1180, 1181, 1182, 1183 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 11100;
				baseMatDrop = 0.006;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.004, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1014, 0.0068, 1),
						new Drop(1095, 0.0066, 1),
						new Drop(1172, 0.0064, 1),
						new Drop(1422, 0.0062, 1),
						new Drop(1603, 0.006, 1),
						new Drop(1133, 0.0035, 1),
						new Drop(1152, 0.003, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(214, 0.04, 1, 3), new Drop(215, 0.04, 1, 3), new Drop(216, 0.04, 1, 3),
						new Drop(217, 0.04, 1, 3), new Drop(218, 0.04, 1, 3) };
				// Twenty-six entries. unlockSecret and unlockDropLeg share threshold 50, and
				// single unlocks for 219 to 222 run from 60 to 80.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(10f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 11, 0.02f, 1, 5),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 210, 0.04f, 1, 3),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 213, 0.04f, 1, 3),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 212, 0.04f, 1, 3),
						new MapExploreMilestone(38f, ExploreMilestoneType.unlockEquipment, 211, 0.04f, 1, 3),
						new MapExploreMilestone(42f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(45f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(55f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(60f, ExploreMilestoneType.unlockEquipment, 219, 0.0125f, 1, 2),
						new MapExploreMilestone(65f, ExploreMilestoneType.unlockEquipment, 222, 0.0125f, 1, 2),
						new MapExploreMilestone(69f, ExploreMilestoneType.unlockEquipment, 220, 0.0125f, 1, 2),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(80f, ExploreMilestoneType.unlockEquipment, 221, 0.0125f, 1, 2),
						new MapExploreMilestone(90f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(110f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(120f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f),
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.ore4,100f), 
					new Resource(ResourceType.ore5,10f), new Resource(ResourceType.ooze4,50f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// 12 by 13 over 3 floors. Heroes get spawnInept at 0.5, and enemies get
				// resistAllStatus at 0.27.
				mapName = "Spaced Mountain"; 
				mapDesc = "A dank building with a twisted rusty metal sculpture inside that you keep tripping over.  "
					+ "It smells of stale popcorn, dried vomit, and old farts."; 
				terrainType = MapTerrainType.building;
				max_x = 12; max_y = 13;
				floors = 3;
				baseDamage = 180f;
				baseBlock = 32f;
				baseEnemyStats = 300f;
				minibossMultFactor = 1.67;
				bossMultFactor = 1.93;
				minionMultFactor = 1.32;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { 
					new SpecialProperty(GlobalModTypes.spawnInept,1,0.5f)
				};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.25,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.25,1),
					new SpecialProperty(GlobalModTypes.resistPoison,50,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.27,1)
				};
		
				// 1115 and 1116 stand where the overworld list has 1105 and 1106.
				enemiesEncountered = new List<int>{ 1, 1100, 1101, 1102, 1103, 1104, 1115, 1116, 1107, 1108, 1109, 1110 };
				miniBossesEncountered = new List<int>{ 1180, 1181, 1182, 1183 };
				boss = new List<int>{ 1195 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 28, 48, 0f);
				pointsPerCompletion = 18;
				// The first dive list with four entries: diving7 to diving10.
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving7, 50), 
					new Resource(ResourceType.diving8, 50),
					new Resource(ResourceType.diving9, 25),
					new Resource(ResourceType.diving10, 25)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 11100;
				baseMatDrop = 0.015;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0055, 1)
					};
				// Nine entries with 1511 at 0.007, the only fraction below 0.01.
				usableDrops.drops = new List<Drop> {
						new Drop(1006, 0.01, 1),
						new Drop(1034, 0.01, 1),
						new Drop(1054, 0.01, 1),
						new Drop(1075, 0.01, 1),
						new Drop(1096, 0.01, 1),
						new Drop(1115, 0.01, 1),
						new Drop(1052, 0.01, 1),
						new Drop(1511, 0.007, 1),
						new Drop(1523, 0.01, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(210, 0.1, 2, 5), new Drop(211, 0.1, 2, 5), new Drop(212, 0.1, 2, 5),
						new Drop(213, 0.1, 2, 5), new Drop(214, 0.1, 2, 5), new Drop(215, 0.1, 2, 5),
						new Drop(216, 0.1, 2, 5), new Drop(217, 0.1, 2, 5), new Drop(218, 0.1, 2, 5),
						new Drop(219, 0.08, 2, 4), new Drop(220, 0.08, 2, 4), new Drop(221, 0.08, 2, 4),
						new Drop(222, 0.08, 2, 4)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(2f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 11, 0.08f, 3, 7),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(12f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(20f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				completionRewards = new List<Resource> {
					new Resource(ResourceType.gems2,500f), 
					new Resource(ResourceType.runestones2,250f),
					new Resource(ResourceType.prints2,125f)
				};
				break;
				
			//SECRET
			case MapType.secret:
				// Two modifiers, strongerEnemies at 0.15 and only3heroes at 1. Boss is assigned
				// before the enemy lists, which has no effect on the result.
				mapName = "Floriduh Neverglades"; 
				mapDesc = "Surrounding Dorksny World are swaths of swamps that seem to go on forever... just like the lines used to at the park";
				terrainType = MapTerrainType.swamp;
				
				waves = 5;
				baseWaveEffort = 8000;
				baseDamage = 190f;
				baseBlock = 34f;
				baseEnemyStats = 320f;
				minibossMultFactor = 1.68;
				bossMultFactor = 1.98;
				minionMultFactor = 1.33;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.spawnInept,1,0.69f),
					new SpecialProperty(GlobalModTypes.spawnPoison,1,0.25f)
				};
				boss = new List<int>{ 1195 };
		
				// Nineteen ids mixing the 500 block with 1100s, including 1125 and 1126, which no
				// other branch lists.
				enemiesEncountered = new List<int>{ 501, 502, 503, 506, 507, 508, 509, 510, 1100, 1101, 1102, 1103, 1104, 1125, 1126, 1107, 1108, 1109, 1110 };
				miniBossesEncountered = new List<int>{ 580, 583, 1180, 1181, 1182, 1183 };
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.25,1), new SpecialProperty(GlobalModTypes.defendAll,0.25,1),
					new SpecialProperty(GlobalModTypes.resistPoison,50,1), new SpecialProperty(GlobalModTypes.resistAllStatus,0.29,1)
				};
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.only3heroes
				};
				modifierValue = new List<double> { 0.15, 1 };
				
				highestDefaultAvailableDrop = Rarity.epic;
				dropStartID = 11100;
				baseMatDrop = 0.016;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.00575, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1015, 0.01, 1),
						new Drop(1403, 0.01, 1),
						new Drop(1532, 0.01, 1),
						new Drop(1605, 0.01, 1),
						new Drop(1612, 0.01, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(210, 0.1, 3, 7), new Drop(211, 0.1, 3, 7), new Drop(212, 0.1, 3, 7),
						new Drop(213, 0.1, 3, 7), new Drop(214, 0.1, 3, 7), new Drop(215, 0.1, 3, 7),
						new Drop(216, 0.1, 3, 7), new Drop(217, 0.1, 3, 7), new Drop(218, 0.1, 3, 7),
						new Drop(219, 0.08, 3, 5), new Drop(220, 0.08, 3, 5), new Drop(221, 0.08, 3, 5),
						new Drop(222, 0.08, 3, 5)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 11, 0.04f, 4, 10),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.ooze5,100f), 
					new Resource(ResourceType.wood6,2f), new Resource(ResourceType.runestones5,25f)};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Marked unavailable. It still sets grid size, kill and explore targets,
				// multipliers, spaceAwarded 100, baseMatDrop and a rareEnemies entry.
				mapName = "Poo Stain Passage"; 
				mapDesc = "In an incredible surprise, this tunnel is near overflowing with poop.  "
					+ "You know the drill by now, clear out the enemies then shovel out the poo."; 
				terrainType = MapTerrainType.cave;
				
				max_x = 15; max_y = 15;
				floors = 1;
				killsRequired = 300; explorePrecentRequired = 0.975f;
				baseEnemyStats = 400f;
				minibossMultFactor = 1.7;
				bossMultFactor = 2.0f;
				minionMultFactor = 1.35;

				enemiesEncountered = new List<int>{  };
				miniBossesEncountered = new List<int>{ };
				boss = new List<int>{ };
				spaceAwarded = 100;
				
				baseMatDrop = 0.020;
				currentlyAvailable = false;
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.006, 1)
					};
				break;
			// Every description is "???".
			case MapType.infinity:
				mapName = "TBD"; 
				mapDesc = "TBD";
				terrainType = MapTerrainType.swamp;
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 75 } ;
				thresholdDescription = new List<string> { "???", "???", 
					"???", "???", "???", "???"};
				perNewBattleBonus = new Resource(ResourceType.mullets6, 2);
				currentlyAvailable = false;
				break;
			
			}
			break;
			//MAP LEVEL 12
			case 12:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// The first overworld with 6 waves. Heroes start with spawnPoison at 0.56, and
				// enemy damageAll and defendAll rise to 0.4.
				mapName = "Dagobutt"; 
				mapDesc = "A poisonous slimy mudhole of a swamp filled with the undead that smell like butts, hence "
					+ "the name I guess.  It is said to be ruled by a powerful but tiny green troll who talks funny. "; 
				terrainType = MapTerrainType.swamp;
				
				waves = 6;
				baseWaveEffort = 3000;
				baseDamage = 200f;
				baseBlock = 40f;
				baseEnemyStats = 350f;
				minibossMultFactor = 1.66;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnPoison,1,0.56f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.4,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.4,1),
					new SpecialProperty(GlobalModTypes.resistPoison,50,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.23,1),
				};
		
				enemiesEncountered = new List<int>{ 1, 301, 1200, 1201, 1202, 1203, 1204, 1205, 1206, 1207, 1208, 1209, 1210 };
				miniBossesEncountered = new List<int>{ 1280, 1281, 1282, 1283 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 11200;
				baseMatDrop = 0.005;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0035, 1)
					};
				// Thirteen entries in blank-line groups of three, two, three and four. 1200 to
				// 1203 close the list at 0.003, 0.002, 0.0015 and 0.00075.
				usableDrops.drops = new List<Drop> {
						new Drop(1034, 0.006, 1),
						new Drop(1054, 0.006, 1),
						new Drop(1075, 0.006, 1),
						
						new Drop(1095, 0.003, 1),
						new Drop(1053, 0.003, 1),
						
						new Drop(1502, 0.006, 1),
						new Drop(1523, 0.006, 1),
						new Drop(1531, 0.006, 1),
						
						new Drop(1200, 0.003, 1),
						new Drop(1201, 0.002, 1),
						new Drop(1202, 0.0015, 1),
						new Drop(1203, 0.00075, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(210, 0.045, 5, 12), new Drop(211, 0.045, 5, 12), new Drop(212, 0.045, 5, 12),
						new Drop(213, 0.045, 5, 12), new Drop(214, 0.045, 5, 12), new Drop(215, 0.045, 5, 12),
						new Drop(216, 0.045, 5, 12), new Drop(217, 0.045, 5, 12), new Drop(218, 0.045, 5, 12) };
				// Twenty-six entries, with decreaseAffliction at 10, 80 and 95.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(10f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 12, 0.015f, 1, 5),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 219, 0.035f, 3, 6),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 220, 0.035f, 3, 6),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 221, 0.035f, 3, 6),
						new MapExploreMilestone(37f, ExploreMilestoneType.unlockEquipment, 222, 0.035f, 3, 6),
						new MapExploreMilestone(40f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(42f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(55f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(80f, ExploreMilestoneType.decreaseAffliction, 1.15f),
						new MapExploreMilestone(85f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(95f, ExploreMilestoneType.decreaseAffliction, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(120f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(130f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(140f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f),
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.ooze3,1000f),
					new Resource(ResourceType.ooze4,100f), new Resource(ResourceType.ooze5,10f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// Sets collectionRequired 100 but no kill or explore target, and reuses the level
				// 5 dungeon's color components.
				mapName = "Yodork's Trial Cave"; 
				mapDesc = "The tiny green troll that rules this land often sends dumb hicks to this poisonous cave "
					+ "where they hallucinate and murder alternate visions of themselves.  Sounds like a blast."; 
				terrainType = MapTerrainType.cave;
				dungeonColor = new Color(0.07f, 0.33f, 0.07f);
				max_x = 13; max_y = 13;
				floors = 3;
				collectionRequired = 100;
				baseDamage = 220f;
				baseBlock = 42f;
				baseEnemyStats = 400f;
				minibossMultFactor = 1.67;
				bossMultFactor = 1.93;
				minionMultFactor = 1.32;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnPoison,1,0.69f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.55,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.55,1),
					new SpecialProperty(GlobalModTypes.resistPoison,50,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.25,1),
				};
		
				// Adds 1220 and 1221, which also appear in the level 5 portal's list.
				enemiesEncountered = new List<int>{ 1, 1220, 1221, 1200, 1201, 1202, 1203, 1204, 1205, 1206, 1207, 1208, 1209, 1210 };
				miniBossesEncountered = new List<int>{ 1280, 1281, 1282, 1283 };
				boss = new List<int>{ 1290 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 33, 6, 0f);
				pointsPerCompletion = 21;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving3, 60), 
					new Resource(ResourceType.diving4, 60),
					new Resource(ResourceType.diving9, 30),
					new Resource(ResourceType.diving10, 30)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 11200;
				baseMatDrop = 0.012;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.00375, 1)
					};
				// Ten entries; the last four, 1200 to 1203, are split off by a blank line and fall
				// from 0.008 to 0.002.
				usableDrops.drops = new List<Drop> {
						new Drop(1015, 0.008, 1),
						new Drop(1115, 0.008, 1),
						new Drop(1403, 0.008, 1),
						new Drop(1532, 0.004, 1),
						new Drop(1604, 0.004, 1),
						new Drop(1612, 0.008, 1),
						
						new Drop(1200, 0.008, 1),
						new Drop(1201, 0.006, 1),
						new Drop(1202, 0.004, 1),
						new Drop(1203, 0.002, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(210, 0.11, 6, 14), new Drop(211, 0.11, 6, 14), new Drop(212, 0.11, 6, 14),
						new Drop(213, 0.11, 6, 14), new Drop(214, 0.11, 6, 14), new Drop(215, 0.11, 6, 14),
						new Drop(216, 0.11, 6, 14), new Drop(217, 0.11, 6, 14), new Drop(218, 0.11, 6, 14),
						new Drop(219, 0.08, 5, 10), new Drop(220, 0.08, 5, 10), new Drop(221, 0.08, 5, 10),
						new Drop(222, 0.08, 5, 10)
					};
				completionRewards = new List<Resource> {
					new Resource(ResourceType.runestones2,500f), 
					new Resource(ResourceType.prints2,250f),
					new Resource(ResourceType.turds2,125f)
				};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 12, 0.06f, 3, 7),
						new MapExploreMilestone(7f, ExploreMilestoneType.unlockEquipment, 239, 0.01f, 1, 3),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockEquipment, 240, 0.01f, 1, 3),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(11f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(12f, ExploreMilestoneType.unlockEquipment, 241, 0.01f, 1, 3),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(18f, ExploreMilestoneType.unlockEquipment, 242, 0.01f, 1, 3),
						new MapExploreMilestone(20f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(25f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(42f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// Four modifiers: strongerEnemies 0.2, strongerBosses 1.25, moreBosses 1 and
				// noBlock 1. strongerBosses and noBlock appear in no other branch.
				mapName = "Yodork's Training Grounds"; 
				mapDesc = "A totally different and unique poisonous slimy mudhole that Yodork once used to train his apprentices "
					+ "in the arts of Relics... before the dark times, before the undead scourge.";
				terrainType = MapTerrainType.swamp;
				
				waves = 6;
				baseWaveEffort = 8600;
				baseDamage = 250f;
				baseBlock = 45f;
				baseEnemyStats = 450f;
				minibossMultFactor = 1.68;
				bossMultFactor = 1.98;
				minionMultFactor = 1.33;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnPoison,1,0.77f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.5,1), new SpecialProperty(GlobalModTypes.defendAll,0.5,1),
					new SpecialProperty(GlobalModTypes.resistPoison,50,1),new SpecialProperty(GlobalModTypes.resistAllStatus,0.27,1),
				};
		
				// Adds 1230 and 1231, which the level 5 portal also lists.
				enemiesEncountered = new List<int>{ 1, 1230, 1231, 1200, 1201, 1202, 1203, 1204, 1205, 1206, 1207, 1208, 1209, 1210 };
				miniBossesEncountered = new List<int>{ 1280, 1281, 1282, 1283 };
				boss = new List<int>{ 1290 };
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.strongerBosses,
					MapModifier.moreBosses,
					MapModifier.noBlock
				};
				modifierValue = new List<double> { 0.2, 1.25, 1, 1 };
				highestDefaultAvailableDrop = Rarity.epic;
				dropStartID = 11200;
				baseMatDrop = 0.011;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0035, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1007, 0.008, 1),
						new Drop(1035, 0.008, 1),
						new Drop(1076, 0.008, 1),
						new Drop(1096, 0.008, 1),
						new Drop(1134, 0.008, 1),
						new Drop(1423, 0.008, 1),
						new Drop(1503, 0.008, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(230, 0.03, 1, 5), new Drop(231, 0.03, 1, 5), new Drop(232, 0.03, 1, 5),
						new Drop(233, 0.03, 1, 5), new Drop(234, 0.03, 1, 5), new Drop(235, 0.03, 1, 5),
						new Drop(236, 0.03, 1, 5), new Drop(237, 0.03, 1, 5), new Drop(238, 0.03, 1, 5) };
				completionRewards = new List<Resource> {new Resource(ResourceType.ooze4,200f), 
					new Resource(ResourceType.ooze5,20f), new Resource(ResourceType.ooze6,2f)};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 12, 0.03f, 4, 10),
						new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 239, 0.02f, 1, 5),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(6f, ExploreMilestoneType.unlockEquipment, 241, 0.02f, 1, 5),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockEquipment, 242, 0.02f, 1, 5),
						new MapExploreMilestone(9f, ExploreMilestoneType.unlockEquipment, 240, 0.02f, 1, 5),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				// Sets only currentlyAvailable, so mapName keeps its initial value and every other
				// field stays at its default.
				currentlyAvailable = false;
				break;
			case MapType.infinity:
				mapName = "TBD"; 
				mapDesc = "TBD";
				terrainType = MapTerrainType.swamp;
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 75 } ;
				thresholdDescription = new List<string> { "???", "???", 
					"???", "???", "???", "???"};
				perNewBattleBonus = new Resource(ResourceType.mullets6, 2);
				currentlyAvailable = false;
				break;
			
			}
			break;
			//MAP LEVEL 13
			case 13:
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// Heroes start with spawnSleep at 0.33. Enemies get damageAll and defendAll at 0.6
				// and resistAllStatus at 0.29.
				mapName = "Highrule"; 
				mapDesc = "Everyone here is obsessed with triangles and acts pretty weird.  Just breathing the slightly smokey air "
					+ "is enough to make you feel weird, hungry, and sleepy."; 
				terrainType = MapTerrainType.grass;
				
				waves = 6;
				baseWaveEffort = 3300;
				baseDamage = 240f;
				baseBlock = 45f;
				baseEnemyStats = 425f;
				minibossMultFactor = 1.65;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnSleep,1,0.33f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.6,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.6,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.29,1),
				};
		
				enemiesEncountered = new List<int>{ 1300, 1301, 1302, 1303, 1304, 1305, 1306, 1307, 1308, 1309, 1310 };
				miniBossesEncountered = new List<int>{ 1380, 1381, 1382, 1383 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 11300;
				baseMatDrop = 0.0045;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.003, 1)
					};
				// Seven entries whose fractions do not fall in order: 0.004, then 0.005 twice,
				// 0.0025 twice and 0.005 twice.
				usableDrops.drops = new List<Drop> {
						new Drop(1015, 0.004, 1),
						new Drop(1096, 0.005, 1),
						new Drop(1172, 0.005, 1),
						new Drop(1403, 0.0025, 1),
						new Drop(1511, 0.0025, 1),
						new Drop(1604, 0.005, 1),
						new Drop(1613, 0.005, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(234, 0.025, 1, 3), new Drop(235, 0.025, 1, 3), new Drop(236, 0.025, 1, 3),
						new Drop(237, 0.025, 1, 3), new Drop(238, 0.025, 1, 3) };
				// Twenty-six entries. The single unlocks for 239 to 242 come in the order 242,
				// 240, 241, 239.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(10f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 13, 0.01f, 1, 5),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 230, 0.025f, 1, 3),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 233, 0.025f, 1, 3),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 231, 0.025f, 1, 3),
						new MapExploreMilestone(37f, ExploreMilestoneType.unlockEquipment, 232, 0.025f, 1, 3),
						new MapExploreMilestone(42f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(55f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(60f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(65f, ExploreMilestoneType.unlockEquipment, 242, 0.01f, 1, 2),
						new MapExploreMilestone(69f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(72f, ExploreMilestoneType.unlockEquipment, 240, 0.01f, 1, 2),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(77f, ExploreMilestoneType.unlockEquipment, 241, 0.01f, 1, 2),
						new MapExploreMilestone(80f, ExploreMilestoneType.decreaseAffliction, 1.2f),
						new MapExploreMilestone(85f, ExploreMilestoneType.unlockEquipment, 239, 0.01f, 1, 2),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(110f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(120f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f),
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.wood3,400f), 
					new Resource(ResourceType.wood5,20f), new Resource(ResourceType.wood6,1f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// The first four-floor dungeon, 12 by 11. It sets all three targets: 100
				// collected, 200 kills and 0.60 explored.
				mapName = "Stairs Under a Bush"; 
				mapDesc = "You lit a bush on fire with a candle and found a dungeon!  Not very plausible, but neat!"; 
				terrainType = MapTerrainType.cave;
				// The same components as level 14's dungeon color.
				dungeonColor = new Color(0.6f, 0.25f, 0.05f);
				max_x = 12; max_y = 11;
				floors = 4;
				collectionRequired = 100;
				killsRequired = 200;
				explorePrecentRequired = 0.60f;
				baseDamage = 270f;
				baseBlock = 48f;
				baseEnemyStats = 475f;
				minibossMultFactor = 1.66;
				bossMultFactor = 1.92;
				minionMultFactor = 1.31;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> { new SpecialProperty(GlobalModTypes.spawnSleep,1,0.5f) };
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.64,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.64,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.30,1),
				};
		
				enemiesEncountered = new List<int>{ 1, 1300, 1301, 1302, 1303, 1304, 1305, 1306, 1307, 1308, 1309, 1310 };
				miniBossesEncountered = new List<int>{ 1380, 1381, 1382, 1383 };
				boss = new List<int>{ 1395 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 37, 12, 0f);
				pointsPerCompletion = 24;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving5, 60), 
					new Resource(ResourceType.diving6, 50),
					new Resource(ResourceType.diving7, 40),
					new Resource(ResourceType.diving8, 30)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 11300;
				baseMatDrop = 0.010;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0033, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1007, 0.006, 1),
						new Drop(1016, 0.007, 1),
						new Drop(1035, 0.007, 1),
						new Drop(1076, 0.0035, 1),
						new Drop(1134, 0.0035, 1),
						new Drop(1424, 0.007, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(230, 0.075, 2, 5), new Drop(231, 0.075, 2, 5), new Drop(232, 0.075, 2, 5),
						new Drop(233, 0.075, 2, 5), new Drop(234, 0.075, 2, 5), new Drop(235, 0.075, 2, 5),
						new Drop(236, 0.075, 2, 5), new Drop(237, 0.075, 2, 5), new Drop(238, 0.075, 2, 5),
						new Drop(239, 0.06, 2, 4), new Drop(240, 0.06, 2, 4), new Drop(241, 0.06, 2, 4),
						new Drop(242, 0.06, 2, 4)
					};
				completionRewards = new List<Resource> {
					new Resource(ResourceType.mullets3,200f), 
					new Resource(ResourceType.wood3,100f),
					new Resource(ResourceType.ore3,50f)
				};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 13, 0.04f, 3, 7),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(11f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(23f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(30f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(35f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(42f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// Modifiers strongerEnemies 0.22, lowerDamage 0.69 and slowerRegAttackRecovery
				// 1.33. Boss 1396 also appears in level 14's secret.
				mapName = "The Lost Woods"; 
				mapDesc = "Named such due to everyone either losing them or getting lost in them, however, you suspect "
					+ "that certain \"substances\" might be more to blame than the actual woods.";
				terrainType = MapTerrainType.forest;
				
				waves = 6;
				baseWaveEffort = 9200;
				baseDamage = 300f;
				baseBlock = 50f;
				baseEnemyStats = 525f;
				minibossMultFactor = 1.66;
				bossMultFactor = 1.93;
				minionMultFactor = 1.32;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnSleep,1,0.69f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.67,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.67,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.31,1),
				};
		
				enemiesEncountered = new List<int>{ 1300, 1301, 1302, 1303, 1304, 1305, 1306, 1307, 1308, 1309, 1310 };
				miniBossesEncountered = new List<int>{ 1380, 1381, 1382, 1383 };
				boss = new List<int>{ 1396 };
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.lowerDamage,
					MapModifier.slowerRegAttackRecovery
				};
				modifierValue = new List<double> { 0.22, 0.69, 1.33 };
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 11300;
				baseMatDrop = 0.009;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0035, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1016, 0.007, 1),
						new Drop(1055, 0.007, 1),
						new Drop(1097, 0.007, 1),
						new Drop(1116, 0.007, 1),
						new Drop(1154, 0.007, 1),
						new Drop(1512, 0.007, 1),
						new Drop(1533, 0.007, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(230, 0.08, 3, 7), new Drop(231, 0.08, 3, 7), new Drop(232, 0.08, 3, 7),
						new Drop(233, 0.08, 3, 7), new Drop(234, 0.08, 3, 7), new Drop(235, 0.08, 3, 7),
						new Drop(236, 0.08, 3, 7), new Drop(237, 0.08, 3, 7), new Drop(238, 0.08, 3, 7),
						new Drop(239, 0.06, 3, 5), new Drop(240, 0.06, 3, 5), new Drop(241, 0.06, 3, 5),
						new Drop(242, 0.06, 3, 5)
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.wood3,500f), 
					new Resource(ResourceType.wood5,40f), new Resource(ResourceType.wood6,2f)};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 13, 0.02f, 4, 10),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				currentlyAvailable = false;
				break;
			// The last description is "New Doughjough Activity"; the other five are "???".
			case MapType.infinity:
				mapName = "TBD"; 
				mapDesc = "TBD";
				terrainType = MapTerrainType.swamp;
				waveThresholds = new List<int> { 10, 20, 30, 40, 50, 75 } ;
				thresholdDescription = new List<string> { "???", "???", 
					"???", "???", "???", "New Doughjough Activity"};
				perNewBattleBonus = new Resource(ResourceType.mullets6, 2);
				currentlyAvailable = false;
				break;
			
			}
			break;
			//MAP LEVEL 14
			case 14:
			// Level 14 lists overworld, dungeon, secret and tunnel but no infinity, so a portal at
			// level 14 keeps its initial values.
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// Random terrain. Heroes start with spawnBlind at 0.56, and enemy damageAll and
				// defendAll sit at 0.62.
				mapName = "Poopourri Path"; 
				mapDesc = "A fragrant mixture of enemies from all areas that have 2 things in common: eye-watering stench, and wanting to kill your heroes"; 
				terrainType = MapTerrainType.random;
				
				waves = 6;
				baseWaveEffort = 3700;
				baseDamage = 275f;
				baseBlock = 50f;
				baseEnemyStats = 500f;
				minibossMultFactor = 1.64;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnBlind,1,0.56f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.62,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.62,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.33,1)
				};
		
				// Id 1 followed by the 00 and 01 ids of each hundred block from 300 to 1300.
				// Minibosses take the 80 id of the same blocks.
				enemiesEncountered = new List<int>{ 1, 300, 301, 400, 401, 500, 501, 600, 601, 700, 701, 800, 801, 900, 901, 1000, 1001, 1100, 1101, 1200, 1201, 1300, 1301 };
				miniBossesEncountered = new List<int>{ 380, 480, 580, 680, 780, 880, 980, 1080, 1180, 1280, 1380 };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 11400;
				baseMatDrop = 0.004;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0032, 1)
					};
				// Seven entries, all at 0.004.
				usableDrops.drops = new List<Drop> {
						new Drop(1035, 0.004, 1),
						new Drop(1007, 0.004, 1),
						new Drop(1076, 0.004, 1),
						new Drop(1116, 0.004, 1),
						new Drop(1134, 0.004, 1),
						new Drop(1423, 0.004, 1),
						new Drop(1532, 0.004, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(230, 0.03, 5, 12), new Drop(231, 0.03, 5, 12), new Drop(232, 0.03, 5, 12),
						new Drop(233, 0.03, 5, 12), new Drop(234, 0.03, 5, 12), new Drop(235, 0.03, 5, 12),
						new Drop(236, 0.03, 5, 12), new Drop(237, 0.03, 5, 12), new Drop(238, 0.03, 5, 12) };
				// Twenty-three entries. Single unlocks for 242 down to 239 run from 27 to 45.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(10f, ExploreMilestoneType.decreaseAffliction, 1.1f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 14, 0.0075f, 1, 5),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 242, 0.03f, 3, 6),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 241, 0.03f, 3, 6),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockEquipment, 240, 0.03f, 3, 6),
						new MapExploreMilestone(42f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(45f, ExploreMilestoneType.unlockEquipment, 239, 0.03f, 3, 6),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(58f, ExploreMilestoneType.decreaseAffliction, 1.15f),
						new MapExploreMilestone(69f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(90f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(95f, ExploreMilestoneType.decreaseAffliction, 1.2f),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(110f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(120f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(130f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f),
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.runestones5,200f),
					new Resource(ResourceType.prints4,50f), new Resource(ResourceType.turds3,25f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// Enemies take the 02 and 03 ids and the 81 minibosses of the same blocks as the
				// level 14 overworld.
				mapName = "Goulash Grotto"; 
				mapDesc = "A pungent mixture of blindingly stinky enemies in a dank cave all intent on killing your heroes.  "
					+ "Don't threaten me with a good time.";
				terrainType = MapTerrainType.cave;
				dungeonColor = new Color(0.6f, 0.25f, 0.05f);
				max_x = 12; max_y = 12;
				floors = 4;
				collectionRequired = 105;
				killsRequired = 235;
				explorePrecentRequired = 0.62f;
				baseDamage = 325f;
				baseBlock = 55f;
				baseEnemyStats = 525f;
				minibossMultFactor = 1.65;
				bossMultFactor = 1.91;
				minionMultFactor = 1.30;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.spawnBlind,1,0.69f)
				};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.65,1), new SpecialProperty(GlobalModTypes.defendAll,0.65,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.35,1)
				};
		
				enemiesEncountered = new List<int>{ 1, 302, 303, 402, 403, 502, 503, 602, 603, 702, 703, 802, 803, 902, 903, 1002, 1003, 1102, 1103, 1202, 1203, 1302, 1303 };
				miniBossesEncountered = new List<int>{ 381, 481, 581, 681, 781, 881, 981, 1081, 1181, 1281, 1381 };
				// Seven bosses: 390, then 495 through 995 in steps of 100.
				boss = new List<int>{ 390, 495, 595, 695, 795, 895, 995 };
				baseDiveTime = CustomFunx.TimeInSeconds(0, 41, 30, 0f);
				pointsPerCompletion = 27;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving1, 75), 
					new Resource(ResourceType.diving3, 60),
					new Resource(ResourceType.diving9, 35),
					new Resource(ResourceType.diving10, 25)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 11400;
				baseMatDrop = 0.009;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0034, 1)
					};
				// Six entries, identical to the level 15 dungeon's list.
				usableDrops.drops = new List<Drop> {
						new Drop(1016, 0.005, 1),
						new Drop(1055, 0.006, 1),
						new Drop(1097, 0.006, 1),
						new Drop(1154, 0.004, 1),
						new Drop(1503, 0.004, 1),
						new Drop(1533, 0.006, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(230, 0.08, 6, 14), new Drop(231, 0.08, 6, 14), new Drop(232, 0.08, 6, 14),
						new Drop(233, 0.08, 6, 14), new Drop(234, 0.08, 6, 14), new Drop(235, 0.08, 6, 14),
						new Drop(236, 0.08, 6, 14), new Drop(237, 0.08, 6, 14), new Drop(238, 0.08, 6, 14),
						new Drop(239, 0.05, 5, 10), new Drop(240, 0.05, 5, 10), new Drop(241, 0.05, 5, 10),
						new Drop(242, 0.05, 5, 10)
					};
				completionRewards = new List<Resource> {
					new Resource(ResourceType.gems3,200f), 
					new Resource(ResourceType.runestones3,100f),
					new Resource(ResourceType.prints3,50f)
				};
				// Single unlocks for 259 to 262 at 0.0075 with pair 1 and 3, in id order from 7 to
				// 27.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 14, 0.02f, 3, 7),
						new MapExploreMilestone(7f, ExploreMilestoneType.unlockEquipment, 259, 0.0075f, 1, 3),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(12f, ExploreMilestoneType.unlockEquipment, 260, 0.0075f, 1, 3),
						new MapExploreMilestone(13f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 261, 0.0075f, 1, 3),
						new MapExploreMilestone(24f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 262, 0.0075f, 1, 3),
						new MapExploreMilestone(30f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(35f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(42f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.25f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.25f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.25f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// Its waves, wave effort, damage, block, stats and three multipliers repeat level
				// 13's secret exactly. Heroes start with spawnBlind at 0.77.
				mapName = "Surreptitious Salmagundi"; 
				mapDesc = "A malodorous mosaic of seriously stenchy sight sabotuers dedicated to deadifying all your heroes.  Keep your eyes peeled!";
				terrainType = MapTerrainType.random;
				
				waves = 6;
				baseWaveEffort = 9200;
				baseDamage = 300f;
				baseBlock = 50f;
				baseEnemyStats = 525f;
				minibossMultFactor = 1.66;
				bossMultFactor = 1.93;
				minionMultFactor = 1.32;

				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnBlind,1,0.77f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.67,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.67,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.38,1)
				};
		
				// Enemies take the 04 and 05 ids and the 82 minibosses across the same blocks.
				enemiesEncountered = new List<int>{ 1, 304, 305, 404, 405, 504, 505, 604, 605, 704, 705, 804, 805, 904, 905, 1004, 1005, 1104, 1105, 1204, 1205, 1304, 1305 };
				miniBossesEncountered = new List<int>{ 382, 482, 582, 682, 782, 882, 982, 1082, 1182, 1282, 1382 };
				// Six bosses from levels 9 to 13, including 1396, which is shared only with level
				// 13's secret.
				boss = new List<int>{ 996, 1095, 1195, 1290, 1395, 1396 };
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.noSkills,
					MapModifier.noItems,
					MapModifier.lowerHpRegen
				};
				// The same modifier list and values as level 15's secret.
				modifierValue = new List<double> { 0.225, 1, 1, 0.1 };
				
				highestDefaultAvailableDrop = Rarity.legendary;
				dropStartID = 11400;
				baseMatDrop = 0.008;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0036, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1077, 0.007, 1),
						new Drop(1117, 0.007, 1),
						new Drop(1404, 0.007, 1),
						new Drop(1605, 0.007, 1),
						new Drop(1613, 0.007, 1)
					};
				// Nine ids, 250 to 258, at 0.015 with pair 1 and 5, the first table with these
				// ids.
				equipDrops.drops = new List<Drop> {
						new Drop(250, 0.015, 1, 5), new Drop(251, 0.015, 1, 5), new Drop(252, 0.015, 1, 5),
						new Drop(253, 0.015, 1, 5), new Drop(254, 0.015, 1, 5), new Drop(255, 0.015, 1, 5),
						new Drop(256, 0.015, 1, 5), new Drop(257, 0.015, 1, 5), new Drop(258, 0.015, 1, 5) };
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 14, 0.0175f, 4, 10),
						new MapExploreMilestone(4f, ExploreMilestoneType.unlockEquipment, 262, 0.01f, 1, 5),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(6f, ExploreMilestoneType.unlockEquipment, 260, 0.01f, 1, 5),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(8f, ExploreMilestoneType.unlockEquipment, 261, 0.01f, 1, 5),
						new MapExploreMilestone(9f, ExploreMilestoneType.unlockEquipment, 259, 0.01f, 1, 5),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				currentlyAvailable = false;
				break;
			}
			break;
			//MAP LEVEL 15
			case 15:
			// Level 15 lists overworld, dungeon, secret and tunnel, with no infinity case.
			switch(type)
			{
			//OVERWORLD
			case MapType.overworld:
				// Heroes start with spawnFrozen at 0.33. Enemy damageAll and defendAll reach 0.7
				// and resistAllStatus 0.4.
				mapName = "The South"; 
				mapDesc = "A frosty place where everyone constantly moans about how \"Summer is coming\" yet it never does.  "
					+ "Oh, and there are dragons, and walls, and zombies, and all the good people die.";
				terrainType = MapTerrainType.snow;
				
				waves = 6;
				baseWaveEffort = 4200;
				baseDamage = 325f;
				baseBlock = 60f;
				baseEnemyStats = 600f;
				minibossMultFactor = 1.64;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnFrozen,1,0.33f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.7,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.7,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.4,1)
				};
		
				enemiesEncountered = new List<int>{  };
				miniBossesEncountered = new List<int>{  };
				highestDefaultAvailableDrop = Rarity.rare;
				dropStartID = 11500;
				baseMatDrop = 0.0035;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0035, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1016, 0.0035, 1),
						new Drop(1055, 0.0035, 1),
						new Drop(1097, 0.0035, 1),
						new Drop(1054, 0.0035, 1),
						new Drop(1172, 0.0035, 1)
					};
				// Five ids, 254 to 258, at 0.01, the lowest overworld equipment fraction.
				equipDrops.drops = new List<Drop> {
						new Drop(254, 0.01, 1, 3), new Drop(255, 0.01, 1, 3), new Drop(256, 0.01, 1, 3),
						new Drop(257, 0.01, 1, 3), new Drop(258, 0.01, 1, 3) };
				// Twenty-five entries. Single unlocks run 252 down to 249 from 27 to 38, then 262
				// down to 259 from 65 to 90.
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(10f, ExploreMilestoneType.decreaseAffliction, 1.15f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropUber, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.unlockEquipment, 15, 0.005f, 1, 5),
						new MapExploreMilestone(25f, ExploreMilestoneType.unlockDungeon, 1f),
						new MapExploreMilestone(27f, ExploreMilestoneType.unlockEquipment, 252, 0.01f, 1, 3),
						new MapExploreMilestone(30f, ExploreMilestoneType.unlockDropEpic, 1f),
						new MapExploreMilestone(32f, ExploreMilestoneType.unlockEquipment, 251, 0.01f, 1, 3),
						new MapExploreMilestone(35f, ExploreMilestoneType.unlockEquipment, 250, 0.01f, 1, 3),
						new MapExploreMilestone(38f, ExploreMilestoneType.unlockEquipment, 249, 0.01f, 1, 3),
						new MapExploreMilestone(42f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(60f, ExploreMilestoneType.dropChanceItem, 1.2f),
						new MapExploreMilestone(65f, ExploreMilestoneType.unlockEquipment, 262, 0.0075f, 1, 2),
						new MapExploreMilestone(69f, ExploreMilestoneType.unlockEquipment, 261, 0.0075f, 1, 2),
						new MapExploreMilestone(70f, ExploreMilestoneType.unlockSecret, 1f),
						new MapExploreMilestone(75f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(80f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(85f, ExploreMilestoneType.unlockEquipment, 260, 0.0075f, 1, 2),
						new MapExploreMilestone(90f, ExploreMilestoneType.unlockEquipment, 259, 0.0075f, 1, 2),
						new MapExploreMilestone(100f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(120f, ExploreMilestoneType.dropChanceEquip, 1.2f),
						new MapExploreMilestone(130f, ExploreMilestoneType.rareEnemyChance, 1.25f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(500f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(1000f, ExploreMilestoneType.worldBoost, 1.2f),
					};
				completionRewards = new List<Resource> {new Resource(ResourceType.wood4,2000f), 
					new Resource(ResourceType.ore4,1000f), new Resource(ResourceType.turds4,250f)};
				break;
				
			//DUNGEON
			case MapType.dungeon:
				// 13 by 12 over 4 floors, with the same three targets as level 14's dungeon: 105,
				// 235 and 0.62.
				mapName = "Summerise Castle"; 
				mapDesc = "The abandoned seat of power in the southern reaches of Northeros... and is about as pleasant as "
					+ "a seat that has abandoned all pretense of hygeine if you catch my drift";
				terrainType = MapTerrainType.building;
				dungeonColor = new Color(0.8f, 0.8f, 0.8f);
				max_x = 13; max_y = 12;
				floors = 4;
				collectionRequired = 105;
				killsRequired = 235;
				explorePrecentRequired = 0.62f;
				baseDamage = 355f;
				baseBlock = 65f;
				baseEnemyStats = 675f;
				minibossMultFactor = 1.65;
				bossMultFactor = 1.91;
				minionMultFactor = 1.30;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnFrozen,1,0.5f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.75,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.75,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.45,1)
				};
		
				enemiesEncountered = new List<int>{  };
				miniBossesEncountered = new List<int>{  };
				// Arguments (0, 47, 0, 0f), the largest dive-time arguments any dungeon passes.
				baseDiveTime = CustomFunx.TimeInSeconds(0, 47, 0, 0f);
				pointsPerCompletion = 31;
				uniqueDiveRewards = new List<Resource> {
					new Resource(ResourceType.diving2, 100), 
					new Resource(ResourceType.diving4, 65),
					new Resource(ResourceType.diving7, 50),
					new Resource(ResourceType.diving8, 30)
				};
				highestDefaultAvailableDrop = Rarity.uber;
				dropStartID = 11500;
				baseMatDrop = 0.005;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.00375, 1)
					};
				usableDrops.drops = new List<Drop> {
						new Drop(1016, 0.005, 1),
						new Drop(1055, 0.006, 1),
						new Drop(1097, 0.006, 1),
						new Drop(1154, 0.004, 1),
						new Drop(1503, 0.004, 1),
						new Drop(1533, 0.006, 1)
					};
				equipDrops.drops = new List<Drop> {
						new Drop(250, 0.05, 2, 5), new Drop(251, 0.05, 2, 5), new Drop(252, 0.05, 2, 5),
						new Drop(253, 0.05, 2, 5), new Drop(254, 0.05, 2, 5), new Drop(255, 0.05, 2, 5),
						new Drop(256, 0.05, 2, 5), new Drop(257, 0.05, 2, 5), new Drop(258, 0.05, 2, 5),
						new Drop(259, 0.03, 2, 4), new Drop(260, 0.03, 2, 4), new Drop(261, 0.03, 2, 4),
						new Drop(262, 0.03, 2, 4)
					}; 
				completionRewards = new List<Resource> {
					new Resource(ResourceType.turds3,200f), 
					new Resource(ResourceType.mullets4,100f),
					new Resource(ResourceType.ooze4,50f)
				};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockEquipment, 15, 0.015f, 3, 7),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropLeg, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dungeonSuccess, 1.15f),
						new MapExploreMilestone(15f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dungeonFailRedux, 1.15f),
						new MapExploreMilestone(25f, ExploreMilestoneType.portalKnowledge, 1.2f),
						new MapExploreMilestone(30f, ExploreMilestoneType.dropChanceMat, 1.2f),
						new MapExploreMilestone(40f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(42f, ExploreMilestoneType.incCompRewards, 1.2f),
						new MapExploreMilestone(50f, ExploreMilestoneType.worldBoost, 1.1f),
						new MapExploreMilestone(100f, ExploreMilestoneType.worldBoost, 1.15f),
						new MapExploreMilestone(250f, ExploreMilestoneType.worldBoost, 1.2f)
					};
				break;
				
			//SECRET
			case MapType.secret:
				// Heroes start with spawnFrozen at 0.69. Enemy damageAll and defendAll reach 0.8
				// and resistAllStatus 0.5, the highest values in the file.
				mapName = "Beyond the Wall"; 
				mapDesc = "This is the place they send traitors and the cursed.  I'm sure the people out here are nice, honest folk.";
				terrainType = MapTerrainType.snow;
				
				waves = 6;
				baseWaveEffort = 10000;
				baseDamage = 400f;
				baseBlock = 75f;
				baseEnemyStats = 750f;
				minibossMultFactor = 1.66;
				bossMultFactor = 1.93;
				minionMultFactor = 1.32;

				//starting bonuses
				defaultHeroProperties = new List<SpecialProperty> {new SpecialProperty(GlobalModTypes.spawnFrozen,1,0.69f)};
				defaultEnemyProperties = new List<SpecialProperty> {
					new SpecialProperty(GlobalModTypes.damageAll,0.8,1), 
					new SpecialProperty(GlobalModTypes.defendAll,0.8,1),
					new SpecialProperty(GlobalModTypes.resistAllStatus,0.5,1)
				};
		
				enemiesEncountered = new List<int>{  };
				miniBossesEncountered = new List<int>{  };
				
				mapModifier = new List<MapModifier> {
					MapModifier.strongerEnemies,
					MapModifier.noSkills,
					MapModifier.noItems,
					MapModifier.lowerHpRegen
				};
				modifierValue = new List<double> { 0.225, 1, 1, 0.1 };
				highestDefaultAvailableDrop = Rarity.epic;
				dropStartID = 11500;
				baseMatDrop = 0.006;
				
				rareEnemies.drops = new List<Drop> {
						new Drop(5002, 0.0036, 1)
					};
				// Five entries at 0.007 with a trailing comma.
				usableDrops.drops = new List<Drop> {
						new Drop(1017, 0.007, 1),
						new Drop(1036, 0.007, 1),
						new Drop(1135, 0.007, 1),
						new Drop(1424, 0.007, 1),
						new Drop(1606, 0.007, 1),
					};
				equipDrops.drops = new List<Drop> {
						new Drop(250, 0.04, 3, 7), new Drop(251, 0.04, 3, 7), new Drop(252, 0.04, 3, 7),
						new Drop(253, 0.04, 3, 7), new Drop(254, 0.04, 3, 7), new Drop(255, 0.04, 3, 7),
						new Drop(256, 0.04, 3, 7), new Drop(257, 0.04, 3, 7), new Drop(258, 0.04, 3, 7),
						new Drop(259, 0.03, 3, 5), new Drop(260, 0.03, 3, 5), new Drop(261, 0.03, 3, 5),
						new Drop(262, 0.03, 3, 5)
					};
				milestones = new List<MapExploreMilestone> {
						new MapExploreMilestone(3f, ExploreMilestoneType.unlockEquipment, 15, 0.0125f, 4, 10),
						new MapExploreMilestone(5f, ExploreMilestoneType.unlockDropMythic, 1f),
						new MapExploreMilestone(7f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(10f, ExploreMilestoneType.unlockDropDivine, 1f),
						new MapExploreMilestone(13f, ExploreMilestoneType.dropChanceMat, 1.25f),
						new MapExploreMilestone(15f, ExploreMilestoneType.incCompRewards, 1.25f),
						new MapExploreMilestone(18f, ExploreMilestoneType.dropChanceEquip, 1.25f),
						new MapExploreMilestone(20f, ExploreMilestoneType.dropChanceEquip, 1.25f)
					};
				break;
				
			//TUNNEL
			case MapType.tunnel:
				currentlyAvailable = false;
				break;
			}
			// Closes case 15. A level below 1 or above 15 matches no case, so the constructor
			// returns having set only mapLevel and mapType.
			break;
		}
	}
}
