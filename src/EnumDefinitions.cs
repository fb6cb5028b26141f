/// <summary>
/// Values are implicit and count up from none = 0, so equipmentSlot is 118. Unity stores enum
/// fields as their integer, so inserting or reordering members shifts every later value already set
/// in assets. Add new members at the end.
/// </summary>
public enum ResourceType
{
    none,
    /// <summary>
    /// The bare name is the first tier and the numbered names continue at 2. The airship, salvage,
    /// garden, diving and chip sets start at 1.
    /// </summary>
    mullets,
    mullets2,
    mullets3,
    mullets4,
    mullets5,
    mullets6,
    ooze,
    ooze2,
    ooze3,
    ooze4,
    ooze5,
    ooze6,
    wood,
    wood2,
    wood3,
    wood4,
    wood5,
    wood6,
    ore,
    ore2,
    ore3,
    ore4,
    ore5,
    ore6,
    gems,
    gems2,
    gems3,
    gems4,
    gems5,
    gems6,
    runestones,
    runestones2,
    runestones3,
    runestones4,
    runestones5,
    runestones6,
    prints,
    prints2,
    prints3,
    prints4,
    prints5,
    prints6,
    turds,
    turds2,
    turds3,
    turds4,
    turds5,
    turds6,
    airship1,
    airship2,
    airship3,
    airship4,
    airship5,
    airship6,
    airship7,
    airship8,
    airship9,
    airship10,
    salvage1,
    salvage2,
    salvage3,
    salvage4,
    salvage5,
    salvage6,
    salvage7,
    salvage8,
    salvage9,
    salvage10,
    salvage11,
    salvage12,
    salvage13,
    salvage14,
    salvage15,
    portalKnowledge,
    particles,
    marketCredits,
    QuestCrest,
    garden1,
    garden2,
    garden3,
    garden4,
    garden5,
    garden6,
    garden7,
    garden8,
    garden9,
    garden10,
    garden11,
    garden12,
    garden13,
    garden14,
    garden15,
    garden16,
    garden17,
    garden18,
    garden19,
    garden20,
    garden21,
    garden22,
    garden23,
    garden24,
    garden25,
    garden26,
    garden27,
    garden28,
    garden29,
    garden30,
    diving1,
    diving2,
    diving3,
    diving4,
    diving5,
    diving6,
    diving7,
    diving8,
    diving9,
    diving10,

    equipmentSlot,
    usableSlot,
    materialSlot,

    chip1,
    chip2,
    chip3,
    chip4,
    chip5,
    chip6,
    chip7,
    chip8,
    chip9,
    chip10,

    // virtual, for libary book timers 
    compute,
    // for time mulletz
    mulletsTime,


    // these are all one per siege

    siege1,    
    siege2,    
    siege3,    
    siege4,    
    siege5,
    siege6,
    siege7,    
    siege8,    
    siege9,    
    siege10,    

    
        


}

public enum RoamerType
{
    animal,
    artifactCharge,
    banner,
    blackmithMats,
    buff,
    canx,
    cleanse,
    combatRewards,
    consumable,
    cooldown,
    damage,
    diver,
    equipment,
    exped,
    exploreSpeed,
    garden,
    HP,
    portalKnowledge,
    material,
    medicalTent,
    monster,
    mullets,
    newEvent,
    particle,
    posStatus,
    research,
    rez,
    slurry,
    statusEffect,
    timeMullets,
    totem,
    treasure,
    turret,
    random,
    resupplyMinigame
}

public enum SettingType
{
    none,
    lowPopups,
    medPopups,
    fortressAlert,
    alchemyAlert,
    apothAlert,
    blacksmithAlert,
    artifactAlert,
    expedAlert,
    researchAlert,
    blessingAlert,
    libraryAlert,
    gardenAlert,
    dojoAlert,
    fishingAlert,
    ventAlert,
    featReservedAlert1,
    featReservedAlert2,
    featReservedAlert3,
    featReservedAlert4,
    featReservedAlert5,
    bgMusic,
    soundEffects,
    autoRunOverworld,
    autoSave,
    cheatsEnabled,
    timeMulletsActive,
    mulleteriaConfBox,
    autoClickRoamers,
    hints,
    leanTween,
    showDPS,
    autoRunSecret,
    fortressPopup,
    alchemyPopup,
    apothecaryPopup,
    armoryPopup,
    bazaarPopup,
    blacksmithPopup,
    artifactPopup,
    expedPopup,
    researchPopup,
    blessingPopup,
    libraryPopup,
    gardenPopup,
    dojoPopup,
    adventurePopup,
    inventoryPopup,
    divingPopup,
    tavernPopup,
    generalPopup,
    cheevPopup,
    questPopup,
    factionPopup,
    relicsPopup,
    timeMulletDisplay,
    playerUpgConf,
    skipEvents,
    combatGrower,
}
/// <summary>
/// Explicit values keep these stable if the list is reordered. They run from native = 0 up to
/// opposed = 5.
/// </summary>
public enum SkillAlignment
{
    native = 0,
    aligned = 1,
    halfAligned = 2,
    adjacent = 3,
    halfOpposed = 4,
    opposed = 5
}

/// <summary>
/// none is 1, not 0, so an unassigned field defaults to load.
/// </summary>
public enum SkillLoudoutMode
{
    load,
    none,
    save
}
/// <summary>
/// An unassigned field defaults to hybrid, the member at 0.
/// </summary>
public enum SkillType
{
    hybrid,
    spell,
    technique
}

/// <summary>
/// all is 13, the last member, so new stats placed before it would change its value.
/// </summary>
public enum Stats
{
    none,
    maxHP,
    strength,
    toughness,
    intelligence,
    spirit,
    agility,
    aptitude,
    perception,
    luck,
    mulletude,
    damage,
    block,
    all,
    
}

public enum StatusEffects
{
    none,
    awesomified,
    barrier,
    blessed,
    haste,
    inspired,
    regen,
    sharpsight,
    thorns,
    bleed,
    blind,
    burn,
    confused,
    dazed,
    fear,
    frozen,
    inept,
    jinxed,
    poison,
    seal,
    sleep,
    slow,
    stoned,
    stupidified,
    unbalanced,
    lure,
    berzerk,
    /// <summary>
    /// The three random choices sit after every concrete effect, at 27 to 29.
    /// </summary>
    random,
    randomPositive,
    randomNegative


}
public enum TargetType
{
    none,
    self,
    character,
    adversary,
    ally,
    needsHealing,
    skillCooldown,
    allyStatusCleanse,
    adversaryStatusCleanse,
    needsRez,
    everyone,
    everyoneExceptSelf,
    allyPartyExceptSelf

}

public enum TimePerSettings
{
    none,
    perSecond,
    perMinute,
    perHour,
    perDay
}


/// <summary>
/// An unassigned field defaults to artillery.
/// </summary>
public enum TroopType
{
    artillery,
    magic,
    melee,
    range,
    wall
}
public enum UnlockType
{
    byDefault,
    overworld,
    dungeon,
    secretArea,
    tunnel,
    building,
    expedition,
    research,
    artifact,
    undecided,
    featureLevel,
    infinityPortal,
    faction,
    achievement,
    troll,    // syncs on game start, but appears randomly
    quest,
    dungeonDiveUpg,
    dojo,

}
/// <summary>
/// Every member keeps its slot, because removing any one would renumber all later unlocks.
/// </summary>
public enum Unlocks
{
    none,
    activities,
    autoBlessingRenew,
    berzerker,
    classes,
    combatHelpers,
    equipment,
    AtPage12,
    factions,
    infinityPortals,
    interventions,
    inventory,
    mullets,
    particles,
    prestige,
    queuedBuilds,
    resources,
    DEPRECATED3,
    skills,
    talents,
    workers,
    formations



}

public enum UpgradeDisplayType {
    flat,
    flatDecimal1,
    flatDecimal2,
    onOff,
    percent,
    percentChance,
    percentDecimal1,
    time,
    xMultiplier,
    reduxPercent,
    unknown
}


/// <summary>
/// An unassigned field defaults to melee.
/// </summary>
public enum WeaponType
{
    melee,
    range,
    magic
}

public enum Feature
{
    none,
    fortress,
    tavern,
    quests,
    blacksmith,
    alchemy,
    armory,
    artifacts,
    bazaar,
    apothecary,
    expedition,
    research,
    blessings,
    dungeonDiving,
    library,
    garden,
    computing,
    relics,
    dojo,
    adventure,
    marketplace,
    portalMaster,
    inventory,
    consumableSlots,
    materialSlots,
    exploreBagSlots,
    sieges
}

public enum BuildingType
{
    none,
    Producer
}

public enum ResourceBasicType
{
    none,
    mullets,
    ooze,
    wood,
    ore,
    gems,
    runestones,
    blueprints,
    turds
}

public enum IncreaseType
{
    additive,
    multiplicative
}

/// <summary>
/// Every kind of global bonus. OverviewManager names this type GMod (a global alias in GMod.cs).
/// Members after none are in alphabetical order; add new members at the end.
/// </summary>
public enum GlobalModTypes
{
    none,
    adventureSpeed,
    agility,
    airDamage,
    alchAllCost,
    alchMaxVatCapacity,
    alchTransmogrifyCost,
    alchTransmogrifySpeed,
    alchTransmuteCost,
    alchTransmuteSpeed,
    allBlacksmithResources,
    allDungeonResources,
    allFortressProduction,
    allGems,
    allMullets,
    allOoze,
    allOre,
    allPrints,
    allRunestones,
    allstats,
    allTurds,
    allWood,
    apothBrewSpeed,
    apothCreditBonus,
    apothDistillSpeed,
    apothUpgradePoints,
    aptitude,
    armorerCostRedux,
    armorerSellValue,
    artChargeAll,
    artChargeBlack,
    artChargeBlue,
    artChargeGreen,
    artChargeOrange,
    artChargePurple,
    artChargeRed,
    artChargeWhite,
    artChargeYellow,
    artifactPower,
    artifactUpgCost,
    artSlotChargeSpeed,
    artUpgradePoints,
    awesomeDamage,
    bazaarDisposal,
    bazaarExchangeRate,
    bazaarPurchDiscount,
    bazaarPurchQuality,
    bazaarPurchQuantity,
    bazaarRestockSpeed,
    bazaarTradeResetSpeed,
    blacksmithAllCosts,
    blacksmithBoost,
    blacksmithUpgPoints,
    blessingCost,
    blessingDuration,
    blessingPower,
    buildEfficiency,
    buildingSpace,
    buildSpeed,
    chanceBattleBoost,
    chanceCanx,
    chanceCanxRedux,
    chanceCombatAmbush,
    chanceCombatSurprise,
    chanceCrit,
    chanceCritRedux,
    chanceDeflect,
    chanceDeflectRedux,
    chanceDodge,
    chanceDodgeRedux,
    chanceFullPierce,
    chanceSplash,
    combatMullets,
    combatOoze,
    combatRewards,
    compComponentCost,
    compComponentPower,
    compFoundrySpeed,
    compGlobalCompute,
    compGlobalHeatCool,
    compGlobalPowerGen,
    compGlobalPowerUse,
    compGlobalRam,
    compGlobalStorage,
    compHeatThreshold,
    compUpgradeCost,
    craftingSpeed,
    craftRarity,
    damageAll,
    damageAOE,
    damageBoss,
    damageCrit,
    damageMagical,
    damagePhysical,
    damagePsionic,
    damageRegular,
    damageSkill,
    damageSplash,
    defendAll,
    defendAOE,
    defendBoss,
    defendCrit,
    defendMagical,
    defendPhysical,
    defendPsionic,
    defendRegular,
    defendSkill,
    defendSplash,
    diveBoost,
    diveNormalRewards,
    diveSpecialRewards,
    diveSpeed,
    diveTimeIncreasePerCompetion,
    dojoActivitySpeed,
    dojoRepairSpeed,
    dojoTrainingEffect,
    dojoTrainSpeed,
    dropChanceAll,
    dropChanceEquip,
    dropChanceMat,
    dropChanceUsable,
    dungeonCooldown,
    dungeonEventFailRedux,
    dungeonEventSuccess,
    dungeonTicketChance,
    earthDamage,
    equipmentRarity,
    equipQuality,
    expedCost,
    expedMaxDistance,
    expedRarity,
    expedRewards,
    expedSpeed,
    expedSuccess,
    expedUpgPoints,
    factionBoost,
    fireDamage,
    foremanLearnSpeed,
    fortressUpgPoints,
    fusionCost,
    fusionQuality,
    fusionRarity,
    fusionSpeed,
    gardenEngineeringSpeed,
    gardenGrowthCycleTime,
    gardenHarvestAmount,
    gardenPrepTime,
    gardenReplantTime,
    gardenSoilSturdiness,
    gems,
    gems2,
    gems3,
    gems4,
    gems5,
    gems6,
    heroAdvSpeedActyBoost,
    heroAlchemyActyBoost,
    heroApothActyBoost,
    heroArtifactActyBoost,
    heroBlessingActyBoost,
    heroBuildActyBoost,
    heroComputeActyBoost,
    heroExpedActyBoost,
    heroGardenActyBoost,
    heroGatherActyBoost,
    heroHireCost,
    heroItemCooldown,
    heroOozeCollectActyBoost,
    heroRelicActyBoost,
    heroResearchActyBoost,
    heroSmithActyBoost,
    heroTavernActyBoost,
    holyDamage,
    inflictBerzerk,
    inflictBleed,
    inflictBlind,
    inflictBurn,
    inflictConfused,
    inflictDazed,
    inflictFear,
    inflictFrozen,
    inflictInept,
    inflictJinxed,
    inflictPoison,
    inflictSeal,
    inflictSleep,
    inflictSlow,
    inflictStatusChance,
    inflictStoned,
    inflictStupidified,
    infPortalCooldown,
    infPortalEnemyGrowth,
    infPortalFewerEnemies,
    intelligence,
    interventionCooldown,
    interventionDuration,
    interventionPointRegen,
    interventionPower,
    itemConsumeChance,
    itemDuration,
    itemEffectiveness,
    itemItemCooldown,
    itemRecoveryTime,
    itemUseSpeed,
    libraryUpgPoints,
    lightningDamage,
    luck,
    mapCompletionRewards,
    mastery0Speed,
    mastery1Speed,
    mastery2Speed,
    mastery3Speed,
    mastery4Speed,
    maxHP,
    maxInterventionPoints,
    mullets,
    mullets2,
    mullets3,
    mullets4,
    mulletude,
    nodelock,
    numDivers,
    ooze,
    ooze2,
    ooze3,
    ooze4,
    ooze5,
    ooze6,
    ore,
    ore2,
    ore3,
    ore4,
    ore5,
    ore6,
    perception,
    piercePercent,
    pizzaDamage,
    portalKnowledge,
    prestigePoints,
    prints,
    prints2,
    prints3,
    prints4,
    prints5,
    prints6,
    questNewGenChance,
    questRequirements,
    random,
    relicActivateCooldown,
    relicCharge,
    relicDrawbackReduce,
    relicEquipCooldown,
    relicPower,
    relicProduction,
    relicTriggerTime,
    relicUpgPoints,
    researchEfficiency,
    researchFundingCap,
    researchFundingEff,
    researchPoolCap,
    researchPower,
    researchSpeed,
    researchTeamUpgPoints,
    resistAllStatus,
    resistBerzerk,
    resistBleed,
    resistBlind,
    resistBurn,
    resistConfused,
    resistDazed,
    resistFear,
    resistFrozen,
    resistInept,
    resistJinxed,
    resistPoison,
    resistSeal,
    resistSleep,
    resistSlow,
    resistStoned,
    resistStupidified,
    resistUnbalanced,
    resourceCap,
    rezCountChanceIgnore,
    rezCountDecrease,
    rezDecrementSpeed,
    rezHalfTimerChance,
    rezWithBuffChance,
    roamerBoost,
    runestones,
    runestones2,
    runestones3,
    runestones4,
    runestones5,
    runestones6,
    salvageTierBoost,
    secretMapEnemyNerf,
    secretMapTravelSpeed,
    skillCooldown,
    skillRecovery,
    spawnBlind,
    spawnBurn,
    spawnConfused,
    spawnDazed,
    spawnFear,
    spawnFrozen,
    spawnInept,
    spawnJinxed,
    spawnPoison,
    spawnSeal,
    spawnSleep,
    spawnSlow,
    speedAttackRecovery,
    speedHealing,
    speedRez,
    speedSkill,
    spirit,
    startingDungeonTickets,
    strength,
    studySpeed,
    stupidDamage,
    talentPoints,
    targetingQuality,
    timeMulletMax,
    timeMulletOnlineGain,
    timeMulletPerHour,
    timeMulletPower,
    toughness,
    trialDifficulty,
    turds,
    turds2,
    turds3,
    turds4,
    turds5,
    turds6,
    unlock,
    voidDamage,
    waterDamage,
    wood,
    wood2,
    wood3,
    wood4,
    wood5,
    wood6,
    workerEffectiveness,
    workerGainTime,
    workerMax,
    xpActivity,
    xpAirship,
    xpClass,
    xpFaction,
    xpFeature,
    xpHero,
    xpSkill
}

/// <summary>
/// How a global modifier source counts: multipliers multiply together, flat amounts add up.
/// </summary>
public enum ModType
{
    mult,
    flat
}

public enum ResourceSuperType
{
    none,
    basic,
    plant,
    premium,
    rare,
    chip,
    dungeonDiver,
    salvage,
    airship,
    particle
}

public enum AudioTrack
{
    none,
    overview,
    fortress,
    mapSelection,
    portals
}

public enum ArrowDir
{
    none,
    up,
    upLeft,
    left,
    right,
    down
}

/// <summary>
/// Lowest first. crappy to awesome are 0 to 9, the order of the emblem ids 10000 to 10009;
/// dragon comes after them.
/// </summary>
public enum Rarity
{
    crappy,
    common,
    uncommon,
    rare,
    uber,
    epic,
    legendary,
    mythic,
    divine,
    awesome,
    dragon
}

public enum ItemType
{
    equipment,
    item,
    material,
    special,
    weird,
    consumable
}

/// <summary>
/// An unassigned field defaults to weapon.
/// </summary>
public enum EquipSlot
{
    weapon,
    shield
}

/// <summary>
/// none, then one element for each elemental damage bonus (fireDamage and so on).
/// </summary>
public enum Element
{
    none,
    air,
    awesome,
    earth,
    fire,
    holy,
    lightning,
    pizza,
    stupid,
    @void,
    water
}

/// <summary>
/// The rune set into a weapon; its name is also its icon's name under Icons/Elements.
/// </summary>
public enum RuneElement
{
    None,
    Air,
    Awesome,
    Earth,
    Fire,
    Holy,
    Lightning,
    Pizza,
    Stupid,
    Void,
    Water
}

public enum DamageType
{
    physical,
    magical,
    psionic,
    pure
}

public enum ItemUseScope
{
    none
}

/// <summary>
/// What an item, map or dungeon counts. The rarity names count the equipment found of that rarity.
/// </summary>
public enum MetricType
{
    kills,
    completions,
    exp,
    roamers,
    durationBest,
    durationLast,
    durationOffline,
    durationTotal,
    diveCompletions,
    percentDiscovered,
    autoSalvage,
    gainCombat,
    bought,
    traded,
    gainOther,
    spent,
    disposed,
    equipmentDropped,
    matsDropped,
    usablesDropped,
    common,
    uncommon,
    rare,
    uber,
    epic,
    legendary,
    mythic,
    divine,
    awesome
}

public enum CombatEffectType
{
    damage,
    heal,
    delay,
    bomb,
    buff,
    inflictStatus,
    cleanseNegStatus,
    cleansePosStatus,
    skillCooldown,
    resurrect,
    drain,
    flee,
    instakill,
    itemUseFree,
    rezTimer,
    rezCount,
    syphonCooldown,
    summonAnimal,
    summonBanner,
    summonMedical,
    summonTotem,
    summonTurret
}

/// <summary>
/// What a hero is busy with; idle (0) is a hero with nothing assigned.
/// </summary>
public enum Activities
{
    idle,
    adventure,
    build,
    gather,
    portaling
}

/// <summary>
/// Whether a hero can act; alive (0) is the default.
/// </summary>
public enum CombatStatus
{
    alive,
    dead
}

public enum MapType
{
    overworld,
    dungeon,
    secret,
    trial,
    tunnel,
    infinity
}

public enum MapTerrainType
{
    building,
    cave,
    chess,
    city,
    desert,
    dirt,
    forest,
    grass,
    lakes,
    lava,
    mountains,
    random,
    slime,
    snow,
    swamp,
    trial
}

/// <summary>
/// A map's rule changes; MapData pairs each with its strength in modifierValue.
/// </summary>
public enum MapModifier
{
    fewerEvents,
    fewerRoamers,
    lowerDamage,
    lowerHpRegen,
    moreBosses,
    noBlock,
    noItems,
    noSkills,
    only1hero,
    only2heroes,
    only3heroes,
    only4heroes,
    slowerRegAttackRecovery,
    slowerSkillCooldown,
    slowerSkillExecution,
    slowerSkillRecovery,
    strongerBosses,
    strongerEnemies
}

/// <summary>
/// What a map's exploration milestone grants: a multiplier (drop chances, rewards, boosts) or an
/// unlock (areas, drop rarities, an extra equipment drop).
/// </summary>
public enum ExploreMilestoneType
{
    decreaseAffliction,
    dropChanceEquip,
    dropChanceItem,
    dropChanceMat,
    dungeonFailRedux,
    dungeonSuccess,
    fasterCooldown,
    incCompRewards,
    perWaveRewards,
    portalKnowledge,
    rareEnemyChance,
    slowEnemyGrowth,
    unlockDropDivine,
    unlockDropEpic,
    unlockDropLeg,
    unlockDropMythic,
    unlockDropUber,
    unlockDungeon,
    unlockEquipment,
    unlockSecret,
    worldBoost
}

/// <summary>
/// The kind of encounter an adventure starts; random leaves the choice to the adventure.
/// </summary>
public enum EventType
{
    enemies,
    miniboss,
    boss,
    random
}

public enum RelicChargeMode
{
    none
}

/// <summary>
/// The computing part groups, in the order of ComponentData's id hundreds (1 power to 6 utility);
/// the same names tell which value a ComponentEffect changes.
/// </summary>
public enum ComponentType
{
    power,
    heat,
    production,
    ram,
    storage,
    utility
}

/// <summary>
/// What a foreman is doing. Training (0) is the idle state: a foreman not building or recovering
/// trains one of its upgrades.
/// </summary>
public enum ForemanMode
{
    Training,
    Building,
    Recovery
}

/// <summary>
/// The armory's screens: buying from its stock, selling to it, and its storage.
/// </summary>
public enum ArmoryMode
{
    purchase,
    sell,
    storage
}

/// <summary>
/// The bazaar's screens; none is its start screen.
/// </summary>
public enum BazaarMode
{
    none,
    purchase,
    trade,
    database,
    emblem,
    upgrades,
    dispose
}

/// <summary>
/// What clicking a piece of equipment (or a recipe) does on the blacksmith's screen; None when no
/// mode is open.
/// </summary>
public enum BlacksmithMode
{
    None,
    Enhance,
    Reroll,
    Fusion,
    Salvage,
    Craft,
    Database
}

/// <summary>
/// The apothecary's screens: brewing, distilling and its storage.
/// </summary>
public enum ApothecaryMode
{
    brew,
    distill,
    storage
}

/// <summary>
/// What a quest counts.
/// </summary>
public enum QuestType
{
    marketplacePurchase,
    disposal,
    trade,
    clickRoamers,
    distill
}

/// <summary>
/// What kind of foe an enemy is; its glow in the enemy lists follows it.
/// </summary>
public enum EnemyType
{
    normal,
    minion,
    miniboss,
    boss,
    rare
}

/// <summary>
/// What can follow a dungeon event choice: each outcome of a DungeonChoice lists its own.
/// </summary>
public enum Consequences
{
    none,
    advance,
    ambushed,
    bigTreasure,
    boost,
    boss,
    buffEnemies,
    buffHeroes,
    cursedChestBattle,
    damage,
    enemies,
    getItem,
    getResource,
    halveAux,
    miniboss,
    payCheaperToll,
    payToll,
    quarterAux,
    repelEnemies,
    rest,
    retreat,
    revealMap,
    shortcut,
    smallTreasure,
    spendResource,
    statusEnemies,
    statusHeroes,
    surprise,
    teleport,
    ticket,
    voidCost,
    voidItem,
    voidResource,
    weakenEnemies
}

/// <summary>
/// The kinds of dungeon event; each offers its own choices (DungeonEvent.GetDungeonChoice).
/// </summary>
public enum DungeonEventType
{
    bridgeCrossing,
    crystal,
    campsite,
    cursedChest,
    distractedEnemies,
    equipmentVendor,
    finalBoss,
    investigateNoise,
    lair,
    miniBoss,
    mysteryDude,
    normalEnemies,
    orb,
    resourceTrader,
    sarcophagus,
    secretPassage,
    statue,
    teleport,
    trap
}

/// <summary>
/// Where a buff comes from. Event is capitalised, as event is a C# keyword.
/// </summary>
public enum EffectSource
{
    none,
    roamer,
    Event,
    skill,
    item
}

/// <summary>
/// What dealt a hit: an attack, a skill, an item, a status effect, an event or a roamer.
/// </summary>
public enum DamageSource
{
    attack,
    skill,
    item,
    status,
    Event,
    roamer
}

/// <summary>
/// What a garden plot is doing: idle (none), growing its plant, bioengineering the next plant,
/// replanting the same plant after a harvest, or preparing (transition) for a new plant.
/// </summary>
public enum GardenPlotFunction
{
    none,
    grow,
    engineer,
    replant,
    transition
}
