using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Manages the player's heroes and the characters met along the way.
/// </summary>
public class HeroMgr : MonoBehaviour
{
    public GameManager GM;
    [NonSerialized] public Hero selectedHero;

    [Header("Hero List")]
    public Transform heroSlotsBox;
    public HeroManagerSlot[] heroSlots;

    [Header("Hero Details")]
    public CanvasGroup heroDetailsPanel;
    public TMP_Text heroNameText;
    public TMP_Text heroClassText;
    public TMP_Text heroActivityText;
    /// <summary>
    /// The selected hero's worn equipment, one slot for each EquipSlot in its order.
    /// </summary>
    public InventorySlot[] equippedItemSlots;
    public CanvasGroup skillsPanel;

    /// <summary>
    /// The features that come with a character of their own (the foreman, the barkeep, the
    /// blacksmith, the cartographer...): the player meets each when the feature opens.
    /// </summary>
    private static readonly Feature[] npcFeatures =
    {
        Feature.fortress, Feature.tavern, Feature.quests, Feature.blacksmith, Feature.alchemy, Feature.armory,
        Feature.artifacts, Feature.bazaar, Feature.apothecary, Feature.expedition, Feature.research,
        Feature.blessings, Feature.dungeonDiving, Feature.library, Feature.garden, Feature.computing,
        Feature.relics, Feature.dojo, Feature.marketplace, Feature.portalMaster,
    };

    /// <summary>
    /// Counts the characters met so far for the overview's progress.
    /// </summary>
    public void DisplayNPCs()
    {
        int met = 0;
        foreach (Feature feature in npcFeatures)
        {
            if (GM.player.GetFeature(feature).unlocked)
                met++;
        }
        GM.overviewMgr.NPCsUnlocked = met;
    }

    void Start()
    {
        heroSlots = heroSlotsBox.GetComponentsInChildren<HeroManagerSlot>();
        CloseHeroDetails();
    }

    /// <summary>
    /// While the hero list is open, its slots follow their heroes: a dead hero's rez timer counts
    /// down, and a revived one shows again.
    /// </summary>
    void Update()
    {
        if (GM.currentTab != GM.heroesGroup)
            return;
        foreach (HeroManagerSlot slot in heroSlots)
        {
            if (slot.hero != null)
                slot.UpdateHero();
        }
    }

    public void SetUpOnStartup()
    {
        RepopulateHeroSlots();
    }

    public void ActivateTab()
    {
        RepopulateHeroSlots();
    }

    /// <summary>
    /// Loads the player's heroes into the list in order and clears the slots after them. The top
    /// hero has nowhere to move up to, so its swap button is off.
    /// </summary>
    public void RepopulateHeroSlots()
    {
        for (int i = 0; i < heroSlots.Length; i++)
        {
            if (i < GM.player.heroes.Count)
            {
                heroSlots[i].LoadHero(GM.player.heroes[i]);
            }
            else
            {
                heroSlots[i].ClearSlot();
            }
        }
        if (heroSlots.Length > 0)
        {
            heroSlots[0].DisableSwapButton();
        }
    }

    /// <summary>
    /// Brings every hero's max HP up to date with its stats and refreshes what every hero slot and
    /// the open details show.
    /// </summary>
    public void UpdateAllHeroStats()
    {
        foreach (Hero hero in GM.player.heroes)
        {
            hero.UpdateMaxHP(GM);
        }
        foreach (HeroManagerSlot slot in heroSlots)
        {
            if (slot.hero != null)
            {
                slot.UpdateHero();
            }
        }
        if (selectedHero != null && heroDetailsPanel.alpha > 0)
        {
            LoadHeroDetails();
        }
    }

    /// <summary>
    /// Opens the selected hero's details (name, class, activity, worn equipment) on one view:
    /// "overview", or "skills", which also shows the skills view and fills the skills screen with
    /// the hero's equipped and owned skills. Any other name opens the details alone.
    /// </summary>
    public void SwitchHeroDetailsPanel(string panel)
    {
        if (selectedHero == null)
        {
            return;
        }
        GM.TabSwitcher(heroDetailsPanel, true);
        LoadHeroDetails();
        GM.TabSwitcher(skillsPanel, panel == "skills");
        if (panel == "skills")
        {
            GM.skillMgr.ActivateTab();
            GM.skillMgr.UpdateSkillsPanel();
        }
    }

    public void CloseHeroDetails()
    {
        GM.TabSwitcher(heroDetailsPanel, false);
        GM.TabSwitcher(skillsPanel, false);
    }

    void LoadHeroDetails()
    {
        heroNameText.text = selectedHero.name;
        heroClassText.text = selectedHero.currentClassData.className;
        heroActivityText.text = DisplayConversions.ActivityName(selectedHero.activity);
        for (int i = 0; i < equippedItemSlots.Length; i++)
        {
            Equipment worn = selectedHero.GetEquipment((EquipSlot)i);
            if (worn != null)
            {
                equippedItemSlots[i].LoadEquippedEquipment(worn);
            }
            else
            {
                equippedItemSlots[i].ClearSlot();
            }
        }
    }

    /// <summary>
    /// Moves the hero at this place in the list up by one, swapping it with the hero above.
    /// </summary>
    public void SwapHeroesInList(int index)
    {
        List<Hero> heroes = GM.player.heroes;
        if (index <= 0 || index >= heroes.Count)
        {
            return;
        }
        Hero moved = heroes[index];
        heroes[index] = heroes[index - 1];
        heroes[index - 1] = moved;
        RepopulateHeroSlots();
    }

    /// <summary>
    /// The place of the slot showing this hero, or -1.
    /// </summary>
    public int FindHeroManagerSlotIndex(Hero hero)
    {
        return Array.FindIndex(heroSlots, s => s.hero == hero);
    }

    /// <summary>
    /// The party of heroes busy with one activity: the same party each time, so that a manager
    /// holding it sees it change, with its heroes brought up to date.
    /// </summary>
    public Party GetParty(Activities activity)
    {
        Party party = CustomFunx.FindOrAdd(parties, p => p.activity == activity, () => new Party(activity));
        party.Refresh(GM);
        return party;
    }

    readonly List<Party> parties = new List<Party>();

    /// <summary>
    /// How many heroes the player may have.
    /// </summary>
    public int maxHeroes = 2;
    public readonly int baseMaxHeroes = 2;

    /// <summary>
    /// Two heroes, plus the Barracks' Bunk Beds (upgrade 0 of building 55) once it is built, plus
    /// the hero slots of compute upgrade 1.
    /// </summary>
    public void CalculateMaxHeroes()
    {
        Building barracks = GM.player.fortress.GetBuilding(55);
        maxHeroes = baseMaxHeroes + (barracks.level > 0 ? Convert.ToInt32(barracks.GetUpgradeAmount(0, false)) : 0)
            + Convert.ToInt32(GM.player.computing.GetUpgrade(1).GetValue(GM.player));
    }

    /// <summary>
    /// Sets what a hero is busy with (adventuring puts it in the adventure party), brings the
    /// parties up to date and shows it on its slot and the open details.
    /// </summary>
    public void SetHeroActivity(Hero hero, Activities activity)
    {
        hero.activity = activity;
        foreach (Party party in parties)
            party.Refresh(GM);
        UpdateAllHeroStats();
    }
}
