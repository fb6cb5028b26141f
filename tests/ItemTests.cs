/*
 * Tests item catalogue data and the objects built from it: ItemData tooltips, id lists and
 * lookups, rolls of equipment mods and properties, a stat row of the equipment database, the
 * blacksmith crafting bonus and item metrics. SetMod puts a test multiplier on one global mod
 * before anything that depends on it is built. StatRow wires a DictStatBox by hand, and Row joins
 * its fields into one string so that masked values show as question marks. Random rolls are
 * checked against their ranges or by repeating them.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests
{
    static void SetMod(Scene scene, GlobalModTypes type, double mult)
    {
        // The mod entry for the type gets a multiplier from a "test" source. Its value is then
        // read back with the second argument true, so the new multiplier is counted before any
        // tooltip reads it.
        scene.GM.globalMods.Find(m => m.modifier == type).SetSource("test", mult, ModType.mult);
        scene.GM.GetGlobalModValue(type, true);
    }

    /// <summary>
    /// Healing Potion 1090: an item effectiveness of 1.5 turns 20% / 10.0 into 30% / 15.0, and a
    /// cooldown mod of 2 cuts the 10 s cooldown to 5 s.
    /// </summary>
    [Fact]
    public void UsableTooltipShowsTheCatalogueEffectScaledByTheItemModifiers()
    {
        Scene scene = Scene.Load();
        string tip = new ItemData(1090).GenerateUsableTooltip(scene.GM);
        Assert.Contains("<b>Healing Potion</b>", tip);
        Assert.Contains("Restores 20% of Max HP or 10.0", tip);
        Assert.Contains("<b>Target Type:</b> Allies", tip);
        Assert.Contains("<b>Targets:</b> One", tip);
        Assert.Contains("<b>Cooldown Time:</b> 10.0 seconds", tip);
        Assert.Contains("<b>Consumption Chance:</b> 75%", tip);

        SetMod(scene, GlobalModTypes.itemEffectiveness, 1.5);
        SetMod(scene, GlobalModTypes.itemItemCooldown, 2);
        tip = new ItemData(1090).GenerateUsableTooltip(scene.GM);
        Assert.Contains("Restores 30% of Max HP or 15.0", tip);
        Assert.Contains("<b>Cooldown Time:</b> 5.0 seconds", tip);
    }

    [Fact]
    public void CraftTooltipShowsTheWeaponHeaderAndTheOptionalStatRange()
    {
        Scene scene = Scene.Load();
        ItemData sword = new ItemData(100);
        string tip = sword.GenerateCraftEquipTooltip(scene.GM);
        Assert.StartsWith("<smallcaps><b>Wooden Sword</b> - Weapon</smallcaps>", tip);
        Assert.Contains("Weapon Type: <smallcaps>Melee</smallcaps>", tip);
        // Damage 3 to 6 shows its midpoint 4.5 less and plus the 15% variance.
        Assert.Contains("Attacks once for 3.8 - 5.2 physical dmg +0.6/E Lv | +0.3/H Lv", tip);
        Assert.Contains("50% 1.0 - 3.0 Strength +0.2/E Lv | +0.1/H Lv", tip);

        // Item 103 is expected to show a block range and a deflect chance where the sword shows
        // its attack line.
        string shield = new ItemData(103).GenerateCraftEquipTooltip(scene.GM);
        Assert.Contains("<smallcaps>Blocks 1.8 - 2.2 dmg", shield);
        Assert.Contains("5.0% deflect damage chance", shield);
        // The three flags wrap the name, at size 14, in underline, bold and then italic tags, with
        // italic outermost.
        Assert.Equal("<i><b><u><size=14>Wooden Sword</size></u></b></i>", sword.GetFormattedNameString(14, true, true, true));
    }

    /// <summary>
    /// Material and special tooltips end with the owned count. It reads 0 before anything is added,
    /// then 7 and 2 for the two stacks.
    /// </summary>
    [Fact]
    public void MaterialAndSpecialTooltipsCountWhatThePlayerOwns()
    {
        Scene scene = Scene.Load();
        Assert.EndsWith("You own 0", new ItemData(10101).GenerateMaterialTooltip(scene.GM));
        scene.GM.player.inv.materials.Add(new Item(10101, 7));
        scene.GM.player.inv.materials.Add(new Item(10003, 2));
        string mat = new ItemData(10101).GenerateMaterialTooltip(scene.GM);
        Assert.StartsWith("<b><smallcaps><color=#D9D9D9>Barfy Goo</color></smallcaps></b>", mat);
        Assert.EndsWith("You own 7", mat);
        string emblem = new ItemData(10003).GenerateSpecialTooltip(scene.GM);
        Assert.Contains("Rare Emblem", emblem);
        Assert.EndsWith("You own 2", emblem);
    }

    /// <summary>
    /// The cost is 5 potions with 3 in inventory, 1 in the adventure bag and 20 in storage. At
    /// first the tooltip only lists those three counts. Once purchase 250 is owned, it offers to
    /// move the shortfall of 5 − 3 = 2 from storage.
    /// </summary>
    [Fact]
    public void CostBoxTooltipOffersToMoveTheShortfallFromStorageWhenItFits()
    {
        Scene scene = Scene.Load();
        Player player = scene.GM.player;
        player.inv.consumables.Add(new Item(1090, 3));
        player.inv.advBag.Add(new Item(1090, 1));
        player.apothecary.storage.Add(new Item(1090, 20));
        string tip = new ItemData(1090).GenerateUsableCostBoxTooltip(scene.GM, 5);
        Assert.Contains("You have 3 in your inventory", tip);
        Assert.Contains("You have 1 in your adventure bag", tip);
        Assert.EndsWith("You have 20 in storage\n", tip);

        player.GetPurchase(250).purchased = 1;
        tip = new ItemData(1090).GenerateUsableCostBoxTooltip(scene.GM, 5);
        Assert.EndsWith("Right click to move 2 of these from storage to inventory", tip);

        // With one consumable slot capped at 3 and 3 already held, the 2 more can't fit, so the
        // offer turns into a red warning.
        scene.GM.inventoryMgr.invConsumableSize = 1;
        scene.GM.inventoryMgr.maxConsumeStackSize = 3;
        tip = new ItemData(1090).GenerateUsableCostBoxTooltip(scene.GM, 5);
        Assert.EndsWith("<color=red>You do not have the inventory space to move the 2 required from storage for this cost</color>", tip);
    }

    /// <summary>
    /// GetEquipIdList(1, 1) gives the band-one items. onlyCraftable adds 106, and includeFuseOnly
    /// adds 107. Clearing the list GetExpedOnlyList returns does not change what the next call
    /// returns.
    /// </summary>
    [Fact]
    public void ItemListsComeFromTheCatalogue()
    {
        Scene scene = Scene.Load();
        Assert.Equal(new List<int> { 1, 100, 101, 102, 103, 104, 105 }, ItemData.GetEquipIdList(1, 1));
        Assert.Equal(new List<int> { 1, 100, 101, 102, 103, 104, 105, 106 }, ItemData.GetEquipIdList(1, 1, onlyCraftable: true));
        Assert.Contains(107, ItemData.GetEquipIdList(1, 1, includeFuseOnly: true));
        Assert.Equal(10003, ItemData.GetEmblemId(Rarity.rare));
        Assert.Equal(107, ItemData.GetFusionEquipID(2, 3));
        List<int> exped = ItemData.GetExpedOnlyList();
        exped.Clear();
        Assert.Equal(new List<int> { 108 }, ItemData.GetExpedOnlyList());

        ItemData sword = new ItemData(100);
        // Wooden Sword has 3 slots, a flat damage ceiling of 6 and no multiplier damage mod. Item
        // 105 carries a base crit chance of 0.05, and the sword carries none.
        Assert.Equal(3, sword.GetMaxPossibleSlots());
        Assert.Equal(6, sword.GetEquipModData(Stats.damage, ModType.flat).statCeiling);
        Assert.Null(sword.GetEquipModData(Stats.damage, ModType.mult));
        Assert.Equal(0.05, new ItemData(105).GetBaseUpgradeValue(GlobalModTypes.chanceCrit));
        Assert.Equal(0, sword.GetBaseUpgradeValue(GlobalModTypes.chanceCrit));
    }

    /// <summary>
    /// Emblem ids are 10000 plus the rarity's enum value from crappy to awesome. Dragon has no
    /// emblem of its own and maps to 10000, the crappy emblem.
    /// </summary>
    [Fact]
    public void EmblemsFollowTheRarityOrderAndDragonFallsBackToCrappy()
    {
        for (Rarity r = Rarity.crappy; r <= Rarity.awesome; r++)
        {
            Assert.Equal(10000 + (int)r, ItemData.GetEmblemId(r));
            Assert.Equal(r, new ItemData(ItemData.GetEmblemId(r)).rarity);
        }
        Assert.Equal(10000, ItemData.GetEmblemId(Rarity.dragon));
        Assert.Equal("Awesome Emblem", new ItemData(10009).name);
    }

    [Fact]
    public void BandOneNeedsALowEnoughLowerBoundAndOnlyCraftableDropsTheOthers()
    {
        // A lower bound of 1.5 leaves out the band-one items. With skipOnlyCraftable,
        // onlyCraftable no longer adds 106, and item 119 appears only without onlyCraftable.
        Assert.Equal(new List<int> { 120, 121, 2 }, ItemData.GetEquipIdList(1.5, 2));
        Assert.Equal(new List<int> { 1, 100, 101, 102, 103, 104, 105 }, ItemData.GetEquipIdList(1, 1, onlyCraftable: true, skipOnlyCraftable: true));
        Assert.DoesNotContain(119, ItemData.GetEquipIdList(3, 3, onlyCraftable: true));
        Assert.Contains(119, ItemData.GetEquipIdList(3, 3));
    }

    [Fact]
    public void MaterialListFiltersByLevelRarityAndKind()
    {
        // Levels 0 to 99 from common to awesome with both flags on match 18 materials, and emblem
        // 10000 is not among them. Level 1 from common to uncommon with both flags off gives 10101
        // and 10102, and levels 2 and up give none.
        List<int> all = ItemData.GetMaterialList(0, 99, Rarity.common, Rarity.awesome, true, true);
        Assert.Equal(18, all.Count);
        Assert.DoesNotContain(10000, all);
        Assert.Equal(new List<int> { 10101, 10102 }, ItemData.GetMaterialList(1, 1, Rarity.common, Rarity.uncommon, false, false));
        Assert.Empty(ItemData.GetMaterialList(2, 99, Rarity.common, Rarity.awesome, false, false));
    }

    /// <summary>
    /// An id missing from the catalogue gives an item with an empty name, no slots and no mods, and
    /// the helpers still accept it.
    /// </summary>
    [Fact]
    public void AnUnknownIdGivesAnEmptyItemThatTheHelpersAccept()
    {
        Scene scene = Scene.Load();
        ItemData unknown = new ItemData(424242);
        Assert.Equal("", unknown.name);
        Assert.Equal(0, unknown.GetMaxPossibleSlots());
        Assert.Null(unknown.GetEquipModData(Stats.damage, ModType.flat));
        Assert.Null(unknown.HasProperty(GlobalModTypes.chanceCrit));
        Assert.EndsWith("You own 0", unknown.GenerateMaterialTooltip(scene.GM));
    }

    /// <summary>
    /// For sword 100's flat damage, the base rolls from 3 to 6, the quality from 0 to 1, and
    /// CalcQuality(100) recomputes the same quality.
    /// </summary>
    [Fact]
    public void EquipModRollsInItsRangeGradesItselfAndRerollsBetterOnlyWhenAsked()
    {
        Scene scene = Scene.Load();
        EquipMod mod = new EquipMod(100, Stats.damage, ModType.flat, Rarity.common, 1);
        Assert.InRange(mod.baseAmount, 3, 6);
        // Per-level rates roll from 0.75 to 1.25 times the catalogue's 0.6 and 0.3.
        Assert.InRange(mod.perEquipLevel, 0.45, 0.75);
        Assert.InRange(mod.perHeroLevel, 0.225, 0.375);
        float quality = mod.quality;
        Assert.InRange(quality, 0, 1);
        mod.CalcQuality(100);
        Assert.Equal(quality, mod.quality, 4);

        Equipment sword = new Equipment(100, Rarity.rare);
        sword.level = 3;
        // GetValue(2, sword, 1) is the base plus 2 hero levels and 3 equipment levels of rate,
        // times 1.5 for this rare sword.
        double expected = (mod.baseAmount + 2 * mod.perHeroLevel + 3 * mod.perEquipLevel) * 1.5;
        Assert.Equal(expected, mod.GetValue(2, sword, 1), 6);
        Assert.StartsWith("Damage: + ", mod.TooltipValue(2, sword, 1));
        Assert.Contains("/E Lv | +", mod.TooltipValue(2, sword, 1));

        // With the last argument true, RollNewValue never lowers either rate. Without it, ten
        // rolls are expected to include one below their maximum.
        for (int i = 0; i < 10; i++)
        {
            float equipRate = mod.perEquipLevel, heroRate = mod.perHeroLevel;
            mod.RollNewValue(100, Rarity.common, 1, true);
            Assert.True(mod.perEquipLevel >= equipRate && mod.perHeroLevel >= heroRate);
        }
        List<float> rolls = new List<float>();
        for (int i = 0; i < 10; i++)
        {
            mod.RollNewValue(100, Rarity.common, 1);
            rolls.Add(mod.perEquipLevel);
        }
        Assert.Contains(rolls, r => r < rolls.Max());
    }

    /// <summary>
    /// The last constructor argument 4 is expected to lift the base roll's floor from 3 to 4.5,
    /// while the ceiling stays at 6. Twenty rolls check this.
    /// </summary>
    [Fact]
    public void QualityBonusNarrowsTheBaseRollFromBelow()
    {
        Scene scene = Scene.Load();
        for (int i = 0; i < 20; i++)
            Assert.InRange(new EquipMod(100, Stats.damage, ModType.flat, Rarity.common, 4).baseAmount, 4.5, 6);
    }

    /// <summary>
    /// After 0.1 + 1.2 + 0.2 is added, the actual value reads 0.5 and the effective value 1 / 1.5.
    /// One Enhance adds 0.01 / 1.5^10 to the actual value. A water property starting at −0.5
    /// enhances by 2.56, and an air property at 1.5 reports 1.5 as its effective value.
    /// </summary>
    [Fact]
    public void ElementalPropertiesAddEnhanceAndReportTheirValue()
    {
        ElementalProperty fire = new ElementalProperty(Element.fire, 0.1f);
        fire.AddToValue(1.2f);
        fire.AddToValue(0.2f);
        Assert.Equal(0.5f, fire.GetActualValue(), 5);
        Assert.Equal(1 / 1.5f, fire.GetEffectiveValue(), 5);
        float step = fire.Enhance(1);
        Assert.Equal(0.01f / Mathf.Pow(1.5f, 10), step, 7);
        Assert.Equal(0.5f + step, fire.GetActualValue(), 7);
        Assert.Equal(2.56f, new ElementalProperty(Element.water, -0.5f).Enhance(1), 4);
        Assert.Equal(1.5f, new ElementalProperty(Element.air, 1.5f).GetEffectiveValue());
    }

    [Fact]
    public void SpecialPropertiesRollEnhanceToTheirCeilingActivateAndDescribeThemselves()
    {
        Scene scene = Scene.Load();
        Equipment stick = new Equipment(105, Rarity.common);
        ItemData data = stick.GetData();
        SpecialProperty crit = new SpecialProperty(GlobalModTypes.chanceCrit, 0.05);
        // Item 105's preset crit chance of 0.05 rolls to a value from 0.045 to 0.05.
        crit.SetInitialPropertyValue(stick);
        Assert.InRange(crit.value, 0.045, 0.05);

        // Strength has no preset value on this item, so it rolls in its type's range:
        // 0.0125 to 0.025 at item and equipment level 1.
        SpecialProperty strength = new SpecialProperty(GlobalModTypes.strength, 0);
        strength.SetInitialPropertyValue(stick);
        Assert.InRange(strength.value, 0.0125, 0.025);
        // About 15 steps cover the range; the step that would pass the ceiling lands on it.
        for (int i = 0; i < 20 && strength.value < 0.025; i++)
            strength.BlacksmithEnhanceProperty(data, Rarity.common, 1, 1, 1);
        Assert.Equal(0.025, strength.value, 12);
        // Once strength is at the ceiling, enhancing at equipment level 2 still returns a step,
        // which is expected to be within −5% and +4% of 0.0125 / 140.
        double past = strength.BlacksmithEnhanceProperty(data, Rarity.common, 1, 2, 1);
        Assert.InRange(past, 0.0125 / 140 * 0.95, 0.0125 / 140 * 1.04);

        SpecialProperty random = new SpecialProperty();
        random.GenerateRandomProperty(scene.GM, stick);
        List<double> range = random.GetPropertyValueRange(stick);
        Assert.InRange(random.value, range[0], range[1]);

        // A property made with activation chance 0 passes its first ActivateCheck(0), which sets
        // its chance to 1, and then fails the next check.
        SpecialProperty unset = new SpecialProperty(GlobalModTypes.chanceCrit, 0.05, 0);
        Assert.True(unset.ActivateCheck(0));
        Assert.Equal(1, unset.activationChance);
        Assert.False(unset.ActivateCheck(0));
        // Strength at its ceiling of 0.025 shows in green as +2.5%.
        Assert.Equal("<color=green>+2.5%</color> Strength", strength.GenerateTipString(true));
        Assert.Equal(StatusEffects.randomNegative, new SpecialProperty(GlobalModTypes.inflictStatusChance, 0).GetInflictedStatusEffect());
    }

    /// <summary>One stat row of the equipment database, wired as the scene would wire it.</summary>
    static DictStatBox StatRow(Scene scene, int id)
    {
        DictStatBox box = new GameObject("statRow").AddComponent<DictStatBox>();
        box.GM = scene.GM;
        box.id = id;
        box.statImage = new GameObject("statImage").AddComponent<Image>();
        box.chanceImage = new GameObject("chanceImage").transform;
        // The row shows this sprite in place of the stat icon until the stat is revealed.
        box.questionMark = new Sprite { name = "questionMark" };
        TMP_Text[] texts = new TMP_Text[6];
        for (int i = 0; i < texts.Length; i++)
            texts[i] = new GameObject("text" + i).AddComponent<TextMeshProUGUI>();
        box.chanceText = texts[0]; box.baseStatText = texts[1]; box.equipLowText = texts[2];
        box.equipHighText = texts[3]; box.heroLowText = texts[4]; box.heroHighText = texts[5];
        return box;
    }

    /// <summary>
    /// Joins the fields in display order: chance, stat sprite, base range, equipment low and high,
    /// then hero low and high.
    /// </summary>
    static string Row(DictStatBox box)
    {
        return string.Join(" | ", box.chanceText.text, box.statImage.sprite.name, box.baseStatText.text,
            box.equipLowText.text, box.equipHighText.text, box.heroLowText.text, box.heroHighText.text);
    }

    [Fact]
    public void StatRowRevealsTheStatAsTheItemIsDiscovered()
    {
        Scene scene = Scene.Load();
        DictStatBox box = StatRow(scene, 10);
        ItemData sword = new ItemData(100);
        EquipModData strength = sword.GetEquipModData(Stats.strength, ModType.flat);
        ItemMetrics metrics = scene.GM.player.inv.GetItemMetrics(100);

        // An item that has not been discovered at all shows every field masked.
        box.UpdateStatBox(strength, sword, Rarity.common, metrics);
        Assert.Equal("??% | questionMark | ??? - ??? | ?? | ?? | ?? | ??", Row(box));

        // Base 1 to 3; per equip level 0.2 and per hero level 0.12, each from 0.75 to 1.25 times.
        metrics.SetMetricValue(MetricType.percentDiscovered, 100);
        box.UpdateStatBox(strength, sword, Rarity.common, metrics);
        // 0.2 × 0.75 = 0.15 and 0.2 × 1.25 = 0.25, while 0.12 gives 0.09 and 0.15. The chance
        // image is shown for strength's 50% chance and hidden for the damage mod.
        Assert.Equal("50% | Icons/Stats/strength | 1.0 - 3.0 | 0.15 | 0.25 | 0.09 | 0.15", Row(box));
        Assert.True(box.chanceImage.gameObject.activeSelf);

        box.UpdateStatBox(sword.GetEquipModData(Stats.damage, ModType.flat), sword, Rarity.common, metrics);
        Assert.False(box.chanceImage.gameObject.activeSelf);
    }

    [Fact]
    public void EachStageOpensOnlyPastItsMultipleOfTheRowId()
    {
        Scene scene = Scene.Load();
        DictStatBox box = StatRow(scene, 10);
        ItemData sword = new ItemData(100);
        EquipModData strength = sword.GetEquipModData(Stats.strength, ModType.flat);
        ItemMetrics metrics = new ItemMetrics(100);

        // For row id 10, 30% discovered reveals only the chance and the stat sprite.
        metrics.SetMetricValue(MetricType.percentDiscovered, 30);
        box.UpdateStatBox(strength, sword, Rarity.common, metrics);
        Assert.Equal("50% | Icons/Stats/strength | ??? - ??? | ?? | ?? | ?? | ??", Row(box));
        metrics.SetMetricValue(MetricType.percentDiscovered, 60.5);
        box.UpdateStatBox(strength, sword, Rarity.common, metrics);
        // The hero high value opens at 6 times the id, with the equip high value, before hero low.
        Assert.Equal("50% | Icons/Stats/strength | 1.0 - 3.0 | 0.15 | 0.25 | ?? | 0.15", Row(box));

        // A fully discovered item shows everything, whatever the row's id.
        metrics.SetMetricValue(MetricType.percentDiscovered, 100);
        box.id = 50;
        box.UpdateStatBox(strength, sword, Rarity.common, metrics);
        Assert.DoesNotContain("?", Row(box));
    }

    /// <summary>
    /// The bonus is 1.0 while the blacksmith is locked. At blacksmith level 3, item 100 gets 1.1
    /// without the equipQuality mod (second argument false) and 2.2 with that mod's factor of 2,
    /// and item 106 gets 2.1.
    /// </summary>
    [Fact]
    public void CraftingBonusGrowsWithBlacksmithLevelsAboveTheRequirement()
    {
        Scene scene = Scene.Load();
        Assert.Equal(1.0, scene.Click("BlacksmithMgr.CalcCraftingBonus", "100"));
        scene.Click("player.GetFeature(blacksmith).Unlock");
        scene.GM.player.GetFeature(Feature.blacksmith).level = 3;
        SetMod(scene, GlobalModTypes.equipQuality, 2);
        Assert.Equal(1.1, (double)scene.Click("BlacksmithMgr.CalcCraftingBonus", "100", "false"), 9);
        Assert.Equal(2.2, (double)scene.Click("BlacksmithMgr.CalcCraftingBonus", "100"), 9);
        Assert.Equal(2.1, (double)scene.Click("BlacksmithMgr.CalcCraftingBonus", "106"), 9);
    }

    /// <summary>
    /// UpdateMetric takes a rarity or a way of acquiring the item. The equipment total counts
    /// rarities (2 rare + 1 common = 3), and the material total counts the 5 bought.
    /// </summary>
    [Fact]
    public void AcquiredCountsEquipmentByRarityAndOtherItemsByHowTheyCame()
    {
        Scene scene = Scene.Load();
        scene.Click("player.inv.GetItemMetrics(100).UpdateMetric", "rare", "2");
        scene.Click("player.inv.GetItemMetrics(100).UpdateMetric", "common", "1");
        scene.Click("player.inv.GetItemMetrics(100).UpdateMetric", "bought", "5");
        Assert.Equal(3, scene.Click("player.inv.GetItemMetrics(100).TotalAcquired", "equipment"));
        Assert.Equal(5, scene.Click("player.inv.GetItemMetrics(100).TotalAcquired", "material"));
    }
}
