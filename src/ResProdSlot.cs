using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One production slot of a producer in the manage building panel: the resource tier it makes,
/// with buttons to move it up or down among the unlocked tiers. Slot n of its container is the
/// building's production slot n; slots beyond the building's are hidden.
/// </summary>
public class ResProdSlot : MonoBehaviour
{
    public GameManager GM;
    public Image resourceImage;
    public TMP_Text resourceNameText;
    public Button upButton;
    public Button downButton;
    [System.NonSerialized] public Building building;
    [System.NonSerialized] public BuildingData data;

    int SlotNumber()
    {
        return transform.GetSiblingIndex();
    }

    public void LoadProduction(Building producer, BuildingData producerData)
    {
        building = producer;
        data = producerData;
        int slot = SlotNumber();
        if (slot >= building.currentlyProducing.Count)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        int highestTier = System.Convert.ToInt32(building.GetUpgradeAmount(2, false));
        int tier = Mathf.Clamp(building.currentlyProducing[slot], 0, highestTier);
        ResourceType type = data.resourceProduced[tier];
        resourceImage.sprite = CustomFunx.GetResourceSprite(type);
        resourceNameText.text = new Resource(type).DisplayName();
        downButton.interactable = tier > 0;
        upButton.interactable = tier < highestTier;
    }

    /// <summary>
    /// Moves the slot one tier up (+1) or down (-1), within the unlocked tiers, and refreshes the
    /// building's production and the panel.
    /// </summary>
    public void ChangeTier(int direction)
    {
        int slot = SlotNumber();
        int highestTier = System.Convert.ToInt32(building.GetUpgradeAmount(2, false));
        building.currentlyProducing[slot] = Mathf.Clamp(building.currentlyProducing[slot] + direction, 0, highestTier);
        GM.fortressMgr.GetBuildingSlot(building.id).UpdateProductionValues();
        GM.fortressMgr.UpdateProductionPanel();
    }
}
