using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The exploration screen: a line per party hero (HP and status effects) with a passing note
/// under it (a heal, cooled skills), a line per enemy in a fight, the summoned helpers with their
/// time left, and the combat helpers the Arena provides.
/// </summary>
public class ExploreUI : MonoBehaviour
{
    public GameManager GM;
    public int combatHelpers;
    public TMP_Text[] heroTexts;
    public TMP_Text[] heroNoteTexts;
    public TMP_Text[] enemyTexts;
    public CanvasGroup summonPanel;
    public TMP_Text[] summonTexts;
    /// <summary>
    /// Seconds a hero's note stays up.
    /// </summary>
    public float noteTime = 2f;
    float[] noteTimeLeft = new float[0];

    [Header("Combat Helpers")]
    public TMP_Text combatHelpersText;

    /// <summary>
    /// One helper per level of the Arena's Combat Helpers (upgrade 1 of building 65), once a
    /// renovation has revealed it.
    /// </summary>
    public void PopulateCombatHelpers()
    {
        BuildingUpgrade helpers = GM.player.fortress.GetBuilding(65).GetBuildingUpgrade(1);
        combatHelpers = helpers.level > 0 ? Convert.ToInt32(helpers.effectAmount) : 0;
        combatHelpersText.text = combatHelpers.ToString("n0") + " combat helper" + CustomFunx.PluralOrNot(combatHelpers);
    }

    void Update()
    {
        if (noteTimeLeft.Length != heroNoteTexts.Length)
            noteTimeLeft = new float[heroNoteTexts.Length];
        for (int i = 0; i < noteTimeLeft.Length; i++)
        {
            if (noteTimeLeft[i] > 0)
            {
                noteTimeLeft[i] -= Time.deltaTime;
                if (noteTimeLeft[i] <= 0)
                    heroNoteTexts[i].text = "";
            }
        }
        UpdateCharacters();
    }

    /// <summary>
    /// Shows each party hero's line and, in a fight, each enemy's; unused lines are empty.
    /// </summary>
    public void UpdateCharacters()
    {
        List<Hero> heroes = GM.adventureMgr.adventureParty.heroes;
        for (int i = 0; i < heroTexts.Length; i++)
            heroTexts[i].text = i < heroes.Count ? heroes[i].GetStatusLine() : "";
        List<Enemy> enemies = GM.combat.inCombat ? GM.combat.enemies : new List<Enemy>();
        for (int i = 0; i < enemyTexts.Length; i++)
            enemyTexts[i].text = i < enemies.Count ? enemies[i].GetStatusLine() : "";
        UpdateSummons();
    }

    /// <summary>
    /// Shows the summoned helpers and the seconds of combat each has left; the panel hides when
    /// there is none.
    /// </summary>
    public void UpdateSummons()
    {
        List<Summon> summons = GM.combat.summons;
        for (int i = 0; i < summonTexts.Length; i++)
        {
            summonTexts[i].text = i < summons.Count
                ? summons[i].name + " (" + summons[i].summoner.name + "): " + Math.Ceiling(summons[i].timeLeft) + "s"
                : "";
        }
        GM.TabSwitcher(summonPanel, summons.Count > 0);
    }

    /// <summary>
    /// Notes a heal under the hero's line.
    /// </summary>
    public void HealCharacter(Hero hero, double amount)
    {
        ShowNote(hero, "+" + amount.Display_KMBT() + " HP");
    }

    /// <summary>
    /// Notes under the hero's line that its skills' cooldowns were cut by that share.
    /// </summary>
    public void CooldownCharacterSkills(Hero hero, double amount)
    {
        ShowNote(hero, "-" + DisplayConversions.Percentage(amount, 1) + " cooldowns");
    }

    /// <summary>
    /// Callers may be going through the party's heroes, so the party itself is not brought up to
    /// date here: the hero's line is found among the adventuring heroes.
    /// </summary>
    void ShowNote(Hero hero, string note)
    {
        int i = GM.player.heroes.FindAll(h => h.activity == Activities.adventure).IndexOf(hero);
        if (i < 0 || i >= heroNoteTexts.Length)
            return;
        if (noteTimeLeft.Length != heroNoteTexts.Length)
            noteTimeLeft = new float[heroNoteTexts.Length];
        heroNoteTexts[i].text = note;
        noteTimeLeft[i] = noteTime;
    }
}
