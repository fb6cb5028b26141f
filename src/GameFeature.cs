using System;
using System.Collections.Generic;

/// <summary>
/// One of the game's features (fortress, tavern, bazaar...): whether it is open, its level and XP,
/// its workers and its alerts.
/// </summary>
public class GameFeature
{
    public Feature feature;
    public bool unlocked;
    public int level;
    public double xp;
    public int assignedWorkers;
    public List<Alert> alerts = new List<Alert>();

    public GameFeature(Feature feature)
    {
        this.feature = feature;
    }

    /// <summary>
    /// Opens the feature at level 1; a feature already open is left as it is.
    /// </summary>
    public void Unlock(GameManager GM)
    {
        if (unlocked)
            return;
        unlocked = true;
        level = Math.Max(level, 1);
        GM.PopUpMessage(DisplayName() + " unlocked!");
    }

    /// <summary>
    /// XP needed to go from the current level to the next: 100 at level 1, growing with level^1.5.
    /// </summary>
    public double GetXpForNextLevel()
    {
        return Math.Floor(100 * Math.Pow(Math.Max(level, 1), 1.5));
    }

    /// <summary>
    /// Adds XP (with the global feature XP bonus) and levels up as often as it reaches the next
    /// level; returns true when it levelled. A locked feature gains nothing.
    /// </summary>
    public bool GainXP(double amount, GameManager GM)
    {
        if (!unlocked || amount <= 0)
            return false;
        xp += amount * GM.GetGlobalModValue(GlobalModTypes.xpFeature);
        bool levelled = false;
        while (xp >= GetXpForNextLevel())
        {
            xp -= GetXpForNextLevel();
            level++;
            levelled = true;
        }
        if (levelled)
            GM.PopUpMessage(DisplayName() + " reached level " + level.ToString("n0") + "!");
        return levelled;
    }

    /// <summary>
    /// XP earned by a party's work: each hero in the party gains the same experience in the
    /// party's activity, and the feature gains it as GainXP does.
    /// </summary>
    public bool GainXP(double amount, GameManager GM, Party party)
    {
        if (party != null)
        {
            foreach (Hero hero in party.heroes)
                hero.GainActivityXP(party.activity, amount);
        }
        return GainXP(amount, GM);
    }

    /// <summary>
    /// Share of the way to the next level, 0 to 1 (for the XP sliders).
    /// </summary>
    public float GetXpPercentage()
    {
        return (float)Math.Min(1, xp / GetXpForNextLevel());
    }

    public string GetXpString()
    {
        return DisplayConversions.Display_KMBT(xp) + " / " + DisplayConversions.Display_KMBT(GetXpForNextLevel()) + " XP";
    }

    /// <summary>
    /// Bonus from the assigned workers: 1 plus bonusPerWorker for each, scaled by the global worker
    /// effectiveness.
    /// </summary>
    public double GetWorkerBonus(double bonusPerWorker, GameManager GM)
    {
        return 1 + assignedWorkers * bonusPerWorker * GM.GetGlobalModValue(GlobalModTypes.workerEffectiveness);
    }

    /// <summary>
    /// Adds the alert, or replaces the text of the one with the same id.
    /// </summary>
    public void AddAlert(int id, string text)
    {
        Alert alert = alerts.Find(a => a.id == id);
        if (alert != null)
            alert.alertText = text;
        else
            alerts.Add(new Alert(id, text));
    }

    public void ClearAlert(int id)
    {
        alerts.RemoveAll(a => a.id == id);
    }

    public string DisplayName()
    {
        switch (feature)
        {
            case Feature.fortress: return "Fortress";
            case Feature.tavern: return "Tavern";
            case Feature.quests: return "Quest Board";
            case Feature.blacksmith: return "Blacksmith";
            case Feature.alchemy: return "Alchemy Lab";
            case Feature.armory: return "Armory";
            case Feature.artifacts: return "Artifactory";
            case Feature.bazaar: return "Bazaar";
            case Feature.apothecary: return "Apothecary";
            case Feature.expedition: return "Expedition Hall";
            case Feature.research: return "Research Lab";
            case Feature.blessings: return "Shrine of Blessings";
            case Feature.dungeonDiving: return "Dungeon Diving";
            case Feature.library: return "Library";
            case Feature.garden: return "Garden";
            case Feature.computing: return "Computing Center";
            case Feature.relics: return "Reliquary";
            case Feature.dojo: return "Dojo";
            case Feature.adventure: return "Adventure";
            case Feature.marketplace: return "Marketplace";
            case Feature.portalMaster: return "Portal Room";
            case Feature.inventory: return "Inventory";
            case Feature.consumableSlots: return "Consumable Slots";
            case Feature.materialSlots: return "Material Slots";
            case Feature.exploreBagSlots: return "Explore Bag Slots";
            case Feature.sieges: return "Sieges";
        }
        return feature.ToString();
    }
}
