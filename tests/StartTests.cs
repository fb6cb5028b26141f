/*
 * Checks that a freshly loaded scene has a player, is running with the overview tab current and
 * the page panel hidden, and runs five steps without errors, and that ChangeTabs hides the
 * previous tab.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void NewGameStartsAndRuns()
    {
        Scene scene = Scene.Load();
        Assert.NotNull(scene.GM.player);
        Assert.True(scene.GM.gameIsRunning);
        Assert.Equal(scene.GM.overviewGroup, scene.GM.currentTab);
        Assert.False(Scene.Visible(scene.Get<PageMgr>().pagePanel));
        scene.Run(5);
        Assert.Empty(scene.errors);
    }

    [Fact]
    public void ChangeTabsHidesTheLastTab()
    {
        Scene scene = Scene.Load();
        UnityEngine.CanvasGroup other = new UnityEngine.GameObject("other").AddComponent<UnityEngine.CanvasGroup>();
        // The switch is seen through alpha: 0 on the old tab, 1 on the new one.
        scene.GM.ChangeTabs(other);
        Assert.Equal(0f, scene.GM.overviewGroup.alpha);
        Assert.Equal(1f, other.alpha);
        Assert.Equal(other, scene.GM.currentTab);
    }
}
