/*
 * Drives a hero's skill screen: it lists the selected hero's unequipped skills on two paged grids,
 * shows one skill's details, keeps the equipped-skill row in sync and saves or restores skill
 * loadouts. Skills of tier 1 go to the unequippable grid and all other tiers go to the equippable
 * grid. Equipping adds a skill through the hero, while unequipping here moves it from the hero's
 * equippedSkills back into its skills list. After any change to those lists, the code calls
 * UpdateEquippedSkills and UpdateSkillsPanel to redraw, and reloads the details panel when it is
 * open. Start must fill the slot arrays before any redraw, and SetupOnStartup must run before the
 * equip limit and loadout slot count mean anything.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds no skill data of its own beyond the selection and limits; every list it draws is read from
/// GM.heroMgr.selectedHero each time, so switching heroes only needs a redraw.
/// </summary>
public class SkillManager : MonoBehaviour
{
    public GameManager GM;

    [Header("Skill Panels and Containers")]
    public CanvasGroup selectedSkillPanel;
    public CanvasGroup loadoutPanel;
    public Transform AvailableSkillSlotsBox;
    public Transform UnequippableSkillSlotsBox;
    public Transform EquippedSkillSlotsBox;
    /// <summary>
    /// Skill shown in the details panel; EquipSkill and UnequipSkill's reload both read it, so it
    /// must be set by LoadSkillDetails first.
    /// </summary>
    public Skill selectedSkill;
    /// <summary>
    /// Filled in Start from the children of the matching containers, so the number of slots per
    /// page equals the number of child slot components at startup.
    /// </summary>
    public SkillSlot[] skillSlots;
    public SkillSlot[] unequippableSkillSlots;
    public EquippedSkillSlot[] equippedSkillSlots;

    [Header("Page Stuff")]
    public Transform equippablePageBox;
    public TMP_Text equippablePageText;
    public Transform unequippablePageBox;
    public TMP_Text unequippablePageText;
    /// <summary>
    /// Zero-based page indexes; the visible label adds one. Both are clamped to the matching max in
    /// UpdateSkillsPanel.
    /// </summary>
    int currentEquippablePage;
    int maxEquippablePage;
    int currentUnequippablePage;
    int maxUnequippablePage;

    [Header("Skill Details Panel Stuff")]
    public Image skillDetailsClassIcon;
    /// <summary>
    /// Set by LoadSkillDetails and cleared by CloseSkillDetails; UnequipSkill checks it to decide
    /// whether to redraw the details panel.
    /// </summary>
    bool detailsOpen;
    public Image skillDetailsSkillIcon;
    public TMP_Text skillDetailsLevelText;
    public TMP_Text skillDetailsNameText;
    public TMP_Text skillDetailsDescText;
    public TMP_Text skillDetailsTypeText;
    public Image effectStatImage;
    public Image elementalEffectImage;
    public TMP_Text skillDetailsPowerText;
    public TMP_Text skillDetailsCooldownText;
    public TMP_Text skillDetailsDelayText;
    public TMP_Text skillDetailsRecoveryText;
    public TMP_Text skillDetailsSplashText;
    public Transform damageTypeBox;
    public Image damageType; //sprite: damage type
    public TMP_Text damageTypeText; // text: "deals x damage"
    public Transform skillDetailsReplication;
    public TMP_Text skillDetailsReplicationText;
    public TMP_Text skillDetailsClassLabel1;
    public TMP_Text skillDetailsClassLabel2;
    public TMP_Text skillAlignmentText;
    public Slider skillDetailsExpBar;
    public Button equipSkillButton;
    public TMP_Text equipSkillBtnLabel;
    /// <summary>
    /// One box per effect line in the details panel; LoadSkillDetails fills them in the order of
    /// the skill's effects, so this array needs at least as many entries as the skill with the most
    /// effects.
    /// </summary>
    [SerializeField] Transform[] skillEffectBox;
    public Transform defaultSkillNote;
    public Transform equippedSkillNote;

    [Header("Loadout Stuff")]
    public SkillLoudoutMode loadoutMode;
    /// <summary>
    /// One-based loadout slot number, matching the index counting in ShowLoadoutPanel and
    /// SlotButtonPressed.
    /// </summary>
    public int selectedLoadout;
    public TextMeshProUGUI instructionText;
    public Button[] loadoutSlotButtons;
    public Transform skillLoadoutBox;
    public GameObject[] skillLoadoutEntry;
    public Button saveLoadoutButton, loadLoadoutButton;
    public SkillLoadout cachedLoadout;
    public Sprite emptySlotImage;
    /// <summary>
    /// Upper bound on equipped skills, set in SetupOnStartup; it is passed to the hero's EquipSkill
    /// and decides how many equipped slots are shown as empty.
    /// </summary>
    public int maxEquippedSkills;

    public int numLoadoutSlots;

    // Start is called before the first frame update
    void Start()
    {
        // These lookups must come before CloseSkillDetails, which walks equippedSkillSlots and
        // would fail on a null array.
        skillSlots = AvailableSkillSlotsBox.GetComponentsInChildren<SkillSlot>();
        unequippableSkillSlots = UnequippableSkillSlotsBox.GetComponentsInChildren<SkillSlot>();
        equippedSkillSlots = EquippedSkillSlotsBox.GetComponentsInChildren<EquippedSkillSlot>();
        CloseSkillDetails();
        HideLoadoutPanel();

        // Both panels are switched on as objects here, after the close and hide calls above, and
        // then handed to TabSwitcher with false so they start hidden through the same path that
        // later shows them.
        selectedSkillPanel.gameObject.SetActive(true);
        loadoutPanel.gameObject.SetActive(true);
        GM.TabSwitcher(selectedSkillPanel, false, true);
        GM.TabSwitcher(loadoutPanel, false, true);
    }

    public void SetupOnStartup()
    {
        // Base of 2 plus the level of quest upgrade 50 plus the purchased value of purchase 105;
        // for example level 1 and one purchase give 4.
        maxEquippedSkills = 2 + GM.player.quester.GetQuestUpgrade(50).level + GM.player.GetPurchase(105).purchased;
        Research dojo = GM.player.researchLab.GetResearch(103);
        // The research is optional; a null lookup simply adds nothing.
        if (dojo != null)
        {
            maxEquippedSkills += dojo.level;
        }
        Building arena = GM.player.fortress.GetBuilding(65);
        // When building 65 is absent the method returns here, so neither the arena bonus nor
        // CalculateNumLoadoutSlots runs and numLoadoutSlots keeps its previous value.
        if(arena == null) { return; }
        // Any level above zero adds exactly one slot, whatever the level; with the example above
        // plus research level 2 and an arena, the total is 4 + 2 + 1 = 7.
        if(arena.level > 0)
        {
            maxEquippedSkills += 1;
        }

        CalculateNumLoadoutSlots();
    }

    public void ActivateTab()
    {
        UpdateEquippedSkills();
    }

    public void CalculateNumLoadoutSlots()
    {
        // Two base loadouts plus research bonus 26 and purchase 110; if the bonus is fractional,
        // Convert.ToInt32 rounds it to the nearest whole number rather than dropping the fraction.
        numLoadoutSlots = 2 + Convert.ToInt32(GM.player.researchLab.GetResearchBonus(26, GM)) + GM.player.GetPurchase(110).purchased;
    }

    /// <summary>
    /// Only the sign of direction matters: negative steps back, zero or positive steps forward, and
    /// both ends wrap. With maxEquippablePage 2, going forward from 2 lands on 0 and going back
    /// from 0 lands on 2.
    /// </summary>
    public void ChangeEquippablePage(int direction)
    {
        if(direction < 0)
        {
            if(currentEquippablePage == 0)
            {
                currentEquippablePage = maxEquippablePage;
            } else
            {
                currentEquippablePage -= 1;
            }
        } else
        {
            if(currentEquippablePage == maxEquippablePage) {
                currentEquippablePage = 0;
            } else
            {
                currentEquippablePage += 1;
            }
        }

        // Redraw recounts pages first, so a page index made stale by a shrunken skill list is
        // clamped there.
        UpdateSkillsPanel();
    }

    /// <summary>
    /// Same wrapping rule as ChangeEquippablePage, applied to the tier 1 grid.
    /// </summary>
    public void ChangeUnEquippablePage(int direction)
    {
        if (direction < 0)
        {
            if (currentUnequippablePage == 0)
            {
                currentUnequippablePage = maxUnequippablePage;
            }
            else
            {
                currentUnequippablePage -= 1;
            }
        }
        else
        {
            if (currentUnequippablePage == maxUnequippablePage)
            {
                currentUnequippablePage = 0;
            }
            else
            {
                currentUnequippablePage += 1;
            }
        }

        UpdateSkillsPanel();
    }

    /// <summary>
    /// Hides the details panel and restores each equipped slot's unequip button.
    /// </summary>
    public void CloseSkillDetails()
    {
        GM.TabSwitcher(selectedSkillPanel, false, false);

        foreach (EquippedSkillSlot slot in equippedSkillSlots)
        {
            slot.ShowUnequipButton();
        }
        // Cleared so a later UnequipSkill does not reopen the details panel.
        detailsOpen = false;
    }

    /// <summary>
    /// Requires selectedSkill to be set; the hero receives the current limit so it can refuse when
    /// the row is full.
    /// </summary>
    public void EquipSkill()
    {
        GM.heroMgr.selectedHero.EquipSkill(selectedSkill.id, maxEquippedSkills);
        UpdateEquippedSkills();
        UpdateSkillsPanel();
        // Closing comes last so the panel is hidden only after both lists have been redrawn with
        // the new skill.
        CloseSkillDetails();
    }

    /// <summary>
    /// Resets the loadout view to its idle state: slot contents and both action buttons hidden, and
    /// every slot button back to white.
    /// </summary>
    public void HideLoadoutPanel()
    {
        GM.TabSwitcher(loadoutPanel, false, false);
        skillLoadoutBox.gameObject.SetActive(false);
        saveLoadoutButton.gameObject.SetActive(false);
        loadLoadoutButton.gameObject.SetActive(false);

        foreach (Button btn in loadoutSlotButtons)
        {
            CustomFunx.SetButtonColor(btn, Color.white);
        }
    }

    /// <summary>
    /// Shows the hero's first equipped skill, so it needs at least one equipped skill to exist.
    /// </summary>
    public void LoadDefaultSkillDetails()
    {
        LoadSkillDetails(GM.heroMgr.selectedHero.equippedSkills[0]);
    }

    /// <summary>
    /// Fills every part of the details panel from the skill's data and the selected hero, then
    /// marks the panel open. The effect boxes are rewritten and any left over are hidden on each
    /// call, so calling it again for another skill fully replaces the old content.
    /// </summary>
    public void LoadSkillDetails(Skill skill)
    {
        selectedSkill = skill;
        detailsOpen = true;
        GM.TabSwitcher(selectedSkillPanel, true, false);
        skillDetailsSkillIcon.sprite = selectedSkill.GetData().icon;
        skillDetailsClassIcon.sprite = Resources.Load<Sprite>("Icons/Classes/" + selectedSkill.GetData().classID.ToString());
        skillDetailsLevelText.text = selectedSkill.level.ToString();
        skillDetailsNameText.text = selectedSkill.GetData().skillName;
        skillDetailsDescText.text = selectedSkill.GetData().description;
        skillDetailsTypeText.text = selectedSkill.GetData().skillType.ToString();
        effectStatImage.sprite = Resources.Load<Sprite>("Icons/Stats/" + selectedSkill.GetData().effectiveStat.ToString());
        effectStatImage.name = selectedSkill.GetData().effectiveStat.ToString();
        elementalEffectImage.sprite = Resources.Load<Sprite>("Icons/Elements/" + selectedSkill.GetData().element.ToString());
        elementalEffectImage.name = selectedSkill.GetData().element.ToString();
        // Power is shown as a multiplier with two decimals; the same GetPowerMult value scales
        // most effect lines further down.
        skillDetailsPowerText.text = DisplayConversions.Xmult(selectedSkill.GetPowerMult(), 2);
        float cd = selectedSkill.SetCooldown(GM, GM.heroMgr.selectedHero, true);
        // Cooldown text picks a unit by size: below 100 it keeps one decimal (12.34 shows as
        // 12.3s), from 100 it drops decimals (250 shows as 250s), and from 1000 it switches to
        // minutes (1500 shows as 25.0m).
        string cdString = cd.ToString("n1") + "s";
        if(cd >= 1000)
        {
            cdString = (cd / 60).ToString("n1") + "m";
        }
        else if(cd >= 100)
        {
            cdString = cd.ToString("n0") + "s";
        }
        skillDetailsCooldownText.text = cdString;
        skillDetailsDelayText.text = DisplayConversions.Xmult(selectedSkill.GetWindupDelay(GM, GM.heroMgr.selectedHero), 2);
        skillDetailsRecoveryText.text = DisplayConversions.Xmult(selectedSkill.GetAfterSkillDelay(GM, GM.heroMgr.selectedHero), 2);
        // Splash chance is not scaled by power; it is shown straight from the skill data as a
        // whole percentage.
        skillDetailsSplashText.text = DisplayConversions.Percentage((double) selectedSkill.GetData().splashChance, 0);


        // The damage-type row only appears for skills that deal damage; its tooltip text is stored
        // under the icon's object name and overwritten on each load.
        if (skill.GetData().DealsDamage())
        {
            damageTypeBox.gameObject.SetActive(true);
            damageType.sprite = CustomFunx.GetDamageTypeIcon(skill.GetData().damageType);
            damageTypeText.text = "Deals " + skill.GetData().damageType.ToString() + " damage";
            switch (skill.GetData().damageType)
            {
                case DamageType.physical:
                    GM.tooltipPopup.tooltips[damageType.gameObject.name] = "Deals physical damage - physical damage is powered by a hero's damage stat, mitigated by toughness, and block is 100% effective against it";
                    break;
                case DamageType.magical:
                    GM.tooltipPopup.tooltips[damageType.gameObject.name] = "Deals magical damage - magical damage is powered by intelligence, mitigated by spirit and block is 50% effective against it";
                    break;
                case DamageType.psionic:
                    GM.tooltipPopup.tooltips[damageType.gameObject.name] = "Deals psionic damage - psionic damage is both powered and mitigated by mulletude and block is ineffective against it";
                    break;
            }
        } else
        {
            damageTypeBox.gameObject.SetActive(false);
        }

        // The replication block is shown when any of its three values is non-zero.
        if (skill.GetData().replicateChance > 0 || skill.GetData().replicationDelay > 0 || skill.GetData().autoReplications > 0) 
        {
            skillDetailsReplication.gameObject.SetActive(true);

            // The three values are separated by fixed line breaks; changing them shifts where each
            // value sits in the text block.
            skillDetailsReplicationText.text = "\n" + skill.GetData().autoReplications + "\n\n\n" + 
                DisplayConversions.Percentage(skill.GetData().replicateChance,0) + 
                "\n\n\n" + skill.GetData().replicationDelay.ToString("n1") + "s";
        } else
        {
            skillDetailsReplication.gameObject.SetActive(false);
        }

        // Expected exp amounts are recomputed before the bar is drawn so the bar uses this skill's
        // current thresholds.
        skill.SetExpReqdAmounts();
        CustomFunx.SetExpBar(skillDetailsExpBar, skill.expForLastLevel, skill.expForNextLevel, skill.exp, true, false);

        // Tier 1 skills are labelled Default and never get an equip button; for higher tiers the
        // button shows only while the hero does not already have the skill equipped.
        if(selectedSkill.GetData().tier == 1)
        {
            defaultSkillNote.gameObject.SetActive(true);
            equippedSkillNote.gameObject.SetActive(false);
            skillDetailsClassLabel1.text = "Default"; 
            equipSkillButton.gameObject.SetActive(false);
        } else
        {
            equipSkillButton.gameObject.SetActive(true);
            defaultSkillNote.gameObject.SetActive(false);
            skillDetailsClassLabel1.text = "Tier " + selectedSkill.GetData().tier;
            if (GM.heroMgr.selectedHero.IsSkillEquipped(selectedSkill.id))
            {
                equippedSkillNote.gameObject.SetActive(true); 
                equipSkillButton.gameObject.SetActive(false);
            }
            else
            {
                equippedSkillNote.gameObject.SetActive(false);
                equipSkillButton.gameObject.SetActive(true);
            }
        }

        // The alignment between the hero's current class and the skill's class picks an entry of
        // the class's cooldown modifier array, using the enum value as the index.
        SkillAlignment alignment = ClassData.GetSkillAlignment(GM.heroMgr.selectedHero.currentClass.id, selectedSkill.GetData().classID);
        float alignmentCD = GM.heroMgr.selectedHero.currentClassData.skillCooldownMod[(int)alignment];
        string cdFormatting = "n2";
        // An exact 1 prints as 1x, and any other value keeps two decimals, such as 0.75x.
        if(alignmentCD == 1)
        {
            cdFormatting = "n0";
        }
        skillAlignmentText.text = "This skill is\n<b>" + DisplayConversions.FormatSkillAlignment(alignment) + "</b>\nto the current class\n\nCooldown adjustment: \n<size=30>" + alignmentCD.ToString(cdFormatting) + "x</size>";
        skillDetailsClassLabel2.text = new ClassData(selectedSkill.GetData().classID).className + "\nSkill";

        // seID walks skillEffectBox in step with the skill's effects and is reused afterwards to
        // hide the unused boxes.
        int seID = 0;
        foreach (CombatEffect se in skill.GetData().skillEffects)
        {
            skillEffectBox[seID].gameObject.SetActive(true);
            switch (se.effectType)
            {
                case CombatEffectType.damage:
                    double dmg = skill.GetPowerMult() * se.baseEffect;
                    string jesterSpecial = "";
                    // Skills 74 and 122 get extra wording appended to their damage line; 122 also
                    // shows three times the scaled damage.
                    if(selectedSkill.id == 74)
                    {
                        jesterSpecial = " if they're undead, .2x if they're not";
                    } else if(selectedSkill.id == 122)
                    {
                        jesterSpecial = " or " + DisplayConversions.Xmult(dmg * 3, 2) + " if it is a mech";
                    }
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Stats/damage");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Deals " + DisplayConversions.Xmult(dmg, 2) + " damage to " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType) + jesterSpecial;
                    break;
                case CombatEffectType.delay:
                    double delay = skill.GetPowerMult() * se.baseEffect;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Battle/delay");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Delays " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType) + " for " + delay.ToString("n2") + " seconds";
                    break;
                case CombatEffectType.bomb:
                    double bomb = skill.GetPowerMult() * se.baseEffect;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Status/bomb");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Explodes for " + DisplayConversions.Xmult(bomb, 2) + " damage to " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType) + " after " + se.delay.ToString("n0") + "s";
                    break;
                case CombatEffectType.buff:
                    // Duration is scaled by power; the amount scales only its distance from 1, so
                    // boosts grow and reductions deepen. With power 2, a modAmount of 1.5 becomes
                    // 1 + 2 × 0.5 = 2.0 and a modAmount of 0.8 becomes 1 − 0.2 × 2 = 0.6.
                    double dur = skill.GetPowerMult() * se.buff.buffDuration;
                    double amt;
                    if (se.buff.modAmount > 1)
                    {
                        amt = (1 + (skill.GetPowerMult() * (se.buff.modAmount - 1)));
                    } else
                    {
                        amt = 1 - ((1 - se.buff.modAmount) * skill.GetPowerMult());
                    }
                    string durString = " for " + dur.ToString("n0") + "s ";
                    // A buff that lasts one battle is described as lasting to the end of combat
                    // instead of showing the scaled duration.
                    if(se.buff.battlesRemaining == 1)
                    {
                        durString = " until the end of combat";
                    }
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = CustomFunx.GetGlobalModIcon(se.buff.buff);
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Applies " + DisplayConversions.Xmult(amt, 2) + " " + CustomFunx.GetGlobalModDescription(se.buff.buff) + durString + " to " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType);
                    break;
                case CombatEffectType.cleanseNegStatus:
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Battle/cleanse");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Cleanses afflictions from " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType);
                    break;
                case CombatEffectType.cleansePosStatus:
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Battle/cleanse");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Cleanses boosts from " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType);
                    break;
                case CombatEffectType.inflictStatus:
                    // Stack count is scaled by power, but the apply chance in baseEffect2 is shown
                    // unscaled.
                    float statusStacks = (float) se.baseEffect * (float) skill.GetPowerMult();
                    double statusChance = se.baseEffect2;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Status/" + se.statusEffToApply.ToString());
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = DisplayConversions.Percentage(statusChance, 0) + " chance to apply " + statusStacks.ToString("n1") + " stacks of " + DisplayConversions.GetStatusDisplayText(se.statusEffToApply) + " to " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType);
                    break;
                case CombatEffectType.heal:
                    double heal = skill.GetPowerMult() * se.baseEffect;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Roamers/CombatHeal");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Restores " + DisplayConversions.Percentage(heal,0) + " HP to " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType);
                    break;
                case CombatEffectType.instakill:
                    // The instakill chance is not scaled by power.
                    double instaKill = se.baseEffect;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Battle/dead");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = DisplayConversions.Percentage(instaKill,0) + " chance to instantly kill normal enemies when dealing damage";
                    break;
                case CombatEffectType.itemUseFree:
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Bonuses/itemUseFree");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Instantly uses an item from the adventure bag without consuming it";
                    break;
                case CombatEffectType.summonAnimal:
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Summons/Animal/1");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Summon an animal to fight along side the party";
                    break;
                case CombatEffectType.summonBanner:
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Summons/Banner/1");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Erect a banner to inspire the party";
                    break;
                case CombatEffectType.summonMedical:
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Summons/tent");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Erect a tent that the caster can use to heal heroes";
                    break;
                case CombatEffectType.summonTotem:
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Summons/Totem/1");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Conjure a totem to weaken your enemies";
                    break;
                case CombatEffectType.summonTurret:
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Summons/Turret/1");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Construct a turret that will attack your enemies";
                    break;
                case CombatEffectType.resurrect:
                    // Reuses dur and amt, declared in the buff case, since both live in the
                    // switch's shared scope. With baseEffect 0.5 and power 8, dur is 4 and amt is
                    // (0.5 − 1) / 2 + 1 = 0.75.
                    dur = skill.GetPowerMult() * se.baseEffect;
                    amt = (se.baseEffect - 1) / Math.Sqrt(dur) + 1;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Bonuses/speedRez");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Resurrects a hero with their battle timer set at " + DisplayConversions.Xmult(amt, 2) + " of normal";
                    break;
                case CombatEffectType.rezTimer:
                    double timerReduction = skill.GetPowerMult() * se.baseEffect;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = CustomFunx.GetGlobalModIcon(GlobalModTypes.rezDecrementSpeed);
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Reduces the resurrection timer of dead heroes by " + DisplayConversions.Percentage(timerReduction, 0);
                    break;
                case CombatEffectType.rezCount:
                    double counterChance = skill.GetPowerMult() * se.baseEffect;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = CustomFunx.GetGlobalModIcon(GlobalModTypes.rezCountDecrease);
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = DisplayConversions.Percentage(counterChance, 0) + " chance to reduce the resurrection counter of living heroes";
                    break;
                case CombatEffectType.syphonCooldown:
                    double cdOneUp = skill.GetPowerMult() * se.baseEffect;
                    // The self reduction is the scaled increase times baseEffect2; an increase of
                    // 4s with a factor of 0.5 shows a 2.0s reduction.
                    double cdOneDown = cdOneUp * se.baseEffect2;
                    skillEffectBox[seID].GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/UI/syphon");
                    skillEffectBox[seID].GetComponentInChildren<TMP_Text>().text = "Increases skill cooldowns of " + CustomFunx.BuildTargetString(se.targets, se.effectTargetType) + " by " + cdOneUp.ToString("n0") + "s and reduces own by " + cdOneDown.ToString("n1") + "s";
                    break;
            }
            seID++;
        }

        // Hides every effect box past the last one filled, so fewer effects than the previous
        // skill leave no stale lines behind.
        for (; seID < skillEffectBox.Length; seID++)
        {
            skillEffectBox[seID].gameObject.SetActive(false);
        }

        // Runs last so the equip button's state reflects the current equipped count even when it
        // was just shown above.
        UpdateEquipability();
    }

    /// <summary>
    /// Swaps the hero's equipped skills for the selected loadout while keeping the first equipped
    /// skill in place. Ids of zero or below in the loadout mark empty entries and are skipped.
    /// </summary>
    public void ReplaceSkillsWithLoadout()
    {
        cachedLoadout = GM.heroMgr.selectedHero.GetSkillLoadout(selectedLoadout);

        int index = 0;
        // Iterates a copy because UnequipSkill removes each skill from equippedSkills during the
        // loop; index 0 is never removed.
        foreach (Skill skill in GM.heroMgr.selectedHero.equippedSkills.ToList())
        {
            if(index != 0)
            {
                UnequipSkill(skill);
            }
            index++;
        }

        foreach (int id in cachedLoadout.skillID)
        {
            if(id > 0)
            {
                // Each id goes through the hero's EquipSkill with the current limit, in the
                // loadout's order.
                GM.heroMgr.selectedHero.EquipSkill(id, maxEquippedSkills);
            }
        }

        // Redraws the loadout slot view before the equipped row and skill grids are refreshed.
        SlotButtonPressed(selectedLoadout);
        UpdateEquippedSkills();
        UpdateSkillsPanel();
    }

    public void SaveCurrentSkillsToLoadout()
    {
        // The loadout object reads the hero's current skills itself; the view is then redrawn so
        // the saved icons show at once.
        GM.heroMgr.selectedHero.GetSkillLoadout(selectedLoadout).AddSkillLoadoutToSlot(GM.heroMgr.selectedHero);
        SlotButtonPressed(selectedLoadout);
    }

    /// <summary>
    /// Opens the loadout panel in its initial state: mode none, instructions visible, and the save
    /// and load buttons hidden until a slot is picked.
    /// </summary>
    public void ShowLoadoutPanel()
    {
        GM.TabSwitcher(loadoutPanel, true, false);
        instructionText.gameObject.SetActive(true);
        loadoutMode = SkillLoudoutMode.none;
        // Buttons are counted from 1, so with numLoadoutSlots 3 the first three buttons show and
        // the rest are hidden.
        int index = 1;
        int maxToShow = GM.skillMgr.numLoadoutSlots;

        foreach (Button btn in loadoutSlotButtons)
        {
            if(maxToShow >= index)
            {
                btn.gameObject.SetActive(true);
            }
            else
            {
                btn.gameObject.SetActive(false);
            }
            index++;
        }

        saveLoadoutButton.gameObject.SetActive(false);
        loadLoadoutButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// whichSlot is one-based to match the button counting; the picked button turns green and the
    /// others gray.
    /// </summary>
    public void SlotButtonPressed(int whichSlot)
    {
        skillLoadoutBox.gameObject.SetActive(true);
        selectedLoadout = whichSlot;
        int index = 1;
        foreach (Button btn in loadoutSlotButtons)
        {
            if (whichSlot == index)
            {
                CustomFunx.SetButtonColor(btn,Color.green);
            }
            else
            {
                CustomFunx.SetButtonColor(btn, Color.gray);
            }
            index++;
        }

        SkillLoadout loadoutToDisplay = GM.heroMgr.selectedHero.GetSkillLoadout(selectedLoadout);

        // Always draws five entries, so skillLoadoutEntry and the loadout's skillID array must
        // each hold at least five.
        for (int i = 0; i < 5; i++)
        {
            Image slotImage = skillLoadoutEntry[i].GetComponentInChildren<Image>();

            // Ids above zero show the skill's icon and tooltip; anything else shows the empty-slot
            // sprite. Tooltips are keyed by the image's object name, so each entry's image needs a
            // distinct name.
            if(loadoutToDisplay.skillID[i] > 0)
            {
                SkillData sd = new SkillData(loadoutToDisplay.skillID[i]);
                Skill skill = GM.heroMgr.selectedHero.GetSkill(loadoutToDisplay.skillID[i], false);

                slotImage.sprite = sd.icon;
                GM.tooltipPopup.tooltips[slotImage.name] = skill.GenerateTooltip(GM, GM.heroMgr.selectedHero);
            }
            else
            {
                slotImage.sprite = emptySlotImage;
                GM.tooltipPopup.tooltips[slotImage.name] = "Empty - No Skill";
            }
        }
        // Instructions give way to the save and load buttons once a slot is selected.
        instructionText.gameObject.SetActive(false);
        saveLoadoutButton.gameObject.SetActive(true);
        loadLoadoutButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Moves a skill from the equipped list back to the hero's skills list, where it is appended
    /// and so appears last on its grid.
    /// </summary>
    public void UnequipSkill(Skill skill)
    {
        GM.heroMgr.selectedHero.skills.Add(skill);
        GM.heroMgr.selectedHero.equippedSkills.Remove(skill);
        UpdateEquippedSkills();
        UpdateSkillsPanel();
        UpdateEquipability();

        // When the details panel is open it is reloaded for selectedSkill, not the removed skill,
        // so the equip button and note reflect the new state.
        if(detailsOpen)
        {
            LoadSkillDetails(selectedSkill);
        }
    }

    /// <summary>
    /// The button is enabled only while the equipped count is below maxEquippedSkills; at or above
    /// the limit it is disabled and relabelled.
    /// </summary>
    public void UpdateEquipability()
    {
        if(GM.heroMgr.selectedHero.equippedSkills.Count < maxEquippedSkills)
        {
            equipSkillButton.interactable = true;
            equipSkillBtnLabel.text = "Equip\nSkill";
        } else
        {
            equipSkillButton.interactable = false;
            equipSkillBtnLabel.text = "Can't\nEquip";
        }
    }

    /// <summary>
    /// Fills the equipped row in three passes: slots with skills, then empty slots up to the limit,
    /// then hidden slots. With 3 equipped, a limit of 5 and 8 slots, slots 0 to 2 show skills, 3
    /// and 4 show empty, and 5 to 7 are hidden.
    /// </summary>
    public void UpdateEquippedSkills()
    {
        int index = 0;
        foreach (Skill skill in GM.heroMgr.selectedHero.equippedSkills)
        {
            equippedSkillSlots[index].gameObject.SetActive(true);
            equippedSkillSlots[index].AddSkill(skill);
            index++;
        }

        // If the equipped count already reaches the limit, this loop does nothing and the third
        // loop starts right after the last filled slot.
        for (; index < maxEquippedSkills; index++)
        { 
            equippedSkillSlots[index].gameObject.SetActive(true); 
            equippedSkillSlots[index].EmptySlot();
        }

        for (; index < equippedSkillSlots.Length; index++)
        {
            equippedSkillSlots[index].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws both grids from the hero's unequipped skills, one page each.
    /// </summary>
    public void UpdateSkillsPanel()
    {
        // Page counts are recomputed first so a shrinking skill list pulls an out-of-range page
        // back to the last valid one.
        DeterminePageCounts();

        if (currentEquippablePage > maxEquippablePage)
        {
            currentEquippablePage = maxEquippablePage;
        }

        if (currentUnequippablePage > maxUnequippablePage)
        {
            currentUnequippablePage = maxUnequippablePage;
        }

        // A maximum of 0 means a single page, so the page controls are hidden.
        if (maxEquippablePage <= 0)
        {
            equippablePageBox.gameObject.SetActive(false);
        }
        else
        {
            equippablePageBox.gameObject.SetActive(true);
            equippablePageText.text = "Page #" + (currentEquippablePage + 1);
        }

        if (maxUnequippablePage <= 0)
        {
            unequippablePageBox.gameObject.SetActive(false);
        }
        else
        {
            unequippablePageBox.gameObject.SetActive(true);
            unequippablePageText.text = "Page #" + (currentUnequippablePage + 1);
        }

        int index = 0;
        // minIndex is how many matching skills to skip before filling; with 6 slots on page 1, the
        // 7th through 12th tier 2+ skills are shown.
        int minIndex = currentEquippablePage * skillSlots.Length;
        // Counts every tier 2+ skill seen so far, whether shown or skipped, and is compared
        // against minIndex.
        int equippedIndex = 0;
        foreach (Skill skill in GM.heroMgr.selectedHero.skills)
        {
            if(skill.GetData().tier > 1)
            {
                if (equippedIndex >= minIndex && index < skillSlots.Count())
                {
                    skillSlots[index].AddSkill(skill);
                    index++;
                }
                equippedIndex++;
            }
        }

        // Clears slots the current page did not fill, so the last page shows no leftovers from a
        // fuller page.
        for(int i = index; i < skillSlots.Length; i++)
        {
            skillSlots[i].ClearSkill();
        }

        index = 0;
        equippedIndex = 0;
        // Same skip-and-fill walk for tier 1 skills, using the unequippable grid's own page and
        // slot count.
        minIndex = currentUnequippablePage * unequippableSkillSlots.Length;

        foreach (Skill skill in GM.heroMgr.selectedHero.skills)
        {
            if (skill.GetData().tier == 1)
            {
                if (equippedIndex >= minIndex && index < unequippableSkillSlots.Count())
                {
                    unequippableSkillSlots[index].AddSkill(skill);
                    index++;
                }
                equippedIndex++;
            }
        }

        for (int i = index; i < unequippableSkillSlots.Length; i++)
        {
            unequippableSkillSlots[i].ClearSkill();
        }
    }

    /// <summary>
    /// Counts tier 1 skills as unequippable and all others as equippable, then sets each last
    /// zero-based page index.
    /// </summary>
    public void DeterminePageCounts()
    {
        int equippableCount = 0;
        int unEquippableCount = 0;
        foreach (Skill skill in GM.heroMgr.selectedHero.skills)
        {
            if (skill.GetData().tier == 1)
            {
                unEquippableCount += 1;
            }
            else
            {
                equippableCount += 1;
            }
        }

        // Last page index is the count divided by slots per page, rounded down; 13 skills over 6
        // slots gives 2, so pages 0 to 2 exist and the last holds one skill. The slot arrays must
        // not be empty, as dividing by zero gives a value Convert.ToInt32 cannot convert.
        maxEquippablePage = Convert.ToInt32(Math.Floor((float)equippableCount / skillSlots.Length));
        maxUnequippablePage = Convert.ToInt32(Math.Floor((float)unEquippableCount / unequippableSkillSlots.Length));
    }
}
