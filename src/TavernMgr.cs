using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The tavern's manager (GameManager's tavern): the heroes waiting to be hired, and the timer
/// until a new batch arrives, set by the tavern's Faster Rumors (upgrade 2 of building 13).
/// </summary>
public class TavernMgr : MonoBehaviour
{
    public GameManager GM;
    [NonSerialized] public List<Hero> heroesToHire = new List<Hero>();
    /// <summary>
    /// Seconds until new heroes arrive.
    /// </summary>
    public float nextProductionTime;
    public int heroesPerBatch = 3;

    [Header("Tavern")]
    public TMP_Text heroesToHireText;

    static readonly string[] heroNames = { "Bert", "Gretchen", "Lumpy", "Sir Reginald", "Mags", "Tubs", "Zed", "Olga", "Pauly", "Wendle" };
    static readonly int[] hireClasses = { 1, 2, 3, 4 };

    void FixedUpdate()
    {
        if (!GM.gameIsRunning || !GM.player.GetFeature(Feature.tavern).unlocked)
            return;
        nextProductionTime -= Time.fixedDeltaTime * GM.gameSpeed;
        if (nextProductionTime <= 0)
        {
            RefreshHeroesToHire(true);
            ResetNextProductionTime(false);
        }
    }

    /// <summary>
    /// Seconds between batches: the tavern's Faster Rumors effect, or its next level's.
    /// </summary>
    public float GetTavernRefreshTime(bool next)
    {
        return (float)GM.player.fortress.GetBuilding(13).GetUpgradeAmount(2, next);
    }

    /// <summary>
    /// Starts the wait for the next batch; ready makes it arrive at once.
    /// </summary>
    public void ResetNextProductionTime(bool ready)
    {
        nextProductionTime = ready ? 0 : GetTavernRefreshTime(false);
    }

    /// <summary>
    /// Replaces the heroes for hire with a new batch; announce tells of it.
    /// </summary>
    public void RefreshHeroesToHire(bool announce)
    {
        heroesToHire.Clear();
        for (int i = 0; i < heroesPerBatch; i++)
        {
            string name = heroNames[UnityEngine.Random.Range(0, heroNames.Length)];
            int classId = hireClasses[UnityEngine.Random.Range(0, hireClasses.Length)];
            heroesToHire.Add(new Hero(0, name, classId, UnityEngine.Random.Range(1, 21)));
        }
        string list = "";
        foreach (Hero hero in heroesToHire)
            list += hero.name + " the " + hero.currentClassData.className + "\n";
        heroesToHireText.text = list.TrimEnd('\n');
        if (announce)
            GM.PopUpMessage("New heroes are looking for work at the tavern!");
    }
}
