using UnityEngine;
using UnityEngine.EventSystems;

// Just the tiny script that attaches to buttons to trigger a popup window
public class PopupHolder: MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public TooltipPopup tooltipPopup; // referenced by the script attached to this object

    /// <summary>
    /// The tooltip key is this GameObject's name, so renaming the object breaks its tooltip lookup.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (tooltipPopup != null)
        {
            tooltipPopup.DisplayInfo(name);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (tooltipPopup != null)
        {
            tooltipPopup.HideInfo();
        }
    }
}
