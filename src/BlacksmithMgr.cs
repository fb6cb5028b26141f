using System;
using TMPro;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The blacksmith's screen: the bonuses its crafting and fusing apply, what the player has picked in
/// each mode, salvaging, and the forges. The speed and power bonuses are multipliers, 1 when nothing raises
/// them.
/// </summary>
public class BlacksmithMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// Crafting time is divided by this.
    /// </summary>
    public double craftSpeedBonus = 1;
    /// <summary>
    /// Fusion time is divided by this.
    /// </summary>
    public double fusionSpeedBonus = 1;
    /// <summary>
    /// Every equipment stat is multiplied by this.
    /// </summary>
    public double equipPowerBonus = 1;

    /// <summary>
    /// The quality bonus a crafted piece of this equipment gets: 5% for each blacksmith level above
    /// the level the equipment needs, times the global equipment quality unless includeQuality is
    /// false (for callers that fold that in themselves).
    /// </summary>
    public double CalcCraftingBonus(int equipId, bool includeQuality = true)
    {
        int levelsAbove = GM.player.GetFeature(Feature.blacksmith).level - new ItemData(equipId).blacksmithLevelReq;
        double bonus = 1 + 0.05 * Math.Max(0, levelsAbove);
        if (includeQuality)
            bonus *= GM.GetGlobalModValue(GlobalModTypes.equipQuality, false, ModType.mult);
        return bonus;
    }

    public int availableUpgPoints;

    [Header("Upgrade Overlay")]
    public CanvasGroup featureOverlayPanel;
    public TMP_Text upgradePointsText;
    public TMP_Text overlayBonusText;
    /// <summary>
    /// The grid's nodes, one child per node of the blacksmith's grid.
    /// </summary>
    public Transform upgradeNodeContainer;
    FeatureUpgradeNode[] featureUpgradeNodes;
    bool overlayOpen;

    /// <summary>
    /// Opens the upgrade overlay with the grid's nodes, the points left and the bonuses, or
    /// closes it.
    /// </summary>
    public void ToggleFeatureOverlay()
    {
        overlayOpen = GM.ToggleGridOverlay(featureOverlayPanel, overlayOpen, featureUpgradeNodes);
        if (!overlayOpen)
            return;
        UpdateBonuses();
        UpdateBlacksmithUpgradePoints();
        UpdateOverlayBonuses();
    }

    /// <summary>
    /// Unlocks the grid nodes whose requirements the upgrade of that id has just met.
    /// </summary>
    public void CheckForUnlocks(int id)
    {
        GM.UnlockGridNodes(GM.player.blacksmith, Feature.blacksmith);
    }

    /// <summary>
    /// Crafting and fusion speed and equipment power: the global bonuses, times the blacksmith's
    /// Bellows (upgrade 0) and Quenching Vats (upgrade 2) for the speeds, and all three times 1.69
    /// while the Foundational Page (page 5) is held.
    /// </summary>
    public void UpdateBonuses()
    {
        Building smithy = GM.player.fortress.GetBuilding(20);
        double page = GM.pageMgr.IsPageUnlocked(5) ? 1.69 : 1;
        craftSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.craftingSpeed) * smithy.GetUpgradeAmount(0, false) * page;
        fusionSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.fusionSpeed) * smithy.GetUpgradeAmount(2, false) * page;
        equipPowerBonus = GM.GetGlobalModValue(GlobalModTypes.blacksmithBoost) * page;
    }

    /// <summary>
    /// A point for each blacksmith level above the first, plus the flat blacksmith point bonuses,
    /// less the points spent on the grid.
    /// </summary>
    public void UpdateBlacksmithUpgradePoints()
    {
        int total = Math.Max(0, GM.player.GetFeature(Feature.blacksmith).level - 1)
            + (int)GM.GetGlobalModValue(GlobalModTypes.blacksmithUpgPoints, false, ModType.flat);
        availableUpgPoints = total - GM.player.blacksmith.GetSpentPoints();
        upgradePointsText.text = availableUpgPoints.ToString("n0");
    }

    public void UpdateOverlayBonuses()
    {
        overlayBonusText.text = "Crafting Speed: " + DisplayConversions.Xmult(craftSpeedBonus, 2) + "\nFusion Speed: " + DisplayConversions.Xmult(fusionSpeedBonus, 2)
            + "\nEquipment Power: " + DisplayConversions.Xmult(equipPowerBonus, 2);
    }

    /// <summary>
    /// What clicking equipment or a recipe on the blacksmith's screen does.
    /// </summary>
    public BlacksmithMode blacksmithMode = BlacksmithMode.None;
    /// <summary>
    /// The piece picked to enhance, reroll or salvage; the pieces picked to fuse (two at most);
    /// the recipe picked to craft; the entry open in the equipment database.
    /// </summary>
    [NonSerialized] public Equipment selectedEquipment;
    [NonSerialized] public List<Equipment> fuseItems = new List<Equipment>();
    [NonSerialized] public ItemData selectedCraftItem;
    [NonSerialized] public ItemData selectedDatabaseItem;

    // THE MODES: the screen's slots show the inventory's equipment (enhance, reroll, fusion,
    // salvage), the recipes held (craft) or the catalogue's equipment (database); a click picks as
    // InventorySlot.UseItem says, and the mode's button acts on the pick.
    [Header("Modes")]
    public Transform blacksmithSlotBox;
    public InventorySlot[] blacksmithSlots;
    /// <summary>
    /// The pick and what the mode's action on it costs.
    /// </summary>
    public TMP_Text selectionText;

    [Header("Equipment Database")]
    public TMP_Text dbItemNameText;
    public TMP_Text dbItemDescText;
    /// <summary>
    /// A stat row for each base stat of the entry open.
    /// </summary>
    public Transform dictStatBoxContainer;
    public DictStatBox[] dictStatBoxes;

    /// <summary>
    /// A mode button: drops the picks and shows the mode's slots.
    /// </summary>
    public void ChangeMode(BlacksmithMode mode)
    {
        blacksmithMode = mode;
        selectedEquipment = null;
        fuseItems.Clear();
        selectedCraftItem = null;
        LoadSlots();
        ShowSelection();
    }

    /// <summary>
    /// Fills the slots for the mode: the recipes held that the catalogue knows (craft), every
    /// equipment of the catalogue (database), else the inventory's equipment. The slots left over
    /// are hidden.
    /// </summary>
    public void LoadSlots()
    {
        List<ItemData> tiles = null;
        if (blacksmithMode == BlacksmithMode.Craft)
            tiles = GM.player.blacksmith.craftRecipes.ConvertAll(id => new ItemData(id));
        else if (blacksmithMode == BlacksmithMode.Database)
            tiles = ItemData.GetEquipIdList(0, 0, true).ConvertAll(id => new ItemData(id));
        tiles?.RemoveAll(data => data.name == "");
        int count = tiles?.Count ?? GM.player.inv.equipment.Count;
        for (int i = 0; i < blacksmithSlots.Length; i++)
        {
            blacksmithSlots[i].gameObject.SetActive(i < count);
            if (i >= count)
                continue;
            if (blacksmithMode == BlacksmithMode.Craft)
                blacksmithSlots[i].AddCraftingEquipment(tiles[i], tiles[i].id == selectedCraftItem?.id);
            else if (blacksmithMode == BlacksmithMode.Database)
                blacksmithSlots[i].AddDatabaseEquipment(tiles[i]);
            else
                blacksmithSlots[i].AddItem(GM.player.inv.equipment[i]);
        }
    }

    public void SelectItem(Equipment equip)
    {
        selectedEquipment = equip;
        ShowSelection();
    }

    /// <summary>
    /// Picks a piece for fusion, or drops it when it is already picked; a third piece replaces the
    /// first one picked.
    /// </summary>
    public void SelectFuseItem(Equipment equip)
    {
        if (equip == null)
            return;
        if (!fuseItems.Remove(equip))
        {
            if (fuseItems.Count >= 2)
                fuseItems.RemoveAt(0);
            fuseItems.Add(equip);
        }
        ShowSelection();
    }

    public void SelectCraftItem(ItemData data)
    {
        selectedCraftItem = data;
        LoadSlots();
        ShowSelection();
    }

    /// <summary>
    /// Names the pick (the recipe with its crafting time) and what the mode's action costs.
    /// </summary>
    void ShowSelection()
    {
        string text = selectedEquipment?.GetData().name ?? "";
        if (blacksmithMode == BlacksmithMode.Fusion)
            text = string.Join(" + ", fuseItems.ConvertAll(piece => piece.GetData().name));
        else if (blacksmithMode == BlacksmithMode.Craft && selectedCraftItem != null)
            text = selectedCraftItem.name + " (" + DisplayConversions.FormatTime_D_H_M_S(selectedCraftItem.CalcCraftTime(GM, true), 2) + ")";
        Resource cost = GetActionCost();
        if (cost != null)
            text += "\nCost: " + DisplayConversions.Display_KMBT(cost.amount) + " " + cost.DisplayName();
        selectionText.text = text;
    }

    /// <summary>
    /// What the mode's action on the pick costs, or null while there is nothing to act on (or, to
    /// fuse, only one piece): the salvage the piece would give (the first picked of a fusion, a new
    /// piece of the recipe to craft), divided by the blacksmith's cost bonus, and a fusion also by
    /// the fusion cost bonus. Salvaging costs nothing.
    /// </summary>
    public Resource GetActionCost()
    {
        Equipment piece = null;
        double discount = GM.GetGlobalModValue(GlobalModTypes.blacksmithAllCosts);
        if (blacksmithMode == BlacksmithMode.Enhance || blacksmithMode == BlacksmithMode.Reroll)
            piece = selectedEquipment;
        else if (blacksmithMode == BlacksmithMode.Fusion && fuseItems.Count == 2)
        {
            piece = fuseItems[0];
            discount *= GM.GetGlobalModValue(GlobalModTypes.fusionCost);
        }
        else if (blacksmithMode == BlacksmithMode.Craft && selectedCraftItem != null)
            piece = new Equipment(selectedCraftItem.id, selectedCraftItem.rarity);
        if (piece == null)
            return null;
        Resource cost = GetSalvage(piece);
        cost.amount /= discount;
        return cost;
    }

    /// <summary>
    /// Spends the action's cost, or tells the player it can't be afforded.
    /// </summary>
    bool PayActionCost()
    {
        Resource cost = GetActionCost();
        if (!GM.player.CanAffordResource(cost))
        {
            GM.PopUpMessage("You can't afford that!  " + RandGen.GetRejection());
            return false;
        }
        GM.player.SpendResource(cost.type, cost.amount);
        return true;
    }

    /// <summary>
    /// Enhances the piece picked, with the equipment power bonus: each special property grows
    /// toward the highest value it can have, less past it (SpecialProperty.BlacksmithEnhanceProperty),
    /// and each elemental affinity grows (ElementalProperty.Enhance). A piece with neither is
    /// refused.
    /// </summary>
    public void EnhanceItem()
    {
        Equipment equip = selectedEquipment;
        if (equip == null)
            return;
        if (equip.properties.Count + equip.elementalProperties.Count == 0)
        {
            GM.PopUpMessage(equip.GetData().name + " has nothing to enhance!");
            return;
        }
        if (!PayActionCost())
            return;
        foreach (SpecialProperty property in equip.properties)
            property.BlacksmithEnhanceProperty(equip.GetData(), equip.rarity, equip.level, equip.timesEnhanced, equipPowerBonus);
        foreach (ElementalProperty affinity in equip.elementalProperties)
            affinity.Enhance((float)equipPowerBonus);
        equip.timesEnhanced++;
        FinishAction(equip.GetData().name + " was enhanced!");
    }

    /// <summary>
    /// Rolls the picked piece's stats again, each within its range for the piece's rarity and
    /// the global equipment quality.
    /// </summary>
    public void RerollItem()
    {
        Equipment equip = selectedEquipment;
        if (equip == null || !PayActionCost())
            return;
        double quality = GM.GetGlobalModValue(GlobalModTypes.equipQuality, false, ModType.mult);
        foreach (EquipMod mod in equip.equipMods)
            mod.RollNewValue(equip.id, equip.rarity, quality);
        FinishAction(equip.GetData().name + "'s stats were rerolled!");
    }

    /// <summary>
    /// Puts the two pieces picked on an idle forge, out of the inventory, for the longer of their
    /// fusion times.
    /// </summary>
    public void FuseItems()
    {
        if (fuseItems.Count < 2)
        {
            GM.PopUpMessage("Pick two pieces to fuse!");
            return;
        }
        BlacksmithForge forge = GetIdleForge();
        if (forge == null || !PayActionCost())
            return;
        Equipment first = fuseItems[0], second = fuseItems[1];
        GM.player.inv.equipment.Remove(first);
        GM.player.inv.equipment.Remove(second);
        forge.StartFusion(first, second, Math.Max(first.GetData().CalcFusionTime(GM, false), second.GetData().CalcFusionTime(GM, false)));
        fuseItems.Clear();
        FinishAction("Your forge started fusing " + first.GetData().name + " and " + second.GetData().name + "!");
    }

    /// <summary>
    /// Starts crafting the recipe picked on an idle forge for its crafting time; the recipe must
    /// be held and the blacksmith at its level.
    /// </summary>
    public void CraftItem()
    {
        ItemData data = selectedCraftItem;
        if (data == null)
            return;
        if (!GM.player.blacksmith.craftRecipes.Contains(data.id))
        {
            GM.PopUpMessage("You don't know how to craft " + data.name + "!");
            return;
        }
        if (data.blacksmithLevelReq > GM.player.GetFeature(Feature.blacksmith).level)
        {
            GM.PopUpMessage("Blacksmith level " + data.blacksmithLevelReq + " Required!");
            return;
        }
        BlacksmithForge forge = GetIdleForge();
        if (forge == null || !PayActionCost())
            return;
        forge.StartCrafting(data.id, data.CalcCraftTime(GM, false));
        FinishAction("Your forge started crafting " + data.name + "!");
    }

    /// <summary>
    /// The first forge with nothing on it; without one the player is told.
    /// </summary>
    BlacksmithForge GetIdleForge()
    {
        BlacksmithForge forge = GM.player.blacksmith.forges.Find(f => !f.IsBusy());
        if (forge == null)
            GM.PopUpMessage("You have no idle forge!");
        return forge;
    }

    void FinishAction(string message)
    {
        GM.PopUpMessage(message);
        Refresh();
    }

    /// <summary>
    /// Shows the forges, the slots, the pick and the inventory's equipment as they are now.
    /// </summary>
    void Refresh()
    {
        LoadForges();
        LoadSlots();
        ShowSelection();
        GM.inventoryUI.UpdateUI(ItemType.equipment, false);
    }

    /// <summary>
    /// Opens the item's entry: its name and description once a piece of it was found ("??????"
    /// before), and a stat row for each of its base stats, revealed as its discovery grows. The
    /// rows left over are hidden.
    /// </summary>
    public void ShowItemDatabaseEntry(ItemData data)
    {
        selectedDatabaseItem = data;
        ItemMetrics metrics = GM.player.inv.GetItemMetrics(data.id);
        bool found = metrics.TotalAcquired(ItemType.equipment) > 0;
        dbItemNameText.text = found ? data.name : "??????";
        dbItemDescText.text = found ? data.desc : "??????";
        for (int i = 0; i < dictStatBoxes.Length; i++)
        {
            dictStatBoxes[i].gameObject.SetActive(i < data.baseStats.Count);
            if (i < data.baseStats.Count)
                dictStatBoxes[i].UpdateStatBox(data.baseStats[i], data, data.rarity, metrics);
        }
    }

    /// <summary>
    /// The salvage a piece breaks down into: of its level's tier (salvage1 up to level 10, one tier
    /// more every 10 levels, up to salvage15), its rarity's stat factor times the square root of
    /// its level, rounded up.
    /// </summary>
    public Resource GetSalvage(Equipment equip)
    {
        int tier = Math.Min(15, 1 + (int)Math.Floor((equip.level - 1) / 10));
        return new Resource(ResourceType.salvage1 + (tier - 1), Math.Ceiling(CustomFunx.GetEquipStatPropRarityMod(equip.rarity) * Math.Sqrt(equip.level)));
    }

    /// <summary>
    /// Breaks a piece of equipment (the one given, or else the selected one) down into its
    /// salvage (GetSalvage). Locked pieces are never salvaged. Unless auto, the player is told
    /// what it gave.
    /// </summary>
    public void SalvageItem(bool auto, Equipment equip)
    {
        if (equip == null)
            equip = selectedEquipment;
        if (equip == null || equip.locked || !GM.player.inv.equipment.Remove(equip))
            return;
        Resource salvage = GetSalvage(equip);
        double amount = GM.player.GainResource(salvage.type, salvage.amount, GM);
        if (equip == selectedEquipment)
            selectedEquipment = null;
        fuseItems.Remove(equip);
        if (!auto)
            GM.PopUpMessage("You salvaged " + equip.GetData().name + " for " + DisplayConversions.Display_KMBT(amount) + " " + salvage.DisplayName() + "!");
        Refresh();
    }

    /// <summary>
    /// A grid node waiting for the player's yes goes to GameManager's confirmation box.
    /// </summary>
    public void ShowUpgradeConfirmationBox(FeatureUpgradeNode node)
    {
        GM.ShowUpgradeConfirmationBox(node);
    }

    // THE FORGES: a slot per forge; each forge works with the time that passes and gives its
    // piece when done, once the inventory has room for it.
    /// <summary>
    /// The forges work once per forgeTickPeriod of game time.
    /// </summary>
    public float forgeTickPeriod = 1f;
    float forgeTickTime;

    [Header("Forges")]
    public Transform forgeSlotsBox;
    public ForgeSlot[] forgeSlots;

    void Start()
    {
        // Collected once, while every slot is still active; the slots without a forge (or with
        // nothing to show) are hidden.
        forgeSlots = forgeSlotsBox.GetComponentsInChildren<ForgeSlot>();
        blacksmithSlots = blacksmithSlotBox.GetComponentsInChildren<InventorySlot>();
        dictStatBoxes = dictStatBoxContainer.GetComponentsInChildren<DictStatBox>();
        featureUpgradeNodes = upgradeNodeContainer.GetComponentsInChildren<FeatureUpgradeNode>();
        GM.TabSwitcher(featureOverlayPanel, false, true);
    }

    public void SetUpOnStartup()
    {
        UpdateBonuses();
        LoadForges();
    }

    public void ActivateTab()
    {
        LoadForges();
        LoadSlots();
    }

    void FixedUpdate()
    {
        if (!GM.gameIsRunning)
            return;
        forgeTickTime += Time.fixedDeltaTime * GM.gameSpeed;
    }

    void Update()
    {
        if (forgeTickTime >= forgeTickPeriod * GM.gameSpeed)
        {
            TickForges(forgeTickTime);
            forgeTickTime = 0f;
        }
    }

    /// <summary>
    /// Moves every forge on by duration seconds at its speed bonus, finishes the ones done that
    /// have room in the inventory, and shows each slot's time left.
    /// </summary>
    public void TickForges(float duration)
    {
        bool finished = false;
        foreach (BlacksmithForge forge in GM.player.blacksmith.forges)
        {
            forge.Forge(duration, forge.fusionEquipment.Count == 2 ? fusionSpeedBonus : craftSpeedBonus);
            if (forge.IsBusy() && forge.forgeTimeLeft <= 0 && GM.player.inv.HaveSpace(GM, ItemType.equipment, false, 1))
            {
                FinishForge(forge);
                finished = true;
            }
        }
        if (finished)
        {
            LoadForges();
            LoadSlots();
        }
        foreach (ForgeSlot slot in forgeSlots)
            slot.UpdateDurationLeft();
    }

    /// <summary>
    /// Gives the forge's piece and leaves it idle: the crafted equipment at its own rarity, or for
    /// a fusion a fuse-only piece one rarity above the better of the two (up to awesome); its stats
    /// roll with the crafting bonus when crafted. The blacksmith gains XP for the piece.
    /// </summary>
    public void FinishForge(BlacksmithForge forge)
    {
        Equipment made;
        if (forge.itemId > 0)
        {
            made = new Equipment(forge.itemId, new ItemData(forge.itemId).rarity);
        }
        else
        {
            Rarity best = (Rarity)Math.Max((int)forge.fusionEquipment[0].rarity, (int)forge.fusionEquipment[1].rarity);
            made = new Equipment(ItemData.GetFusionEquipID(1, 1), (Rarity)Math.Min((int)best + 1, (int)Rarity.awesome));
        }
        made.RollStats(GM, forge.itemId > 0 ? CalcCraftingBonus(made.id, false) : 1);
        forge.Clear();
        GM.inventoryMgr.GainItem(made, false, Feature.blacksmith);
        GM.PopUpMessage("Your forge finished " + made.GetData().name + "!");
        GainFeatureXP(made);
    }

    /// <summary>
    /// Experience for a piece out of a forge grows with the square root of its value, as the
    /// armory's does; the overlay's points follow a new level.
    /// </summary>
    public void GainFeatureXP(Equipment equipment)
    {
        if (GM.player.GetFeature(Feature.blacksmith).GainXP(Math.Sqrt(equipment.GetValue()), GM) && overlayOpen)
            UpdateBlacksmithUpgradePoints();
    }

    /// <summary>
    /// Loads each forge into its slot and hides the slots left over.
    /// </summary>
    public void LoadForges()
    {
        List<BlacksmithForge> forges = GM.player.blacksmith.forges;
        for (int i = 0; i < forgeSlots.Length; i++)
        {
            if (i < forges.Count)
                forgeSlots[i].LoadSlot(forges[i]);
            else
                forgeSlots[i].gameObject.SetActive(false);
        }
    }
}
