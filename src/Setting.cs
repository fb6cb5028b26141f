/// <summary>
/// One on/off option of the player's settings.
/// </summary>
public class Setting
{
    public SettingType type;
    public bool value;

    public Setting(SettingType type, bool value)
    {
        this.type = type;
        this.value = value;
    }

    public bool IsEnabled()
    {
        return value;
    }
}
