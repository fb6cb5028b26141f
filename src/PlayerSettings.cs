using System;
using System.Collections.Generic;

/// <summary>
/// The player's options: a Setting for every SettingType and the music volume.
/// </summary>
public class PlayerSettings
{
    public List<Setting> settings = new List<Setting>();
    public float audioVolume = 0.5f;

    /// <summary>
    /// A new game has the alerts, popups, music, sounds, hints and saving on; the automatic and
    /// debug options start off.
    /// </summary>
    private static readonly SettingType[] onByDefault =
    {
        SettingType.fortressAlert, SettingType.alchemyAlert, SettingType.apothAlert, SettingType.blacksmithAlert,
        SettingType.artifactAlert, SettingType.expedAlert, SettingType.researchAlert, SettingType.blessingAlert,
        SettingType.libraryAlert, SettingType.gardenAlert, SettingType.dojoAlert, SettingType.fishingAlert,
        SettingType.ventAlert, SettingType.bgMusic, SettingType.soundEffects, SettingType.autoSave,
        SettingType.mulleteriaConfBox, SettingType.hints, SettingType.leanTween, SettingType.fortressPopup,
        SettingType.alchemyPopup, SettingType.apothecaryPopup, SettingType.armoryPopup, SettingType.bazaarPopup,
        SettingType.blacksmithPopup, SettingType.artifactPopup, SettingType.expedPopup, SettingType.researchPopup,
        SettingType.blessingPopup, SettingType.libraryPopup, SettingType.gardenPopup, SettingType.dojoPopup,
        SettingType.adventurePopup, SettingType.inventoryPopup, SettingType.divingPopup, SettingType.tavernPopup,
        SettingType.generalPopup, SettingType.cheevPopup, SettingType.questPopup, SettingType.factionPopup,
        SettingType.relicsPopup, SettingType.timeMulletDisplay, SettingType.playerUpgConf,
    };

    public PlayerSettings()
    {
        foreach (SettingType type in Enum.GetValues(typeof(SettingType)))
        {
            if (type != SettingType.none)
                settings.Add(new Setting(type, Array.IndexOf(onByDefault, type) >= 0));
        }
    }

    public Setting GetSetting(SettingType type)
    {
        return settings.Find(s => s.type == type);
    }

    public bool IsEnabled(SettingType type)
    {
        Setting setting = GetSetting(type);
        return setting != null && setting.value;
    }

    /// <summary>
    /// The header's resource tab, kept when the player rotates to it.
    /// </summary>
    public int lockedHeaderTab;

    public void SetLockedHeaderTab(int tab)
    {
        lockedHeaderTab = tab;
    }
}
