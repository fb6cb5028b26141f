/*
 * Tests the dojo's hero picker and hero training through DojoMgr and Dojo. ShowAssignHeroPanel
 * opens the picker for a training item given by its number. Its slots list the heroes, and
 * SelectThisHero on a slot assigns that hero to the item the panel was opened for. Training
 * progress then grows with time, through Run or TickTraining, at a pace set by the hero's activity
 * and the train-speed mod. Each full point of progress becomes trained stat, scaled by the
 * training-effect mod.
 */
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
        // The panel is opened for item 2, the Punching Bag; only one hero exists, so the second
        // slot stays hidden.
        scene.Click("DojoMgr.ShowAssignHeroPanel", "2");
        DojoHeroSlot slot = scene.Get<DojoMgr>().dojoHeroSlots[0];
        var shown = scene.Show("DojoMgr.assignHeroPanel");
        Assert.Contains(slot.activityImage.name + " tooltip: " + DisplayConversions.ActivityName(hero.activity), shown);
        Assert.Contains(slot.currentTrainingImage.name + " tooltip: Not currently training", shown);
        // The multiplier shown is the value GetDojoActivityMult gives for this hero's activity, as
        // a whole percentage.
        Assert.Contains("activityMultText: " + DisplayConversions.Percentage(CustomFunx.GetDojoActivityMult(hero.activity, 1), 0), shown);
        Assert.False(scene.Get<DojoMgr>().dojoHeroSlots[1].gameObject.activeSelf);

        scene.GM.player.dojo.GetTrainingItem(1).LoadHero(hero);
        // Reopening the panel rebuilds the slot, which now names item 1, the Wooden Dummy, as the
        // hero's current training.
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
        // The hero leaves item 1, whose heroID goes back to 0, and item 2 takes the hero, so a
        // hero trains in one item at a time.
        scene.Click("DojoMgr.dojoHeroSlots[0].SelectThisHero");
        Assert.Equal(0, dojo.GetTrainingItem(1).heroID);
        Assert.Same(dojo.GetTrainingItem(2), dojo.GetHeroTrainingItem(hero.id));
        // The panel closes once a hero is chosen, and the list text names the hero under Punching
        // Bag.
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
        // A hero with id 0, and then no hero at all, are both ignored: item 1 stays empty and the
        // panel stays open.
        slot.hero = new Hero(0, "", 1, 1);
        scene.Click("DojoMgr.dojoHeroSlots[0].SelectThisHero");
        slot.hero = null;
        scene.Click("DojoMgr.dojoHeroSlots[0].SelectThisHero");
        Assert.Equal(0, scene.GM.player.dojo.GetTrainingItem(1).heroID);
        Assert.NotEmpty(scene.Show("DojoMgr.assignHeroPanel"));
    }

    [Fact]
    public void AnIdleAndAnAdventuringHeroTrainAtFullAndAQuarterPace()
    {
        Scene scene = Scene.Load();
        Hero bob = scene.GM.player.heroes[0];
        Hero gus = new Hero(2, "Gus", 3, 4);
        scene.GM.player.heroes.Add(gus);
        scene.Click("DojoMgr.InitializeDojo");
        scene.Click("player.dojo.UnlockNextTrainingItem");
        scene.Click("GameManager.ChangeTabs", "dojoGroup");
        scene.Click("DojoMgr.ShowAssignHeroPanel", "1");
        scene.Click("DojoMgr.dojoHeroSlots[0].SelectThisHero");
        scene.Click("DojoMgr.ShowAssignHeroPanel", "2");
        scene.Click("DojoMgr.dojoHeroSlots[1].SelectThisHero");
        // Gus is sent adventuring while Bob stays idle.
        scene.Click("HeroMgr.SetHeroActivity", "player.heroes[1]", "adventure");

        scene.GM.gameSpeed = 100;
        // At gameSpeed 100, 3 s are 300 s: Bob gains 300 progress and Gus, at a quarter pace,
        // gains 75.
        scene.Run(3);
        Dojo dojo = scene.GM.player.dojo;
        Assert.Equal(300, dojo.GetTrainingItem(1).progress, 1);
        Assert.Equal(75, dojo.GetTrainingItem(2).progress, 1);
        // Bob's 300 is 50% of the 600 a Wooden Dummy point takes; Gus's 75 reads as 8%, which fits
        // the 900 a Punching Bag point takes (75 / 900 is 8.3%).
        Assert.Contains("trainingItemsText: Wooden Dummy: Bob 50% (Strength +0)\nPunching Bag: Gus 8% (Toughness +0)", scene.Show("DojoMgr"));

        // 3300 s more: Bob reaches 3600, six points of 600, and Gus gains 825 to reach 900, one
        // full point with 0% carried over.
        scene.Click("DojoMgr.TickTraining", "3300");
        Assert.Equal(6, bob.GetTrainedStat(Stats.strength), 6);
        // Effective strength of 16 includes the 6 trained points.
        Assert.Equal(16, bob.GetEffectiveStat(Stats.strength, scene.GM), 6);
        Assert.Equal(1, gus.GetTrainedStat(Stats.toughness), 6);
        Assert.Contains("Punching Bag: Gus 0% (Toughness +1)", scene.Get<DojoMgr>().trainingItemsText.text);
    }

    [Fact]
    public void TrainSpeedAndTrainingEffectBonusesScaleThePaceAndTheGain()
    {
        Scene scene = Scene.Load();
        Hero bob = scene.GM.player.heroes[0];
        scene.Click("DojoMgr.InitializeDojo");
        scene.Click("player.dojo.UnlockNextTrainingItem");
        scene.GM.player.dojo.GetTrainingItem(1).LoadHero(bob);
        // Train speed ×2 doubles the pace and training effect ×1.5 scales each point, and the dojo
        // bonuses are updated before any ticking.
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.dojoTrainSpeed).SetSource("test", 2, ModType.mult);
        scene.GM.globalMods.Find(m => m.modifier == GlobalModTypes.dojoTrainingEffect).SetSource("test", 1.5, ModType.mult);
        scene.Click("GameManager.UpdateFeatureBonuses", "dojo");

        // 1650 s at double pace gives 3300 progress, five points of 600 with 300 left over; each
        // point is worth 1.5, so strength rises by 7.5.
        scene.Click("DojoMgr.TickTraining", "1650");
        Assert.Equal(7.5, bob.GetTrainedStat(Stats.strength), 6);
        Assert.Equal(300, scene.GM.player.dojo.GetTrainingItem(1).progress, 1);
        // Item 2 has no hero and gains no progress.
        Assert.Equal(0, scene.GM.player.dojo.GetTrainingItem(2).progress);
    }
}
