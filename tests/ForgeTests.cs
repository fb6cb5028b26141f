/*
 * Exercises the blacksmith's forges through a loaded Scene. Each test sets state by clicking named
 * member paths or by calling the game objects directly, then advances time with Run. It reads the
 * result from Show, which returns the visible text of a slot as "field: value" lines, and from the
 * model. Blacksmith builds the starting state that every test extends. Tests that check displayed
 * text switch to the blacksmith tab before they read it.
 */
using Xunit;

public class ForgeTests
{
    /// <summary>
    /// A scene with that many forges and the blacksmith's tab shown.
    /// </summary>
    static Scene Blacksmith(int forges)
    {
        // Loads a scene and then clicks once per forge wanted. Blacksmith(3) therefore has forge
        // slots 0 to 2 in use, and slot 3 stays inactive.
        Scene scene = Scene.Load();
        // Each click unlocks exactly one more forge, so the count of clicks is the count of usable
        // forges.
        for (int i = 0; i < forges; i++)
            scene.Click("player.blacksmith.UnlockNextForge");
        return scene;
    }

    [Fact]
    public void ForgesShowCraftingFusingOrIdleWithTheTimeLeft()
    {
        Scene scene = Blacksmith(3);
        // The two arguments are the item id and the craft time in seconds. Id 100 later appears as
        // the Wooden Sword tooltip, and 60 seconds is shown as "1m 0s".
        scene.Click("player.blacksmith.forges[0].StartCrafting", "100", "60");
        // Starts the fusion on the model rather than through a click. The test expects 120 seconds
        // to show as "2m 0s", and the second fusion slot to hold the rare piece with id 101.
        scene.GM.player.blacksmith.forges[1].StartFusion(new Equipment(100, Rarity.common), new Equipment(101, Rarity.rare), 120);
        scene.Click("GameManager.ChangeTabs", "blacksmithGroup");
        var crafting = scene.Show("BlacksmithMgr.forgeSlots[0]");
        Assert.Contains("actionLabelText: Crafting...", crafting);
        Assert.Contains("durationText: 1m 0s", crafting);
        Assert.Contains("craftingImage tooltip: Wooden Sword", crafting);
        ForgeSlot fusing = scene.GM.blacksmithMgr.forgeSlots[1];
        Assert.Contains("actionLabelText: Fusing...", scene.Show("BlacksmithMgr.forgeSlots[1]"));
        Assert.Contains("durationText: 2m 0s", scene.Show("BlacksmithMgr.forgeSlots[1]"));
        Assert.Equal(101, fusing.fusionSlots[1].item.id);
        // A fusing forge keeps its crafting box hidden. Only the fusion slots describe what it is
        // making.
        Assert.False(fusing.craftingBox.gameObject.activeSelf);
        // An idle forge shows nothing but its action label, so the whole output must equal that
        // single line.
        Assert.Equal(new[] { "actionLabelText: Idle" }, scene.Show("BlacksmithMgr.forgeSlots[2]"));
        Assert.False(scene.GM.blacksmithMgr.forgeSlots[3].gameObject.activeSelf);

        // Two seconds take the 60 s craft to 58 s. Once the time drops under a minute, the text
        // leaves out the minutes part.
        scene.Run(2);
        Assert.Contains("durationText: 58s", scene.Show("BlacksmithMgr.forgeSlots[0]"));
    }

    [Fact]
    public void AFinishedPieceWaitsForRoomInTheInventory()
    {
        Scene scene = Blacksmith(1);
        // One equipment space, filled by the item gained on the next line, leaves no room for the
        // crafted piece.
        scene.GM.inventoryMgr.invEquipSize = 1;
        scene.GM.inventoryMgr.GainItem(new Equipment(1, Rarity.common));
        scene.Click("player.blacksmith.forges[0].StartCrafting", "100", "1");
        scene.Click("GameManager.ChangeTabs", "blacksmithGroup");
        // The 1 s craft is finished after two seconds. With the inventory full, the test expects
        // the slot to report "waiting for space" instead of delivering the piece.
        scene.Run(2);
        Assert.Contains("durationText: waiting for space", scene.Show("BlacksmithMgr.forgeSlots[0]"));

        // With a second space open, the next ticks deliver the waiting piece into index 1. The
        // forge then shows the finished popup and goes back to idle.
        scene.GM.inventoryMgr.invEquipSize = 2;
        scene.Run(2);
        Assert.Equal(100, scene.GM.player.inv.equipment[1].id);
        Assert.Equal("Your forge finished Wooden Sword!", scene.GM.popUpMessageText.text);
        Assert.Equal(new[] { "actionLabelText: Idle" }, scene.Show("BlacksmithMgr.forgeSlots[0]"));
    }

    [Fact]
    public void FusionGivesAFuseOnlyPieceARarityAboveTheBetter()
    {
        Scene scene = Blacksmith(1);
        // Fuses a common piece (id 100) with a rare one (id 101) in 1 s. The test expects an uber
        // piece whose id is the first entry of ItemData.fuseOnlyEquips, and an empty fusion list
        // afterwards.
        scene.GM.player.blacksmith.forges[0].StartFusion(new Equipment(100, Rarity.common), new Equipment(101, Rarity.rare), 1);
        scene.Run(2);
        Equipment made = scene.GM.player.inv.equipment[0];
        Assert.Equal(ItemData.fuseOnlyEquips[0], made.id);
        Assert.Equal(Rarity.uber, made.rarity);
        Assert.Empty(scene.GM.player.blacksmith.forges[0].fusionEquipment);
    }

    [Fact]
    public void FeedingTheCraftingTrollShortensTheTimeLeft()
    {
        Scene scene = Blacksmith(1);
        scene.Click("player.garden.UnlockGarden");
        scene.GM.player.garden.highestUnlockedPlant = 5;
        scene.GM.player.garden.UnlockTrolls();
        scene.Click("player.GainResource", "garden5", "100");
        scene.Click("GardenMgr.ShowUpgradePanel");
        // The upgrade slot index is the position of upgrade id 40 in GardenUpgradeData's id list.
        // The click therefore targets that upgrade whatever order the list has.
        scene.Click("GardenMgr.upgradeSlots[" + GardenUpgradeData.GetUpgradeIdList().IndexOf(40) + "].PurchaseUpgrade");
        // Buying that upgrade is expected to set the blacksmith's craft speed bonus to 1.01,
        // checked to 6 decimal places.
        Assert.Equal(1.01, scene.GM.blacksmithMgr.craftSpeedBonus, 6);
        scene.Click("player.blacksmith.forges[0].StartCrafting", "100", "100");
        scene.Click("GameManager.ChangeTabs", "blacksmithGroup");
        // 100 s at 1.01 times the speed.
        Assert.Contains("durationText: 1m 39s", scene.Show("BlacksmithMgr.forgeSlots[0]"));
    }
}
