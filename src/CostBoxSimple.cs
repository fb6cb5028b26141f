using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one cost, a resource or an item, with its icon and amount: red when the player can't
/// pay it. Adding a cost answers whether it is affordable.
/// </summary>
public class CostBoxSimple : MonoBehaviour
{
    public GameManager GM;
    public Image costImage;
    public TMP_Text costText;
    /// <summary>
    /// The resource cost shown last (null while an item is shown).
    /// </summary>
    [System.NonSerialized] public Resource costResource;

    void Awake()
    {
        // The unique name is the key of this box's tooltip.
        costImage.name = costImage.GetInstanceID().ToString();
    }

    public bool AddResourceCost(Resource cost)
    {
        gameObject.SetActive(true);
        costResource = cost;
        bool affordable = GM.player.CanAffordResource(cost);
        costImage.sprite = CustomFunx.GetResourceSprite(cost.type);
        ShowAmount(DisplayConversions.Display_KMBT(cost.amount), affordable);
        GM.tooltipPopup.tooltips[costImage.name] = cost.DisplayName() + "\nYou have " + DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(cost.type).amount);
        return affordable;
    }

    /// <summary>
    /// An item cost is affordable when the inventory holds that many of the item (equipment
    /// counts by pieces, stacks by their quantities).
    /// </summary>
    public bool AddItemCost(Item item)
    {
        gameObject.SetActive(true);
        costResource = null;
        ItemData data = item.GetData();
        int owned = GM.inventoryMgr.GetItemCountFromInventory(item.id, data.type, false, false);
        bool affordable = owned >= item.quantity;
        costImage.sprite = data.image;
        ShowAmount(item.quantity.ToString("n0"), affordable);
        GM.tooltipPopup.tooltips[costImage.name] = data.name + "\nYou have " + owned.ToString("n0");
        return affordable;
    }

    void ShowAmount(string amount, bool affordable)
    {
        costText.text = affordable ? amount : "<color=red>" + amount + "</color>";
    }
}
