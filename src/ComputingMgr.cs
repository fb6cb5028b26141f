using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The computing screen's manager. It holds the bonuses that the computing data reads, the chip
/// foundries (a slot per foundry), the parts fabricated from chips and placed on the mainframe,
/// the compute the mainframe makes, ticked with the time that passes, and the compute upgrades.
/// </summary>
public class ComputingMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>Divides every part's price; 1 is no bonus.</summary>
    public double componentCostBonus = 1;

    [NonSerialized] public GameFeature computingFeature;
    /// <summary>
    /// The foundries work once per tickPeriod of game time.
    /// </summary>
    public float tickPeriod = 1f;
    float tickTime;

    [Header("Foundries")]
    public Transform foundrySlotsBox;
    public FoundrySlot[] foundrySlots;

    [Header("Foundry Metrics Panel")]
    public CanvasGroup foundryMetricsPanel;
    public TMP_Text foundryMetricsText;

    [Header("Mainframe")]
    /// <summary>
    /// The mainframe's totals, worked out from its parts by CalculateMainframe: power made and
    /// used, heat and the heat it tolerates, compute made per second, RAM (the compute per second
    /// it handles) and storage (the compute it holds).
    /// </summary>
    [NonSerialized] public double powerMade, powerUsed, heat, heatThreshold, production, ram, storage;
    public TMP_Text mainframeText;
    public TMP_Text componentsText;
    public TMP_Text upgradesText;

    void Start()
    {
        // Collected once, while every slot is still active; the slots without a foundry are hidden.
        foundrySlots = foundrySlotsBox.GetComponentsInChildren<FoundrySlot>();
        GM.TabSwitcher(foundryMetricsPanel, false, true);
    }

    public void SetUpOnStartup()
    {
        computingFeature = GM.player.GetFeature(Feature.computing);
        LoadFoundries();
        UpdateBonuses();
    }

    public void ActivateTab()
    {
        LoadFoundries();
        LoadComputing();
    }

    /// <summary>
    /// Reads the part cost bonus again and shows what changed.
    /// </summary>
    public void UpdateBonuses()
    {
        componentCostBonus = GM.GetGlobalModValue(GlobalModTypes.compComponentCost);
        LoadComputing();
    }

    /// <summary>
    /// Opens computing, when the Help Desk is first built, with its first foundry.
    /// </summary>
    public void UnlockComputing()
    {
        GM.player.GetFeature(Feature.computing).Unlock(GM);
        if (GM.player.computing.foundries.Count == 0)
            GM.player.computing.UnlockNextFoundry();
        LoadFoundries();
    }

    void FixedUpdate()
    {
        if (!GM.gameIsRunning || !computingFeature.unlocked)
            return;
        tickTime += Time.fixedDeltaTime * GM.gameSpeed;
    }

    void Update()
    {
        if (tickTime >= tickPeriod * GM.gameSpeed)
        {
            foreach (Foundry foundry in GM.player.computing.foundries)
                foundry.Produce(tickTime, GM);
            foreach (FoundrySlot slot in foundrySlots)
                slot.UpdateBar();
            MakeCompute(tickTime);
            tickTime = 0f;
        }
    }

    /// <summary>
    /// Loads each foundry into its slot and hides the slots left over.
    /// </summary>
    public void LoadFoundries()
    {
        List<Foundry> foundries = GM.player.computing.foundries;
        for (int i = 0; i < foundrySlots.Length; i++)
        {
            if (i < foundries.Count)
                foundrySlots[i].LoadFoundry(foundries[i]);
            else
                foundrySlots[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets every foundry to make the chip of that ResourceType value.
    /// </summary>
    public void SetAllFoundryProduction(int type)
    {
        foreach (Foundry foundry in GM.player.computing.foundries)
            foundry.currentlyProducing = (ResourceType)type;
        LoadFoundries();
    }

    /// <summary>
    /// Opens the figures of the slot's foundry: its chip, the time a chip takes, the chips made.
    /// </summary>
    public void ShowFoundryMetricsPanel(FoundrySlot slot)
    {
        Foundry foundry = slot.foundry;
        foundryMetricsText.text = "Foundry " + foundry.id.ToString()
            + "\nProducing: " + new Resource(foundry.currentlyProducing).DisplayName()
            + "\nTime per chip: " + DisplayConversions.FormatTime_D_H_M_S(foundry.GetBaseTime() / GM.GetGlobalModValue(GlobalModTypes.compFoundrySpeed), 2)
            + "\nProgress: " + DisplayConversions.Percentage(foundry.GetPercentComplete(), 0)
            + "\nChips made: " + foundry.chipsProduced.ToString("n0");
        GM.TabSwitcher(foundryMetricsPanel, true);
    }

    public void CloseFoundryMetricsPanel()
    {
        GM.TabSwitcher(foundryMetricsPanel, false);
    }

    /// <summary>
    /// Fabricates one part of that ComponentData id, once the computing level has reached its
    /// unlockLevel, for its true cost in chips; refused when the chips are short.
    /// </summary>
    public void FabricateComponent(int id)
    {
        ComponentData data = new ComponentData(id);
        if (data.effects == null || data.unlockLevel > computingFeature.level)
        {
            GM.PopUpMessage("That component is not unlocked yet");
            return;
        }
        List<Resource> cost = data.GetTrueCost(GM);
        if (!cost.TrueForAll(GM.player.CanAffordResource))
        {
            GM.PopUpMessage("Not enough chips to fabricate " + data.name);
            return;
        }
        foreach (Resource chips in cost)
            GM.player.SpendResource(chips.type, chips.amount);
        Component component = GM.player.computing.GetComponent(id);
        component.amount++;
        component.created++;
        GM.PopUpMessage(data.name + " fabricated");
        LoadComputing();
    }

    /// <summary>
    /// Places a fabricated part of that id on the mainframe.
    /// </summary>
    public void PlaceComponent(int id)
    {
        Component component = GM.player.computing.GetComponent(id);
        if (component.amount < 1)
        {
            GM.PopUpMessage("No " + new ComponentData(id).name + " to place: fabricate one first");
            return;
        }
        component.amount--;
        GM.player.computing.mainframe.Add(id);
        LoadComputing();
    }

    /// <summary>
    /// Takes a part of that id off the mainframe, back to the parts held.
    /// </summary>
    public void RemoveComponent(int id)
    {
        if (GM.player.computing.mainframe.Remove(id))
            GM.player.computing.GetComponent(id).amount++;
        LoadComputing();
    }

    /// <summary>
    /// Works out the mainframe's totals. Each is the sum of its placed parts' flat effects of that
    /// type; a patterned effect acts on the mainframe as a whole, and the multipliers (Dr.
    /// Roboto's, the Energy Eliminator's) scale the whole total of their type. Then the global
    /// modifiers: power made, cooling, compute, RAM and storage are raised by their own and by the
    /// component power bonus, power used is divided by its bonus, and the heat tolerated is the
    /// flat heat threshold bonus. Monolithic Mainframing (upgrade 150) makes what a part with 3+
    /// copies placed gives stronger by its bonus for each copy above 2, the bonus shrinking by 20%
    /// for each copy above 3.
    /// </summary>
    public void CalculateMainframe()
    {
        List<int> mainframe = GM.player.computing.mainframe;
        List<ComponentEffect> effects = new List<ComponentEffect>();
        foreach (int id in mainframe)
            effects.AddRange(new ComponentData(id).effects);
        double componentPower = GM.GetGlobalModValue(GlobalModTypes.compComponentPower);
        powerMade = Sum(effects, ComponentType.power, 1) * GM.GetGlobalModValue(GlobalModTypes.compGlobalPowerGen) * componentPower;
        powerUsed = -Sum(effects, ComponentType.power, -1, false) / GM.GetGlobalModValue(GlobalModTypes.compGlobalPowerUse);
        heat = Sum(effects, ComponentType.heat, 1, false) + Sum(effects, ComponentType.heat, -1) * GM.GetGlobalModValue(GlobalModTypes.compGlobalHeatCool) * componentPower;
        heatThreshold = GM.GetGlobalModValue(GlobalModTypes.compHeatThreshold, false, ModType.flat);
        production = Sum(effects, ComponentType.production, 0) * GM.GetGlobalModValue(GlobalModTypes.compGlobalCompute) * componentPower;
        ram = Sum(effects, ComponentType.ram, 0) * GM.GetGlobalModValue(GlobalModTypes.compGlobalRam) * componentPower;
        storage = Sum(effects, ComponentType.storage, 0) * GM.GetGlobalModValue(GlobalModTypes.compGlobalStorage) * componentPower;
    }

    /// <summary>
    /// How much Monolithic Mainframing (upgrade 150) strengthens what a part of that id gives: 1
    /// below 3 copies placed, else its bonus for each copy above 2, shrinking by 20% for each copy
    /// above 3.
    /// </summary>
    double Strength(int id)
    {
        Computing computing = GM.player.computing;
        int copies = computing.mainframe.FindAll(placed => placed == id).Count;
        if (copies < 3)
            return 1;
        double monolithic = computing.GetUpgrade(150).GetValue(GM.player) - 1;
        return 1 + monolithic * (copies - 2) * Math.Pow(0.8, copies - 3);
    }

    /// <summary>
    /// The effects' flat amounts of that type and sign (0 for either), each times its part's
    /// Strength unless applyStrength is false, then times the type's multipliers.
    /// </summary>
    double Sum(List<ComponentEffect> effects, ComponentType type, int sign, bool applyStrength = true)
    {
        double sum = 0;
        foreach (ComponentEffect effect in effects)
        {
            if (effect.effectType == type && effect.modType == ModType.flat && Math.Sign(effect.amount) * sign >= 0)
                sum += effect.amount * (applyStrength ? Strength(effect.sourceID) : 1);
        }
        foreach (ComponentEffect effect in effects)
        {
            if (effect.effectType == type && effect.modType == ModType.mult)
                sum *= effect.amount;
        }
        return sum;
    }

    /// <summary>
    /// Runs the mainframe for seconds of game time. While power made covers power used and the
    /// heat is within the threshold, compute accumulates at the production rate, no faster than
    /// the RAM allows, up to the storage; what is past the storage is discarded. Computing gains
    /// XP for all the compute made, raised by Waste Some Want Some (upgrade 970). Then the tab
    /// shows it.
    /// </summary>
    public void MakeCompute(float seconds)
    {
        CalculateMainframe();
        if (powerMade >= powerUsed && heat <= heatThreshold)
        {
            double made = Math.Min(production, ram) * seconds;
            double kept = Math.Max(0, Math.Min(made, storage - GM.player.GetResource(ResourceType.compute).amount));
            GM.player.GainResource(ResourceType.compute, kept, GM, false, true);
            GM.player.computing.computeDiscarded += made - kept;
            computingFeature.GainXP(made * GM.player.computing.GetUpgrade(970).GetValue(GM.player), GM);
        }
        LoadComputing();
    }

    /// <summary>
    /// Whether the computing level has reached the upgrade's unlockLevel and its required feature
    /// (if any) is open.
    /// </summary>
    bool IsUpgradeAvailable(ComputeUpgradeData data)
    {
        return data.unlockLevel <= computingFeature.level
            && (data.requiredFeature == Feature.none || GM.player.GetFeature(data.requiredFeature).unlocked);
    }

    /// <summary>
    /// Buys the next level of a compute upgrade for its cost, in a resource (compute or chips) or
    /// in parts held; its value then feeds the global modifier (or the count) it names.
    /// </summary>
    public void BuyUpgrade(int id)
    {
        ComputeUpgrade upgrade = GM.player.computing.GetUpgrade(id);
        ComputeUpgradeData data = upgrade.GetData();
        if (!IsUpgradeAvailable(data) || data.name == null)
        {
            GM.PopUpMessage("That upgrade is not unlocked yet");
            return;
        }
        if (upgrade.level >= data.maxLevel)
        {
            GM.PopUpMessage(data.name + " is already at its max level");
            return;
        }
        double cost = upgrade.GetNextCost(GM);
        if (data.resCost != null)
        {
            if (!GM.player.CanAffordResource(new Resource(data.resCost.type, cost)))
            {
                GM.PopUpMessage("Not enough " + new Resource(data.resCost.type).DisplayName() + " for " + data.name);
                return;
            }
            GM.player.SpendResource(data.resCost.type, cost);
        }
        else
        {
            Component held = GM.player.computing.GetComponent(data.compCost.id);
            if (held.amount < cost)
            {
                GM.PopUpMessage("Not enough " + new ComponentData(data.compCost.id).name + " for " + data.name);
                return;
            }
            held.amount -= (int)cost;
        }
        upgrade.level++;
        GM.PopUpMessage(data.name + " upgraded to level " + upgrade.level.ToString("n0"));
        GM.heroMgr.CalculateMaxHeroes();
        GM.UpdateFeatureBonuses(CustomFunx.GetRequiredFeatureUpdate(upgrade.GetModType()));
        LoadComputing();
    }

    /// <summary>
    /// Shows the mainframe's totals, the parts the computing level has unlocked (held, placed and
    /// the next one's cost) and the compute upgrades available (level, value and next cost).
    /// </summary>
    public void LoadComputing()
    {
        Computing computing = GM.player.computing;
        CalculateMainframe();
        mainframeText.text = "Power: " + powerMade.Display_KMBT() + " made, " + powerUsed.Display_KMBT() + " used"
            + "\nHeat: " + heat.Display_KMBT() + " / " + heatThreshold.Display_KMBT()
            + "\nCompute: " + production.Display_KMBT() + "/s, RAM " + ram.Display_KMBT() + "/s"
            + "\nStored: " + GM.player.GetResource(ResourceType.compute).amount.Display_KMBT() + " / " + storage.Display_KMBT()
            + "\nDiscarded: " + computing.computeDiscarded.Display_KMBT()
            + (powerMade < powerUsed ? "\n<color=red>Not enough power</color>" : heat > heatThreshold ? "\n<color=red>Overheated</color>" : "");

        List<string> lines = new List<string>();
        foreach (ComponentType type in Enum.GetValues(typeof(ComponentType)))
        {
            // Each group's ids run on from its hundred (100 the power parts, 200 the heat parts...).
            for (int id = 100 * ((int)type + 1); new ComponentData(id).effects != null; id++)
            {
                ComponentData data = new ComponentData(id);
                if (data.unlockLevel > computingFeature.level)
                    continue;
                List<string> cost = data.GetTrueCost(GM).ConvertAll(c => c.amount.ToString("n0") + " " + c.DisplayName());
                lines.Add(data.name + " (" + id + "): held " + computing.GetComponent(id).amount
                    + ", placed " + computing.mainframe.FindAll(placed => placed == id).Count + ", next " + string.Join(", ", cost));
            }
        }
        componentsText.text = string.Join("\n", lines);

        lines.Clear();
        foreach (int id in ComputeUpgradeData.GetUpgradeList(true, true, true))
        {
            ComputeUpgrade upgrade = computing.GetUpgrade(id);
            ComputeUpgradeData data = upgrade.GetData();
            if (!IsUpgradeAvailable(data))
                continue;
            double value = upgrade.GetValue(GM.player);
            string next = "maxed";
            if (upgrade.level < data.maxLevel)
                next = "next " + upgrade.GetNextCost(GM).ToString("n0") + " "
                    + (data.resCost != null ? new Resource(data.resCost.type).DisplayName() : new ComponentData(data.compCost.id).name);
            lines.Add(data.name + " (" + id + "): level " + upgrade.level + "/" + data.maxLevel + ", "
                + (data.modType == ModType.flat ? "+" + value.ToString("0.##") : DisplayConversions.Xmult(value)) + ", " + next);
        }
        upgradesText.text = string.Join("\n", lines);
    }
}
