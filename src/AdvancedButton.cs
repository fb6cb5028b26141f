using UnityEngine.UI;

/// <summary>
/// A button that also answers the right mouse button: onClick for a left click, onRightClick for
/// a right click (the inventory slots' quick function).
/// </summary>
public class AdvancedButton : Button
{
    public ButtonClickedEvent onRightClick = new ButtonClickedEvent();
}
