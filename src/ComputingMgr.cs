using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The computing screen's manager. It holds the bonuses that the computing data reads, and the
/// chip foundries: a slot per foundry, ticked with the time that passes.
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
    }

    public void ActivateTab()
    {
        LoadFoundries();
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
}
