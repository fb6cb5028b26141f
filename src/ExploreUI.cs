using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The adventure screen's party view: a line per party hero (HP and status effects) with a
/// passing note under it (a heal, cooled skills), a line per enemy in a fight, and the combat
/// helpers (the summons) with their time left.
/// </summary>
public class ExploreUI : MonoBehaviour
{
    public GameManager GM;
    public TMP_Text[] heroTexts;
    public TMP_Text[] heroNoteTexts;
    public TMP_Text[] enemyTexts;
    public CanvasGroup helperPanel;
    public TMP_Text[] helperTexts;
    /// <summary>
    /// Seconds a hero's note stays up.
    /// </summary>
    public float noteTime = 2f;
    float[] noteTimeLeft = new float[0];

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
        PopulateCombatHelpers();
    }

    /// <summary>
    /// Shows the combat helpers (the summons) and the seconds of combat each has left; the panel
    /// hides when there is none.
    /// </summary>
    public void PopulateCombatHelpers()
    {
        List<Summon> summons = GM.combat.summons;
        for (int i = 0; i < helperTexts.Length; i++)
        {
            helperTexts[i].text = i < summons.Count
                ? summons[i].name + " (" + summons[i].summoner.name + "): " + Math.Ceiling(summons[i].timeLeft) + "s"
                : "";
        }
        GM.TabSwitcher(helperPanel, summons.Count > 0);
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

    void ShowNote(Hero hero, string note)
    {
        int i = GM.adventureMgr.adventureParty.heroes.IndexOf(hero);
        if (i < 0 || i >= heroNoteTexts.Length)
            return;
        if (noteTimeLeft.Length != heroNoteTexts.Length)
            noteTimeLeft = new float[heroNoteTexts.Length];
        heroNoteTexts[i].text = note;
        noteTimeLeft[i] = noteTime;
        UpdateCharacters();
    }
}
