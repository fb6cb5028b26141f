/*
 * Checks equipment from rolling to wearing: stat rolls bounded by rarity, tooltips read back
 * through the tooltip popup, and the stats a worn piece adds to its hero. Pieces come from the
 * armory store, from the blacksmith's forge, or from direct construction with RollStats. Equipping
 * goes through an inventory slot's UseItem while the first hero's details are open. UnequipThis on
 * a worn slot sends the piece back to the inventory.
 */
using System.Linq;
using Xunit;

/// <summary>
/// A piece of equipment's own stats and elemental affinities, and the worn gear on the hero screen.
/// </summary>
public class EquipmentTests
{
    static string Tip(Scene scene, InventorySlot slot)
    {
        // Tooltip text is looked up by the name of the slot's tooltip image.
        return scene.GM.tooltipPopup.tooltips[slot.tooltipImage.name];
    }

    /// <summary>
    /// The heroes' tab with the first hero's details open.
    /// </summary>
    static Hero OpenHeroDetails(Scene scene)
    {
        scene.Click("GameManager.ChangeTabs", "heroesGroup");
        // With the first hero's details open, that hero is the one an inventory UseItem equips
        // onto.
        scene.Click("HeroMgr.heroSlots[0].ShowMyDetails");
        return scene.GM.player.heroes[0];
    }

    [Fact]
    public void TwoArmoryPiecesOfOneItemShowTheirOwnRollsInTheirRaritysRangeAndTheirAffinity()
    {
        Scene scene = Scene.Load();
        Player player = scene.GM.player;
        player.GetFeature(Feature.marketplace).Unlock(scene.GM);
        player.GetFeature(Feature.armory).Unlock(scene.GM);
        scene.Click("GameManager.ChangeTabs", "marketplaceGroup");
        scene.Run(1.2);
        // The stock is reset up to 100 times, until two pieces of item 102 are on sale.
        for (int i = 0; i < 100 && player.armorer.equipmentForSale.Count(e => e.id == 102) < 2; i++)
            scene.Click("player.armorer.ResetStoreStock");
        scene.Click("ArmoryMgr.EnterPurchaseMode");
        player.GainResource(ResourceType.mullets, 100, scene.GM);
        for (int n = 0; n < 2; n++)
        {
            // The piece's index is found again on each pass rather than kept from the first.
            scene.Click("ArmoryMgr.armorySlots[" + player.armorer.equipmentForSale.FindIndex(e => e.id == 102) + "].SelectItem");
            scene.Click("ArmoryMgr.PurchaseItem");
        }

        Equipment[] wands = player.inv.equipment.ToArray();
        Assert.Equal(new[] { 102, 102 }, wands.Select(w => w.id));
        EquipModData damage = wands[0].GetData().GetEquipModData(Stats.damage, ModType.flat);
        for (int i = 0; i < 2; i++)
        {
            EquipMod rolled = wands[i].equipMods.Single(m => m.stat == Stats.damage);
            string tip = Tip(scene, (InventorySlot)scene.Resolve("InventoryUI.equipmentSlots[" + i + "]"));
            // The rolled base times the rarity's stat factor must lie between the lowest and the
            // highest value damage can take at that rarity.
            Assert.InRange(rolled.baseAmount * CustomFunx.GetEquipStatPropRarityMod(wands[i].rarity),
                damage.GetPossibleValue(scene.GM, wands[i].rarity, 1), damage.GetPossibleValue(scene.GM, wands[i].rarity, 1, true));
            Assert.Contains(rolled.TooltipValue(1, wands[i], 1), tip);
            // Both pieces carry the same fire affinity, whatever their rolls.
            Assert.Contains("+10% Fire affinity", tip);
        }
        Assert.NotEqual(wands[0].equipMods[0].baseAmount, wands[1].equipMods[0].baseAmount);
    }

    [Fact]
    public void AWornPieceRaisesItsHerosStatsUntilItsWornSlotUnequipsIt()
    {
        Scene scene = Scene.Load();
        Equipment sword;
        // Pieces at rarity 3 are rolled until a second stat appears; in the checks below, index 0
        // is damage and index 1 is strength.
        do
            sword = new Equipment(100, scene.GM, Feature.armory, 3);
        while (sword.equipMods.Count < 2);
        scene.GM.inventoryMgr.GainItem(sword);
        Hero bob = OpenHeroDetails(scene);
        // Both stats are read before equipping so that the gain can be measured.
        double strength = bob.GetEffectiveStat(Stats.strength, scene.GM), damage = bob.GetEffectiveStat(Stats.damage, scene.GM);

        scene.Click("InventoryUI.equipmentSlots[0].UseItem");
        Assert.Same(sword, bob.equipment.Single());
        // At level 1 each stat rises by its mod's value.
        Assert.Equal(strength + sword.equipMods[1].GetValue(1, sword, 1), bob.GetEffectiveStat(Stats.strength, scene.GM), 6);
        Assert.Equal(damage + sword.equipMods[0].GetValue(1, sword, 1), bob.GetEffectiveStat(Stats.damage, scene.GM), 6);
        InventorySlot worn = scene.Get<HeroMgr>().equippedItemSlots[0];
        Assert.Same(sword, worn.item);
        Assert.Contains(sword.equipMods[1].TooltipValue(1, sword, 1), Tip(scene, worn));

        // Unequipping removes the piece from the hero, returns it to the inventory, restores
        // strength and clears the worn slot.
        scene.Click("HeroMgr.equippedItemSlots[0].UnequipThis");
        Assert.Empty(bob.equipment);
        Assert.Same(sword, scene.GM.player.inv.equipment.Single());
        Assert.Equal(strength, bob.GetEffectiveStat(Stats.strength, scene.GM));
        Assert.Null(worn.item);
        Assert.Empty(scene.Show("HeroMgr.equippedItemSlots[0]"));
    }

    [Fact]
    public void AStatWhoseChanceFailedIsNotShownAndAnEmptyWornSlotDoesNothing()
    {
        Scene scene = Scene.Load();
        Equipment lid;
        do
        {
            // A common lid is rolled until it has at most one stat; the one left is block, so Luck
            // is the stat whose chance can fail, and it is then left out of the tooltip.
            lid = new Equipment(104, Rarity.common);
            lid.RollStats(scene.GM);
        }
        while (lid.equipMods.Count > 1);
        Assert.Equal(Stats.block, lid.equipMods.Single().stat);
        Assert.DoesNotContain("Luck", lid.BuildItemTooltop(scene.GM, false, false, false));

        Hero bob = OpenHeroDetails(scene);
        InventorySlot empty = scene.Get<HeroMgr>().equippedItemSlots[1];
        // The second worn slot holds nothing, so its remove button is hidden, and UseItem equips
        // nothing and shows no message.
        Assert.False(empty.removeButton.gameObject.activeSelf);
        scene.Click("HeroMgr.equippedItemSlots[1].UseItem");
        Assert.Empty(bob.equipment);
        Assert.Empty(scene.GM.player.inv.equipment);
        // The ?? treats a null message as empty.
        Assert.Equal("", scene.GM.popUpMessageText.text ?? "");
    }

    [Fact]
    public void ACraftedPieceRollsNearerItsCeilingWithTheBlacksmithsBonus()
    {
        Scene scene = Scene.Load();
        // 60 levels above the Wooden Sword's requirement: a crafting bonus of 4 halves the span.
        scene.GM.player.GetFeature(Feature.blacksmith).level = 61;
        scene.Click("player.blacksmith.UnlockNextForge");
        BlacksmithForge forge = scene.GM.player.blacksmith.forges[0];
        for (int i = 0; i < 10; i++)
        {
            // Ten swords of item 100 are crafted and finished one at a time in the same forge.
            forge.StartCrafting(100, 1);
            scene.GM.blacksmithMgr.FinishForge(forge);
        }
        foreach (Equipment sword in scene.GM.player.inv.equipment)
            Assert.InRange(sword.equipMods.Single(m => m.stat == Stats.damage).baseAmount, 4.5, 6);
    }

    [Fact]
    public void WornStatsGrowWithTheHerosLevelAndAnAffinityRaisesHitsOfItsElement()
    {
        Scene scene = Scene.Load();
        Hero bob = scene.GM.player.heroes[0];
        CombatEffects effects = scene.Get<CombatEffects>();
        CombatEffect hit = new CombatEffect(CombatEffectType.damage, TargetType.adversary, 1);
        // Damage of a plain hit with nothing worn, used as the base for the affinity check.
        double bare = effects.GetDamage(bob, null, hit, null, null);
        Equipment wand = new Equipment(102, Rarity.rare);
        wand.RollStats(scene.GM);
        bob.equipment.Add(wand);
        EquipMod damage = wand.equipMods[0];
        double atLevel1 = bob.GetEffectiveStat(Stats.damage, scene.GM);
        bob.level = 11;
        // Ten levels add 10 × perHeroLevel × 1.5 damage from the wand.
        Assert.Equal(10 * damage.perHeroLevel * 1.5, bob.GetEffectiveStat(Stats.damage, scene.GM) - atLevel1, 5);

        // The wand's fire affinity of 10% raises its plain attacks and fire skills, not lightning.
        Assert.Equal(bare * 1.1, effects.GetDamage(bob, null, hit, null, null), 5);
        Assert.Equal(1.1, bob.GetElementalMult(new SkillData(22)), 5);
        Assert.Equal(1, bob.GetElementalMult(new SkillData(3)));
    }
}
