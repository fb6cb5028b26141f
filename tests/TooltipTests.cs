using UnityEngine;
using Xunit;

public class TooltipTests
{
    [Fact]
    public void PopupHolderShowsTheTipRegisteredUnderItsName()
    {
        Scene scene = Scene.Load();
        TooltipPopup popup = scene.Get<TooltipPopup>();
        PopupHolder holder = new GameObject("woodIcon").AddComponent<PopupHolder>();
        holder.tooltipPopup = popup;
        popup.tooltips["woodIcon"] = "Wood: used to build";

        holder.OnPointerEnter(null);
        Assert.Equal("Wood: used to build", popup.infoText.text);
        Assert.True(Scene.Visible(popup.infoText));
        holder.OnPointerExit(null);
        Assert.False(Scene.Visible(popup.infoText));
    }

    [Fact]
    public void NothingHappensWithoutAPopupOrATip()
    {
        Scene scene = Scene.Load();
        TooltipPopup popup = scene.Get<TooltipPopup>();
        PopupHolder holder = new GameObject("noTip").AddComponent<PopupHolder>();
        holder.OnPointerEnter(null);
        holder.tooltipPopup = popup;
        holder.OnPointerEnter(null);
        Assert.False(Scene.Visible(popup.infoText));
        Assert.Equal("", popup.infoText.text);
    }

    [Fact]
    public void HoveringSceneObjectsShowsTheirTipsAndLeavingHidesThem()
    {
        Scene scene = Scene.Load();
        TooltipPopup popup = scene.Get<TooltipPopup>();
        scene.Click("OverviewManager.AddGeneralAlert", "3", "Workers are idle");
        scene.Click("OverviewManager.UpdateGeneralAlerts");
        scene.Hover("OverviewManager.generalAlertImages[3]");
        Assert.Equal(new[] { "infoText: Workers are idle" }, scene.Show("TooltipPopup"));
        scene.Hover("OverviewManager.generalAlertImages[3]", false);
        Assert.Empty(scene.Show("TooltipPopup"));

        scene.Click("GameManager.ChangeTabs", "fortressGroup");
        scene.Click("FortressMgr.GetBuildingSlot(13).ManageBuilding");
        scene.Hover("FortressMgr.upgradeCostBoxes[0].costImage");
        Assert.Equal(new[] { "infoText: Oak Logs\nYou have 80" }, scene.Show("TooltipPopup"));
        scene.Hover("FortressMgr.upgradeCostBoxes[0].costImage", false);
        scene.Click("FortressMgr.ToggleFeatureOverlay");
        scene.Hover("FortressMgr.featureUpgradeNodes[0]");
        Assert.StartsWith("<smallcaps>Penny Pinching</smallcaps>", popup.infoText.text);
        Assert.True(Scene.Visible(popup.infoText));
        scene.Hover("FortressMgr.featureUpgradeNodes[0]", false);

        // An image whose tip was never written shows nothing.
        scene.Hover("OverviewManager.generalAlertImages[2]");
        Assert.Empty(scene.Show("TooltipPopup"));
    }
}
