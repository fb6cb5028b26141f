/*
 * Checks how PopupHolder and TooltipPopup work together. A holder looks up its tip by its
 * GameObject's name, shows the tip in infoText on pointer enter and hides it on exit. A holder
 * with no popup assigned, or with no tip under its name, shows nothing. Hovering an overview alert
 * in the scene shows that alert's text.
 */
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

        // Pointer events are passed null, and the holder still works without event data.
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
        // The first call has no popup assigned, and the second finds no "noTip" entry. Neither
        // shows any text.
        holder.OnPointerEnter(null);
        holder.tooltipPopup = popup;
        holder.OnPointerEnter(null);
        Assert.False(Scene.Visible(popup.infoText));
        Assert.Equal("", popup.infoText.text);
    }

    [Fact]
    public void HoveringASceneObjectShowsItsTipAndLeavingHidesIt()
    {
        Scene scene = Scene.Load();
        scene.Click("OverviewManager.AddGeneralAlert", "3", "Workers are idle");
        scene.Click("OverviewManager.UpdateGeneralAlerts");
        scene.Hover("OverviewManager.generalAlertImages[3]");
        Assert.Equal(new[] { "infoText: Workers are idle" }, scene.Show("TooltipPopup"));
        scene.Hover("OverviewManager.generalAlertImages[3]", false);
        Assert.Empty(scene.Show("TooltipPopup"));
    }
}
