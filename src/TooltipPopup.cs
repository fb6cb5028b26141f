using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Holds every tooltip by the name of the object it belongs to and shows one on hover.
/// </summary>
public class TooltipPopup : MonoBehaviour
{
    public Dictionary<string, string> tooltips = new Dictionary<string, string>();
    public CanvasGroup popupPanel;
    public TMP_Text infoText;

    private void Awake()
    {
        HideInfo();
    }

    public void DisplayInfo(string name)
    {
        if (!tooltips.TryGetValue(name, out string tip))
            return;
        infoText.text = tip;
        popupPanel.alpha = 1f;
    }

    public void HideInfo()
    {
        popupPanel.alpha = 0f;
    }
}
