using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One resource on the header: its icon and amount, refreshed every updateInterval seconds, with
/// a tooltip of its name and cap. A resource never gained is hidden unless alwaysShow is set.
/// </summary>
public class ResourceBox : MonoBehaviour
{
    public GameManager GM;
    public Image resourceImage;
    public TMP_Text amountText;
    [System.NonSerialized] public Resource resource;
    public float updateInterval = 1f;
    public bool alwaysShow;
    float sinceUpdate;

    void Awake()
    {
        // The unique name is the key of this box's tooltip.
        resourceImage.name = resourceImage.GetInstanceID().ToString();
    }

    public void AssignResource(Resource res, float interval, bool showAlways)
    {
        resource = res;
        updateInterval = interval;
        alwaysShow = showAlways;
        resourceImage.sprite = CustomFunx.GetResourceSprite(res.type);
        UpdateBox();
    }

    public void ClearResource()
    {
        resource = null;
        resourceImage.gameObject.SetActive(false);
        amountText.gameObject.SetActive(false);
    }

    void Update()
    {
        sinceUpdate += Time.deltaTime;
        if (sinceUpdate < updateInterval)
            return;
        sinceUpdate = 0f;
        UpdateBox();
    }

    /// <summary>
    /// Shows the amount, orange once it has reached its cap.
    /// </summary>
    public void UpdateBox()
    {
        if (resource == null)
            return;
        bool shown = alwaysShow || resource.GetGainedAllTime() > 0;
        resourceImage.gameObject.SetActive(shown);
        amountText.gameObject.SetActive(shown);
        if (!shown)
            return;
        amountText.text = DisplayConversions.Display_KMBT(resource.amount);
        amountText.color = resource.amount >= resource.cap ? Color.orange : Color.white;
        string tip = resource.DisplayName() + "\n" + DisplayConversions.ConvertNumberForDisplay(resource.amount);
        if (!double.IsInfinity(resource.cap))
            tip += " / " + DisplayConversions.ConvertNumberForDisplay(resource.cap);
        GM.tooltipPopup.tooltips[resourceImage.name] = tip;
    }
}
