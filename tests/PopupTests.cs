/*
 * Exercises GameManager's popup box, popup message, hint box and plot box by clicking them open
 * and closed and reading the shown lines. It also checks that a plot step shows only once unless a
 * replay is asked for.
 */
using System.Linq;
using Xunit;

public class PopupTests
{
    [Fact]
    public void PopupsHintsAndPlotsShowWhereGameManagerReads()
    {
        Scene scene = Scene.Load();
        // The fortress writes its startup steps to borkIndexText; nothing else shows yet.
        Assert.DoesNotContain(scene.Show("GameManager"), line => !line.StartsWith("borkIndexText"));
        scene.Click("GameManager.PopUpBox", "Sold", "You sold it", "1", "bazaar");
        scene.Click("GameManager.PopUpMessage", "Ding!");
        scene.Click("GameManager.GenHintBox", "left", "10", "20", "Click the tavern", "Look\nHere");
        scene.Click("GameManager.GeneratePlotBox", "7");
        var shown = scene.Show("GameManager");
        Assert.Contains("popUpBoxTitle: Sold", shown);
        Assert.Contains("popUpBoxText: You sold it", shown);
        Assert.Contains("popUpMessageText: Ding!", shown);
        Assert.Contains("hintText: Click the tavern", shown);
        Assert.Contains("plotBoxTitle: The Tavern Opens", shown);
        Assert.True(scene.GM.hintBoxActive);

        scene.Click("GameManager.ClosePopUpBox");
        scene.Click("GameManager.CloseHintBox");
        scene.Click("GameManager.ClosePlotBox");
        // Closing the box, hint and plot leaves the popup message showing, since none of these
        // close calls touch it.
        Assert.Equal(new[] { "popUpMessageText: Ding!" }, scene.Show("GameManager").Where(line => !line.StartsWith("borkIndexText")));
        Assert.False(scene.GM.hintBoxActive);
    }

    [Fact]
    public void PlotBoxShowsAStoryStepOnceUnlessReplayed()
    {
        Scene scene = Scene.Load();
        scene.Click("GameManager.GeneratePlotBox", "6");
        // Generating the plot box marks plot step 6 unlocked, so a later call without the replay
        // argument shows nothing, while passing "true" shows the step again.
        Assert.True(scene.GM.player.GetPlotProgress(6).unlocked);
        scene.Click("GameManager.ClosePlotBox");
        scene.Click("GameManager.GeneratePlotBox", "6");
        Assert.Empty(scene.Show("GameManager.plotBox"));
        scene.Click("GameManager.GeneratePlotBox", "6", "true");
        Assert.Contains("plotBoxTitle: The Fortress", scene.Show("GameManager.plotBox"));
    }
}
