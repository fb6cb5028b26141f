/*
 * Drives the computing foundries through a Scene. The Computing helper unlocks computing, sets its
 * level, adds foundries and shows the tab. The tests then read the foundry slots' text, sprites
 * and buttons. Time runs through gameSpeed and Run, and the test checks the chips credited to the
 * player.
 */
using Xunit;

public class FoundryTests
{
    /// <summary>
    /// A scene with computing open at that level, its foundries and its tab shown.
    /// </summary>
    internal static Scene Computing(int level = 1, int foundries = 1)
    {
        // The loop starts at 1 because one foundry exists once computing is unlocked. The default
        // foundries = 1 adds none, and slot 1 stays inactive.
        Scene scene = Scene.Load();
        scene.Click("ComputingMgr.UnlockComputing");
        scene.GM.player.GetFeature(Feature.computing).level = level;
        for (int i = 1; i < foundries; i++)
            scene.Click("player.computing.UnlockNextFoundry");
        scene.Click("GameManager.ChangeTabs", "computingGroup");
        return scene;
    }

    [Fact]
    public void FoundryShowsItsChipAndMakesItInTime()
    {
        Scene scene = Computing();
        FoundrySlot slot = scene.Get<ComputingMgr>().foundrySlots[0];
        Assert.Equal("Icons/Resources/chip1", slot.chipImage.sprite.name);
        Assert.Equal(new[] { "durationLeftText: 1m 0s" }, scene.Show("ComputingMgr.foundrySlots[0]"));
        Assert.False(scene.Get<ComputingMgr>().foundrySlots[1].gameObject.activeSelf);

        // Three ticks of 10.2 s.
        scene.GM.gameSpeed = 10;
        scene.Run(3.1);
        // 3 × 10.2 = 30.6 s of the 60 s chip have passed, so 29 s show and the bar sits near 0.51.
        // The next 3.1 s complete one chip1.
        Assert.Equal(new[] { "durationLeftText: 29s" }, scene.Show("ComputingMgr.foundrySlots[0]"));
        Assert.InRange(slot.animatedBar.targetValue, 0.5f, 0.52f);
        scene.Run(3.1);
        Assert.Equal(1, scene.GM.player.GetResource(ResourceType.chip1).amount);

        scene.Click("ComputingMgr.foundrySlots[0].ShowMetrics");
        Assert.Contains("Chips made: 1", scene.Get<ComputingMgr>().foundryMetricsText.text);
    }

    [Fact]
    public void ProductionStepsBetweenChip1AndTheHighestChipUnlocked()
    {
        // At level 11 production can rise to chip3. There the up button turns off, and the time
        // shows 4m 0s.
        Scene scene = Computing(11);
        FoundrySlot slot = scene.Get<ComputingMgr>().foundrySlots[0];
        Assert.False(slot.downButton.interactable);
        slot.ChangeProduction(1);
        slot.ChangeProduction(1);
        slot.ChangeProduction(1);
        Assert.Equal(ResourceType.chip3, slot.foundry.currentlyProducing);
        Assert.False(slot.upButton.interactable);
        Assert.True(slot.downButton.interactable);
        Assert.Equal(new[] { "durationLeftText: 4m 0s" }, scene.Show("ComputingMgr.foundrySlots[0]"));

        slot.ChangeProduction(ResourceType.garden1);
        // Three down steps from there reach chip1, where the down button turns off.
        slot.ChangeProduction(-1);
        slot.ChangeProduction(-1);
        slot.ChangeProduction(-1);
        Assert.Equal(ResourceType.chip1, slot.foundry.currentlyProducing);
        Assert.False(slot.downButton.interactable);
        Assert.True(slot.upButton.interactable);
    }

    [Fact]
    public void ChangeAllProductionSetsEveryFoundryToTheSlotsChip()
    {
        Scene scene = Computing(6, 2);
        ComputingMgr computing = scene.Get<ComputingMgr>();
        computing.foundrySlots[1].ChangeProduction(ResourceType.chip2);
        // Sets every foundry to slot 1's chip2. At level 6, slot 0's up button is then disabled.
        scene.Click("ComputingMgr.foundrySlots[1].ChangeAllProduction");
        Assert.Equal(ResourceType.chip2, scene.GM.player.computing.foundries[0].currentlyProducing);
        Assert.Equal("Icons/Resources/chip2", computing.foundrySlots[0].chipImage.sprite.name);
        Assert.False(computing.foundrySlots[0].upButton.interactable);
    }
}
