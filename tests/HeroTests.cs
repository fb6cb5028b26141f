/*
 * Checks the heroes tab through the same Scene harness: the list of hero slots, selecting a hero
 * to show its details, and moving heroes up the order. Heroes are added straight to player.heroes
 * before the tab is opened, so the slots are built from the changed list.
 */
using System.Linq;
using Xunit;

public class HeroTests
{
    [Fact]
    public void HeroListShowsEachHeroAndADeadOnesTimer()
    {
        Scene scene = Scene.Load();
        Hero first = scene.GM.player.heroes[0];
        Assert.Equal(first.currentClassData.defaultSkill, first.equippedSkills.Single().id);
        Hero dead = new Hero(2, "Gus", 3, 4) { status = CombatStatus.dead, rezTimer = 42 };
        scene.GM.player.heroes.Add(dead);

        scene.Click("GameManager.ChangeTabs", "heroesGroup");
        HeroManagerSlot[] slots = scene.Get<HeroMgr>().heroSlots;
        Assert.Equal("Avatars/" + first.avatar, slots[0].heroImage.sprite.name);
        Assert.Equal("Icons/Classes/" + first.currentClassID, slots[0].classImage.sprite.name);
        Assert.Equal("Icons/Activities/idle", slots[0].statusImage.sprite.name);
        Assert.Equal(slots[1].deadImage, slots[1].heroImage.sprite);
        var shown = scene.Show("HeroMgr");
        Assert.Contains("nameText: " + first.name, shown);
        Assert.Contains("nameText: Gus", shown);
        Assert.Contains("rezTimerText: " + DisplayConversions.FormatTimeInSeconds(42), shown);
        Assert.Contains("nameText: Empty", shown);
    }

    [Fact]
    public void ShowMyDetailsSelectsTheHeroAndOpensItsDetails()
    {
        Scene scene = Scene.Load();
        scene.Click("GameManager.ChangeTabs", "heroesGroup");
        scene.Click("HeroMgr.heroSlots[0].ShowMyDetails");
        HeroMgr heroMgr = scene.Get<HeroMgr>();
        Assert.Same(scene.GM.player.heroes[0], heroMgr.selectedHero);
        Assert.True(Scene.Visible(heroMgr.heroNameText));
        Assert.Equal(scene.GM.player.heroes[0].currentClassData.className, heroMgr.heroClassText.text);
    }

    [Fact]
    public void SwapMeMovesTheHeroUpOnePlace()
    {
        Scene scene = Scene.Load();
        Hero first = scene.GM.player.heroes[0];
        Hero second = new Hero(2, "Gus", 3, 4);
        scene.GM.player.heroes.Add(second);
        scene.Click("GameManager.ChangeTabs", "heroesGroup");

        // SwapMe on slot 1 trades places with slot 0. The top slot's swap button is then disabled,
        // and clicking it anyway leaves the order unchanged.
        scene.Click("HeroMgr.heroSlots[1].SwapMe");
        Assert.Equal(new[] { second, first }, scene.GM.player.heroes);
        HeroManagerSlot[] slots = scene.Get<HeroMgr>().heroSlots;
        Assert.Same(second, slots[0].hero);
        Assert.False(slots[0].swapButton.interactable);
        scene.Click("HeroMgr.heroSlots[0].SwapMe");
        Assert.Same(second, scene.GM.player.heroes[0]);
    }
}
