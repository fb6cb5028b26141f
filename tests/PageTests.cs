/*
 * Checks the page window's shown name and bonus text for three page ids, and checks that
 * UpdatePages recounts held pages from the player's current state each time it is called.
 */
using System.Linq;
using Xunit;

public class PageTests
{
    [Theory]
    [InlineData(5, "Foundational Page")]
    [InlineData(12, "Wanderlust Page")]
    [InlineData(31, "Metaphysical Page")]
    public void ShowPageWindowShowsThePage(int id, string name)
    {
        Scene scene = Scene.Load();
        scene.Click("PageMgr.ShowPageWindow", id.ToString());
        var shown = scene.Show("PageMgr");
        Assert.Contains("pageNameText: " + name, shown);
        Assert.Contains(shown, line => line.StartsWith("pageBonusText: "));
        scene.Click("PageMgr.ClosePageWindow");
        Assert.Empty(scene.Show("PageMgr"));
    }

    [Fact]
    public void UpdatePagesCountsEachHeldPage()
    {
        Scene scene = Scene.Load();
        PageMgr pages = scene.Get<PageMgr>();
        scene.Click("PageMgr.UpdatePages");
        Assert.Equal(0, pages.currentPages);
        Assert.DoesNotContain(new[] { 5, 12, 31 }, pages.IsPageUnlocked);

        // Blacksmith upgrade 2000 at level 1 together with the AtPage12 unlock gives two pages, 5
        // and 12.
        scene.GM.player.blacksmith.GetFeatureUpgrade(2000).level = 1;
        scene.Click("player.Unlock", "AtPage12");
        scene.Click("PageMgr.UpdatePages");
        Assert.Equal(2, pages.currentPages);
        Assert.True(pages.IsPageUnlocked(5) && pages.IsPageUnlocked(12));
        Assert.False(pages.IsPageUnlocked(31));

        // Artifactory upgrade 2000 at level 3 adds page 31 for a count of 3, while page 1 stays
        // locked.
        scene.GM.player.artifactory.GetFeatureUpgrade(2000).level = 3;
        scene.Click("PageMgr.UpdatePages");
        Assert.Equal(3, pages.currentPages);
        Assert.True(pages.IsPageUnlocked(31));
        Assert.False(pages.IsPageUnlocked(1));
    }
}
