using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the adventure party's trips into the maps: exploring the map being run (the heroes heal,
/// roamers appear and events start as time goes by), the event under way (a fight, or a dungeon event's
/// choices), and the wipeout when the whole party has fallen. It also holds what the map screen
/// reads: the map being run, the adventuring party, the secret areas' enemy boost and the drop
/// chance bonuses.
/// </summary>
public class AdventureMgr : MonoBehaviour
{
    public GameManager GM;
    /// <summary>The map the party is in; null when it is in none.</summary>
    [NonSerialized] public Map curMap;
    /// <summary>
    /// How much stronger a secret area's enemies are (1 = not at all); set by the hidden map's
    /// CalcEnemyStatIncr.
    /// </summary>
    [NonSerialized] public double secretEnemyStatBonus = 1;
    /// <summary>The event under way; null while exploring.</summary>
    [NonSerialized] public DungeonEvent activeEvent;
    /// <summary>The run through curMap toward its targets; null when in no map.</summary>
    [NonSerialized] public MapRun curRun;

    [Header("Windows")]
    public CanvasGroup adventureWindow;
    public TMP_Text mapNameText;
    public TMP_Text exploreText;
    public Roamer roamer;
    public SettingsBox autoClickRoamersToggle;
    /// <summary>The setting that runs dungeon events by themselves (StartDungeonEvent).</summary>
    public SettingsBox skipEventsToggle;

    [Header("Explore Message")]
    public CanvasGroup exploreMessageBox;
    public TMP_Text exploreMessageText;
    public Image exploreMessageIcon;

    [Header("Dungeon Event")]
    public CanvasGroup eventPanel;
    public TMP_Text eventTitleText;
    public TMP_Text[] choiceTexts;

    [Header("Wipeout")]
    public CanvasGroup wipeoutPanel;
    public TMP_Text wipeoutTimerText;
    public Transform ghostBox;
    public GhostNinja ghostNinjaPrefab;
    /// <summary>
    /// Seconds a wiped-out party waits before it starts again, and between two ghosts.
    /// </summary>
    public float wipeoutTime = 60f;
    public float ghostSpawnTime = 0.4f;

    [Header("Timers")]
    /// <summary>
    /// Seconds of exploring between two events, and between two roamers, at random within these.
    /// </summary>
    public float minEventTime = 20f;
    public float maxEventTime = 40f;
    public float minRoamerTime = 10f;
    public float maxRoamerTime = 30f;
    /// <summary>
    /// Seconds of exploring (at normal speed) a dungeon's or tunnel's cell takes.
    /// </summary>
    public float cellEffort = 5f;
    /// <summary>
    /// Share of max HP the party's heroes regain each second of exploring (before the healing
    /// speed bonus).
    /// </summary>
    public float hpRegenPerSecond = 0.02f;
    [NonSerialized] public float timeToNextEvent;
    [NonSerialized] public float timeToNextRoamer;
    /// <summary>
    /// Seconds of faster (double speed) exploring left.
    /// </summary>
    [NonSerialized] public float exploreBoostTimeLeft;
    [NonSerialized] public bool wipedOut;
    float messageTimeLeft;
    float ghostTimeLeft;

    /// <summary>The heroes set to adventuring.</summary>
    public Party adventureParty
    {
        get { return GM.heroMgr.GetParty(Activities.adventure); }
    }

    public bool InMap()
    {
        return curMap != null;
    }

    /// <summary>
    /// Whether the map the party is in has that modifier (CustomFunx.GetMapModDesc words each).
    /// </summary>
    public bool HasMapModifier(MapModifier mod)
    {
        return InMap() && curMap.GetData().CheckForModifier(mod) >= 0;
    }

    /// <summary>
    /// The value of the modifier in the map the party is in (a share: 0.7 for 70%), 0 where it
    /// has none.
    /// </summary>
    public double GetMapModifier(MapModifier mod)
    {
        return InMap() ? Math.Max(0, curMap.GetData().CheckForModifier(mod)) : 0;
    }

    /// <summary>
    /// Seconds of exploring until the next event: at random within its bounds, longer by the map's
    /// fewerEvents (half as many, twice as long).
    /// </summary>
    float NextEventWait()
    {
        return UnityEngine.Random.Range(minEventTime, maxEventTime) / (float)(1 - GetMapModifier(MapModifier.fewerEvents));
    }

    /// <summary>
    /// Seconds of exploring until the next roamer: at random within its bounds, longer by the
    /// map's fewerRoamers (half as many, twice as long).
    /// </summary>
    float NextRoamerWait()
    {
        return UnityEngine.Random.Range(minRoamerTime, maxRoamerTime) / (float)(1 - GetMapModifier(MapModifier.fewerRoamers));
    }

    /// <summary>
    /// The multiplier on the drop chances of one kind of item: the global bonus for every drop
    /// times the one for that kind. withLuck adds the global luck bonus (equipment finds);
    /// recalculate works the modifiers out again first.
    /// </summary>
    public double GetDropChanceBonus(ItemType type, bool withLuck, bool recalculate)
    {
        double bonus = GM.GetGlobalModValue(GlobalModTypes.dropChanceAll, recalculate);
        switch (type)
        {
            case ItemType.equipment:
                bonus *= GM.GetGlobalModValue(GlobalModTypes.dropChanceEquip, recalculate);
                break;
            case ItemType.item:
                bonus *= GM.GetGlobalModValue(GlobalModTypes.dropChanceUsable, recalculate);
                break;
            case ItemType.material:
                bonus *= GM.GetGlobalModValue(GlobalModTypes.dropChanceMat, recalculate);
                break;
        }
        if (withLuck)
            bonus *= GM.GetGlobalModValue(GlobalModTypes.luck, recalculate);
        return bonus;
    }

    /// <summary>
    /// (Re)starts the adventure: the wipeout is over, the party is back on its feet, no fight or
    /// event is under way and the timers start anew; in a map the party explores it again.
    /// </summary>
    public void SetUpOnStartup()
    {
        wipedOut = false;
        GM.player.wipeoutTimer = 0;
        GM.TabSwitcher(wipeoutPanel, false, true);
        foreach (Transform ghost in ghostBox)
            Destroy(ghost.gameObject);
        StopEncounter();
        foreach (Hero h in adventureParty.heroes)
            h.Revive(GM);
        if (InMap())
            ResetTimers();
        exploreBoostTimeLeft = 0;
        messageTimeLeft = 0;
        GM.TabSwitcher(exploreMessageBox, false, true);
        autoClickRoamersToggle.LoadSetting();
        skipEventsToggle.LoadSetting();
        SetWindowDisplay();
    }

    void ResetTimers()
    {
        timeToNextEvent = NextEventWait();
        timeToNextRoamer = NextRoamerWait();
    }

    /// <summary>
    /// The party sets out into an unlocked map, when it has a hero and isn't in a map already (the
    /// map screen tells why not).
    /// </summary>
    public void EnterMap(Map map)
    {
        if (map == null || !map.unlocked || InMap() || adventureParty.heroes.Count == 0)
            return;
        curMap = map;
        curRun = new MapRun(map);
        GM.player.maps.curMapLevel = map.mapLevel;
        SetUpOnStartup();
    }

    /// <summary>
    /// The map screen's enter button (while it can be pressed): the party sets out into the map
    /// selected there.
    /// </summary>
    public void EnterSelectedMap()
    {
        if (GM.mapSelectionMgr.enterAreaButton.interactable)
            EnterMap(GM.mapSelectionMgr.selectedMap);
    }

    /// <summary>
    /// Ends what is going on in the map: the fight, the event and the roamer.
    /// </summary>
    void StopEncounter()
    {
        GM.combat.StopCombat();
        activeEvent = null;
        roamer.StopRoamer();
    }

    /// <summary>
    /// Leaves the map at once, fight or event and all.
    /// </summary>
    public void FleeMap()
    {
        StopEncounter();
        curMap = null;
        curRun = null;
        SetWindowDisplay();
    }

    /// <summary>
    /// The map tab shows the exploration screen over the map selection while the party is in a
    /// map (with the dungeon event's choices while one waits for a pick), and the map selection,
    /// drawn again while the tab is open, shows why no other map can be entered.
    /// </summary>
    public void SetWindowDisplay()
    {
        bool inMap = InMap();
        GM.exploreUI.gameObject.SetActive(inMap);
        if (GM.currentTab == GM.mapGroup)
            GM.mapSelectionMgr.ShowMapDetails();
        GM.TabSwitcher(adventureWindow, inMap);
        GM.TabSwitcher(eventPanel, inMap && activeEvent != null && activeEvent.isDungeonEvent && activeEvent.chosen == null);
        mapNameText.text = inMap ? curMap.GetData().mapName : "";
        UpdateExploreText();
    }

    void UpdateExploreText()
    {
        if (!InMap())
        {
            exploreText.text = "";
            return;
        }
        exploreText.text = curRun.Describe();
        if (exploreBoostTimeLeft > 0)
            exploreText.text += "\nFaster exploring: " + Math.Ceiling(exploreBoostTimeLeft) + "s";
    }

    /// <summary>
    /// While the game runs, the dungeons' and portals' cooldowns count down, and the adventure
    /// goes on at game speed.
    /// </summary>
    void Update()
    {
        if (!GM.gameIsRunning)
            return;
        GM.player.maps.AdvanceCooldowns(Time.deltaTime);
        float dt = Time.deltaTime * GM.gameSpeed;
        if (InMap())
        {
            curRun.duration += dt;
            curMap.metrics.UpdateMetric(MetricType.durationTotal, dt);
        }
        if (messageTimeLeft > 0)
        {
            messageTimeLeft -= Time.deltaTime;
            if (messageTimeLeft <= 0)
                GM.TabSwitcher(exploreMessageBox, false);
        }
        GM.player.UpdateBuffs(dt, GM);

        if (wipedOut)
        {
            UpdateWipeout(dt);
            return;
        }
        foreach (Hero h in GM.player.heroes)
        {
            if (!h.IsAlive())
            {
                h.rezTimer -= dt;
                if (h.rezTimer <= 0)
                    h.Revive(GM);
            }
        }
        if (!InMap())
            return;
        List<Hero> party = adventureParty.heroes;
        if (party.Count > 0 && !party.Exists(h => h.IsAlive()))
        {
            Wipeout();
            return;
        }
        if (activeEvent != null)
            return;
        if (!curRun.completed && curRun.TargetsMet())
        {
            CompleteMap();
            return;
        }

        foreach (Hero h in party)
            h.RestoreHpPercent(hpRegenPerSecond * dt * GM.GetGlobalModValue(GlobalModTypes.speedHealing) * (1 - GetMapModifier(MapModifier.lowerHpRegen)));
        float speed = (float)GM.GetGlobalModValue(GlobalModTypes.adventureSpeed) * (exploreBoostTimeLeft > 0 ? 2f : 1f);
        exploreBoostTimeLeft = Math.Max(0, exploreBoostTimeLeft - dt);
        bool waveFight = curRun.Explore(dt * speed, cellEffort);
        UpdateExploreText();
        if (waveFight)
        {
            StartEvent(curRun.WaveFight(), curRun.WaveStrength());
            return;
        }

        timeToNextRoamer -= dt;
        if (timeToNextRoamer <= 0)
        {
            if (!roamer.gameObject.activeSelf)
                roamer.StartRoamer(RoamerType.random);
            timeToNextRoamer = NextRoamerWait();
        }
        timeToNextEvent -= dt * speed;
        if (timeToNextEvent <= 0)
            StartEvent(EventType.random);
    }

    /// <summary>
    /// Faster exploring for that many more seconds.
    /// </summary>
    public void CheckExploreBoost(float seconds)
    {
        exploreBoostTimeLeft += Math.Max(seconds, 0);
        UpdateExploreText();
    }

    /// <summary>
    /// Shows a message with its icon over the adventure for that many seconds.
    /// </summary>
    public void ExploreMessage(string message, Sprite icon, float duration)
    {
        exploreMessageText.text = message;
        exploreMessageIcon.sprite = icon;
        messageTimeLeft = duration;
        GM.TabSwitcher(exploreMessageBox, true);
    }

    /// <summary>
    /// Starts an event in the map (the roamer goes): a fight of that kind and strength, or for
    /// random, the first dungeon event the run has left standing, else a dungeon event in a
    /// dungeon or tunnel (any kind but the boss rooms) and a fight elsewhere.
    /// </summary>
    public void StartEvent(EventType type, double strength = 1)
    {
        if (!InMap() || wipedOut)
            return;
        if (type == EventType.random)
        {
            if (curRun.eventsKept.Count > 0)
            {
                DungeonEventType kept = curRun.eventsKept[0];
                curRun.eventsKept.RemoveAt(0);
                StartDungeonEvent(kept);
                return;
            }
            if (curMap.mapType == MapType.dungeon || curMap.mapType == MapType.tunnel)
            {
                List<DungeonEventType> kinds = new List<DungeonEventType>((DungeonEventType[])Enum.GetValues(typeof(DungeonEventType)));
                kinds.Remove(DungeonEventType.finalBoss);
                kinds.Remove(DungeonEventType.miniBoss);
                StartDungeonEvent(CustomFunx.GetRandomItemInList(kinds));
                return;
            }
            type = EventType.enemies;
        }
        roamer.StopRoamer();
        activeEvent = new DungeonEvent(type, strength);
        GM.combat.StartCombat(type, strength);
        SetWindowDisplay();
    }

    /// <summary>
    /// Starts a dungeon event of that kind and shows its choices. With the skip-events setting on
    /// the event runs itself: retreats are not offered and the first choice is taken at once.
    /// </summary>
    public void StartDungeonEvent(DungeonEventType type)
    {
        if (!InMap() || wipedOut)
            return;
        roamer.StopRoamer();
        activeEvent = new DungeonEvent(EventType.random, 1);
        bool automation = GM.player.settings.IsEnabled(SettingType.skipEvents);
        activeEvent.OfferChoices(type, GM, automation);
        eventTitleText.text = FormatEventName(type);
        for (int i = 0; i < choiceTexts.Length; i++)
        {
            choiceTexts[i].text = i < activeEvent.choices.Count ? DescribeChoice(activeEvent.choices[i]) : "";
        }
        SetWindowDisplay();
        if (automation)
            ChooseOption(0);
    }

    static string FormatEventName(DungeonEventType type)
    {
        string name = type.ToString();
        string spaced = char.ToUpper(name[0]).ToString();
        for (int i = 1; i < name.Length; i++)
            spaced += (char.IsUpper(name[i]) ? " " : "") + name[i];
        return spaced;
    }

    /// <summary>
    /// One of the choice's texts, then its stat check and chances.
    /// </summary>
    static string DescribeChoice(DungeonChoice choice)
    {
        string desc = choice.choiceDesc.Count > 0 ? CustomFunx.GetRandomItemInList(choice.choiceDesc) : "";
        return desc + "\n(" + DisplayConversions.StatDisplayText(choice.statCheck) + " check: " +
            DisplayConversions.Percentage(choice.successChance) + " success, " + DisplayConversions.Percentage(choice.failChance) + " failure)";
    }

    /// <summary>
    /// A choice button of the dungeon event: rolls the outcome, shows its text and carries out
    /// its consequences on the heroes it affects (the party when it names none): damage (a tenth
    /// of max HP times the choice's damage value), status effects, buffs, a boost (a random buff
    /// for the next battle) and rest (the aux value in seconds, 120 heal fully, halved or
    /// quartered first); then its finds, payments and moves through the run (TakeOutcome), with
    /// a line for each find and payment under the text. An outcome that preserves the event
    /// leaves it standing, met again as the run's next event. A fight (enemies, a miniboss or a
    /// boss) starts at the outcome's enemy strength, with the ambush or surprise and the enemies'
    /// buffs and status effects; without one (a retreat names none) the event is over, and
    /// repelEnemies holds the next one back the aux value in seconds (15 where the choice sets
    /// none, as the crystal's other repelling choices do).
    /// </summary>
    public void ChooseOption(int index)
    {
        if (activeEvent == null || !activeEvent.isDungeonEvent || activeEvent.chosen != null || index < 0 || index >= activeEvent.choices.Count)
            return;
        List<Consequences> consequences = activeEvent.Choose(index, GM);
        DungeonChoice choice = activeEvent.chosen;
        List<Hero> affected = choice.affectedHeroes.Count > 0 ? choice.affectedHeroes : adventureParty.heroes;
        EventType fight = EventType.random;
        float ambush = 0, surprise = 0;
        double aux = choice.auxValue;
        foreach (Consequences consequence in consequences)
        {
            switch (consequence)
            {
                case Consequences.enemies:
                    if (fight == EventType.random)
                        fight = EventType.enemies;
                    break;
                case Consequences.miniboss:
                case Consequences.cursedChestBattle:
                    if (fight != EventType.boss)
                        fight = EventType.miniboss;
                    break;
                case Consequences.boss:
                    fight = EventType.boss;
                    break;
                case Consequences.ambushed:
                    ambush = choice.ambushTime;
                    break;
                case Consequences.surprise:
                    surprise = choice.surpriseTime;
                    break;
                case Consequences.halveAux:
                    aux /= 2;
                    break;
                case Consequences.quarterAux:
                    aux /= 4;
                    break;
                case Consequences.damage:
                    foreach (Hero h in affected)
                        h.TakeDamage(h.maxHP * 0.1 * choice.damageValue, DamageType.pure, DamageSource.Event, GM);
                    break;
                case Consequences.statusHeroes:
                    foreach (Hero h in affected)
                        foreach (StatusEffect effect in choice.heroStatusEffects)
                            h.AddStatus(effect);
                    break;
                case Consequences.buffHeroes:
                    foreach (Hero h in affected)
                        foreach (Buff buff in choice.heroBuffs)
                            h.AddBuff(buff, GM);
                    break;
                case Consequences.boost:
                    foreach (Hero h in affected)
                    {
                        Buff boost = new Buff(GlobalModTypes.random, 1, 0, 1, EffectSource.Event, UpgradeDisplayType.xMultiplier);
                        boost.RandomBuff(GM, true, 1);
                        h.AddBuff(boost, GM);
                    }
                    break;
            }
        }
        if (consequences.Contains(Consequences.rest))
        {
            foreach (Hero h in affected)
                h.RestoreHpPercent(aux / 120);
        }
        ExploreMessage(activeEvent.resultText + TakeOutcome(consequences, aux), null, 4f);
        if (choice.preserveEvent[activeEvent.outcome])
            curRun.eventsKept.Add(activeEvent.dungeonEventType);
        if (fight == EventType.random)
        {
            EndEvent();
            if (consequences.Contains(Consequences.repelEnemies))
                timeToNextEvent += (float)(aux > 0 ? aux : 15);
            return;
        }
        activeEvent.eventType = fight;
        GM.combat.StartCombat(fight, activeEvent.strength * choice.enemyStrength[activeEvent.outcome], ambush, surprise);
        foreach (Enemy enemy in GM.combat.enemies)
        {
            if (consequences.Contains(Consequences.buffEnemies))
                foreach (Buff buff in choice.enemyBuffs)
                    enemy.AddBuff(buff, GM);
            if (consequences.Contains(Consequences.statusEnemies))
                foreach (StatusEffect effect in choice.enemyStatusEffects)
                    enemy.AddStatus(effect);
        }
        SetWindowDisplay();
    }

    /// <summary>
    /// The outcome's finds, payments and moves through the run, with a line for each find and
    /// payment. Finds: a big or small treasure gives the aux value in percent (20 and 10 where
    /// the choice sets none) of each of the map's completion rewards, getResource a random
    /// resource of the map's level (as a roamer's treasure does), getItem a drop from the map's
    /// tables (the vendor's from its equipment, the others' from its materials, or its usable
    /// items where it drops none), a ticket one more for the run; voidResource and voidItem
    /// cancel the resource and item finds. Payments, none with voidCost: the toll (a quarter of
    /// the map's first completion reward, in that resource) for payToll and spendResource, the
    /// toll times the aux value for payCheaperToll, each no more than the player holds. The
    /// run: revealMap explores the surrounding cells of the floor (the aux value in rings around
    /// the party), advance takes the party a floor up (across the rest of its floor; on the last
    /// it stays), shortcut crosses half of what is left of the floor and teleport a random part
    /// of it, and weakenEnemies makes the run's coming fights a tenth weaker.
    /// </summary>
    string TakeOutcome(List<Consequences> consequences, double aux)
    {
        string text = "";
        List<Resource> rewards = curMap.GetData().completionRewards;
        Resource toll = rewards.Count > 0 ? new Resource(rewards[0].type, rewards[0].amount / 4) : null;
        bool resources = !consequences.Contains(Consequences.voidResource);
        bool items = !consequences.Contains(Consequences.voidItem);
        bool cost = toll != null && !consequences.Contains(Consequences.voidCost);
        foreach (Consequences consequence in consequences)
        {
            switch (consequence)
            {
                case Consequences.bigTreasure:
                case Consequences.smallTreasure:
                    if (!resources)
                        break;
                    double share = (aux > 0 ? aux : consequence == Consequences.bigTreasure ? 20 : 10) / 100;
                    foreach (Resource reward in curMap.GetCompletionRewards(GM, true))
                        text += CountReward(new Resource(reward.type, GM.player.GainResource(reward.type, reward.amount * share, GM)));
                    break;
                case Consequences.getResource:
                    if (resources)
                        text += CountReward(GM.player.GainRandomResource(GM, curMap.GetEffectiveMapLevel(), 1));
                    break;
                case Consequences.getItem:
                    if (items)
                        text += FindItem();
                    break;
                case Consequences.ticket:
                    curRun.tickets++;
                    text += "\n+1 Dungeon Ticket";
                    break;
                case Consequences.payToll:
                case Consequences.payCheaperToll:
                case Consequences.spendResource:
                    if (!cost)
                        break;
                    double paid = Math.Min(toll.amount * (consequence == Consequences.payCheaperToll ? aux : 1), GM.player.GetResource(toll.type).amount);
                    GM.player.SpendResource(toll.type, paid);
                    text += "\n-" + paid.Display_KMBT() + " " + toll.DisplayName();
                    break;
                case Consequences.revealMap:
                    int side = 2 * (int)aux + 1;
                    curRun.ExploreCells(Math.Min(side * side - 1, curRun.CellsLeftOnFloor()));
                    break;
                case Consequences.advance:
                    if (curRun.floor + 1 < curRun.cellsExplored.Length)
                        curRun.ExploreCells(curRun.CellsLeftOnFloor());
                    break;
                case Consequences.shortcut:
                    curRun.ExploreCells((curRun.CellsLeftOnFloor() + 1) / 2);
                    break;
                case Consequences.teleport:
                    curRun.ExploreCells(UnityEngine.Random.Range(0, curRun.CellsLeftOnFloor() + 1));
                    break;
                case Consequences.weakenEnemies:
                    curRun.enemyStrength *= 0.9;
                    break;
            }
        }
        return text;
    }

    /// <summary>
    /// A resource gained in the map counts among its run's rewards; the line that tells of it.
    /// </summary>
    string CountReward(Resource gained)
    {
        curMap.AddToResourceRewards(gained);
        return "\n+" + gained.amount.Display_KMBT() + " " + gained.DisplayName();
    }

    /// <summary>
    /// A drop of the map for the dungeon event goes to the inventory (equipment at the map's
    /// level); the line that tells of it.
    /// </summary>
    string FindItem()
    {
        DropTable table = activeEvent.dungeonEventType == DungeonEventType.equipmentVendor ? curMap.GetEquipmentDroptable() : curMap.GetMatDropTable();
        if (table.drops.Count == 0)
            table = curMap.GetData().usableDrops;
        if (table.drops.Count == 0)
            return "";
        Item item = new Item(table.GetRandomDrop(), 1);
        if (item.GetData().type == ItemType.equipment)
            item = new Equipment(item.id, GM, Feature.adventure, curMap.GetEffectiveMapLevel());
        GM.inventoryMgr.GainItem(item, false, Feature.adventure);
        return "\n+1 " + item.GetData().name;
    }

    /// <summary>
    /// The event is over (a wave's closing fight won clears the wave): exploring goes on, with a
    /// new wait until the next one.
    /// </summary>
    public void EndEvent()
    {
        if (curRun.WaveEffortMade())
            curRun.ClearWave(GM);
        activeEvent = null;
        GM.combat.StopCombat();
        timeToNextEvent = NextEventWait();
        SetWindowDisplay();
    }

    /// <summary>
    /// The run has met its map's targets: the completion counts with the run's time, the map's
    /// explore rises by its per-completion gain (an infinity portal's counts its battles), its
    /// completion rewards are gained (a tunnel adds its building space), the explore milestones
    /// reached open this world's dungeon and secret area, a dungeon or infinity portal starts its
    /// cooldown, and a popup tells of it. An overworld or secret area with its auto-run setting on
    /// is run again; an infinity portal's run goes on with the battles past its last threshold
    /// until the party leaves (a wipeout only pauses it, as on every map); otherwise the party
    /// leaves.
    /// </summary>
    void CompleteMap()
    {
        Map map = curMap;
        MapData data = map.GetData();
        map.metrics.UpdateMetric(MetricType.completions);
        map.metrics.GetMetric(MetricType.durationLast).value = curRun.duration;
        Metric best = map.metrics.GetMetric(MetricType.durationBest);
        if (best.value <= 0 || curRun.duration < best.value)
            best.value = curRun.duration;
        string text = data.mapName + " completed in " + DisplayConversions.FormatTime_D_H_M_S(curRun.duration) + "!";
        foreach (Resource reward in map.GetCompletionRewards(GM, true))
            text += CountReward(new Resource(reward.type, GM.player.GainResource(reward, GM)));
        if (map.mapType == MapType.tunnel)
        {
            GM.GetGlobalMod(GlobalModTypes.buildingSpace).SetSource(data.mapName, data.spaceAwarded, ModType.flat);
            GM.UpdateFeatureBonuses(Feature.fortress);
            text += "\n+" + data.spaceAwarded + " building space";
        }
        if (map.mapType != MapType.infinity)
            map.explore += (float)map.GetPerCompleteExploreGain(GM);
        if (data.GetMilestoneUnlock(ExploreMilestoneType.unlockDungeon, map.explore))
            GM.player.maps.GetMap(MapType.dungeon, map.mapLevel).Unlock(GM, true);
        if (data.GetMilestoneUnlock(ExploreMilestoneType.unlockSecret, map.explore))
            GM.player.maps.GetMap(MapType.secret, map.mapLevel).Unlock(GM, true);
        if (map.mapType == MapType.dungeon)
            map.ConvertToDungeon().StartCooldown(GM);
        else if (map.mapType == MapType.infinity)
            map.ConvertToInfinityPortal().StartCooldown(GM);
        GM.PopUpBox("Map Complete!", text, 2, Feature.adventure, "Maps/Types/" + map.mapType);
        if ((map.mapType == MapType.overworld && GM.player.settings.IsEnabled(SettingType.autoRunOverworld))
            || (map.mapType == MapType.secret && GM.player.settings.IsEnabled(SettingType.autoRunSecret)))
        {
            curRun = new MapRun(map);
            ResetTimers();
            SetWindowDisplay();
        }
        else if (map.mapType == MapType.infinity)
            curRun.completed = true;
        else
            FleeMap();
    }

    /// <summary>
    /// The whole party has fallen: the fight ends, and the wipeout panel counts wipeoutTime down
    /// while ghosts drift over it.
    /// </summary>
    public void Wipeout()
    {
        wipedOut = true;
        StopEncounter();
        GM.player.wipeoutTimer = wipeoutTime;
        ghostTimeLeft = 0;
        GM.TabSwitcher(wipeoutPanel, true);
        UpdateWipeout(0);
    }

    /// <summary>
    /// The wipeout's countdown at game speed and its ghosts; at 0 the panel closes and the
    /// adventure starts again.
    /// </summary>
    void UpdateWipeout(float dt)
    {
        GM.player.wipeoutTimer -= dt;
        wipeoutTimerText.text = "Your party has been wiped out!\nBack in " + Math.Ceiling(Math.Max(GM.player.wipeoutTimer, 0)) + "s";
        ghostTimeLeft -= Time.deltaTime;
        if (ghostTimeLeft <= 0)
        {
            SpawnGhost();
            ghostTimeLeft = ghostSpawnTime;
        }
        if (GM.player.wipeoutTimer <= 0)
            SetUpOnStartup();
    }

    void SpawnGhost()
    {
        GhostNinja ghost = Instantiate(ghostNinjaPrefab, ghostBox);
        ghost.GM = GM;
        ghost.transform.localPosition = new Vector3(UnityEngine.Random.Range(-700f, 700f), UnityEngine.Random.Range(-300f, 0f), 0f);
        ghost.gameObject.SetActive(true);
    }
}
