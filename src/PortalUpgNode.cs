using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One upgrade node of the Portal Room: shows its level, cost and tooltip and buys levels with
/// portal knowledge. The levels are kept in the player's maps, the portal room's upgrade grid.
/// </summary>
public class PortalUpgNode : MonoBehaviour
{
    public GameManager GM;
    int upgradeID;
    [NonSerialized] public PortalUpgradeData data;
    public FeatureUpgrade upgrade;
    public Image upgradeImage;
    public TMP_Text nameText;
    public TMP_Text levelText;
    public TMP_Text costText;
    public Button upgButton;

    private void Awake()
    {
        // The object's name is the upgrade id; the image's name becomes the node's tooltip key.
        upgradeID = int.Parse(gameObject.name);
        upgradeImage.name = "PortalUpgrade" + upgradeID.ToString();
    }

    /// <summary>
    /// Finds the node's upgrade, applies the bonus of its level and shows it. A node with no
    /// upgrade of its id hides.
    /// </summary>
    public void LoadUpgrade()
    {
        data = PortalUpgradeData.GetPortalUpgradeData(upgradeID);
        if (data == null)
        {
            gameObject.SetActive(false);
            return;
        }
        upgrade = GM.player.maps.GetFeatureUpgrade(upgradeID);
        nameText.text = data.name;
        upgradeImage.sprite = CustomFunx.GetGlobalModIcon(data.upgradeType);
        ApplyBonus();
        UpdateUpgrade();
    }

    /// <summary>
    /// Shows the level and the tooltip, then the cost.
    /// </summary>
    public void UpdateUpgrade()
    {
        if (data == null)
            return;
        levelText.text = upgrade.level.ToString() + " / " + data.maxLevel.ToString();

        string tip = "<size=20>" + data.name + "</size>\n" + data.desc + "\n\nCurrent: " + DisplayConversions.FormatImprovementPercentage(data.GetValue(upgrade.level));
        if (upgrade.level >= data.maxLevel)
            tip += "\n\nMaxed!";
        else
            tip += "\nNext level: " + DisplayConversions.FormatImprovementPercentage(data.GetValue(upgrade.level + 1)) + "\nCost: " + DisplayConversions.Display_KMBT(data.GetCost(upgrade.level)) + " portal knowledge";
        GM.tooltipPopup.tooltips[upgradeImage.name] = tip;

        CheckCost();
    }

    /// <summary>
    /// Shows the next level's cost, white and clickable when the player's portal knowledge covers
    /// it, red and not clickable otherwise; "Max" once maxed.
    /// </summary>
    public void CheckCost()
    {
        if (data == null)
            return;
        if (upgrade.level >= data.maxLevel)
        {
            costText.text = "Max";
            costText.color = Color.white;
            upgButton.interactable = false;
            return;
        }
        double cost = data.GetCost(upgrade.level);
        bool affordable = GM.player.GetResource(ResourceType.portalKnowledge).amount >= cost;
        costText.text = DisplayConversions.Display_KMBT(cost);
        costText.color = affordable ? Color.white : Color.red;
        upgButton.interactable = affordable;
    }

    /// <summary>
    /// The node's button: spends the knowledge for one level and applies its bonus. Nothing
    /// happens when maxed or short of knowledge.
    /// </summary>
    public void Upgrade()
    {
        if (data == null || upgrade.level >= data.maxLevel)
            return;
        double cost = data.GetCost(upgrade.level);
        if (GM.player.GetResource(ResourceType.portalKnowledge).amount < cost)
        {
            GM.PopUpMessage(RandGen.GetRejection());
            return;
        }
        GM.player.SpendResource(ResourceType.portalKnowledge, cost);
        upgrade.level++;
        ApplyBonus();
        UpdateUpgrade();
        // The knowledge shown drops, and every node's cost is checked against what is left.
        GM.portalMaster.UpdateKnowledge();
    }

    /// <summary>
    /// Sets the node's share of its global modifier to the multiplier of its level.
    /// </summary>
    void ApplyBonus()
    {
        GlobalModifier modifier = GM.GetGlobalMod(data.upgradeType);
        if (modifier == null)
            return;
        modifier.SetSource("Portal Room: " + data.name, data.GetValue(upgrade.level), ModType.mult);
        GM.GetGlobalModValue(data.upgradeType, true);
    }
}
