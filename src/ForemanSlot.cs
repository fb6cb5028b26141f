/*
 * Shows one fortress foreman in a row of slots, chosen by the slot's id. LoadForeman fetches that
 * foreman from the player's fortress, hides the slot while the foreman is locked, and otherwise
 * sets the activity icon, the activity tooltip and the queued-build markers, highlighting the slot
 * when it holds the current foreman. Awake gives the activity image a unique name, which is the
 * tooltip key, so it must run before UpdateTooltip.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ForemanSlot : MonoBehaviour
{
    public GameManager GM;
    public int id;
    [SerializeField]
    Foreman foreman;
    public Image foremanImage;
    public Image frame;
    public Image actyImage;
    public Transform queueBox;
    public Image[] queueImage;
    public Sprite fullQueue;
    public Sprite emptyQueue;
    public Sprite trainImage;
    public Sprite buildImage;
    public Sprite recoveryImage;
    void Awake()
    {
        // The name is the key used by UpdateTooltip.
        actyImage.name = "ForemanSlotActy" + GetInstanceID().ToString();
        // GetComponentsInChildren also returns an Image on queueBox itself, if there is one, so
        // such an image would become the first marker.
        queueImage = queueBox.GetComponentsInChildren<Image>();
    }
    /// <summary>
    /// The argument is used only to choose the frame colour; `fresh` controls whether the portrait
    /// is reloaded from Resources by id.
    /// </summary>
    public void LoadForeman(Foreman currentForeman, bool fresh)
    {
        foreman = GM.player.fortress.GetForeman(id);
        if(foreman.unlocked)
        {
            gameObject.SetActive(true);
            if(fresh)
            {
                foremanImage.sprite = Resources.Load<Sprite>("Icons/Foremen/foreman" + id.ToString());
            }
            switch(foreman.foremanMode)
            {
                case ForemanMode.Recovery:
                    actyImage.sprite = recoveryImage;
                    break;
                case ForemanMode.Training:
                    actyImage.sprite = trainImage;
                    break;
                default:
                    actyImage.sprite = buildImage;
                    break;
            }
            UpdateTooltip();
            UpdateQueuedBuilds();
            if(foreman == currentForeman)
                frame.color = Color.green;
            else
                frame.color = Color.gray;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    public void ShowForemanDetails()
    {
        GM.fortressMgr.ShowFormanPanel(id);
    }
    /// <summary>
    /// Without the queuedBuilds unlock every marker is hidden; otherwise capacity comes from
    /// upgrade value 3, rounded by Convert.ToInt32. Example: capacity 3 with 1 queued gives full,
    /// empty, empty, and the rest are hidden. The capacity must not exceed queueImage.Length.
    /// </summary>
    public void UpdateQueuedBuilds()
    {
        if(!GM.player.IsUnlocked(Unlocks.queuedBuilds))
        {
            for(int i = 0; i < queueImage.Length; i++)
            {
                queueImage[i].gameObject.SetActive(false);
            }
            return;
        }
        int maxQueued = System.Convert.ToInt32(foreman.GetUpgradeValue(3));
        int currentlyQueued = foreman.queuedBuilds.Count;
        int i1;
        for(i1 = 0; i1 < maxQueued; i1++)
        {
            queueImage[i1].gameObject.SetActive(true);
            if(i1 > currentlyQueued - 1)
            {
                queueImage[i1].sprite = emptyQueue;
            }
            else
            {
                queueImage[i1].sprite = fullQueue;
            }
        }
        for(; i1 < queueImage.Length; i1++)
        {
            queueImage[i1].gameObject.SetActive(false);
        }
    }
    public void UpdateTooltip()
    {
        string tip;
        switch(foreman.foremanMode)
        {
            case ForemanMode.Recovery:
                tip = "Recovering | Time left: " + DisplayConversions.FormatTime_D_H_M_S(foreman.activityTimer, 2);
                break;
            case ForemanMode.Training:
                ForemanUpgradeData fud = new ForemanUpgradeData(foreman.currentlyTraining);
                tip = "Training | " + fud.upgradeDesc;
                break;
            default:
                // The BuildingDB2 lookup always runs first; IDs below 13 are then replaced with
                // the BuildingDB entry.
                BuildingData buildingData = BuildingDB2.GetBuildingData(foreman.buildingId);
                if(foreman.buildingId < 13)
                    buildingData = BuildingDB.GetBuildingData(foreman.buildingId);
                tip = "Building | " + buildingData.buildingName;
                break;
        }
        GM.tooltipPopup.tooltips[actyImage.name] = tip;
    }
}
