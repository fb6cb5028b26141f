/*
 * Drives the overview tab through the Scene harness. Clicks open panels and text boxes, Show
 * returns the visible lines of a named object, and Run advances time so periodic refreshes pick up
 * changed state. The tests cover the progress counters and feature boxes, general alerts, the
 * found-page panel, the popup, thanks, notes and bonus text box, and the plot review panel. Each
 * panel is opened and then closed to check that it hides.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OverviewTests
{
    [Fact]
    public void OverviewTabShowsProgressAndRefreshesTheFeatureBoxes()
    {
        Scene scene = Scene.Load();
        scene.Click("player.Unlock", "AtPage12");
        scene.Click("GameManager.ChangeTabs", "overviewGroup");
        var shown = scene.Show("OverviewManager");
        Assert.Contains("ATfragmentText: 1 / 42", shown);
        Assert.Contains("DoDText: 2 / 69", shown);
        // Switching to the overview tab also switches the background music to the overview track.
        Assert.Equal(AudioTrack.overview, BGMcontroller.Instance.currentTrack);
        Assert.Contains("featureNameText: Fortress", shown);
        Assert.Contains("levelText: Lv 1", shown);
        // Besides the fortress, 17 feature boxes show Locked in a fresh game.
        Assert.Equal(17, shown.Count(l => l == "levelText: Locked"));

        GameFeature fortress = scene.GM.player.GetFeature(Feature.fortress);
        // Fortress level 1 needs 100 XP, so 150 XP reaches level 2 with 50 toward the 282 that
        // level 2 needs; GainXP returns true on a level-up.
        Assert.True(fortress.GainXP(150, scene.GM));
        fortress.AddAlert(0, "Foremen idle");
        // The feature boxes refresh only as time passes, so this run is needed before Show sees
        // the new level and the alert.
        scene.Run(5);
        shown = scene.Show("OverviewManager");
        Assert.Contains("levelText: Lv 2", shown);
        Assert.Contains("xpText: 50 / 282 XP", shown);
        Assert.Contains("fortressAlerts tooltip: Foremen idle", shown);
    }

    [Fact]
    public void GeneralAlertShowsItsTextUntilCleared()
    {
        Scene scene = Scene.Load();
        OverviewManager overview = scene.Get<OverviewManager>();
        scene.Click("OverviewManager.AddGeneralAlert", "3", "Workers idle");
        // A second alert with the same id 3 replaces the first instead of adding another, so a
        // single alert holds the later text.
        scene.Click("OverviewManager.AddGeneralAlert", "3", "Still idle");
        scene.Run(5);
        Assert.Equal(new[] { "generalAlertImages3 tooltip: Still idle" }, scene.Show("OverviewManager.generalAlertImages[3]"));
        Assert.Equal("Still idle", overview.GetGeneralAlert(3).alertText);
        Assert.Single(overview.generalAlerts);

        scene.Click("OverviewManager.ClearGeneralAlert", "3");
        // Clearing removes the alert entry, and after the run its image is hidden.
        scene.Run(5);
        Assert.Null(overview.GetGeneralAlert(3));
        Assert.False(overview.generalAlertImages[3].gameObject.activeSelf);
    }

    [Fact]
    public void PagePanelShowsFoundPagesAndQuestionMarks()
    {
        Scene scene = Scene.Load();
        scene.Click("player.Unlock", "AtPage12");
        scene.Click("OverviewManager.ShowAtPage");
        // Found pages get the atPage sprite and missing ones a question mark; only page 12 is
        // found here, so the panel shows one tooltip line.
        Assert.Equal("atPage", scene.Resolve("OverviewManager.atPageItem[12].sprite").ToString());
        Assert.Equal("question", scene.Resolve("OverviewManager.atPageItem[5].sprite").ToString());
        var shown = scene.Show("OverviewManager.atPagePanel");
        Assert.Single(shown);
        Assert.StartsWith("12 tooltip: Wanderlust Page", shown[0]);

        scene.Click("OverviewManager.CloseAtPanel");
        Assert.Empty(scene.Show("OverviewManager.atPagePanel"));
    }

    [Fact]
    public void TextBoxShowsEachText()
    {
        Scene scene = Scene.Load();
        scene.GM.PopUpBox("First", "one", 1, Feature.fortress);
        scene.GM.PopUpBox("Second", "two", 1, Feature.fortress);
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.workerEffectiveness).SetSource("test", 1.5, ModType.mult);
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.fortressUpgPoints).SetSource("test", 3, ModType.flat);
        // Both modifiers must be recalculated before the bonus summary can show them; the summary
        // lists only modifiers with sources, so build speed is absent.
        scene.GM.GetGlobalModValue(GlobalModTypes.workerEffectiveness, true);
        scene.GM.GetGlobalModValue(GlobalModTypes.fortressUpgPoints, true, ModType.flat);

        // Opens the text box on the given tab and joins its visible lines so they can be matched
        // with regexes.
        string Text(string which)
        {
            scene.Click("OverviewManager.ShowOverviewTextBox", which);
            return string.Join("\n", scene.Show("OverviewManager.overviewBox"));
        }
        Assert.Matches("Last 20 Popups", Text("popups"));
        // Popups are listed newest first.
        Assert.Matches("Second: two\\s+First: one", Text("popups"));
        Assert.Matches("Special Thanks", Text("thanks"));
        Assert.Matches("Developer Notes", Text("devNotes"));
        string bonuses = Text("globalBonuses");
        Assert.Matches("Global Modifier Bonus Summary", bonuses);
        Assert.Matches("1.50x +\\s*Worker Effectiveness", bonuses);
        Assert.Matches("\\+3 Fortress Upgrade Points", bonuses);
        Assert.DoesNotMatch("Build Speed", bonuses);

        scene.Click("OverviewManager.HideOverviewTextBox");
        Assert.Empty(scene.Show("OverviewManager.overviewBox"));
    }

    [Fact]
    public void PlotPanelListsAButtonPerStoryStep()
    {
        Scene scene = Scene.Load();
        // Generating and closing plot step 6 unlocks it, so only the first button shows a title
        // and every other step shows ???.
        scene.Click("GameManager.GeneratePlotBox", "6");
        scene.Click("GameManager.ClosePlotBox");
        scene.Click("OverviewManager.ShowPlotBoxPanel");
        var shown = scene.Show("OverviewManager.plotReviewPanel");
        Assert.Equal(PlotProgress.storyIds.Length, shown.Count);
        Assert.Equal("plotTitleText: The Fortress", shown[0]);
        Assert.All(shown.Skip(1), line => Assert.Equal("plotTitleText: ???", line));

        // Clicking a step's button reopens that step's plot box.
        scene.Get<OverviewManager>().plotButtonBox.GetComponentInChildren<PlotButtonSlot>().button.onClick.Invoke();
        Assert.Contains("plotBoxTitle: The Fortress", scene.Show("GameManager"));

        scene.Click("OverviewManager.ClosePlotBoxPanel");
        Assert.Empty(scene.Show("OverviewManager.plotReviewPanel"));
        // Closing the panel removes its buttons as well as hiding it.
        Assert.Equal(0, scene.Get<OverviewManager>().plotButtonBox.childCount);
    }
}
