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
    /// <summary>
    /// Mullets the second hero costs; each hero after it costs hireCostGrowth times more.
    /// </summary>
    public double baseHireCost = 100;
    public double hireCostGrowth = 3;

    [Header("Tavern")]
    public TMP_Text heroesToHireText;
    public TMP_Text hireCostText;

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
        ShowHeroesToHire();
        if (announce)
            GM.PopUpMessage("New heroes are looking for work at the tavern!");
    }

    /// <summary>
    /// The tavern's screen: each hero for hire with their class, the hire cost and the heroes held.
    /// </summary>
    public void ShowHeroesToHire()
    {
        string list = "";
        foreach (Hero hero in heroesToHire)
            list += hero.name + " the " + hero.currentClassData.className + "\n";
        heroesToHireText.text = list == "" ? "Nobody is looking for work" : list.TrimEnd('\n');
        hireCostText.text = "Hire cost: " + GetHireCost().Display_KMBT() + " mullets (heroes " + GM.player.heroes.Count + "/" + GM.heroMgr.maxHeroes + ")";
    }

    /// <summary>
    /// Mullets the next hero costs, divided by the global hire cost bonus and the tavern's Cheap Ale
    /// (upgrade 0 of building 13).
    /// </summary>
    public double GetHireCost()
    {
        double bonus = GM.GetGlobalModValue(GlobalModTypes.heroHireCost) * GM.player.fortress.GetBuilding(13).GetUpgradeAmount(0, false);
        return baseHireCost * Math.Pow(hireCostGrowth, GM.player.heroes.Count - 1) / bonus;
    }

    /// <summary>
    /// Hires the hero at this place in the batch: it joins the player's heroes with an id of its
    /// own and leaves the batch. Refused at HeroMgr's maximum heroes or without the mullets.
    /// </summary>
    public void HireHero(int index)
    {
        if (index < 0 || index >= heroesToHire.Count)
            return;
        Hero hero = heroesToHire[index];
        List<Hero> heroes = GM.player.heroes;
        if (heroes.Count >= GM.heroMgr.maxHeroes)
        {
            GM.PopUpMessage("You already have " + heroes.Count + " heroes, the most your barracks can hold!");
            return;
        }
        double cost = GetHireCost();
        if (GM.player.GetResource(ResourceType.mullets).amount < cost)
        {
            GM.PopUpMessage("You need " + cost.Display_KMBT() + " mullets to hire " + hero.name + "!");
            return;
        }
        GM.player.SpendResource(ResourceType.mullets, cost);
        int id = 0;
        foreach (Hero h in heroes)
            id = Math.Max(id, h.id);
        hero.id = id + 1;
        heroes.Add(hero);
        heroesToHire.RemoveAt(index);
        ShowHeroesToHire();
        GM.heroMgr.RepopulateHeroSlots();
        GM.PopUpMessage(hero.name + " the " + hero.currentClassData.className + " joined your heroes!");
    }
}
