using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shop tile: a piece of the armory's stock (loaded with its equipment) or a material the bazaar
/// sells or takes for ooze (loaded with its data, amount and price). Clicking it selects it in its
/// shop.
/// </summary>
public class StoreSellSlot : MonoBehaviour
{
    public GameManager GM;
    public Image icon;
    public Image glowImage;
    public Image tooltipImage;
    public TMP_Text quantityText;
    public TMP_Text levelText;
    public TMP_Text costText;
    public Image costImage;
    public Button selectItemButton;

    /// <summary>
    /// The armory's piece (null for the bazaar's materials), the catalogue data, how many are on
    /// offer, and the price of one in costType.
    /// </summary>
    [System.NonSerialized] public Item item;
    [System.NonSerialized] public ItemData data;
    [System.NonSerialized] public int itemQty;
    [System.NonSerialized] public double cost;
    [System.NonSerialized] public ResourceType costType;

    /// <summary>
    /// Tooltips are stored in GM.tooltipPopup.tooltips under the tooltip image's name, made unique
    /// here.
    /// </summary>
    private void Awake()
    {
        tooltipImage.gameObject.name = tooltipImage.gameObject.GetInstanceID().ToString();
    }

    /// <summary>
    /// Shows a piece of equipment for sale for its worth in mullets.
    /// </summary>
    public void LoadEquipment(Equipment equip)
    {
        Show(equip, equip.GetData(), 1, equip.GetValue(), ResourceType.mullets, equip.rarity);
        quantityText.text = "";
        levelText.text = "Lv" + equip.level.ToString("n0");
        GM.tooltipPopup.tooltips[tooltipImage.name] = equip.BuildItemTooltop(GM, true, false, false);
    }

    /// <summary>
    /// Shows qty of a material, each for cost of costType.
    /// </summary>
    public void LoadItem(ItemData data, int qty, double cost, ResourceType costType)
    {
        Show(null, data, qty, cost, costType, data.rarity);
        quantityText.text = DisplayConversions.Display_KMBT(qty);
        levelText.text = "";
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.GenerateMaterialTooltip(GM);
    }

    private void Show(Item item, ItemData data, int qty, double cost, ResourceType costType, Rarity rarity)
    {
        gameObject.SetActive(true);
        this.item = item;
        this.data = data;
        itemQty = qty;
        this.cost = cost;
        this.costType = costType;
        icon.sprite = data.image;
        icon.color = Color.white;
        glowImage.sprite = CustomFunx.GetGlowImage(rarity);
        glowImage.color = Color.white;
        costText.text = DisplayConversions.Display_KMBT(cost);
        costImage.sprite = CustomFunx.GetResourceSprite(costType);
        costImage.gameObject.SetActive(true);
        tooltipImage.gameObject.SetActive(true);
        selectItemButton.interactable = true;
    }

    /// <summary>
    /// An open place in the shop: nothing to show or select.
    /// </summary>
    public void ShowEmpty()
    {
        gameObject.SetActive(true);
        item = null;
        data = null;
        itemQty = 0;
        cost = 0;
        icon.sprite = null;
        icon.color = Color.clear;
        glowImage.color = Color.clear;
        quantityText.text = "";
        levelText.text = "";
        costText.text = "";
        costImage.gameObject.SetActive(false);
        tooltipImage.gameObject.SetActive(false);
        selectItemButton.interactable = false;
    }

    /// <summary>
    /// Shows what another tile shows (the shops' selected-item box).
    /// </summary>
    public void CopySlot(StoreSellSlot slot)
    {
        if (slot.data == null)
            ShowEmpty();
        else if (slot.item != null && slot.item.ConvertToEquipment() != null)
            LoadEquipment(slot.item.ConvertToEquipment());
        else
            LoadItem(slot.data, slot.itemQty, slot.cost, slot.costType);
    }

    /// <summary>
    /// A selected tile can't be clicked again until it is deselected.
    /// </summary>
    public void DeselectItem()
    {
        selectItemButton.interactable = data != null;
    }

    /// <summary>
    /// The button's click: selects the tile in its shop (the armory for equipment, the bazaar for
    /// materials); keepQty keeps the amount the bazaar already has typed in.
    /// </summary>
    public void SelectItem(bool keepQty = false)
    {
        if (data == null)
            return;
        selectItemButton.interactable = false;
        if (item != null)
            GM.armoryMgr.SelectItem(this);
        else
            GM.bazaarMgr.SelectItem(this, keepQty);
    }
}
