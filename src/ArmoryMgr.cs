/*
 * Runs the armorer screen: buying from its stock, selling inventory equipment for resources, and
 * showing stored equipment. armoryMode records which of the three panels is open. ActivateTab
 * recomputes page counts and the sell and cost bonuses, then redraws each panel through the
 * page-change methods. Those methods wrap page indices and refill fixed arrays of slot widgets
 * gathered in Awake. Buying and selling move equipment between the armorer's stock and the player
 * inventory, exchange resources, grant market credits and feed feature XP into the XP bar.
 * FixedUpdate accumulates scaled time, and Update passes it to the armorer's stock-reset countdown
 * once per tick period.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Linq;using TMPro;using UnityEngine;using UnityEngine.UI;using Random = UnityEngine.Random;
public class ArmoryMgr : MonoBehaviour
{
    public GameManager GM;
    public GameFeature armoryFeature;
    public Transform DEBUGbutton;
    public ArmoryMode armoryMode;
    public Slider armoryFeatureSlider;
    public TMP_Text armoryXpText, armoryLevelText, armoryChat, stockRefreshText;
    public CanvasGroup purchasePanel, storagePanel, sellPanel;

    [Header("Purchase Screen")]
    public Transform sellSlotBox;
    /// <summary>
    /// Widgets for one purchase page. Their count is the page size used by ActivateTab, ChangePage
    /// and LoadEquipment.
    /// </summary>
    public StoreSellSlot[] armorySlots;
    public StoreSellSlot selectedSlot;
    public Button purchaseButton;
    public TMP_Text inventoryText;
    public CostBoxSimple purchaseCostBox;
    /// <summary>
    /// Total stock places shown across all purchase pages. LoadEquipment shows empty placeholders
    /// up to this count and hides slots beyond it.
    /// </summary>
    public int maxStockAmount;
    public Transform nextPageButton, prevPageButton;
    public TMP_Text pageText;
    /// <summary>
    /// Zero-based purchase page index. ChangePage wraps it between 0 and maxSellPage.
    /// </summary>
    [System.NonSerialized] public int curSellPage;
    public int maxSellPage;

    [Header("Storage Screen")]
    public Transform storageBoxContainer;
    public InventorySlot[] storageDisplayBoxes;
    public Transform storageInfoTipImage;
    public Transform equipmentDisplayContainer;
    public InventorySlot[] equipmentDisplayBoxes;
    public Transform InventoryInfoTipImage;
    public TMP_Text storagePageText, inventoryPageText;
    public Transform storagePagePrev, storagePageNext,inventoryPagePrev, inventoryPageNext;
    /// <summary>
    /// Zero-based page indices for the storage grid and the inventory grid on the storage panel.
    /// </summary>
    [System.NonSerialized] public int curStoragePage, curInvPage;

    [Header("Sell Screen")]
    public Transform equipmentSellContainer;
    public InventorySlot[] equipmentSellBoxes;
    public Transform sellPagePrev, sellPageNext;
    public TMP_Text sellPageText;
    public InventorySlot selectedSellBox, offerShownSellBox;
    public Transform offerBox;
    public Image sellResourceImage;
    public TMP_Text sellResourceText;
    [SerializeField] private Button sellAllButton;
    [SerializeField] private CanvasGroup confirmPanel;
    /// <summary>
    /// Zero-based page index for the inventory grid on the sell panel.
    /// </summary>
    [System.NonSerialized] public int curEquipSellPage;

    public void DEBUGrefreshStock()
    {
        GM.player.armorer.ResetStoreStock(GM);
    }

    private void Awake()
    {
        // Each slot array takes its size from the children under its container, so page sizes
        // follow the scene layout rather than a constant.
        armorySlots = sellSlotBox.GetComponentsInChildren<StoreSellSlot>();
        storageDisplayBoxes = storageBoxContainer.GetComponentsInChildren<InventorySlot>();
        equipmentDisplayBoxes = equipmentDisplayContainer.GetComponentsInChildren<InventorySlot>();
        equipmentSellBoxes = equipmentSellContainer.GetComponentsInChildren<InventorySlot>();
        // Each panel is switched on before being handed to TabSwitcher with the closed flag, so
        // every panel starts from the same state.
        purchasePanel.gameObject.SetActive(true);
        sellPanel.gameObject.SetActive(true);
        storagePanel.gameObject.SetActive(true);
        confirmPanel.gameObject.SetActive(true);
        GM.TabSwitcher(purchasePanel, false, true);
        GM.TabSwitcher(sellPanel, false, true);
        GM.TabSwitcher(storagePanel, false, true);
        GM.TabSwitcher(confirmPanel, false, true);
    }

    private void FixedUpdate()
    {
        // Time only accumulates while the game runs and the armory is unlocked, so the stock timer
        // pauses otherwise.
        if (!GM.gameIsRunning)
        { return; }
        if (!armoryFeature.unlocked)
        { return; }
        // Scaled by game speed, so at speed 2 the accumulator grows 2 units per real second of
        // fixed time.
        tickTime += Time.fixedDeltaTime * GM.gameSpeed;
    }

    private void Update()
    {
        // The threshold is scaled by game speed as well. With tickPeriod 1 and speed 2, the
        // threshold is 2 and tickTime reaches it after about one real second. The full accumulated
        // amount is then passed to the stock timer.
        if (tickTime > tickPeriod * GM.gameSpeed)
        {
            GM.player.armorer.DecrementStockResetTimer(GM, tickTime);
            // The countdown text is only refreshed while the marketplace tab is the current one.
            // The timer itself keeps counting either way.
            if (GM.currentTab == GM.marketplaceGroup)
            {
                UpdateStockTime();
            }
            // Resetting after each hand-off keeps time from being counted twice.
            tickTime = 0;
        }
    }

    /// <summary>
    /// Multiplier on sell offers, applied when an offer is displayed or paid out. The stored offer
    /// amount stays unscaled.
    /// </summary>
    public double armorySellValueBonus = 1;
    /// <summary>
    /// Divisor on purchase prices, applied in PurchaseItem. Both bonuses are refreshed from global
    /// modifiers in ActivateTab.
    /// </summary>
    public double armoryCostReduxBonus = 1;
    public float tickPeriod = 1f;
    public float tickTime;
    [NonSerialized]public int curStock;

    //---Display UI Info

    public void SetupOnStartup()
    {
        // FixedUpdate, UpdateFeatureXpBar and GainFeatureXP read armoryFeature, so this assignment
        // must come before they run.
        armoryFeature = GM.player.GetFeature(Feature.armory);
        purchaseButton.interactable = false;
        armoryChat.text = "Welcome to my shop.  I know it isn't much, but the more you buy from me, the more I'll be able acquire better equipment for you.";
        UpdateFeatureXpBar();
        double devBonus = GM.player.TalentBonusRollUp(GM, GM.player.heroes, 1032, 0, 1d);
        // The talent bonus is passed to the armorer's stock-size calculation.
        GM.player.armorer.GetMaxStockAmount(GM, devBonus);
    }

    //---Store Functions
    public void ActivateTab()
    {
        // Last page index is (stock places - 1) / slots per page, rounded down. With 25 places and
        // 10 slots that is floor(2.4) = 2, giving three pages. With 10 places it is 0, so the page
        // buttons are hidden.
        maxSellPage = Convert.ToInt32(Math.Floor(((float)maxStockAmount - 1) / armorySlots.Length));
        if (maxSellPage == 0)
        {
            prevPageButton.gameObject.SetActive(false);
            nextPageButton.gameObject.SetActive(false);
        }
        else
        {
            prevPageButton.gameObject.SetActive(true);
            nextPageButton.gameObject.SetActive(true);
        }
        if (GM.player.GetPurchase(256).purchased > 0)
        {
            sellAllButton.gameObject.SetActive(true);
        }
        else
        {
            sellAllButton.gameObject.SetActive(false);
        }
        armorySellValueBonus = GM.GetGlobalModValue(GlobalModTypes.armorerSellValue, true, ModType.mult);
        armoryCostReduxBonus = GM.GetGlobalModValue(GlobalModTypes.armorerCostRedux, true, ModType.mult);
        armoryFeature.ClearAlert(0);
        // A direction of 0 neither advances nor goes back. It only redraws the current page of
        // each grid.
        ChangePage(0);
        ChangeEquipmentPage(0);
        ChangeEquipmentSellPage(0);
        UpdateStockTime();
        UpdateFeatureXpBar();
        // Any pending sell offer is hidden, so reopening the tab never shows a stale offer.
        CancelItemToSell();
        if (GM.player.settings.IsEnabled(SettingType.cheatsEnabled))
        { DEBUGbutton.gameObject.SetActive(true); }
        else
        { DEBUGbutton.gameObject.SetActive(false); }
    }

    public void CancelItemToSell()
    {
        offerBox.gameObject.SetActive(false);
        if (selectedSellBox != null)
        { selectedSellBox.DeselectItem(); }
    }

    public void CancelSellAll()
    {
        GM.TabSwitcher(confirmPanel, false, false);
    }
    
    public void ChangeEquipmentPage(int direction)
    {
        // Same floor formula as the purchase pages, based on inventory capacity. With capacity 30
        // and 12 boxes the last index is floor(29/12) = 2.
        int maxEquipPage = Convert.ToInt32(Math.Floor(((float)GM.inventoryMgr.invEquipSize - 1) / equipmentDisplayBoxes.Length));
        if (maxEquipPage == 0)
        {
            inventoryPageNext.gameObject.SetActive(false);
            inventoryPagePrev.gameObject.SetActive(false);
            inventoryPageText.text = "Page 1 of 1";
        }
        else
        {
            inventoryPageNext.gameObject.SetActive(true);
            inventoryPagePrev.gameObject.SetActive(true);
            if (direction > 0)
            {
                // Paging past either end wraps around, so next on the last page returns to page 1.
                if (curInvPage == maxEquipPage)
                {curInvPage = 0;}
                else
                {curInvPage++;}
            }
            else if (direction < 0)
            {
                if (curInvPage == 0)
                {curInvPage = maxEquipPage;}
                else
                {curInvPage--;}
            }
            inventoryPageText.text = "Page " + (curInvPage + 1) + " of " + (maxEquipPage + 1);
        }
        // Redraws even when there is one page, so the grid reflects the current inventory.
        DisplayEquipmentForStorage();
    }

    public void ChangeEquipmentSellPage(int direction)
    {
        // Uses the sell grid's box count, which can differ from the storage panel's inventory
        // grid.
        int maxEquipPage = Convert.ToInt32(Math.Floor(((float)GM.inventoryMgr.invEquipSize - 1) / equipmentSellBoxes.Length));
        if (maxEquipPage == 0)
        {
            sellPageNext.gameObject.SetActive(false);
            sellPagePrev.gameObject.SetActive(false);
            sellPageText.text = "Page 1 of 1";
        }
        else
        {
            sellPageNext.gameObject.SetActive(true);
            sellPagePrev.gameObject.SetActive(true);
            if (direction > 0)
            {
                if (curEquipSellPage == maxEquipPage)
                {curEquipSellPage = 0;}
                else
                {curEquipSellPage++;}
            }
            else if (direction < 0)
            {
                if (curEquipSellPage == 0)
                {curEquipSellPage = maxEquipPage;}
                else
                {curEquipSellPage--;}
            }
            sellPageText.text = "Page " + (curEquipSellPage + 1) + " of " + (maxEquipPage + 1);
        }
        DisplayEquipmentForSelling();
        // Changing page drops the current selection and hides its offer, because the selected box
        // may now show a different item.
        CancelItemToSell();
    }

    public void ChangePage(int direction)
    {
        if (direction > 0)
        {
            if (curSellPage == maxSellPage)
            { curSellPage = 0; }
            else
            { curSellPage++; }
        }
        else if (direction < 0)
        {
            if (curSellPage == 0)
            { curSellPage = maxSellPage; }
            else
            { curSellPage--; }
        }
        // The label is one-based, while curSellPage is zero-based.
        pageText.text = "Page " + (curSellPage + 1) + " of " + (maxSellPage + 1);
        LoadEquipment();
        DeselectSlot();
        purchaseButton.interactable = false;
        var emptySlots = GM.inventoryMgr.invEquipSize - GM.player.inv.equipment.Count;
        // The free-slot count is shown on each redraw, so it updates after a purchase, which calls
        // ChangePage(0).
        inventoryText.text = "Your inventory has " + emptySlots + " empy slot" + CustomFunx.PluralOrNot(emptySlots);
    }

    public void ChangeStoragePage(int direction)
    {
        // With zero storage slots, (0 - 1) / n floors to -1. The outer Max clamps it to 0, which
        // shows a single page.
        int maxStoragePage = Math.Max(0, Convert.ToInt32(Math.Floor(((float)GM.player.armorer.DetermineStorageSlots(GM) - 1) / storageDisplayBoxes.Length)));
        if (maxStoragePage == 0)
        {
            storagePageNext.gameObject.SetActive(false);
            storagePagePrev.gameObject.SetActive(false);
            storagePageText.text = "Page 1 of 1";
        }
        else
        {
            storagePageNext.gameObject.SetActive(true);
            storagePagePrev.gameObject.SetActive(true);
            if (direction > 0)
            {
                if (curStoragePage == maxStoragePage)
                {curStoragePage = 0;}
                else
                {curStoragePage++;}
            }
            else if (direction < 0)
            {
                if (curStoragePage == 0)
                {curStoragePage = maxStoragePage;}
                else
                {curStoragePage--;}
            }
            storagePageText.text = "Page " + (curStoragePage + 1) + " of " + (maxStoragePage + 1);
        }
        DisplayStorageForRetrieval();
    }

    public void CloseCurrentPanel(ArmoryMode ignore)
    {
        // Only the panel of the current mode is closed. If it is the mode being entered, it stays
        // open, so re-entering a mode does not hide its own panel.
        switch (armoryMode)
        {
            case ArmoryMode.purchase:
                if (ignore != ArmoryMode.purchase)
                { GM.TabSwitcher(purchasePanel, false, false); }
                break;
            case ArmoryMode.sell:
                if (ignore != ArmoryMode.sell)
                { GM.TabSwitcher(sellPanel, false, false); }
                break;
            case ArmoryMode.storage:
                if (ignore != ArmoryMode.storage)
                { GM.TabSwitcher(storagePanel, false, false); }
                break;
        }
    }

    /// <summary>
    /// Clears both the highlight and the reference, and hides the price box, so no stale price
    /// stays visible.
    /// </summary>
    public void DeselectSlot()
    {
        purchaseCostBox.gameObject.SetActive(false);
        if (selectedSlot != null)
        { selectedSlot.DeselectItem(); }
        selectedSlot = null;
    }

    public void DisplayEquipmentForSelling()
    {
        // a is the absolute inventory index of the first box on this page. With 12 boxes on page
        // 2, it starts at 24.
        int a = curEquipSellPage * equipmentSellBoxes.Length;
        for (int i = 0; i < equipmentSellBoxes.Length; i++)
        {
            equipmentSellBoxes[i].gameObject.SetActive(true);
            // A box is filled only when both its position and the absolute index fall below the
            // equipment count. Otherwise it is cleared.
            if (i < GM.player.inv.equipment.Count && a < GM.player.inv.equipment.Count)
            { equipmentSellBoxes[i].AddItem(GM.player.inv.equipment[a]); }
            else
            { equipmentSellBoxes[i].ClearSlot(); }
            // Boxes past inventory capacity are hidden. With capacity 30, on page 2, boxes for
            // indices 30 to 35 disappear, so only real slots are visible.
            if (a >= GM.inventoryMgr.invEquipSize)
            { equipmentSellBoxes[i].gameObject.SetActive(false); }
            a++;
        }
    }

    public void DisplayEquipmentForStorage()
    {
        // Same paging scheme as DisplayEquipmentForSelling, applied to the storage panel's
        // inventory grid.
        int a = curInvPage * equipmentDisplayBoxes.Length;
        for (int i = 0; i < equipmentDisplayBoxes.Length; i++)
        {
            equipmentDisplayBoxes[i].gameObject.SetActive(true);
            if (i < GM.player.inv.equipment.Count && a < GM.player.inv.equipment.Count)
            { equipmentDisplayBoxes[i].AddItem(GM.player.inv.equipment[a]); }
            else
            { equipmentDisplayBoxes[i].ClearSlot(); }
            if (a >= GM.inventoryMgr.invEquipSize)
            { equipmentDisplayBoxes[i].gameObject.SetActive(false); }
            a++;
        }
    }

    public void DisplayStorageForRetrieval()
    {
        int storageSlots = GM.player.armorer.DetermineStorageSlots(GM);
        // Pages here step by 20 boxes. The loop also reads exactly 20 entries of
        // storageDisplayBoxes.
        int counter = curStoragePage * 20;
        int curStorage = GM.player.armorer.storedEquipment.Count;
        for (int i = 0; i < 20; i++)
        {
            storageDisplayBoxes[i].gameObject.SetActive(true);
            if (i < curStorage && counter < curStorage)
            { storageDisplayBoxes[i].AddItem(GM.player.armorer.storedEquipment[counter]); }
            else
            { storageDisplayBoxes[i].ClearSlot(); }
            // Boxes past the armorer's storage capacity are hidden, the same way inventory boxes
            // past capacity are.
            if (counter >= storageSlots)
            { storageDisplayBoxes[i].gameObject.SetActive(false); }
            counter++;
        }
    }

    public void EnterPurchaseMode()
    {
        //load in the select merchandise
        GM.player.armorer.equipmentForSale = GM.player.armorer.equipmentForSale.OrderBy(item => item.GetData().equipTier).ToList();
        CloseCurrentPanel(ArmoryMode.purchase);
        armoryMode = ArmoryMode.purchase;
        GM.TabSwitcher(purchasePanel, true, false);
        armoryChat.text = "Check out my current wares.  My suppliers are really sketchy, so what I get is pretty random.  However, the more you buy from me, the more I'll be able acquire better equipment for you.";
    }

    public void EnterSellMode()
    {
        CloseCurrentPanel(ArmoryMode.sell);
        armoryMode = ArmoryMode.sell;
        GM.TabSwitcher(sellPanel, true, false);
        ChangeEquipmentSellPage(0);
        armoryChat.text = "I can take some of your excess equipment off your hands, sure.  Show me what you're looking to offload and I'll make you an offer you definitely can refuse.";
    }

    public void EnterStorageMode()
    {
        CloseCurrentPanel(ArmoryMode.storage);
        armoryMode = ArmoryMode.storage;
        GM.TabSwitcher(storagePanel, true, false);
        ChangeStoragePage(0);
        ChangeEquipmentPage(0);
        armoryChat.text = "I can store some of your equipment - keep it safe and unsalvaged for you.  No charge, too, unlike some other douches around here.  Greedy jerkbags.";
    }

    public void GainFeatureXP(Equipment equipment, bool buyFromArmoryMode)
    {
        // XP grows with the square root of item value. A 900-value item gives 30 XP, or 10 when
        // not bought in armory mode. Every call in this file passes true.
        double amountToGive = Math.Sqrt(equipment.GetValue());
        if (!buyFromArmoryMode)
        { amountToGive = amountToGive / 3; }
        armoryFeature.GainXP(amountToGive, GM);
        UpdateFeatureXpBar();
    }

    public void LoadEquipment()
    {
        // startIndex is the first stock index on this page. With 10 slots on page 1, it is 10.
        int startIndex = curSellPage * armorySlots.Length;
        int counter = 0;
        DeselectSlot();
        int itemIndex = 0;
        // The list is walked from the start, and items are loaded only once itemIndex reaches
        // startIndex. At most one page of slots is filled.
        foreach (var thing in GM.player.armorer.equipmentForSale)
        {
            if (itemIndex >= startIndex && counter < armorySlots.Length)
            {
                armorySlots[counter].LoadEquipment(thing);
                armorySlots[counter].selectItemButton.interactable = true;
                counter++;
            }
            itemIndex++;
        }
        // Worked case with 10 slots, 25 places and 13 items. On page 1, items 10 to 12 fill slots
        // 0 to 2, limitToSlot is 15, and slots 3 to 9 show empty. On page 2, limitToSlot is 5, so
        // slots 0 to 4 show empty and slots 5 to 9 are hidden.
        var limitToSlot = maxStockAmount - (curSellPage * armorySlots.Length);
        for (; counter < limitToSlot; counter++)
        {
            // The guard is needed because limitToSlot can exceed the slot count. The counter still
            // advances to limitToSlot, so the hiding loop below starts there.
            if (counter < armorySlots.Length)
            { armorySlots[counter].ShowEmpty(); }
        }
        for (; counter < armorySlots.Length; counter++)
        {
            armorySlots[counter].gameObject.SetActive(false);
        }
    }

    public void PurchaseItem()
    {
        // The cost reduction bonus divides the price. A bonus of 1 leaves it unchanged, and 1.25
        // makes the piece cost 80% of its value.
        var trueCost = selectedSlot.item.ConvertToEquipment().GetValue() / GM.armoryMgr.armoryCostReduxBonus;
        bool wealthy = GM.player.CanAffordResource(new Resource(ResourceType.mullets, trueCost));
        // A purchase needs at least one free inventory slot and enough mullets for the reduced
        // price. If either fails, the page is only redrawn.
        if (GM.inventoryMgr.invEquipSize - GM.player.inv.equipment.Count > 0 & wealthy)
        {
            GM.PopUpMessage(selectedSlot.data.name + " Purchased!");
            GM.inventoryMgr.GainItem(selectedSlot.item, false, Feature.armory, false);
            // The sold item leaves the armorer's stock list, so it cannot be bought twice.
            GM.player.armorer.equipmentForSale.Remove(selectedSlot.item.ConvertToEquipment());
            GM.player.SpendResource(ResourceType.mullets, trueCost);
            // Market credits equal the item's level.
            GM.player.GainResource(ResourceType.marketCredits, selectedSlot.item.ConvertToEquipment().level, GM);
            GainFeatureXP(selectedSlot.item.ConvertToEquipment(), true);
            GM.player.quester.ApplyQuestProgress(QuestType.marketplacePurchase);
        }
        // Redrawing page 1 reloads the shortened stock, clears the selection and disables the
        // button until a new item is chosen.
        ChangePage(0);
    }

    public void SelectItem(StoreSellSlot slot)
    {
        if (selectedSlot != null)
        {
            // Clicking the already-selected slot keeps it selected rather than toggling it off.
            if (selectedSlot != slot)
            { 
                selectedSlot.DeselectItem();
                selectedSlot = slot;
            }
        }
        else
        { selectedSlot = slot; }
        if (selectedSlot == null)
        { return; }
        // The price box shows the item's base value in mullets.
        Resource cost = new Resource(ResourceType.mullets, selectedSlot.item.ConvertToEquipment().GetValue());
        purchaseCostBox.gameObject.SetActive(true);
        var canAfford = purchaseCostBox.AddResourceCost(cost);
        var emptySlots = GM.inventoryMgr.invEquipSize - GM.player.inv.equipment.Count;
        inventoryText.text = "Your inventory has " + emptySlots + " empy slot" + CustomFunx.PluralOrNot(emptySlots);
        // The button is enabled only when there is a free slot and the cost box reports the price
        // is affordable. Every other case returns with it disabled.
        if (emptySlots <= 0 || !canAfford)
        {
            purchaseButton.interactable = false;
            return;
        }
        purchaseButton.interactable = true;
    }

    public void SelectItemToSell(InventorySlot slot)
    {
        offerBox.gameObject.SetActive(true);
        if (selectedSellBox != null)
        { selectedSellBox.DeselectItem(); }
        slot.SelectItem();
        selectedSellBox = slot;
        offerShownSellBox.AddItem(slot.item);
        Equipment equip = slot.item.ConvertToEquipment();
        // An offer is rolled once and stored on the equipment, so reselecting the same piece shows
        // the same offer.
        if (equip.sellOffer == null)
        {
            // One roll in [0, 1) picks the resource type. The chances are mullets 50%, wood 15%,
            // ore 10%, gems 8%, runestones 7%, prints 6% and turds 4%. Each step down halves the
            // value fraction, from /16 to /1024.
            double randomResource = CustomFunx.GetRandomNumber(0, 1);
            if (randomResource < .5)
            { equip.sellOffer = new Resource(ResourceType.mullets, equip.GetValue() * GM.GetGlobalModValue(GlobalModTypes.mullets, false) / 16); }
            else if (randomResource < .65)
            { equip.sellOffer = new Resource(ResourceType.wood, equip.GetValue() * GM.GetGlobalModValue(GlobalModTypes.wood, false) / 32); }
            else if (randomResource < .75)
            { equip.sellOffer = new Resource(ResourceType.ore, equip.GetValue() * GM.GetGlobalModValue(GlobalModTypes.ore, false) / 64); }
            else if (randomResource < .83)
            { equip.sellOffer = new Resource(ResourceType.gems, equip.GetValue() * GM.GetGlobalModValue(GlobalModTypes.gems, false) / 128); }
            else if (randomResource < .9)
            { equip.sellOffer = new Resource(ResourceType.runestones, equip.GetValue() * GM.GetGlobalModValue(GlobalModTypes.runestones, false) / 256); }
            else if (randomResource < .96)
            { equip.sellOffer = new Resource(ResourceType.prints, equip.GetValue() * GM.GetGlobalModValue(GlobalModTypes.prints, false) / 512); }
            else
            { equip.sellOffer = new Resource(ResourceType.turds, equip.GetValue() * GM.GetGlobalModValue(GlobalModTypes.turds, false) / 1024); }
            // Amounts below 1 are raised to 1. For example, a 100-value item rolling ore gives 100
            // × mod / 64; with a mod of 0.5 that is 0.78, which becomes 1.
            if (equip.sellOffer.amount < 1)
            { equip.sellOffer.amount = 1; }
        }
        sellResourceImage.sprite = CustomFunx.GetResourceSprite(equip.sellOffer.type);
        // The displayed figure includes the sell bonus, while sellOffer.amount stays unscaled.
        sellResourceText.text = DisplayConversions.Display_KMBT(equip.sellOffer.amount * armorySellValueBonus);
        // Storing the converted equipment back on the slot keeps the rolled offer with the item
        // SellItem later reads.
        slot.item = equip;
    }

    public void SellAll()
    {
        var soldCount = 0;
        var equip = new List<Equipment>();
        // Unlocked pieces are first copied to a separate list. Removing from inv.equipment while
        // iterating it directly would throw during enumeration.
        foreach (var item in GM.player.inv.equipment)
        {
            if (!item.locked)
            {
                equip.Add(item);
            }
        }
        foreach (var item in equip)
        {
            GainFeatureXP(item, true);
            GM.player.GainResource(ResourceType.marketCredits, item.level, GM);
            // Pieces never shown in the sell panel have no rolled offer. Here they always get a
            // mullets offer at the /16 rate, with a minimum of 1.
            if (item.sellOffer == null) { item.sellOffer = new Resource(ResourceType.mullets, Math.Max(1, item.GetValue() * GM.GetGlobalModValue(GlobalModTypes.mullets, false) / 16)); }
            // Each piece pays its offer times the sell bonus, and also gives XP and market credits
            // equal to its level, like a single sale.
            GM.player.GainResource(item.sellOffer.type, item.sellOffer.amount * armorySellValueBonus, GM, false, true);
            GM.player.inv.equipment.Remove(item);
            soldCount++;
        }
        GM.PopUpBox("Sold " + soldCount + " equipment", "You sold " + soldCount + " pieces of equipment to the armorer" , 2, Feature.armory, "Icons/UI/loot");
        // The sell grid is redrawn from page 1, the inventory UI is updated, and the confirm panel
        // is closed.
        ChangeEquipmentSellPage(0);
        GM.inventoryUI.UpdateUI(ItemType.equipment, false);
        CancelSellAll();
    }

    public void SellItem()
    {
        // A selected box with no item just clears the offer display.
        if (selectedSellBox.item == null)
        {
            CancelItemToSell();
            return; }
        Equipment trash = selectedSellBox.item.ConvertToEquipment();
        // Locked pieces are refused with a message, and nothing is granted or removed.
        if (trash.locked)
        {
            GM.PopUpMessage("Cannot sell locked equipment!");
            return; }
        GainFeatureXP(trash, true);
        GM.player.GainResource(ResourceType.marketCredits, trash.level, GM);
        // The payout uses the offer rolled in SelectItemToSell, scaled by the sell bonus.
        GM.player.GainResource(trash.sellOffer.type, trash.sellOffer.amount * armorySellValueBonus, GM, false, true);
        GM.player.inv.equipment.Remove(trash);
        // Redrawing the sell page also hides the offer box and deselects, through
        // CancelItemToSell.
        ChangeEquipmentSellPage(0);
        GM.inventoryUI.UpdateUI(ItemType.equipment, false);
        GM.PopUpMessage("You sold " + trash.GetData().name + " for " + DisplayConversions.Display_KMBT(trash.sellOffer.amount) + " " + trash.sellOffer.DisplayName() + "!");
    }

    public void ShowConfirmSellAll()
    {
        GM.TabSwitcher(confirmPanel, true, false);
    }

    public void UpdateFeatureXpBar()
    {
        armoryFeatureSlider.value = armoryFeature.GetXpPercentage();
        armoryXpText.text = armoryFeature.GetXpString();
        armoryLevelText.text = armoryFeature.level.ToString("n0");
    }

    public void UpdateStockTime()
    {
        // The armorer's remaining reset time is shown by FormatTime_D_H_M_S, which is passed 2 as
        // its second argument.
        stockRefreshText.text = "Store stock refreshes in " + DisplayConversions.FormatTime_D_H_M_S(GM.player.armorer.stockResetTimer, 2);
    }

   
}
