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
    public TMP_Text upgradePointsText;
    public TMP_Text overlayBonusText;

    /// <summary>
    /// Unlocks the grid nodes whose requirements the upgrade of that id has just met.
    /// </summary>
    public void CheckForUnlocks(int id)
    {
        GM.UnlockGridNodes(GM.player.blacksmith, Feature.blacksmith);
    }

    /// <summary>
    /// Crafting and fusion speed and equipment power: the global bonuses, times the blacksmith's
    /// Bellows (upgrade 0) and Quenching Vats (upgrade 2) for the speeds.
    /// </summary>
    public void UpdateBonuses()
    {
        Building smithy = GM.player.fortress.GetBuilding(20);
        craftSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.craftingSpeed) * smithy.GetUpgradeAmount(0, false);
        fusionSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.fusionSpeed) * smithy.GetUpgradeAmount(2, false);
        equipPowerBonus = GM.GetGlobalModValue(GlobalModTypes.blacksmithBoost);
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

    public void SelectItem(Equipment equip)
    {
        selectedEquipment = equip;
    }

    /// <summary>
    /// Picks a piece for fusion, or drops it when it is already picked; a third piece replaces the
    /// first one picked.
    /// </summary>
    public void SelectFuseItem(Equipment equip)
    {
        if (equip == null)
            return;
        if (fuseItems.Remove(equip))
            return;
        if (fuseItems.Count >= 2)
            fuseItems.RemoveAt(0);
        fuseItems.Add(equip);
    }

    public void SelectCraftItem(ItemData data)
    {
        selectedCraftItem = data;
    }

    public void ShowItemDatabaseEntry(ItemData data)
    {
        selectedDatabaseItem = data;
    }

    /// <summary>
    /// Breaks a piece of equipment (the one given, or else the selected one) down into salvage of
    /// its level's tier (salvage1 up to level 10, one tier more every 10 levels, up to salvage15):
    /// its rarity's stat factor times the square root of its level, rounded up. Locked pieces are
    /// never salvaged. Unless auto, the player is told what it gave.
    /// </summary>
    public void SalvageItem(bool auto, Equipment equip)
    {
        if (equip == null)
            equip = selectedEquipment;
        if (equip == null || equip.locked || !GM.player.inv.equipment.Remove(equip))
            return;
        int tier = Math.Min(15, 1 + (int)Math.Floor((equip.level - 1) / 10));
        ResourceType salvage = ResourceType.salvage1 + (tier - 1);
        double amount = Math.Ceiling(CustomFunx.GetEquipStatPropRarityMod(equip.rarity) * Math.Sqrt(equip.level));
        amount = GM.player.GainResource(salvage, amount, GM);
        if (equip == selectedEquipment)
            selectedEquipment = null;
        fuseItems.Remove(equip);
        if (!auto)
            GM.PopUpMessage("You salvaged " + equip.GetData().name + " for " + DisplayConversions.Display_KMBT(amount) + " " + new Resource(salvage).DisplayName() + "!");
        GM.inventoryUI.UpdateUI(ItemType.equipment, false);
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
        // Collected once, while every slot is still active; the slots without a forge are hidden.
        forgeSlots = forgeSlotsBox.GetComponentsInChildren<ForgeSlot>();
    }

    public void SetUpOnStartup()
    {
        UpdateBonuses();
        LoadForges();
    }

    public void ActivateTab()
    {
        LoadForges();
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
            LoadForges();
        foreach (ForgeSlot slot in forgeSlots)
            slot.UpdateDurationLeft();
    }

    /// <summary>
    /// Gives the forge's piece and leaves it idle: the crafted equipment at its own rarity, or for
    /// a fusion a fuse-only piece one rarity above the better of the two (up to awesome); its stats
    /// roll with the crafting bonus when crafted.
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
