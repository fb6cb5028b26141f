/*
 * Drives a clickable icon that drifts and spins inside a fixed box of local coordinates and, when
 * clicked, grants one randomly chosen adventure reward or effect. StartRoamer must run first: it
 * picks the roamer type (weighted by map level, map type and unlocked features), sets the sprite,
 * places the icon at a random point and sets started, which gates all movement in Update. Each
 * frame, Update moves, bounces, accelerates, rotates and wiggles the icon, and can click it by
 * itself when the auto-click setting is on. ClickRoamer calls StopRoamer to hide the icon, applies
 * the reward for the current type through GameManager subsystems and posts an explore message. The
 * resupply type can immediately restart itself from inside ClickRoamer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// A single roamer instance: velocities, spin, acceleration and wiggle state belong to this
/// instance, while the reward logic reads and changes shared game state through GM.
/// </summary>
public class Roamer : MonoBehaviour
{
    /// <summary>
    /// Bounds of the roaming box in the parent's local coordinates; Update bounces the icon back
    /// when localPosition passes them, and StartRoamer picks the start point inside them.
    /// </summary>
    private readonly float roamingXmin = -724f;
    private readonly float roamingXmax = 718f;
    private readonly float roamingYmin = -262f;
    private readonly float roamingYmax = 262f;
    public GameManager GM;
    /// <summary>
    /// Fetched again from the player settings on every StartRoamer call; Update reads it each frame
    /// while started is true.
    /// </summary>
    public Setting autoClickRoamers;
    public Image roamerImage;

    /// <summary>
    /// Chosen in StartRoamer and used by both the sprite switch there and the reward switch in
    /// ClickRoamer; NewVelocity also reads it to speed up particle roamers.
    /// </summary>
    public RoamerType type;
    /// <summary>
    /// Only set for random roamers, as map level plus a map-type bonus. When a type is passed in
    /// explicitly this keeps its previous value, and ClickRoamer uses it to scale salvage, explore
    /// speed and treasure.
    /// </summary>
    public int roamerLevel;

    /// <summary>
    /// Random start coordinates, used only to seed the position in StartRoamer.
    /// </summary>
    private float startX;
    private float startY;
    /// <summary>
    /// Local units per second; the sign gives the direction, NewVelocity sets the magnitude and
    /// ApplyAcceleration only ever grows it.
    /// </summary>
    private float velocityX;
    private float velocityY;
    /// <summary>
    /// Degrees per second of z rotation; the 1.5 here holds only until NewVelocity first overwrites
    /// it.
    /// </summary>
    private float spinSpeed = 1.5f;

    /// <summary>
    /// Gates the whole body of Update; set last in StartRoamer and cleared by StopRoamer.
    /// </summary>
    private bool started;
    /// <summary>
    /// Set true on each click and reset to false by StartRoamer; nothing in this class reads it.
    /// </summary>
    public bool clicked;

    /// <summary>
    /// Grows from zero while the roamer moves and is reset by StopRoamer; ApplyAcceleration adds it
    /// to the speed each frame.
    /// </summary>
    private float acceleration;

    //icons
    public Sprite nope;
    /// <summary>
    /// Icons assigned in the inspector; StartRoamer maps each type to one of them, and ClickRoamer
    /// may swap in nope when a reward has no valid target.
    /// </summary>
    public Sprite mullet;
    public Sprite monster;
    public Sprite cooldown;
    public Sprite HP;
    public Sprite particle;
    public Sprite treasure;
    public Sprite newEvent;
    public Sprite exploreSpeed;
    public Sprite buff;
    public Sprite cleanse;
    public Sprite damage;
    public Sprite portal;
    public Sprite crate;
    public Sprite fang;
    public Sprite potion;
    public Sprite equipment;
    public Sprite blacksmith;
    public Sprite chargeArtifact;
    public Sprite garden;
    public Sprite combatRewards;
    public Sprite medTent;
    public Sprite animal;
    public Sprite banner;
    public Sprite turret;
    public Sprite totem;
    public Sprite diver;
    public Sprite research;
    public Sprite rez;
    public Sprite cart;
    public Sprite timeMullets;
    public Sprite slurry;

    /// <summary>
    /// Pool for resupply roamers; both the start sprite and the click message icon are drawn at
    /// random from it, so it needs at least one entry when that type runs.
    /// </summary>
    public Sprite[] resupplyIcons;

    /// <summary>
    /// Runs its body only after StartRoamer. Within one frame it checks for an auto-click, then
    /// bounces off the box edges, moves, accelerates, spins and wiggles, in that order.
    /// </summary>
    private void Update()
    {
        if (started)
        {
            if (autoClickRoamers.IsEnabled())
            {
                // Scaled by gameSpeed, unlike the movement below, which uses raw deltaTime, so a
                // higher game speed makes auto-click checks more frequent.
                clickCheckTime += Time.deltaTime * GM.gameSpeed;
                if (clickCheckTime > clickCheckInterval)
                {
                    // Each check is a 10% chance, so with a 1 second interval at game speed 1 an
                    // auto-click comes after roughly 10 seconds on average. The return skips
                    // movement for that frame whether or not the click happened.
                    if (CustomFunx.GetRandomNumber(0f, 1f) < .1) ClickRoamer();
                    clickCheckTime = 0f;
                    return;
                }
            }

            var newPos = gameObject.transform.localPosition;
            // Independent jitter factors between .85 and 1.15 applied to a bounce, so the path
            // does not repeat exactly.
            var randomOffset = (float)CustomFunx.GetRandomNumber(.85, 1.15);
            var randomOffset2 = (float)CustomFunx.GetRandomNumber(.85, 1.15);

            // While the icon is past an edge, this block runs every frame and rerolls the velocity
            // each time. Only an outward velocity is turned inward, so a reroll that already
            // points back in is kept as is. Example: at x = -730, if NewVelocity returns -180,
            // velocityX becomes 180 times the offset (say 198), and velocityY is scaled by the
            // second offset.
            if (newPos.x < roamingXmin || newPos.x > roamingXmax)
            {
                // NewVelocity also rerolls spinSpeed, so each wall hit changes the spin speed and
                // direction too.
                velocityX = NewVelocity();

                if (newPos.x < roamingXmin && velocityX < 0)
                {
                    velocityX = Mathf.Abs(velocityX) * randomOffset;
                    velocityY *= randomOffset2;
                }
                else if (newPos.x > roamingXmax && velocityX > 0)
                {
                    velocityX *= -1f * randomOffset;
                    velocityY *= randomOffset2;
                }
            }

            // Same bounce on the vertical edges; here the other axis, velocityX, gets the second
            // jitter factor.
            if (newPos.y < roamingYmin || newPos.y > roamingYmax)
            {
                velocityY = NewVelocity();

                if (newPos.y < roamingYmin && velocityY < 0)
                {
                    velocityY = Mathf.Abs(velocityY) * randomOffset;
                    velocityX *= randomOffset2;
                }
                else if (newPos.y > roamingYmax && velocityY > 0)
                {
                    velocityY *= -1f * randomOffset;
                    velocityX *= randomOffset2;
                }
            }

            // Position advances by velocity times frame time, so speed is in local units per
            // second regardless of frame rate.
            newPos.x += velocityX * Time.deltaTime;
            newPos.y += velocityY * Time.deltaTime;

            // Acceleration is zero after StopRoamer, so nothing is added until the increment below
            // has run at least once.
            if (acceleration > 0f) ApplyAcceleration();

            // Non-resupply roamers ramp acceleration by .015 per second until it reaches at least
            // .04, which takes about 2.7 seconds. Resupply roamers never ramp, so their
            // acceleration stays at its current value.
            if (type != RoamerType.resupplyMinigame)
                if (acceleration < .04f) acceleration += .015f * Time.deltaTime;

            // ApplyAcceleration changed the velocity after newPos was computed, so its effect on
            // position shows from the next frame.
            gameObject.transform.localPosition = newPos;

            // Rotate takes degrees, so spinSpeed acts as degrees per second; Wiggle then adjusts
            // scale by fixed per-frame steps.
            gameObject.transform.Rotate(0f, 0f, spinSpeed * Time.deltaTime);
            Wiggle();
        }
    }

    /// <summary>
    /// Reactivates and resets the roamer. Pass RoamerType.random to draw a type from a weighted
    /// pool, or any other type to use it directly.
    /// </summary>
    public void StartRoamer(RoamerType whatType)
    {
        gameObject.SetActive(true);
        autoClickRoamers = GM.player.settings.GetSetting(SettingType.autoClickRoamers);
        if (whatType == RoamerType.random)
        {
            // Example: map level 3 on a dungeon gives roamerLevel 4; map types without a case here
            // add nothing.
            roamerLevel = GM.adventureMgr.curMap.mapLevel;

            switch (GM.adventureMgr.curMap.mapType)
            {
                case MapType.dungeon: roamerLevel++; break;
                case MapType.secret: roamerLevel += 2; break;
                case MapType.tunnel: roamerLevel += 3; break;
            }


            // Each Add is one ticket, so types added twice are twice as likely. At roamerLevel 4
            // with blacksmith locked, the list holds 12 base tickets, 4 from level 2 and cooldown,
            // 17 in all, so HP is drawn with chance 2/17.
            var roamerList = new List<RoamerType>();

            //Always available
            for (var n = 0; n < 2; n++)
            {
                roamerList.Add(RoamerType.HP);
                roamerList.Add(RoamerType.treasure);
                roamerList.Add(RoamerType.mullets);
                roamerList.Add(RoamerType.exploreSpeed);
                roamerList.Add(RoamerType.buff);
                roamerList.Add(RoamerType.combatRewards);
            }

            // Tiers are cumulative: every tier up to roamerLevel contributes, and feature-gated
            // types join only once the player has unlocked that feature.
            if (roamerLevel >= 2)
            {
                roamerList.Add(RoamerType.monster);
                roamerList.Add(RoamerType.portalKnowledge);
                roamerList.Add(RoamerType.damage);
                roamerList.Add(RoamerType.timeMullets);
            }

            if (roamerLevel >= 4)
            {
                if (GM.player.GetFeature(Feature.blacksmith).unlocked)
                    roamerList.Add(RoamerType.blackmithMats);
                roamerList.Add(RoamerType.cooldown);
            }

            if (roamerLevel >= 5)
            {
                if (GM.player.GetFeature(Feature.artifacts).unlocked)
                    roamerList.Add(RoamerType.artifactCharge);
                roamerList.Add(RoamerType.newEvent);
                roamerList.Add(RoamerType.cleanse);
            }

            if (roamerLevel >= 6)
            {
                if (GM.player.GetFeature(Feature.expedition).unlocked)
                    roamerList.Add(RoamerType.exped);
                for (var n = 0; n < 2; n++)
                    roamerList.Add(RoamerType.material);
            }

            if (roamerLevel >= 7)
            {
                if (GM.player.GetFeature(Feature.research).unlocked)
                {
                    roamerList.Add(RoamerType.research);
                    roamerList.Add(RoamerType.slurry);
                }

                roamerList.Add(RoamerType.medicalTent);
            }

            if (roamerLevel >= 8)
            {
                if (GM.player.GetFeature(Feature.dungeonDiving).unlocked)
                    roamerList.Add(RoamerType.diver);
                for (var n = 0; n < 2; n++)
                    roamerList.Add(RoamerType.statusEffect);
            }

            if (roamerLevel >= 9)
            {
                for (var n = 0; n < 2; n++)
                    roamerList.Add(RoamerType.consumable);
                roamerList.Add(RoamerType.turret);
            }

            if (roamerLevel >= 10)
            {
                if (GM.player.GetFeature(Feature.garden).unlocked)
                    roamerList.Add(RoamerType.garden);
                roamerList.Add(RoamerType.equipment);
                roamerList.Add(RoamerType.banner);
            }

            if (roamerLevel >= 11)
            {
                roamerList.Add(RoamerType.particle);
            }

            if (roamerLevel >= 12)
            {
                roamerList.Add(RoamerType.animal);
            }

            if (roamerLevel >= 13)
            {
                roamerList.Add(RoamerType.totem);
            }

            // Adds one rez ticket per hero whose rezTimer exceeds 5, so more heroes waiting to
            // revive make rez more likely. This counts all player heroes, not just the party.
            foreach (Hero h in GM.player.heroes)
                if (h.rezTimer > 5f)
                    roamerList.Add(RoamerType.rez);

            // The list is never empty, because the base tickets are always added.
            type = CustomFunx.GetRandomItemInList(roamerList);
        }
        else
        {
            // An explicit type leaves roamerLevel unchanged from the previous start.
            type = whatType;
        }


        // Maps the type to its sprite; a type with no case here keeps whatever sprite the image
        // already had.
        switch (type)
        {
            case RoamerType.animal:
                roamerImage.sprite = animal;
                break;
            case RoamerType.banner:
                roamerImage.sprite = banner;
                break;
            case RoamerType.cleanse:
                roamerImage.sprite = cleanse;
                break;
            case RoamerType.combatRewards:
                roamerImage.sprite = combatRewards;
                break;
            case RoamerType.cooldown:
                roamerImage.sprite = cooldown;
                break;
            case RoamerType.artifactCharge:
                roamerImage.sprite = chargeArtifact;
                break;
            case RoamerType.buff:
                roamerImage.sprite = buff;
                break;
            case RoamerType.damage:
                roamerImage.sprite = damage;
                break;
            case RoamerType.diver:
                roamerImage.sprite = diver;
                break;
            case RoamerType.exped:
                roamerImage.sprite = cart;
                break;
            case RoamerType.exploreSpeed:
                roamerImage.sprite = exploreSpeed;
                break;
            case RoamerType.garden:
                roamerImage.sprite = garden;
                break;
            case RoamerType.HP:
                roamerImage.sprite = HP;
                break;
            case RoamerType.medicalTent:
                roamerImage.sprite = medTent;
                break;
            case RoamerType.monster:
                roamerImage.sprite = monster;
                break;
            case RoamerType.mullets:
                roamerImage.sprite = mullet;
                break;
            case RoamerType.newEvent:
                roamerImage.sprite = newEvent;
                break;
            case RoamerType.particle:
                roamerImage.sprite = particle;
                break;
            case RoamerType.research:
                roamerImage.sprite = research;
                break;
            case RoamerType.treasure:
                roamerImage.sprite = treasure;
                break;
            case RoamerType.portalKnowledge:
                roamerImage.sprite = portal;
                break;
            case RoamerType.consumable:
                roamerImage.sprite = crate;
                break;
            case RoamerType.material:
                roamerImage.sprite = fang;
                break;
            case RoamerType.slurry:
                roamerImage.sprite = slurry;
                break;
            case RoamerType.statusEffect:
                roamerImage.sprite = potion;
                break;
            case RoamerType.timeMullets:
                roamerImage.sprite = timeMullets;
                break;
            case RoamerType.totem:
                roamerImage.sprite = totem;
                break;
            case RoamerType.turret:
                roamerImage.sprite = turret;
                break;
            case RoamerType.rez:
                roamerImage.sprite = rez;
                break;
            case RoamerType.equipment:
                roamerImage.sprite = equipment;
                break;
            case RoamerType.blackmithMats:
                roamerImage.sprite = blacksmith;
                break;
            case RoamerType.resupplyMinigame:
                // Random.Range with ints excludes the upper bound, so the index stays within the
                // array.
                roamerImage.sprite = resupplyIcons[Random.Range(0, resupplyIcons.Length)];
                break;
        }

        // Random.Range with floats includes both ends, so the roamer can start exactly on an edge
        // of the box.
        startX = Random.Range(roamingXmin, roamingXmax);
        startY = Random.Range(roamingYmin, roamingYmax);


        var newPos = gameObject.transform.localPosition;
        newPos.x = startX;
        newPos.y = startY;
        gameObject.transform.localPosition = newPos;
        // Both calls reroll spinSpeed; the spin from the second call is the one kept.
        velocityX = NewVelocity();
        velocityY = NewVelocity();
        clicked = false;
        // Setting started lets Update begin moving the icon from the next frame it runs.
        started = true;
    }

    /// <summary>
    /// Called from the UI, or by auto-click in Update. It records the click, hides the roamer,
    /// applies the effect for its type scaled by the roamerBoost global modifier, and shows msg
    /// with icon unless an event was started.
    /// </summary>
    public void ClickRoamer()
    {
        var msg = "";
        // Defaults to the roamer's current sprite; cases below replace it with a specific icon or
        // with nope.
        var icon = roamerImage.sprite;
        // randomHero comes from the adventure activity party, while several cases below pick their
        // own hero from adventureMgr.adventureParty.
        var party = GM.heroMgr.GetParty(Activities.adventure);
        var randomHero = party.RandomPartyHero();
        var tutorialProgress = GM.player.GetPlotProgress(101);

        // Shows the plot box until that plot entry is unlocked.
        if (!tutorialProgress.unlocked)
            GM.GeneratePlotBox(tutorialProgress.id);
        GM.player.metrics.UpdateMetric(MetricType.roamers);
        GM.cheevMgr.CheckCheevProgress(100090);
        GM.player.quester.ApplyQuestProgress(QuestType.clickRoamers, 1);

        // Stopped before the reward is applied, so that a resupply click can call StartRoamer
        // again inside the switch and leave the roamer active.
        StopRoamer();
        clicked = true;

        var mapLevel = GM.adventureMgr.curMap.mapLevel;
        // Set by the cases that start an event, which suppresses the explore message at the end.
        var eventStarted = false;
        var roamerBoost = GM.GetGlobalModValue(GlobalModTypes.roamerBoost);

        switch (type)
        {
            // Summon effects (animal, banner, totem and turret at 0.6, medical tent at 0.1) are
            // cast by a random party hero on itself, with strength multiplied by roamerBoost.
            case RoamerType.animal:
                var animalHero = GM.adventureMgr.adventureParty.RandomPartyHero();
                msg = $"An animal has come to fight at your side for a bit!  {RandGen.GetExclamation()}";
                var animalCbtFx = new CombatEffect(CombatEffectType.summonAnimal, TargetType.self, 0.6 * roamerBoost);
                GM.combat.combatEffects.ExececuteCombatEffect(animalHero, animalCbtFx);
                break;
            case RoamerType.artifactCharge:
                // May return null when no artifact is charging; then the nope icon and a taunt are
                // shown instead.
                var artifact = GM.player.artifactory.GetRandomChargingArtifact();
                if (artifact != null)
                {
                    // Charge is between 120 and 180 times roamerBoost; for example, boost 1.5 and
                    // a roll of 150 give 225.
                    var chargeAmt = (float)CustomFunx.GetRandomNumber(120, 180) * (float)roamerBoost;
                    artifact.Charge(chargeAmt, GM);
                    icon = chargeArtifact;
                    msg = $"One of your artifacts just got a bit of charge!  {RandGen.GetExclamation()}";
                }
                else
                {
                    icon = nope;
                    msg =
                        $"That would have charged an artifact, but you have none charging!  {RandGen.GetInsult()}";
                }

                break;
            case RoamerType.banner:
                msg = "You found a banner just laying around!  Erect that thing and inspire your heroes!";
                var bannerHero = GM.adventureMgr.adventureParty.RandomPartyHero();
                var bannerCbtFx = new CombatEffect(CombatEffectType.summonBanner, TargetType.self, 0.6 * roamerBoost);
                GM.combat.combatEffects.ExececuteCombatEffect(bannerHero, bannerCbtFx);
                break;
            case RoamerType.blackmithMats:
                // Weighted salvage pool: lower tiers get more tickets, and higher tiers join as
                // roamerLevel rises. At roamerLevel 7 it holds 6+5+5+5+4 = 25 tickets, so salvage1
                // comes up with chance 6/25.
                var salvageList = new List<ResourceType>();
                for (var n = 0; n < 6; n++) salvageList.Add(ResourceType.salvage1);
                for (var n = 0; n < 5; n++) salvageList.Add(ResourceType.salvage2);
                if (roamerLevel >= 5)
                    for (var n = 0; n < 5; n++)
                        salvageList.Add(ResourceType.salvage3);
                if (roamerLevel >= 6)
                    for (var n = 0; n < 5; n++)
                        salvageList.Add(ResourceType.salvage4);
                if (roamerLevel >= 7)
                    for (var n = 0; n < 4; n++)
                        salvageList.Add(ResourceType.salvage5);
                if (roamerLevel >= 8)
                    for (var n = 0; n < 4; n++)
                        salvageList.Add(ResourceType.salvage6);
                if (roamerLevel >= 9)
                    for (var n = 0; n < 4; n++)
                        salvageList.Add(ResourceType.salvage7);
                if (roamerLevel >= 10)
                    for (var n = 0; n < 3; n++)
                        salvageList.Add(ResourceType.salvage8);
                if (roamerLevel >= 11)
                    for (var n = 0; n < 3; n++)
                        salvageList.Add(ResourceType.salvage9);
                if (roamerLevel >= 12)
                    for (var n = 0; n < 3; n++)
                        salvageList.Add(ResourceType.salvage10);
                if (roamerLevel >= 14)
                    for (var n = 0; n < 2; n++)
                        salvageList.Add(ResourceType.salvage11);
                if (roamerLevel >= 16)
                    for (var n = 0; n < 2; n++)
                        salvageList.Add(ResourceType.salvage12);
                if (roamerLevel >= 18)
                    for (var n = 0; n < 2; n++)
                        salvageList.Add(ResourceType.salvage13);
                if (roamerLevel >= 20)
                    salvageList.Add(ResourceType.salvage14);
                if (roamerLevel >= 22)
                    salvageList.Add(ResourceType.salvage15);

                var resType = salvageList[UnityEngine.Random.Range(0, salvageList.Count)];
                // The base amount's upper bound grows with roamerLevel; the switch below scales it
                // down for higher tiers, while salvage1 and salvage2 keep the full amount.
                var resAmount = CustomFunx.GetRandomNumber(5, 10 + roamerLevel);

                switch (resType)
                {
                    case ResourceType.salvage3:
                        resAmount *= 0.95;
                        break;
                    case ResourceType.salvage4:
                        resAmount *= 0.9;
                        break;
                    case ResourceType.salvage5:
                        resAmount *= 0.8;
                        break;
                    case ResourceType.salvage6:
                        resAmount *= 0.75;
                        break;
                    case ResourceType.salvage7:
                        resAmount *= 0.7;
                        break;
                    case ResourceType.salvage8:
                        resAmount *= 0.6;
                        break;
                    case ResourceType.salvage9:
                        resAmount *= 0.55;
                        break;
                    case ResourceType.salvage10:
                        resAmount *= 0.5;
                        break;
                    case ResourceType.salvage11:
                        resAmount *= 0.45;
                        break;
                    case ResourceType.salvage12:
                        resAmount *= 0.35;
                        break;
                    case ResourceType.salvage13:
                        resAmount *= 0.3;
                        break;
                    case ResourceType.salvage14:
                        resAmount *= 0.25;
                        break;
                    case ResourceType.salvage15:
                        resAmount *= 0.2;
                        break;
                }

                // Example: a roll of 12 that lands on salvage5 becomes 12 × 0.8 = 9.6, then is
                // multiplied by roamerBoost.
                var resGood = new Resource(resType, resAmount * roamerBoost);

                // The icon path is built from the resource type name, so a sprite must exist under
                // that name in Resources.
                icon = Resources.Load<Sprite>("Icons/Resources/" + resGood.type);
                msg = $"+ {resGood.amount.Display_KMBT()} {resGood.DisplayName()}. {RandGen.GetExclamation()}";
                GM.player.GainResource(resGood, GM);
                // Credited to the player and also logged as a reward of the current map.
                GM.adventureMgr.curMap.AddToResourceRewards(resGood);
                break;
            case RoamerType.buff:
                // Drawn before the buff, so the 15% party-wide branch does not depend on which
                // buff comes out.
                var coinFlip = CustomFunx.GetRandomNumber(0f, 1f);
                // Placeholder values; RandomBuff below fills in the actual buff type and amount
                // using roamerBoost.
                var buffRoamer = new Buff(GlobalModTypes.random, 0, 0f, 1, EffectSource.roamer,
                    UpgradeDisplayType.xMultiplier);
                buffRoamer.RandomBuff(GM, true, roamerBoost);

                icon = CustomFunx.GetGlobalModIcon(buffRoamer.buff);
                if (coinFlip < .15f)
                {
                    GM.player.AddBuff(buffRoamer, true, GM);
                    // modAmount is a multiplier, so 1.2 is shown as 20%.
                    msg = $"All Heroes: +{DisplayConversions.Percentage(buffRoamer.modAmount - 1)} " +
                          $"{CustomFunx.GetGlobalModDescription(buffRoamer.buff)} for the next battle";
                }
                else
                {
                    randomHero.AddBuff(buffRoamer, GM);
                    msg = $"{randomHero.name}: {DisplayConversions.Percentage(buffRoamer.modAmount - 1)} " +
                          $"{CustomFunx.GetGlobalModDescription(buffRoamer.buff)} for the next battle";
                }

                break;
            case RoamerType.cleanse:
                // Only adventure party heroes with a bad status are candidates; one stack is
                // removed from one of them.
                var badList = GM.adventureMgr.adventureParty.WhoHasBadStatus();
                if (badList.Count > 0)
                {
                    var unlucky = CustomFunx.GetRandomItemInList(badList);
                    unlucky.CleanseStatus(GM, 1f, 1);
                    msg = "That roamer removed one stack of an affliction from " + unlucky.name + "!  " +
                          RandGen.GetExclamation();
                }
                else
                {
                    msg =
                        "That roamer would have cured an affliction, but none of your heroes are afflcted!";
                }

                break;
            case RoamerType.consumable:
                // Consumable drawn for the current map level, with half the map level as the
                // second argument; this is integer division, so level 7 passes 3.
                var consum = GM.inventoryMgr.GetRandomConsumable(mapLevel, mapLevel / 2);
                icon = consum.image;
                msg = $"+1 - {RandGen.GetExclamation()}";
                GM.inventoryMgr.GainItem(new Item(consum.id, 1));
                GM.adventureMgr.curMap.metrics.UpdateMetric(MetricType.usablesDropped);
                break;
            case RoamerType.combatRewards:
                // The roll splits into 10% combat rewards, 50% combat mullets and 40% combat ooze.
                // roamerBoost only raises the upper bounds, so with boost 2 the combat rewards
                // multiplier lies between 1.1 and 2.4 and its duration between 60 and 360.
                var roll = CustomFunx.GetRandomNumber(0f, 1f);
                Buff cBuff;
                if (roll < .1)
                    cBuff = new Buff(GlobalModTypes.combatRewards,
                        CustomFunx.GetRandomNumber(1.1, 1.2 * roamerBoost),
                        (float)CustomFunx.GetRandomNumber(60, 180 * roamerBoost), 0,
                        EffectSource.roamer, UpgradeDisplayType.xMultiplier);
                else if (roll < .6)
                    cBuff = new Buff(GlobalModTypes.combatMullets,
                        CustomFunx.GetRandomNumber(1.1, 1.25 * roamerBoost),
                        (float)CustomFunx.GetRandomNumber(75, 210 * roamerBoost), 0,
                        EffectSource.roamer, UpgradeDisplayType.xMultiplier);
                else
                    cBuff = new Buff(GlobalModTypes.combatOoze,
                        CustomFunx.GetRandomNumber(1.1, 1.22 * roamerBoost),
                        (float)CustomFunx.GetRandomNumber(70, 200 * roamerBoost), 0,
                        EffectSource.roamer, UpgradeDisplayType.xMultiplier);

                // Added to the player as a timed buff; the message reports its multiplier as a
                // percentage and its duration rounded to whole seconds.
                GM.player.AddBuff(cBuff, true, GM);

                icon = CustomFunx.GetGlobalModIcon(cBuff.buff);
                msg =
                    $"+{DisplayConversions.Percentage(cBuff.modAmount - 1)} {CustomFunx.GetGlobalModDescription(cBuff.buff)}" +
                    $" for {cBuff.buffDuration:F0}s";
                break;
            case RoamerType.cooldown:
                var cdRoll = CustomFunx.GetRandomNumber(0f, 1f);
                // Boost raises only the upper bound of the cooldown amount.
                var cdAmt = CustomFunx.GetRandomNumber(.05, .15 * roamerBoost);
                if (cdRoll < .1)
                {
                    // The party-wide case, 10% of clicks, gives each hero a third of the rolled
                    // amount: 0.12 becomes about 0.04 per hero. The UI is told separately for each
                    // hero.
                    cdAmt *= .33;
                    foreach (Hero h in party.heroes)
                    {
                        h.CooldownSkill((float)cdAmt);
                        GM.exploreUI.CooldownCharacterSkills(h, cdAmt);
                    }

                    msg = "Erbody had some skills cooled down - " + RandGen.GetExclamation();
                }
                else
                {
                    randomHero.CooldownSkill((float)cdAmt);
                    GM.exploreUI.CooldownCharacterSkills(randomHero, cdAmt);
                    msg = randomHero.name + " cooled down some skills - " + RandGen.GetExclamation();
                }

                break;
            case RoamerType.damage:
                // Pure damage of 15% of the hero's effective max HP times roamerBoost: 1000 max HP
                // at boost 1 deals 150, and a higher boost means more damage.
                var dmg = randomHero.GetEffectiveStat(Stats.maxHP, GM) * .15 * roamerBoost;
                randomHero.TakeDamage(dmg, DamageType.pure, DamageSource.roamer, GM);
                icon = Resources.Load<Sprite>("Icons/battle/hitbubble2");
                msg = $"{randomHero.name}: {dmg.Display_KMBT()} damage. {RandGen.GetInsult()}";
                break;
            case RoamerType.diver:
                // Null when no dive is available, which shows the nope icon.
                var diveInstance = GM.player.dungeonDivers.GetRandomDive();
                if (diveInstance == null)
                {
                    msg = $"You have no divers to speed along the way!  {RandGen.GetInsult()}";
                    icon = nope;
                }
                else
                {
                    var amt = (float)CustomFunx.GetRandomNumber(120, 180) * (float)roamerBoost;
                    diveInstance.AdvanceProgress(amt, GM);
                    msg = $"You sped {diveInstance.hero.name}'s dive along a little bit!  {RandGen.GetExclamation()}";
                    icon = diver;
                }

                break;
            case RoamerType.equipment:
                var drop = GM.adventureMgr.curMap.GetData().equipDrops.GetRandomDrop();
                var newEquip = new Equipment(drop, GM, Feature.adventure,
                    GM.adventureMgr.curMap.GetEffectiveMapLevel());
                msg = $"You found a {newEquip.GetData().name} floating around! {RandGen.GetExclamation()}";
                GM.inventoryMgr.GainItem(newEquip);
                GM.adventureMgr.curMap.metrics.UpdateMetric(MetricType.equipmentDropped);
                icon = newEquip.GetData().image;
                break;
            case RoamerType.exped:
                var randomTeam = GM.player.expeditions.GetRandomTeam();
                // Only the team's expedition is null-checked; the team returned by GetRandomTeam
                // is used directly.
                if (randomTeam.expedition != null)
                {
                    randomTeam.AdvanceExpedition((float)CustomFunx.GetRandomNumber(120, 180) * (float)roamerBoost,
                        GM);
                    icon = cart;
                    msg =
                        $"An expedition made a bit of faster progress because you clicked on a thing!  {RandGen.GetExclamation()}";
                }
                else
                {
                    icon = nope;
                    msg = $"No expeditions are current running!  What a turd sandwich!";
                }

                break;
            case RoamerType.exploreSpeed:
                // Float overload of Random.Range, so the roll can be fractional; with roamerLevel
                // 4 and boost 1 it lies between 13 and 25.
                var speedGain = Random.Range(13, (21 + roamerLevel) * (float)roamerBoost);
                GM.adventureMgr.CheckExploreBoost(speedGain * (float)roamerBoost);
                msg = $"+{speedGain:n0} seconds of faster exploring - {RandGen.GetExclamation()}";
                icon = exploreSpeed;
                break;
            case RoamerType.garden:
                //You want this to prefer to give the highest plants possible.  So every time it attempts to pull something from the
                //weighted range, it performs the roll again.

                var plantId = Convert.ToInt16(Math.Floor(CustomFunx.WeightedRange(1, GM.player.garden.highestUnlockedPlant, 2)));

                var plantType = PlantData.GetPlantData(plantId).type;

                // The amount falls as plant id rises and uses player.maps.curMapLevel rather than
                // mapLevel. With curMapLevel 10 the roll lies between 7 and 15, and a roll of 12
                // on plant 3 gives 12 / 1.2 = 10 before roamerBoost.
                var gardenAmt = CustomFunx.GetRandomNumber(GM.player.maps.curMapLevel - 3,
                    GM.player.maps.curMapLevel * 1.5) / (plantId * .4) * roamerBoost;
                GM.player.GainResource(plantType, gardenAmt, GM);
                icon = Resources.Load<Sprite>("Icons/Resources/" + plantType);
                msg = $"+{gardenAmt.Display_KMBT()} - {RandGen.GetExclamation()}";
                break;
            case RoamerType.HP:
                var coinFlip2 = CustomFunx.GetRandomNumber(0f, 1f);
                // On 10% of clicks, every party hero is healed for 5 to 11% each; otherwise one
                // hero gets 8 to 15%, both times roamerBoost. RestoreHpPercent returns the amount
                // passed on to the heal display.
                if (coinFlip2 < .1)
                {
                    foreach (Hero h in party.heroes)
                    {
                        var healRoamer = h.RestoreHpPercent(CustomFunx.GetRandomNumber(.05, .11) * roamerBoost);
                        GM.exploreUI.HealCharacter(h, healRoamer);
                    }

                    msg = "All your peeps got healed some - " + RandGen.GetExclamation();
                }
                else
                {
                    var healRoamer = randomHero.RestoreHpPercent(
                        CustomFunx.GetRandomNumber(.08, .15) * roamerBoost);
                    GM.exploreUI.HealCharacter(randomHero, healRoamer);
                    msg = randomHero.name + " got some healing action - " + RandGen.GetExclamation();
                }

                icon = HP;

                break;
            case RoamerType.portalKnowledge:
                // The square root keeps the gain small: map level 15, a roll of 16 and boost 1
                // give 4.
                var knowAmt = Mathf.Round(
                    Mathf.Sqrt((float)CustomFunx.GetRandomNumber(1, mapLevel + 1) * (float)roamerBoost));
                GM.player.GainResource(ResourceType.portalKnowledge, knowAmt, GM);
                msg = $"+{DisplayConversions.Display_KMBT(knowAmt)} - {RandGen.GetExclamation()}";
                icon = portal;
                break;
            case RoamerType.material:
                var matMed = GM.inventoryMgr.GetRandomMaterial(mapLevel - 2, mapLevel, roamerBoost);
                icon = matMed.image;
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes
                // 2 and 3.5 becomes 4.
                var matAmt = Convert.ToInt32(CustomFunx.GetRandomNumber(1, 4) * roamerBoost);
                msg = $"+{matAmt} - {RandGen.GetExclamation()}";
                GM.inventoryMgr.GainItem(new Item(matMed.id, matAmt));
                GM.adventureMgr.curMap.metrics.UpdateMetric(MetricType.matsDropped, matAmt);
                break;
            case RoamerType.medicalTent:
                msg = $"You found a medical tent just laying around!  {RandGen.GetExclamation()}";
                icon = medTent;
                var med = GM.adventureMgr.adventureParty.RandomPartyHero();
                var medTentFx = new CombatEffect(CombatEffectType.summonMedical, TargetType.self, 0.1 * roamerBoost);
                GM.combat.combatEffects.ExececuteCombatEffect(med, medTentFx);
                break;
            case RoamerType.monster:
                msg = $"Monster fighting time!  {RandGen.GetExclamation()}";
                icon = monster;
                // Starts an enemy event whose strength factor is 1.1 times roamerBoost; the
                // explore message is skipped for it.
                GM.adventureMgr.StartEvent(EventType.enemies, 1.1 * roamerBoost);
                eventStarted = true;
                break;
            case RoamerType.mullets:
                // The reward scales with the square of map level minus one. Level 1 would give
                // zero, so .75 is used instead. At level 5, 16 times a roll of 12 gives 192 before
                // roamerBoost.
                float mulletNum = mapLevel - 1;
                if (mulletNum == 0) mulletNum = .75f;
                var mullAmt = CustomFunx.GetRandomNumber(9, 18) * Mathf.Pow(mulletNum, 2) *
                              roamerBoost;
                // GainResource returns the amount actually credited, and that value is what gets
                // logged and shown.
                mullAmt = GM.player.GainResource(ResourceType.mullets, mullAmt, GM);
                GM.adventureMgr.curMap.AddToResourceRewards(new Resource(ResourceType.mullets, mullAmt));
                icon = mullet;
                msg = $"+{mullAmt.Display_KMBT()} - {RandGen.GetExclamation()}";
                break;
            case RoamerType.newEvent:
                GM.adventureMgr.StartEvent(EventType.random);
                eventStarted = true;
                break;
            case RoamerType.particle:
                GM.player.GainResource(ResourceType.particles, 1, GM);
                msg = $"+1 - {RandGen.GetExclamation()}";
                icon = particle;
                break;
            case RoamerType.research:
                // Null when no research is running; a team with no slurry gets no progress.
                var rTeam = GM.researchMgr.GetRandomCurrentResearchTeam();
                if (rTeam != null)
                {
                    if (rTeam.GetTotalSlurry() > 0)
                    {
                        rTeam.AdvanceResearch((float)CustomFunx.GetRandomNumber(120, 180));
                        icon = research;
                        msg = "One of your projects had a sudden burst of progress!  Progressalicious!";
                    }
                    else
                    {
                        icon = nope;
                        msg =
                            "A project WAS going to have a burst of progress, but the team was out of slurry!  Turds upon turds!";
                    }
                }
                else
                {
                    icon = nope;
                    msg =
                        "A project WAS going to have a burst of progress, but you are not doing any research.  What are you thinking?!";
                }

                break;
            case RoamerType.resupplyMinigame:
                // Each click cuts 3 × roamerBoost seconds off the map's resupply timer and
                // respawns this roamer while time remains. With 7 seconds left at boost 1, the
                // timer goes to 4, then 1, then -2, so the third click ends it. Other map types
                // cut nothing and do not respawn.
                switch (GM.adventureMgr.curMap.mapType)
                {
                    case MapType.overworld:
                        var world = GM.adventureMgr.curMap.ConvertToOverworld();
                        world.resupplyTimeLeft -= 3f * (float)roamerBoost;
                        if (world.resupplyTimeLeft > 0)
                            StartRoamer(RoamerType.resupplyMinigame);
                        break;
                    case MapType.secret:
                        var secret = GM.adventureMgr.curMap.ConvertToHiddenMap();
                        secret.resupplyTimeLeft -= 3f * (float)roamerBoost;
                        if (secret.resupplyTimeLeft > 0)
                            StartRoamer(RoamerType.resupplyMinigame);

                        break;
                }

                // The message is built after the restart above, and the icon is drawn fresh from
                // the pool rather than taken from the old sprite.
                msg = RandGen.GetResupply(GM.adventureMgr.adventureParty.RandomPartyHero().name);

                icon = resupplyIcons[UnityEngine.Random.Range(0, resupplyIcons.Length)];
                break;
            case RoamerType.rez:
                var rezCount = 0;
                // Every dead hero of the player, not only the party, has rezTimer divided by 1.1,
                // so 110 becomes 100.
                foreach (var h in GM.player.heroes)
                    if (h.status == CombatStatus.dead)
                    {
                        h.rezTimer /= 1.1f;
                        rezCount++;
                    }

                if (rezCount > 0)
                {
                    icon = rez;
                    msg = "Your dead hero" + CustomFunx.PluralOrNot(rezCount) + " " + CustomFunx.IsOrAre(rezCount) +
                          " a little closer to coming back to life!";
                }
                else
                {
                    icon = nope;
                    msg = "With no dead heroes, that roamer was pointless!  How dumb!";
                }

                break;
            case RoamerType.slurry:
                if (GM.player.GetFeature(Feature.research).unlocked)
                {
                    // Picks any research team and fills it by 0.5% of its pool cap times
                    // roamerBoost, clamped so the pool never passes its cap. With cap 1000 and 998
                    // loaded, the fill of 5 is clamped to 2.
                    var slr = CustomFunx.GetRandomItemInList(GM.player.researchLab.researchTeams);
                    var slrAmt = slr.GetPoolCap() * .005f * (float)roamerBoost;
                    if (slrAmt + slr.slurryAmount > slr.GetPoolCap())
                        slrAmt = slr.GetPoolCap() - slr.slurryAmount;
                    slr.LoadSlurry(slrAmt);
                    icon = slurry;
                    msg = "In some werid floating bubble you found some slurry for one of your research teams!";
                }
                else
                {
                    icon = nope;
                    msg = "You found some glop floating through the air but you have no idea what to do with it";
                }

                break;
            case RoamerType.statusEffect:
                // Stacks scale with the log10 of the hero's mulletude: 1000 mulletude gives 3,
                // times a random factor from .8 to 1.2 and roamerBoost. The returned value names
                // the status icon.
                var statAmt = (float)roamerBoost * Random.Range(.8f, 1.2f) *
                              (float)Math.Log10(randomHero.GetEffectiveStat(Stats.mulletude, GM));
                var boonVsBane = randomHero.RandomBattleStatusEffect(true, 1, GM, statAmt);
                icon = Resources.Load<Sprite>("Icons/Status/" + boonVsBane);
                msg = "+ " + statAmt.ToString("n1") + " stacks for " + randomHero.name + ". " + RandGen.GetExclamation();
                break;
            case RoamerType.timeMullets:
                // Math.Round rounds ties to even; map level 5, a roll of 16 and boost 1 give sqrt
                // 16 = 4.
                var minAmt = Math.Round(Math.Sqrt(CustomFunx.GetRandomNumber(10, 20 + mapLevel) * roamerBoost));
                GM.player.GainResource(ResourceType.mulletsTime, minAmt, GM);
                msg = $"+{minAmt:n0} - {RandGen.GetExclamation()}";
                icon = timeMullets;
                break;
            case RoamerType.totem:
                msg = "You found a discarded totem!  Conjure a new spirit into that thing and make your enemies dispair!";
                var totH = GM.adventureMgr.adventureParty.RandomPartyHero();
                var totemFx = new CombatEffect(CombatEffectType.summonTotem, TargetType.self, 0.6 * roamerBoost);
                GM.combat.combatEffects.ExececuteCombatEffect(totH, totemFx);
                break;
            case RoamerType.treasure:
                // Type and amount come from GainRandomResource at roamerLevel; the returned
                // resource supplies the icon name and is logged as a map reward.
                var reward = GM.player.GainRandomResource(GM, roamerLevel, roamerBoost);
                icon = Resources.Load<Sprite>($"Icons/Resources/{reward.type}");
                msg = $"+{reward.amount.Display_KMBT()} - {RandGen.GetExclamation()}";
                GM.adventureMgr.curMap.AddToResourceRewards(reward);
                break;
            case RoamerType.turret:
                msg = $"You found a turret you can use!  {RandGen.GetExclamation()}";
                icon = turret;
                var turHero = GM.adventureMgr.adventureParty.RandomPartyHero();
                var turFx = new CombatEffect(CombatEffectType.summonTurret, TargetType.self, 0.6 * roamerBoost);
                GM.combat.combatEffects.ExececuteCombatEffect(turHero, turFx);
                break;
        }

        // Shown with the chosen icon; monster and newEvent skip it because they start an event.
        if (!eventStarted)
            GM.adventureMgr.ExploreMessage(msg, icon, 2f);
    }

    /// <summary>
    /// Resets acceleration and clears started before deactivating. Unity stops calling Update on an
    /// inactive GameObject, and StartRoamer reactivates it.
    /// </summary>
    public void StopRoamer()
    {
        acceleration = 0f;
        started = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns a random speed from 100 to 249 with a random sign, or 25% faster for particle
    /// roamers (125 to 311.25). As a side effect it rerolls spinSpeed to 50 to 249 degrees per
    /// second with its own random sign.
    /// </summary>
    public float NewVelocity()
    {
        spinSpeed = Random.Range(50, 250);
        if (CustomFunx.GetRandomNumber(0f, 1f) < .5f)
            spinSpeed *= -1f;

        float vel = Random.Range(100, 250);
        if (type == RoamerType.particle) vel *= 1.25f;

        if (CustomFunx.GetRandomNumber(0f, 1f) < .5f)
            vel *= -1f;
        return vel;
    }

    /// <summary>
    /// Adds acceleration × deltaTime to the speed on each axis in its current direction, so the
    /// direction never flips; a zero component is pushed negative. At the .04 level and 60 frames
    /// per second, this adds about .00067 per frame.
    /// </summary>
    public void ApplyAcceleration()
    {
        if (velocityX > 0)
            velocityX += acceleration * Time.deltaTime;
        else
            velocityX -= acceleration * Time.deltaTime;

        if (velocityY > 0)
            velocityY += acceleration * Time.deltaTime;
        else
            velocityY -= acceleration * Time.deltaTime;
    }

    /// <summary>
    /// Wiggle state: width starts growing and height starts shrinking, so the two axes pulse out of
    /// step.
    /// </summary>
    private bool latGrow = true;
    private bool vertGrow;

    /// <summary>
    /// Seconds of scaled game time between auto-click checks in Update.
    /// </summary>
    public float clickCheckInterval = 1f;
    public float clickCheckTime;

    /// <summary>
    /// Changes scale by fixed steps each frame rather than by deltaTime, so the pulse speed follows
    /// the frame rate. Width swings between about .82 and 1.18 in steps of .025, while height uses
    /// .022, so its cycle is slightly longer and the phases drift apart.
    /// </summary>
    public void Wiggle()
    {
        var newScale = gameObject.transform.localScale;
        if (latGrow)
        {
            newScale.x += .025f;
            if (newScale.x > 1.18f)
                latGrow = !latGrow;
        }
        else
        {
            newScale.x -= .025f;
            if (newScale.x < .82f)
                latGrow = !latGrow;
        }

        if (vertGrow)
        {
            newScale.y += .022f;
            if (newScale.y > 1.18f)
                vertGrow = !vertGrow;
        }
        else
        {
            newScale.y -= .022f;
            if (newScale.y < .82f)
                vertGrow = !vertGrow;
        }

        gameObject.transform.localScale = newScale;
    }
}
