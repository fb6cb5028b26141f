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
    /// <summary>
    /// Training pace and what each completed training gives are multiplied by these: the global
    /// bonuses, and the Doughjough's Sparring Dummies (upgrade 0 of building 49) for the effect.
    /// </summary>
    public double trainSpeedBonus = 1;
    public double trainingEffectBonus = 1;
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
    /// Reads the dojo's bonuses and lists each training item with its hero.
    /// </summary>
    public void SetupOnStartup()
    {
        globalActivityBoost = GM.GetGlobalModValue(GlobalModTypes.dojoActivitySpeed);
        trainSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.dojoTrainSpeed);
        trainingEffectBonus = GM.GetGlobalModValue(GlobalModTypes.dojoTrainingEffect) * GM.player.fortress.GetBuilding(49).GetUpgradeAmount(0, false);
        ShowTrainingItems();
    }

    /// <summary>
    /// Each training item with its hero, how far the training is and what it has given the hero.
    /// </summary>
    public void ShowTrainingItems()
    {
        string list = "";
        foreach (TrainingItem item in GM.player.dojo.trainingItems)
        {
            TrainingItemData data = item.GetData();
            Hero hero = GetTrainingHero(item);
            list += data.name + ": " + (hero == null ? "No hero" : hero.name + " " + DisplayConversions.Percentage(item.progress / data.trainingTime)
                + " (" + DisplayConversions.StatDisplayText(data.trainedStat) + " +" + hero.GetTrainedStat(data.trainedStat).Display_KMBT() + ")") + "\n";
        }
        trainingItemsText.text = list == "" ? "No training items yet" : list.TrimEnd('\n');
    }

    Hero GetTrainingHero(TrainingItem item)
    {
        return GM.player.heroes.Find(h => h.id == item.heroID);
    }

    void FixedUpdate()
    {
        if (!GM.gameIsRunning || !GM.player.GetFeature(Feature.dojo).unlocked)
            return;
        TickTraining(Time.fixedDeltaTime * GM.gameSpeed);
    }

    /// <summary>
    /// Moves each training item with a hero on by duration seconds, at the hero's activity
    /// multiplier times the train speed bonus; each completed training raises the item's stat on
    /// its hero, times the training effect bonus.
    /// </summary>
    public void TickTraining(float duration)
    {
        foreach (TrainingItem item in GM.player.dojo.trainingItems)
        {
            Hero hero = GetTrainingHero(item);
            if (hero == null)
                continue;
            int completed = item.Train(duration, CustomFunx.GetDojoActivityMult(hero.activity, globalActivityBoost) * trainSpeedBonus);
            if (completed > 0)
            {
                TrainingItemData data = item.GetData();
                hero.TrainStat(data.trainedStat, completed * data.statGain * trainingEffectBonus);
            }
        }
        ShowTrainingItems();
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
