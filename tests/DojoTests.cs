using Xunit;

public class DojoTests
{
    [Fact]
    public void HeroPickerShowsActivityMultiplierAndTraining()
    {
        Scene scene = Scene.Load();
        Hero hero = scene.GM.player.heroes[0];
        scene.Click("player.dojo.UnlockNextTrainingItem", "true");
        scene.Click("player.dojo.UnlockNextTrainingItem", "true");
        scene.Click("DojoMgr.ShowAssignHeroPanel", "2");
        DojoHeroSlot slot = scene.Get<DojoMgr>().dojoHeroSlots[0];
        var shown = scene.Show("DojoMgr.assignHeroPanel");
        Assert.Contains(slot.activityImage.name + " tooltip: " + DisplayConversions.ActivityName(hero.activity), shown);
        Assert.Contains(slot.currentTrainingImage.name + " tooltip: Not currently training", shown);
        Assert.Contains("activityMultText: " + DisplayConversions.Percentage(CustomFunx.GetDojoActivityMult(hero.activity, 1), 0), shown);
        Assert.False(scene.Get<DojoMgr>().dojoHeroSlots[1].gameObject.activeSelf);

        scene.GM.player.dojo.GetTrainingItem(1).LoadHero(hero);
        scene.Click("DojoMgr.ShowAssignHeroPanel", "2");
        Assert.Contains(slot.currentTrainingImage.name + " tooltip: Wooden Dummy", scene.Show("DojoMgr.assignHeroPanel"));
    }

    [Fact]
    public void SelectThisHeroMovesTheHeroToTheSelectedItem()
    {
        Scene scene = Scene.Load();
        Hero hero = scene.GM.player.heroes[0];
        Dojo dojo = scene.GM.player.dojo;
        dojo.UnlockNextTrainingItem(scene.GM, true);
        dojo.UnlockNextTrainingItem(scene.GM, true);
        dojo.GetTrainingItem(1).LoadHero(hero);
        scene.Click("DojoMgr.ShowAssignHeroPanel", "2");
        scene.Click("DojoMgr.dojoHeroSlots[0].SelectThisHero");
        Assert.Equal(0, dojo.GetTrainingItem(1).heroID);
        Assert.Same(dojo.GetTrainingItem(2), dojo.GetHeroTrainingItem(hero.id));
        Assert.Empty(scene.Show("DojoMgr.assignHeroPanel"));
        Assert.Contains("Punching Bag: " + hero.name, scene.Get<DojoMgr>().trainingItemsText.text);
    }

    [Fact]
    public void SelectingAnEmptyOrUnsetHeroDoesNothing()
    {
        Scene scene = Scene.Load();
        scene.GM.player.dojo.UnlockNextTrainingItem(scene.GM, true);
        scene.Click("DojoMgr.ShowAssignHeroPanel", "1");
        DojoHeroSlot slot = scene.Get<DojoMgr>().dojoHeroSlots[0];
        slot.hero = new Hero(0, "", 1, 1);
        scene.Click("DojoMgr.dojoHeroSlots[0].SelectThisHero");
        slot.hero = null;
        scene.Click("DojoMgr.dojoHeroSlots[0].SelectThisHero");
        Assert.Equal(0, scene.GM.player.dojo.GetTrainingItem(1).heroID);
        Assert.NotEmpty(scene.Show("DojoMgr.assignHeroPanel"));
    }
}
