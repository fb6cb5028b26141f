using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A toggle for one of the player's on/off settings, such as the map screen's auto-run switches.
/// The scene sets which setting it stands for.
/// </summary>
public class SettingsBox : MonoBehaviour
{
    public GameManager GM;
    public SettingType setting;
    public Toggle toggle;

    /// <summary>
    /// Shows the setting's current value on the toggle without firing its change event.
    /// </summary>
    public void LoadSetting()
    {
        toggle.SetIsOnWithoutNotify(GM.player.settings.GetSetting(setting).value);
    }

    /// <summary>
    /// The toggle's click: turns the setting over and shows its new value.
    /// </summary>
    public void ToggleSetting()
    {
        Setting s = GM.player.settings.GetSetting(setting);
        s.value = !s.value;
        LoadSetting();
    }
}
