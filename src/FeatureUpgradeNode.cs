/*
 * Drives one clickable node in an upgrade tree and keeps its lock state, level label, frame
 * colour, icon and tooltip in step with the player's saved upgrade. Awake turns the integer
 * GameObject name into the upgrade ID, then renames the object to its instance ID, which becomes
 * this node's tooltip key. LoadUpgrade pairs the saved upgrade (`upgrade`) with its static
 * definition (`data`) for the node's feature and redraws everything, so it must run before
 * SetTooltip, UpdateLevel or Upgrade, which all read those two fields. A click goes to
 * UpgradeConfirmation, which either opens the feature's confirmation box or calls Upgrade
 * directly. Upgrade spends a point, tells the matching manager to recheck unlocks and bonuses, and
 * then reloads the node.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FeatureUpgradeNode : MonoBehaviour
{
    /// <summary>
    /// Set only in Awake from the object's name, so the scene name must be a plain integer such as
    /// "7" or Int32.Parse throws a FormatException.
    /// </summary>
    private int upgradeID;
    public GameManager GM;
    /// <summary>
    /// Not serialized; LoadUpgrade assigns it each time from FeatureUpgradeData for the current
    /// feature and ID.
    /// </summary>
    [System.NonSerialized]
    public FeatureUpgradeData data;
    public FeatureUpgrade upgrade;
    public Feature feature;
    public Image frameImage;
    public Image upgradeImage;
    public Button upgButton;
    public TMP_Text levelText;
    public Image lockImage;
    /// <summary>
    /// These two sprites are used only for upgrades whose upgradeType is none: the first one once
    /// level reaches maxLevel, the other before that.
    /// </summary>
    public Sprite yup;
    public Sprite nope;

    /// <summary>
    /// Parsing has to happen before the rename, because the original name is lost afterwards and
    /// upgradeID cannot be recovered from it.
    /// </summary>
    void Awake()
    {
        upgradeID = System.Int32.Parse(gameObject.name);
        gameObject.name = gameObject.GetInstanceID().ToString();
    }
    /// <summary>
    /// Sends the lookup to the player's upgrade collection for the given feature, with Feature.none
    /// meaning the player's own upgrades; a feature with no case here gets null.
    /// </summary>
    public FeatureUpgrade GetUpgrade(Feature feature, int upgId)
    {
        switch (feature)
        {
            case Feature.none:
                return GM.player.GetFeatureUpgrade(upgId);
            case Feature.artifacts:
                return GM.player.artifactory.GetFeatureUpgrade(upgId);
            case Feature.blacksmith:
                return GM.player.blacksmith.GetFeatureUpgrade(upgId);
            case Feature.fortress:
                return GM.player.fortress.GetFeatureUpgrade(upgId);
            case Feature.relics:
                return GM.player.reliquary.GetFeatureUpgrade(upgId);
            case Feature.portalMaster:
                return GM.player.maps.GetFeatureUpgrade(upgId);
            default:
                return null;
        }
    }
    public void LoadUpgrade()
    {
        upgrade = GetUpgrade(feature, upgradeID);
        data = FeatureUpgradeData.GetFeatureUpgradeData(feature, upgradeID);
        // A node is usable only if the upgrade itself is unlocked and its prerequisite is met;
        // when reqdUnlock is set it is the only check, so reqdFeature is ignored in that case.
        if (upgrade.unlocked)
        {
            if (data.reqdUnlock != Unlocks.none)
            {
                if (GM.player.IsUnlocked(data.reqdUnlock))
                {
                    ShowUnlocked();
                }
                else
                {
                    ShowLocked();
                }
            }
            else if (data.reqdFeature != Feature.none)
            {
                if (GM.player.GetFeature(data.reqdFeature).unlocked)
                {
                    ShowUnlocked();
                }
                else
                {
                    ShowLocked();
                }
            }
            else
                ShowUnlocked();
        }
        else
            ShowLocked();

        // These run after the lock state is set; both read `upgrade` and `data`, which have just
        // been loaded.
        UpdateLevel();
        
        SetTooltip();

        // Frame colour priority: permanent first, then maxed, then the feature's colour; maxLevel
        // 0 never counts as maxed here, and UpdateLevel and SetTooltip treat 0 the same way.
        if (data.permanent)
            frameImage.color = Color.mediumPurple;
        else if (upgrade.level >= data.maxLevel && data.maxLevel > 0)
            frameImage.color = Color.green;
        else
        {
            // This switches on data.feature rather than the node's feature field; portalMaster and
            // any other feature without a case fall through to white.
            switch (data.feature)
            {
                case Feature.none:
                    frameImage.color = Color.blue;
                    break;
                case Feature.artifacts:
                    frameImage.color = MyColors.artifactLight;
                    break;
                case Feature.blacksmith:
                    frameImage.color = Color.gray;
                    break;
                case Feature.relics:
                    frameImage.color = MyColors.relicsLight;
                    break;
                case Feature.fortress:
                    frameImage.color = MyColors.fortressLight;
                    break;
                default:
                    frameImage.color = Color.white;
                    break;
            }
        }
        if (data.upgradeType == GlobalModTypes.none)
        {
            if (upgrade.level >= data.maxLevel)
                upgradeImage.sprite = yup;
            else
                upgradeImage.sprite = nope;
        }
    }
    public void SetTooltip()
    {
        // The text uses rich-text tags for the TextMeshPro tooltip; the "Current value" line
        // depends on upgradeType, where yes/no and unlock upgrades compare level with maxLevel and
        // others use the upgrade's formatted bonus.
        string str = "<smallcaps>" + data.name + "</smallcaps>\n\n" + data.desc + "\n\nCurrent value: ";
        switch (data.upgradeType)
        {
            case GlobalModTypes.none:
                if (upgrade.level >= data.maxLevel)
                    str += "Yup!";
                else
                    str += "Still Nope!";
                break;
            case GlobalModTypes.unlock:
                if (upgrade.level >= data.maxLevel)
                    str += "Unlocked!";
                else
                    str += "Locked";
                break;
            default:
                str += upgrade.GetFormattedBonus(data);
                break;
        }
        // The decay line appears only when perLevelDecay is below 1, and it shows 1 minus the
        // factor as a percentage, so 0.9 is shown as 0.1, that is 10%, along with the next level's
        // increase to three decimals.
        if(data.perLevelDecay < 1.0f)
        {
            str += "\n\n<b>The bonus increase decays by " + DisplayConversions.Percentage(1f-data.perLevelDecay, 0) + " per level.  Next level increase is: " + data.GetNextLevelDecayValue(upgrade.level).ToString("n3") + "</b>";
        }

        if (data.reqdUnlock != Unlocks.none)
        {
            str += "\n\nThis upgrade requires something else to be unlocked before it will become available";
        }
        if (data.reqdFeature != Feature.none)
        {
            str += "\n\nThis upgrade requires a feature to be unlocked before it will become available";
        }

        // Requires maxLevel to be nonzero, so an uncapped upgrade never shows "Maxed Level".
        if(upgrade.level >= data.maxLevel && data.maxLevel != 0)
        {
            str += "\n\nMaxed Level";
        }

        // For a locked upgrade, each prerequisite node in unlockNodeRequired is paired by index
        // with unlockLevelsRequired, so the level list needs at least as many entries. Example:
        // required level 5 with current level 3 is shown in red, and current level 5 in green.
        if (!upgrade.unlocked)
        {
            str += "\n";
            int count = 0;
            foreach(int item in data.unlockNodeRequired)
            {
                int level = data.unlockLevelsRequired[count];
                // The prerequisite's name comes from data.feature, but its current level comes
                // from the node's feature field through GetUpgrade.
                FeatureUpgradeData featureData = FeatureUpgradeData.GetFeatureUpgradeData(data.feature, item);
                int currentValue = GetUpgrade(feature, item).level;
                string colorString = "<color=red>";
                if (currentValue >= level)
                    colorString = "<color=green>";
                str += "\n" + colorString + "Requires lvl " + level.ToString() + " in <smallcaps>" + featureData.name + "</smallcaps></color>";
                count++;
            }
        }
        if (data.permanent)
            str += "\n\n<b>This upgrade is permanent - it cannot be reset</b>";

        // The key is the unique object name set in Awake.
        GM.tooltipPopup.tooltips[gameObject.name] = str;
    }
    /// <summary>
    /// The lock icon, greyed image and disabled button stay together here and in ShowUnlocked, so
    /// the two methods always leave them in opposite states.
    /// </summary>
    public void ShowLocked()
    {
        upgButton.interactable = false;
        upgradeImage.color = Color.gray;
        lockImage.gameObject.SetActive(true);
    }
    public void ShowUnlocked()
    {
        upgButton.interactable = true;
        upgradeImage.color = Color.white;
        lockImage.gameObject.SetActive(false);
    }
    /// <summary>
    /// The argument is used only for the popup; the method does not rerun LoadUpgrade, so
    /// reqdUnlock and reqdFeature are not rechecked at this point.
    /// </summary>
    public void UnlockNode(Feature feature)
    {
        upgrade.Unlock();
        ShowUnlocked();
        GM.PopUpBox("Upgrade Unlocked", "<smallcaps>" + data.name + "</smallcaps> has been unlocked!", 2, feature, "Icons/UI/exclamation");
        SetTooltip();
    }
    /// <summary>
    /// Locked nodes show no level; only an exact match with a nonzero maxLevel shows "Max", and
    /// every other level shows as a number.
    /// </summary>
    public void UpdateLevel()
    {
        if(!upgrade.unlocked)
            levelText.text = "";
        else if(data.maxLevel == 0)
            levelText.text = upgrade.level.ToString();
        else if(upgrade.level == data.maxLevel)
            levelText.text = "Max";
        else
            levelText.text = upgrade.level.ToString();
    }
    /// <summary>
    /// Points are checked again here, because a confirmation box may call this later; each branch
    /// spends through upgrade.Upgrade and then lets that feature's manager recheck unlocks, points
    /// and bonuses.
    /// </summary>
    public void Upgrade()
    {
        switch (data.feature)
        {
            case Feature.artifacts:
                if(GM.artifactMgr.availableUpgPoints >= 1)
                {
                    upgrade.Upgrade(data);
                    GM.artifactMgr.CheckForUnlocks(upgrade.id);
                    GM.artifactMgr.UpdateUpgradePoints();
                    GM.artifactMgr.UpdateBonuses();
                    GM.artifactMgr.UpdateOverlayBonuses();
                    GM.artifactMgr.UpdateOverlayChargerBox();
                }
                break;
            case Feature.blacksmith:
                if(GM.blacksmithMgr.availableUpgPoints >= 1)
                {
                    upgrade.Upgrade(data);
                    GM.blacksmithMgr.CheckForUnlocks(upgrade.id);
                    GM.blacksmithMgr.UpdateBonuses();
                    GM.blacksmithMgr.UpdateBlacksmithUpgradePoints();
                    GM.blacksmithMgr.UpdateOverlayBonuses();
                }
                break;
            case Feature.fortress:
                if(GM.fortressMgr.availableUpgPoints >= 1)
                {
                    upgrade.Upgrade(data);
                    GM.fortressMgr.CheckForUnlocks(upgrade.id);
                    // overlayOpen is cleared before the toggle so that the toggle always starts
                    // from the same state; the Feature.none branch below does the same.
                    GM.fortressMgr.overlayOpen = false;
                    GM.fortressMgr.ToggleFeatureOverlay();
                    GM.fortressMgr.UpdateUpgradePoints();
                }
                break;
            case Feature.none:
                // Available player points are pointsEarned minus pointsUsed.
                if(GM.pointsEarned - GM.pointsUsed >= 1)
                {
                    upgrade.Upgrade(data);
                    GM.CheckForUnlocks(upgrade.id);
                    GM.overlayOpen = false;
                    GM.ToggleOverlay();
                }
                break;
            case Feature.relics:
                if(GM.relicMgr.availableUpgPoints >= 1)
                {
                    upgrade.Upgrade(data);
                    GM.relicMgr.CheckForUnlocks(upgrade.id);
                    GM.relicMgr.UpdateRelicUpgradePoints();
                    GM.relicMgr.UpdateBonuses();
                    GM.relicMgr.UpdateOverlayBonuses();
                }
                break;
        }
        // This runs even when no point was spent or the feature has no case above, so the node is
        // always redrawn.
        LoadUpgrade();
    }
    /// <summary>
    /// Entry point for a click: it does nothing without a point to spend; Feature.none reads the
    /// player setting, while other features use their own confirmUpgrades flag to decide between a
    /// confirmation box and an immediate Upgrade.
    /// </summary>
    public void UpgradeConfirmation()
    {
        switch (data.feature)
        {
            case Feature.none:
                if(GM.pointsEarned - GM.pointsUsed > 0)
                {
                    if(GM.player.settings.GetSetting(SettingType.playerUpgConf).value == true)
                        GM.ShowUpgradeConfirmationBox(this);
                    else
                        Upgrade();
                }
                break;
            case Feature.artifacts:
                if(GM.artifactMgr.availableUpgPoints >= 1)
                {
                    if(GM.player.artifactory.confirmUpgrades)
                        GM.artifactMgr.ShowUpgradeConfirmationBox(this);
                    else
                        Upgrade();
                }
                break;
            case Feature.blacksmith:
                if(GM.blacksmithMgr.availableUpgPoints >= 1)
                {
                    if(GM.player.blacksmith.confirmUpgrades)
                        GM.blacksmithMgr.ShowUpgradeConfirmationBox(this);
                    else
                        Upgrade();
                }
                break;
            case Feature.fortress:
                if(GM.fortressMgr.availableUpgPoints >= 1)
                {
                    if(GM.player.fortress.confirmUpgrades)
                        GM.fortressMgr.ShowUpgradeConfirmationBox(this);
                    else
                        Upgrade();
                }
                break;
            case Feature.relics:
                if(GM.relicMgr.availableUpgPoints >= 1)
                {
                    if(GM.player.reliquary.confirmUpgrades)
                        GM.relicMgr.ShowUpgradeConfirmationBox(this);
                    else
                        Upgrade();
                }
                break;
        }
    }
}
