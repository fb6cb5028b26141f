using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// The dojo screen: the training items with their heroes, and the picker that assigns a hero to
/// one of them.
/// </summary>
public class DojoMgr : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// The global dojo activity modifier, read by each hero's activity multiplier.
    /// </summary>
    public double globalActivityBoost = 1;
    public TrainingItem selectedTrainingItem;

    [Header("Training Items")]
    public TMP_Text trainingItemsText;

    [Header("Assign Hero Panel")]
    public CanvasGroup assignHeroPanel;
    public Transform dojoHeroSlotsBox;
    public DojoHeroSlot[] dojoHeroSlots;

    void Start()
    {
        // Collected once, while every slot is still active; HideSlot switches them off later.
        dojoHeroSlots = dojoHeroSlotsBox.GetComponentsInChildren<DojoHeroSlot>();
        CloseAssignHeroPanel();
    }

    /// <summary>
    /// Reads the global activity modifier and lists each training item with its hero.
    /// </summary>
    public void SetupOnStartup()
    {
        globalActivityBoost = GM.GetGlobalModValue(GlobalModTypes.dojoActivitySpeed);

        string list = "";
        foreach (TrainingItem item in GM.player.dojo.trainingItems)
        {
            Hero hero = GM.player.heroes.Find(h => h.id == item.heroID);
            list += item.GetData().name + ": " + (hero == null ? "No hero" : hero.name) + "\n";
        }
        trainingItemsText.text = list == "" ? "No training items yet" : list;
    }

    /// <summary>
    /// Opens the hero picker for one training item, with a slot per hero.
    /// </summary>
    public void ShowAssignHeroPanel(int trainingItemId)
    {
        selectedTrainingItem = GM.player.dojo.GetTrainingItem(trainingItemId);
        if (selectedTrainingItem == null)
        {
            return;
        }
        GM.TabSwitcher(assignHeroPanel, true);
        List<Hero> heroes = GM.player.heroes;
        for (int i = 0; i < dojoHeroSlots.Length; i++)
        {
            if (i < heroes.Count)
            {
                dojoHeroSlots[i].LoadHero(heroes[i]);
            }
            else
            {
                dojoHeroSlots[i].HideSlot();
            }
        }
    }

    public void CloseAssignHeroPanel()
    {
        GM.TabSwitcher(assignHeroPanel, false);
    }

    /// <summary>
    /// Opens the dojo on its first construction, with its first training item.
    /// </summary>
    public void InitializeDojo()
    {
        GM.player.GetFeature(Feature.dojo).Unlock(GM);
        if (GM.player.dojo.trainingItems.Count == 0)
            GM.player.dojo.UnlockNextTrainingItem(GM, true);
        SetupOnStartup();
    }
}
