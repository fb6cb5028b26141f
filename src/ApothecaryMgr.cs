using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The apothecary's screen: donations, its storage and the transfers in and out of it, what the
/// player has picked in each mode, how much room the inventory has for an item taken out of
/// storage, and the distillers.
/// </summary>
public class ApothecaryMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// Set by CalculateInventorySpaceAvailable for the item asked about.
    /// </summary>
    [System.NonSerialized]
    public int howMuchRoomForNewItems;

    /// <summary>
    /// Room for more of an item: the headroom left in each of its stacks plus a full stack for each
    /// free slot. Consumables use the consumable slots and stack size, everything else the
    /// material ones. With a stack size of 10, stacks of 4 and 10 and 2 free slots give 6 + 20 = 26.
    /// </summary>
    public void CalculateInventorySpaceAvailable(int itemID)
    {
        ItemType type = new ItemData(itemID).type;
        List<Item> stacks = GM.player.inv.GetList(type);
        int stackSize = GM.inventoryMgr.GetMaxStackSize(type, false);
        int emptySlots = Math.Max(0, GM.inventoryMgr.GetInventorySize(type) - stacks.Count);
        howMuchRoomForNewItems = emptySlots * stackSize;
        foreach (Item stack in stacks)
        {
            if (stack.id == itemID && stack.quantity < stackSize)
                howMuchRoomForNewItems += stackSize - stack.quantity;
        }
    }

    /// <summary>
    /// What clicking a stack on the apothecary's screen does.
    /// </summary>
    public ApothecaryMode apothecaryMode = ApothecaryMode.brew;
    /// <summary>
    /// The resource donations pay in.
    /// </summary>
    public ResourceType donateResource = ResourceType.mullets;

    /// <summary>
    /// The stack picked for a storage transfer, whether it is in storage (to be taken out) or in
    /// the inventory or bag (to be put in), and how many to move; the item picked to distill or
    /// to look at for brewing; the entry open in the consumables database.
    /// </summary>
    [NonSerialized] public Item selectedTransferItem;
    [NonSerialized] public bool transferFromStorage;
    [NonSerialized] public int transferQuantity;
    [NonSerialized] public ItemData selectedDistillItem;
    [NonSerialized] public ItemData selectedBrewItem;
    [NonSerialized] public ItemData selectedDbItem;
    [NonSerialized] public ItemMetrics selectedDbMetrics;

    /// <summary>
    /// What one donated item pays: its worth raised by its rarity (the equipment stat factor:
    /// 1 at common, 1.5 at rare...), at least 1.
    /// </summary>
    public double DetermineDonateCredit(ItemData data)
    {
        return Math.Max(1, data.baseValue * CustomFunx.GetEquipStatPropRarityMod(data.rarity));
    }

    /// <summary>
    /// Gives a whole stack from the inventory (or the bag) to the apothecary for its credit per
    /// item.
    /// </summary>
    public void DonateItem(Item item, bool bag)
    {
        if (item == null || !TakeStack(item, bag))
            return;
        double credit = GM.player.GainResource(donateResource, DetermineDonateCredit(item.GetData()) * item.quantity, GM);
        GM.PopUpMessage("You donated " + item.quantity.ToString("n0") + " " + item.GetData().name + " for " + DisplayConversions.Display_KMBT(credit) + " "
            + new Resource(donateResource).DisplayName() + "!");
        GM.inventoryUI.UpdateUI(item.GetData().type, bag);
        LoadSlots();
    }

    /// <summary>
    /// Puts a whole stack from the inventory (or the bag) into storage, joining the stored stack
    /// of the same item.
    /// </summary>
    public void TransferItemToStorage(Item item, bool bag)
    {
        if (item == null || !TakeStack(item, bag))
            return;
        Store(item.id, item.quantity);
        GM.PopUpMessage(item.quantity.ToString("n0") + " " + item.GetData().name + " sent to storage.");
        GM.inventoryUI.UpdateUI(item.GetData().type, bag);
        LoadSlots();
    }

    private bool TakeStack(Item item, bool bag)
    {
        if (bag)
            return GM.player.inv.advBag.Remove(item);
        return GM.player.inv.GetList(item.GetData().type).Remove(item);
    }

    private void Store(int id, int qty)
    {
        Item stored = GM.player.apothecary.storage.Find(i => i.id == id);
        if (stored == null)
            GM.player.apothecary.storage.Add(new Item(id, qty));
        else
            stored.quantity += qty;
    }

    /// <summary>
    /// Picks a stack to move: one in storage to take out, or one in the inventory to put in. The
    /// amount starts at 1.
    /// </summary>
    public void SelectTransferItem(Item item, bool fromStorage)
    {
        selectedTransferItem = item;
        transferFromStorage = fromStorage;
        transferQuantity = item == null ? 0 : 1;
    }

    /// <summary>
    /// 1 adds one to the amount to move, 10 multiplies it by ten, 99 takes the whole stack; the
    /// amount stays within the stack.
    /// </summary>
    public void ChangeQuantityButton(int button)
    {
        if (selectedTransferItem == null)
            return;
        if (button == 1)
            transferQuantity++;
        else if (button == 10)
            transferQuantity *= 10;
        else if (button == 99)
            transferQuantity = selectedTransferItem.quantity;
        transferQuantity = Math.Max(0, Math.Min(transferQuantity, selectedTransferItem.quantity));
    }

    /// <summary>
    /// Moves the amount picked: out of storage into the inventory (only what the inventory has
    /// room for), or from the inventory or the bag into storage.
    /// </summary>
    public void TransferItemToOrFromStorage()
    {
        Item item = selectedTransferItem;
        if (item == null || transferQuantity <= 0)
            return;
        int qty = Math.Min(transferQuantity, item.quantity);
        if (transferFromStorage)
        {
            if (!GM.player.apothecary.storage.Contains(item))
                return;
            qty -= GM.inventoryMgr.GainItem(new Item(item.id, qty), false, Feature.apothecary);
            item.quantity -= qty;
            if (item.quantity <= 0)
                GM.player.apothecary.storage.Remove(item);
        }
        else
        {
            bool bag = GM.player.inv.advBag.Contains(item);
            List<Item> stacks = bag ? GM.player.inv.advBag : GM.player.inv.GetList(item.GetData().type);
            if (!stacks.Contains(item))
                return;
            item.quantity -= qty;
            if (item.quantity <= 0)
                stacks.Remove(item);
            Store(item.id, qty);
            GM.inventoryUI.UpdateUI(item.GetData().type, bag);
        }
        if (qty > 0)
            GM.PopUpMessage(qty.ToString("n0") + " " + item.GetData().name + (transferFromStorage ? " taken out of storage." : " sent to storage."));
        SelectTransferItem(item.quantity > 0 ? item : null, transferFromStorage);
        LoadSlots();
    }

    // THE MODES: the slots show the inventory's materials to brew with or distill, or the
    // apothecary's storage; a click picks as InventorySlot.UseItem says. Beside them, a database
    // tile for each consumable of the catalogue.
    [Header("Modes")]
    public Transform apothecarySlotBox;
    public InventorySlot[] apothecarySlots;
    public Transform consumableDatabaseBox;
    public InventorySlot[] consumableDatabaseSlots;

    /// <summary>
    /// A mode button: brewing, distilling or storage; drops the picks and shows the mode's stacks.
    /// </summary>
    public void ChangeMode(ApothecaryMode mode)
    {
        apothecaryMode = mode;
        SelectTransferItem(null, false);
        selectedDistillItem = null;
        selectedBrewItem = null;
        LoadSlots();
    }

    /// <summary>
    /// Fills the slots with the storage's stacks in storage mode, else the inventory's materials,
    /// and the database tiles with the catalogue's consumables; the slots left over are hidden.
    /// </summary>
    public void LoadSlots()
    {
        List<Item> stacks = apothecaryMode == ApothecaryMode.storage ? GM.player.apothecary.storage : GM.player.inv.materials;
        for (int i = 0; i < apothecarySlots.Length; i++)
        {
            apothecarySlots[i].gameObject.SetActive(i < stacks.Count);
            if (i < stacks.Count)
                apothecarySlots[i].AddItem(stacks[i]);
        }
        List<int> consumables = ItemData.GetConsumableList(double.MinValue, double.MaxValue);
        for (int i = 0; i < consumableDatabaseSlots.Length; i++)
        {
            consumableDatabaseSlots[i].gameObject.SetActive(i < consumables.Count);
            if (i < consumables.Count)
                consumableDatabaseSlots[i].AddDatabaseConsumable(new ItemData(consumables[i]));
        }
    }

    public void ShowDbEntry(ItemData data, ItemMetrics metrics)
    {
        selectedDbItem = data;
        selectedDbMetrics = metrics;
    }

    public void SelectItemToRetrieveFromStorage(InventorySlot slot)
    {
        SelectTransferItem(slot.item, true);
    }

    public void SelectItemToSendToStorage(InventorySlot slot)
    {
        SelectTransferItem(slot.item, false);
    }

    public void SelectItemToDistill(InventorySlot slot)
    {
        selectedDistillItem = slot.data ?? slot.item?.GetData();
    }

    public void ShowBrewItemInfoPanel(InventorySlot slot)
    {
        selectedBrewItem = slot.data ?? slot.item?.GetData();
    }

    // THE DISTILLERS: a slot per distiller, ticked with the time that passes; loading one with the
    // item picked to distill, and collecting what it made.
    /// <summary>
    /// Distilling goes this many times faster: the global distill speed bonus.
    /// </summary>
    [NonSerialized] public double apothecaryDistillSpeedBonus = 1;
    /// <summary>
    /// Each item distilled gives this many times more; 1 is no bonus.
    /// </summary>
    [NonSerialized] public double apothecaryDistillEffBonus = 1;
    /// <summary>
    /// The distillers work once per distillTickPeriod of game time.
    /// </summary>
    public float distillTickPeriod = 1f;
    float distillTickTime;

    [Header("Distillers")]
    public Transform distillerSlotsBox;
    public DistillerSlot[] distillerSlots;

    void Start()
    {
        // Collected once, while every slot is still active; the slots without a distiller are
        // hidden.
        distillerSlots = distillerSlotsBox.GetComponentsInChildren<DistillerSlot>();
        apothecarySlots = apothecarySlotBox.GetComponentsInChildren<InventorySlot>();
        consumableDatabaseSlots = consumableDatabaseBox.GetComponentsInChildren<InventorySlot>();
    }

    public void SetUpOnStartup()
    {
        UpdateBonuses();
        LoadDistillers();
    }

    public void ActivateTab()
    {
        LoadDistillers();
        LoadSlots();
    }

    void FixedUpdate()
    {
        if (!GM.gameIsRunning)
            return;
        distillTickTime += Time.fixedDeltaTime * GM.gameSpeed;
    }

    void Update()
    {
        if (distillTickTime >= distillTickPeriod * GM.gameSpeed)
        {
            foreach (DistillerSlot slot in distillerSlots)
            {
                if (slot.distiller != null)
                    slot.Distill(distillTickTime);
            }
            distillTickTime = 0f;
        }
    }

    public void UpdateBonuses()
    {
        apothecaryDistillSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.apothDistillSpeed);
    }

    /// <summary>
    /// Loads each distiller into its slot and hides the slots left over.
    /// </summary>
    public void LoadDistillers()
    {
        List<Distiller> distillers = GM.player.apothecary.distillers;
        for (int i = 0; i < distillerSlots.Length; i++)
        {
            distillerSlots[i].gameObject.SetActive(i < distillers.Count);
            if (i < distillers.Count)
                distillerSlots[i].LoadDistiller(distillers[i]);
        }
    }

    /// <summary>
    /// Puts qty of the material picked to distill, taken from the inventory, into an empty
    /// distiller (its place from 0): to concentrate into the next material up, or dilute into the
    /// one below, of the same level.
    /// </summary>
    public void LoadSelectedItemIntoDistiller(int index, bool concentrate, int qty)
    {
        List<Distiller> distillers = GM.player.apothecary.distillers;
        if (index < 0 || index >= distillers.Count || !distillers[index].unlocked || distillers[index].sourceItemID > 0 || distillers[index].targetItemID > 0)
        {
            GM.PopUpMessage("That distiller isn't ready to be loaded!");
            return;
        }
        ItemData source = selectedDistillItem;
        if (source == null || source.type != ItemType.material || qty < 1)
            return;
        ItemData target = new ItemData(source.id + (concentrate ? 1 : -1));
        if (target.type != ItemType.material || target.name == "" || target.level != source.level)
        {
            GM.PopUpMessage(source.name + " can't be " + (concentrate ? "concentrated" : "diluted") + " any further!");
            return;
        }
        if (GM.inventoryMgr.GetItemCountFromInventory(source.id, ItemType.material, false, false) < qty)
        {
            GM.PopUpMessage("You don't have " + qty.ToString("n0") + " " + source.name + "!");
            return;
        }
        GM.inventoryMgr.DestroyMaterial(source.id, qty, Feature.apothecary);
        distillers[index].LoadItems(source.id, qty, target.id);
        if (index < distillerSlots.Length)
            distillerSlots[index].LoadDistiller(distillers[index]);
        LoadSlots();
    }

    /// <summary>
    /// Gives the player the whole items a distiller made, in the inventory or ("storage") the
    /// apothecary's storage, and the apothecary XP for them: the source item's level each. What
    /// the inventory has no room for stays in the distiller; an emptied distiller is ready to load.
    /// </summary>
    public void CollectItemFromDistiller(Distiller distiller, double level, string toWhere)
    {
        int qty = (int)Math.Floor(distiller.targetItemQty);
        int left = 0;
        if (qty > 0)
        {
            if (toWhere == "storage")
                Store(distiller.targetItemID, qty);
            else
                left = GM.inventoryMgr.GainItem(new Item(distiller.targetItemID, qty), false, Feature.apothecary);
            GM.player.GetFeature(Feature.apothecary).GainXP((qty - left) * level, GM);
            GM.PopUpMessage((qty - left).ToString("n0") + " " + distiller.targetItemData.name + (toWhere == "storage" ? " sent to storage." : " collected."));
        }
        if (left > 0)
            distiller.targetItemQty = left;
        else
            distiller.Clear();
        LoadSlots();
    }
}
