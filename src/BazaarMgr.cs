/*
 * Runs the bazaar screen: a store to buy materials, item-for-item trades, emblem rarity exchanges,
 * material disposal into ooze, a materials database, and upgrades paid with upgrade points.
 * FixedUpdate adds game-speed-scaled time to two counters, and Update spends them. The one-second
 * tick advances the bazaar timers and refreshes labels. The slower bonus tick recalculates the
 * cached multipliers and pays worker XP. Navigation goes through ChangeMode, which hides the old
 * subscreen and calls one of the Enter* methods for the new one. The state shared across methods
 * is bazaarMode, the selected grid slots and quantities, and the cached multipliers; purchase and
 * disposal handlers switch on bazaarMode to decide which of these they touch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;

/// <summary>
/// Scene component that sits between the player's bazaar data (GM.player.bazaar) and the bazaar UI.
/// SetupOnStartup must run before the rest, because bazaarFeature and marketplaceCredits are
/// fetched there and FixedUpdate reads bazaarFeature.unlocked.
/// </summary>
public class BazaarMgr : MonoBehaviour
{
    /// <summary>
    /// Central game object used for player data, inventory, popups and TabSwitcher panel toggling;
    /// nearly every method goes through it.
    /// </summary>
    public GameManager GM;
    /// <summary>
    /// Which subscreen is showing. CancelButton, ChangeQuantityButton, SelectItem, AwardCredits and
    /// the Update tick all branch on it, so it must be set before those are called for a new
    /// screen.
    /// </summary>
    public BazaarMode bazaarMode = BazaarMode.none;

    /// <summary>
    /// Scaled seconds that must build up in bazaarTickTime before Update advances the bazaar timers
    /// and refreshes labels.
    /// </summary>
    readonly public float bazaarTickPeriod = 1f;
    /// <summary>
    /// Seconds built up since the last bazaar tick. FixedUpdate adds to it and Update resets it to
    /// 0 once it reaches bazaarTickPeriod. Its starting value only offsets the first tick.
    /// </summary>
    public float bazaarTickTime = 0.172f;
    /// <summary>
    /// Base period of the slow bonus tick. Update compares against it multiplied by game speed, and
    /// the time added in FixedUpdate is also multiplied by game speed, so the tick fires after
    /// about 60.7 seconds of fixed time at any game speed.
    /// </summary>
    readonly public float bonusTickPeriod = 60.7f;
    /// <summary>
    /// Scaled time built up toward the bonus tick. It is passed to AwardWorkerExp as the duration
    /// that elapsed, then reset to 0.
    /// </summary>
    public float bonusTickTime = 53.6f;

    [Header("Bazaar XP Bar / Feature")]
    public GameFeature bazaarFeature;

    public Slider bazaarXpBar;
    public TMP_Text bazaarXpText;
    public TMP_Text bazaarLevelText;
    public Image bazaarLevelImage;
    /// <summary>
    /// Cached count of unspent upgrade points, refreshed by UpdateUpgradePoints and SetupOnStartup.
    /// UpdateUpgradesBox uses its own fresh local count instead.
    /// </summary>
    public int upgradePoints;
    public TMP_Text workerText;
    /// <summary>
    /// Resource entry for marketplace credits, fetched in SetupOnStartup. Its amount is what
    /// DisplayEmblemExchanges compares the credit costs against.
    /// </summary>
    public Resource marketplaceCredits;

    [Header("Subscreens")]
    public CanvasGroup startSubscreen;
    public CanvasGroup purchaseSubscreen;
    public CanvasGroup tradeSubscreen;
    public CanvasGroup databaseSubscreen;
    public CanvasGroup upgradesSubscreen;
    public CanvasGroup emblemSubscreen;
    public CanvasGroup disposalSubscreen;

    [Header("Buttons")]
    public Button purchaseButton;
    public Button tradeButton;
    public Button emblemButton;
    public Button databaseButton;
    public Button upgradesButton;
    public Button disposalButton;

    [Header("Global Text")]
    public TMP_Text bazaarChatText;
    public TMP_Text upgradePointsText;
    public TMP_Text workerExpText;

    #region Purchase Variables

    [Header("Purchase Screen")]
    public Transform storeSellSlotContainer;
    /// <summary>
    /// Grid slots on the purchase subscreen, gathered in Awake. UpdateStoreStock fills them 18 per
    /// page.
    /// </summary>
    public StoreSellSlot[] storeSellSlots;
    /// <summary>
    /// Grid slot currently highlighted in the store. SelectItem and CancelButton deselect it before
    /// another slot takes its place.
    /// </summary>
    public StoreSellSlot selectedPurchaseGridSlot;
    /// <summary>
    /// Detail slot that holds a copy of the selected store item. Its cost, quantity and data drive
    /// the purchase cost and the purchase itself.
    /// </summary>
    public StoreSellSlot selectedPurchaseItemSlot;
    public TMP_InputField purchaseItemAmountInput;
    public TMP_Text inventorySpaceLeftText;
    public TMP_Text storeRestockText;
    public Button purchaseItemButton;
    public Transform totalCostContainer;
    public Transform discountCostContainer;
    public CostBoxSimple totalCostResourceBox;
    public CostBoxSimple afterDiscCostResourceBox;

    public Transform nextPurchPageButton;
    public Transform prevPurchPageButton;
    public TMP_Text purchPageText;
    /// <summary>
    /// Zero-based store page, set only by ChangePurchasePage. NonSerialized so it is never saved
    /// into the scene.
    /// </summary>
    [NonSerialized]
    public int purchasePage = 0;

    /// <summary>
    /// Total quantity of the selected item already held across all stacks, set by
    /// CalculateInventorySpaceAvailable.
    /// </summary>
    public int currentlyHeldAmount = 0;
    /// <summary>
    /// Free material slots, computed as inventory capacity minus the number of material stacks
    /// held.
    /// </summary>
    public int currentEmptyInvSlots = 0;
    /// <summary>
    /// Maximum units of the selected item that still fit. ChangeQuantityButton clamps the purchase
    /// quantity to it, and UpdateTotalPurchaseCost blocks buying when it is 0.
    /// </summary>
    public int howMuchRoomForNewItems = 0;
    /// <summary>
    /// Total price for the chosen quantity. After UpdateTotalPurchaseCost runs, this holds the
    /// discounted figure whenever a discount applies, and PurchaseItem spends exactly this amount.
    /// </summary>
    public double selectedItemTotalPurchaseCost = 0;
    /// <summary>
    /// Units the player has chosen to buy. Kept in step with the amount input, but written without
    /// notify events.
    /// </summary>
    public int quantitySelectedForPurchase = 0;
    #endregion

    #region Trade Variables

    [Header("Trade Screen")]
    public GameObject[] tradeSlot;
    public InventorySlot[] tradeGiveSlot;
    public InventorySlot[] tradeReceiveSlot;
    /// <summary>
    /// One trade button per trade slot; DisplayTrades enables or disables each by affordability.
    /// </summary>
    public Button[] makeTradeButton;
    /// <summary>
    /// One reset button per trade slot; DisplayTrades enables them only while trade resets remain.
    /// </summary>
    public Button[] resetTradeButton;
    public Transform[] tradeSlotLockImage;
    public Transform[] exhaustedStockLabel;
    public TMP_Text availableTradeResetsText;
    public TMP_Text nextTradeResetTimeText;
    public TMP_Text allTradeResetTimeLeftText;
    /// <summary>
    /// Debug button that calls DEBUGresetAllTrades. ActivatePage shows it only when the cheats
    /// setting is on.
    /// </summary>
    public Transform DEBUGresetTradesBtn;
    #endregion

    #region Emblem Variables

    [Header("Emblem Screen")]
    public Transform[] exchangeBoxUp;
    public Transform[] exchangeBoxDown;

    public InventorySlot[] convertUpFromEmblem;
    public InventorySlot[] convertUpToEmblem;
    public TMP_Text[] convertUpCostText;
    public Button[] convertUpButton;
    public InventorySlot[] convertDownFromEmblem;
    public InventorySlot[] convertDownToEmblem;
    public TMP_Text[] convertDownCostText;
    public Button[] convertDownButton;

    #endregion

    #region Disposal Variables

    [Header("Disposal Screen")]
    public Transform donateSlotContainer;
    /// <summary>
    /// Disposal grid slots, gathered from donateSlotContainer in Awake. DisplayInventoryForDisposal
    /// fills 18 per page.
    /// </summary>
    StoreSellSlot[] disposalInventorySlots;
    public StoreSellSlot selectedDisposalGridSlot;
    public StoreSellSlot selectedDisposalItemSlot;
    public TMP_InputField disposalItemAmountInput;
    public Image disposalValueEachImage;
    public Image disposalTotalCreditImage;
    public TextMeshProUGUI disposalTotalCreditText;
    public Button disposeItemButton;
    public Transform totalAwardedContainer;
    /// <summary>
    /// Units chosen to dispose. It is clamped only from above, to the selected slot's quantity, and
    /// DisposeItemBtnPressed clamps it again to the amount actually held.
    /// </summary>
    public int quantitySelectedForDisposal = 0;
    public Transform oozeSelectionContainer;
    /// <summary>
    /// Ooze output toggles, indexed 0 to 5 in the same order as the ooze, ooze2, … ooze6 mapping in
    /// ChangeOozeDisposalOutput.
    /// </summary>
    public List<Transform> oozeSelectionOptions;
    /// <summary>
    /// Ooze total for the chosen disposal quantity: the per-unit value copied into the detail slot
    /// multiplied by quantitySelectedForDisposal.
    /// </summary>
    public double selectedItemTotalDisposalOoze = 0;

    public Transform nextDisplosalPageButton;
    public Transform prevDisposalPageButton;
    public TMP_Text disposalPageText;
    [NonSerialized]
    public int disposalPage = 0;
    /// <summary>
    /// Not read anywhere in this class; ChangeDisposalPage works out its own page count.
    /// </summary>
    public int numberOfDisposalInventoryPages = 0;
    #endregion

    #region Upgrade Variables
    // a lot of this list item bs could probably be done a lot better... but why?  It works!
    [Header("Upgrade Screen")]
    public CostBoxSimple[] upgPointCostBoxes;
    /// <summary>
    /// Multi-line text whose line order must match the labels beside it; UpdateBonusOverlayText
    /// fills it.
    /// </summary>
    public TMP_Text bonusesText;
    public TMP_Text upgradePointsLabel;
    public TMP_Text[] upgradeBonusText;
    public TMP_Text[] upgradeCostText;
    /// <summary>
    /// Eight upgrade buttons, indexed the same way as the player's upgradeLevels list.
    /// </summary>
    public Button[] upgradeButtons;
    /// <summary>
    /// Shows whether purchase confirmations are on. It is written without notify events so that
    /// syncing it does not call ToggleConfirmation again.
    /// </summary>
    public Toggle confirmToggle;

    /// <summary>
    /// Pending confirmation kind: "point" routes ConfirmPurchase to BuyUpgradePointConfirmed, and
    /// any other value to BuyUpgradeConfirmed.
    /// </summary>
    string selectedUpgType;
    /// <summary>
    /// Index of the upgrade or upgrade-point option waiting for confirmation, stored by BuyUpgrade
    /// or BuyUpgradePoint.
    /// </summary>
    int selectedUpgrade;
    #endregion

    #region Confirmation

    [Header("Confirmation Stuff")]
    public CanvasGroup confirmationPanel;
    public TMP_Text confirmationText;
    #endregion

    #region Database variables
    [Header("Database Screen")]
    public Transform databaseItemContainer;
    public InventorySlot[] databaseDisplayBoxes;

    public TMP_Text databasePageText;
    [NonSerialized]
    public int databasePage = 0;

    /// <summary>
    /// Metrics of the material open in the database entry view. The auto-dispose toggles and the
    /// next and previous navigation read and write it, so ShowDbEntry must run first.
    /// </summary>
    ItemMetrics selectedItemMetrics;

    /// <summary>
    /// Main auto-dispose switch for the open database entry. It maps to autoSalvage metric values 0
    /// (off) and 1 or 2 (on).
    /// </summary>
    public Toggle autoDisposeToggle;
    /// <summary>
    /// Secondary switch, visible only while auto-dispose is on. It selects value 2 over 1 in the
    /// autoSalvage metric.
    /// </summary>
    public Toggle keep1StackToggle;
    #endregion

    #region Database Entry Screen

    [Header("Database Entry Screen")]
    public CanvasGroup itemEntryContainer;
    public Image itemImage;
    public TMP_Text itemNameText;
    public TMP_Text itemDescText;
    public TMP_Text amountInInventoryText;
    public TMP_Text[] gainedFromText;
    public TMP_Text[] consumedByText;
    public Transform[] foundInMapImage;
    public Transform autoDisposalBox;

    public Sprite questionMark;
    #endregion

    #region Cached Upgrades

    [Header("Cached Upgrades")]
    public double bazaarQuantity = 1;
    public double bazaarQuality = 1;
    public double bazaarSelection = 1;
    /// <summary>
    /// Cached restock speed multiplier: global mod × upgrade 2 × market building upgrade 4.
    /// </summary>
    public double bazaarStoreRefresh = 1;
    public double bazaarTradeReset = 1;
    public double bazaarExchangeRate = 1;
    /// <summary>
    /// Cached disposal multiplier that scales every non-emblem ooze payout in
    /// DetermineOozeDisposalAmount.
    /// </summary>
    public double bazaarDisposal = 1;
    /// <summary>
    /// Cached purchase discount; store prices are divided by it, and UpdateTotalPurchaseCost shows
    /// the discount row only when it is above 1.
    /// </summary>
    public double bazaarPurchaseDiscount = 1;
    /// <summary>
    /// Speed factor from assigned workers, set in AdjustWorkers. It is passed to DecrementTimers,
    /// and the timers shown on screen are divided by it.
    /// </summary>
    public float workerEffect = 1;
    #endregion

    /// <summary>
    /// Prepares every subscreen once, at scene load. All panels start hidden except the start
    /// screen.
    /// </summary>
    private void Awake()
    {
        // Every panel's GameObject is switched on first. GetComponentsInChildren at the end of
        // Awake skips inactive objects by default, so the slot arrays depend on these containers
        // being active.
        discountCostContainer.gameObject.SetActive(false);
        purchaseSubscreen.gameObject.SetActive(true);
        startSubscreen.gameObject.SetActive(true);
        tradeSubscreen.gameObject.SetActive(true);
        databaseSubscreen.gameObject.SetActive(true);
        upgradesSubscreen.gameObject.SetActive(true);
        emblemSubscreen.gameObject.SetActive(true);
        disposalSubscreen.gameObject.SetActive(true);
        confirmationPanel.gameObject.SetActive(true);
        itemEntryContainer.gameObject.SetActive(true);

        // The trailing true argument is passed only in this first-time setup; everywhere else the
        // code passes false when it switches tabs.
        GM.TabSwitcher(purchaseSubscreen, false, true);
        GM.TabSwitcher(startSubscreen, true, true);
        GM.TabSwitcher(tradeSubscreen, false, true);
        GM.TabSwitcher(upgradesSubscreen, false, true);
        GM.TabSwitcher(emblemSubscreen, false, true);
        GM.TabSwitcher(disposalSubscreen, false, true);
        GM.TabSwitcher(confirmationPanel, false, true);
        GM.TabSwitcher(databaseSubscreen, false, true);
        GM.TabSwitcher(itemEntryContainer, false, true);


        // Slot arrays are gathered from their containers rather than assigned in the inspector, so
        // adding or removing child slots changes how many each page can hold.
        storeSellSlots = storeSellSlotContainer.GetComponentsInChildren<StoreSellSlot>();

        disposalInventorySlots = donateSlotContainer.GetComponentsInChildren<StoreSellSlot>();

        databaseDisplayBoxes = databaseItemContainer.GetComponentsInChildren<InventorySlot>();
    }

    /// <summary>
    /// Called by the debug reset button. Asks the bazaar data to generate a new trade, with the
    /// same argument pattern MakeTrade and ResetTrade use but with the flags set differently.
    /// </summary>
    public void DEBUGresetAllTrades()
    {
        GM.player.bazaar.GenerateNewTrade(GM, 1, true, false);
    }

    /// <summary>
    /// Builds up tick time on the fixed timestep. Nothing builds up while the game is paused or
    /// before the bazaar feature is unlocked, so neither tick fires then.
    /// </summary>
    private void FixedUpdate()
    {
        if (GM.gameIsRunning == false) return;
        if (bazaarFeature.unlocked == false) return;

        // Scaling by game speed makes both counters advance in game time rather than real time.
        float timeToAdd = Time.fixedDeltaTime * GM.gameSpeed;
        bazaarTickTime += timeToAdd;
        bonusTickTime += timeToAdd;
    }

    /// <summary>
    /// Spends the time built up by FixedUpdate. The bazaar tick runs at most once per frame and
    /// passes all the time built up, so a long frame still advances the timers by the full amount.
    /// </summary>
    private void Update()
    {
        if (bazaarTickTime >= bazaarTickPeriod)
        {
            // Hands the whole time built up to the bazaar data along with workerEffect, which is
            // also the factor the remaining times are divided by on screen.
            GM.player.bazaar.DecrementTimers(bazaarTickTime, GM, workerEffect);
            if (bazaarMode == BazaarMode.purchase)
            {
                // Only the visible subscreen's timers are refreshed. With workerEffect 1.5 and 90
                // s left, the label reads 60 s.
                storeRestockText.text = "Stock refreshes in " + DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.stockResetTimer /
                    workerEffect, 2);
            }
            else if (bazaarMode == BazaarMode.trade)
            {
                UpdateTradeTimers();
            }
            UpdateFeatureXpBar();

            upgradePointsText.text = DisplayConversions.ConvertNumberForDisplay(upgradePoints);
            upgradePointsLabel.text = upgradePointsText.text;

            // Reset to 0 rather than reduced by the period, because DecrementTimers already
            // received the full time built up.
            bazaarTickTime = 0;
        }
        // The bonus tick recomputes the cached multipliers and pays worker XP for the time that
        // passed.
        if (bonusTickTime >= bonusTickPeriod * GM.gameSpeed)
        {
            UpdateBonuses();
            AwardWorkerExp(bonusTickTime);
            bonusTickTime = 0;
        }
    }

    /// <summary>
    /// One-time setup after the player data has loaded. It caches the feature and the credits
    /// resource, computes the upgrade points and multipliers, refreshes the worker display through
    /// AdjustWorkers(0), and syncs the ooze toggle with the saved ooze type.
    /// </summary>
    public void SetupOnStartup()
    {
        bazaarFeature = GM.player.GetFeature(Feature.bazaar);
        marketplaceCredits = GM.player.GetResource(ResourceType.marketCredits);
        // Reads the bazaar feature fetched just above, so these two lines must stay in this order.
        upgradePoints = GM.player.bazaar.CalculateAvailableUpgradePoints(GM, bazaarFeature);
        UpdateBonuses();
        // A zero adjustment changes no workers; it only recomputes workerEffect and refreshes the
        // worker and worker-XP labels.
        AdjustWorkers(0);

        // Re-applies the saved ooze type through ChangeOozeDisposalOutput so the sprites and
        // disposal grid match, and switches on the matching toggle. Any other saved type leaves
        // both untouched.
        switch (GM.player.bazaar.selectedOozeType)
        {
            case ResourceType.ooze:
                ChangeOozeDisposalOutput(0);
                oozeSelectionOptions[0].GetComponentInChildren<Toggle>().isOn = true;
                break;
            case ResourceType.ooze2:
                oozeSelectionOptions[1].GetComponentInChildren<Toggle>().isOn = true;
                ChangeOozeDisposalOutput(1);
                break;
            case ResourceType.ooze3:
                ChangeOozeDisposalOutput(2);
                oozeSelectionOptions[2].GetComponentInChildren<Toggle>().isOn = true;
                break;
            case ResourceType.ooze4:
                ChangeOozeDisposalOutput(3);
                oozeSelectionOptions[3].GetComponentInChildren<Toggle>().isOn = true;
                break;
            case ResourceType.ooze5:
                ChangeOozeDisposalOutput(4);
                oozeSelectionOptions[4].GetComponentInChildren<Toggle>().isOn = true;
                break;
            case ResourceType.ooze6:
                ChangeOozeDisposalOutput(5);
                oozeSelectionOptions[5].GetComponentInChildren<Toggle>().isOn = true;
                break;
        }

        UpdateConfirmationToggle();
    }

    /// <summary>
    /// Refreshes the shared header (XP bar, bonuses, upgrade points) whenever the bazaar page is
    /// opened. The current subscreen is not rebuilt, except that the disposal screen gets its ooze
    /// options re-checked against the level.
    /// </summary>
    public void ActivatePage()
    {
        UpdateFeatureXpBar();
        UpdateBonuses();
        UpdateUpgradePoints();
        if (bazaarMode == BazaarMode.dispose)
        {
            ShowAvailableOozes();
        }
        // The debug trade reset button is shown or hidden on every page open, so turning cheats
        // off hides it the next time the page opens.
        if (GM.player.settings.GetSetting(SettingType.cheatsEnabled).value == true)
        {
            DEBUGresetTradesBtn.gameObject.SetActive(true);
        }
        else
        {
            DEBUGresetTradesBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds a map to a found-in list unless a map with the same mapLevel is already present, so a
    /// map reached through several drop sources is listed once. Returns the same list instance it
    /// was given.
    /// </summary>
    public List<MapData> AddMapToList(MapData data, List<MapData> mapList)
    {
        foreach (MapData thisData in mapList)
        {
            if (thisData.mapLevel == data.mapLevel)
            {
                return mapList;
            }
        }
        mapList.Add(data);
        return mapList;
    }

    /// <summary>
    /// Changes the bazaar's assigned workers by amount (through GM) and then recomputes
    /// workerEffect. Example: 5 workers with fortress effectiveness 1 gives 1 + 5 × 0.1 × 1 = 1.5;
    /// with 0 workers the effect stays at exactly 1.
    /// </summary>
    public void AdjustWorkers(int amount)
    {
        GM.AdjustWokers(bazaarFeature, amount);

        workerText.text = bazaarFeature.assignedWorkers.ToString("n0");

        if (bazaarFeature.assignedWorkers > 0)
        {
            workerEffect = 1 + (bazaarFeature.assignedWorkers * 0.1f) * (float)GM.fortressMgr.workerEffectiveness;
        }
        else
        {
            workerEffect = 1;
        }

        // A duration of 0 only refreshes the worker-XP rate label, because AwardWorkerExp returns
        // before granting anything.
        AwardWorkerExp(0);

        // Also refreshes the worker display on fortress building slot 51.
        GM.fortressMgr.GetBuildingSlot(51).UpdateWorkers();
    }

    /// <summary>
    /// Grants marketplace credits only while the purchase screen is active, so calls made from
    /// other modes give none. The achievement check runs in every mode.
    /// </summary>
    public void AwardCredits(double amount)
    {
        if (bazaarMode == BazaarMode.purchase)
            GM.player.GainResource(ResourceType.marketCredits, amount, GM);

        GM.cheevMgr.CheckCheevProgress(5140, 0);
    }

    /// <summary>
    /// Shows the worker XP rate (6 per assigned worker per hour) and, when duration is above 0,
    /// grants XP for that many scaled seconds. Example: 5 workers over a 60.7 s bonus tick give 30
    /// × 60.7 / 3600 ≈ 0.51 XP, before the level falloff in GainBazaarXP.
    /// </summary>
    public void AwardWorkerExp(float duration)
    {
        double workerExp = 6 * bazaarFeature.assignedWorkers;
        workerExpText.text = workerExp.ToString("n1");

        if (duration <= 0)
            return;

        double amount = workerExp * duration / 3600;

        // GainBazaarXP returns true when the feature reports a level gain. Upgrade points depend
        // on the level, so they are recomputed only then.
        if (GainBazaarXP(amount) == true)
        {
            UpdateUpgradePoints();
        }
    }

    /// <summary>
    /// Entry point for an upgrade button. With confirmations on, the choice is stored in
    /// selectedUpgrade/selectedUpgType and a prompt is shown; ConfirmPurchase finishes the purchase
    /// later. Otherwise the purchase goes straight through.
    /// </summary>
    public void BuyUpgrade(int which)
    {
        if (GM.player.bazaar.confirmPurchases)
        {
            // The cost shown here is for the current level. BuyUpgradeConfirmed recomputes it when
            // the player confirms.
            int upgPointCost = CalculateUpgradesUpgradePointCost(GM.player.bazaar.upgradeLevels[which]);

            selectedUpgrade = which;
            selectedUpgType = "upg";
            ShowConfirmation("Are you sure you want to spend " + upgPointCost.ToString() + " upgrade point"
                + CustomFunx.PluralOrNot(upgPointCost, false) + "on that upgrade?");
        }
        else
            BuyUpgradeConfirmed(which);
    }

    /// <summary>
    /// Buys one level of upgrade `which` if enough points are available. The check is redone here
    /// because points can change while the confirmation is open. If the player is short, nothing
    /// happens and no message is shown.
    /// </summary>
    public void BuyUpgradeConfirmed(int which)
    {
        int upgPointCost = CalculateUpgradesUpgradePointCost(GM.player.bazaar.upgradeLevels[which]);

        // Points are recomputed from the bazaar data rather than taken from the cached
        // upgradePoints field.
        if (GM.player.bazaar.CalculateAvailableUpgradePoints(GM, bazaarFeature) >= upgPointCost)
        {
            GM.player.bazaar.UpgradeBazaar(which);

            //special effect for storage slot upgrade
            if (which == 7)
            {
                GM.player.inv.ConfirmItemSlots(GM, false, false, false, true);
            }

            // UpdateUpgradePoints runs before UpdateBonuses and the label refresh, so the labels
            // show the reduced point count.
            UpdateUpgradePoints();
            UpdateBonuses();
            UpdateUpgradesBox();
            UpdateBonusOverlayText();
            upgradePointsText.text = DisplayConversions.ConvertNumberForDisplay(upgradePoints);
            upgradePointsLabel.text = upgradePointsText.text;
        }
    }

    /// <summary>
    /// Entry point for buying an upgrade point with resources. It follows the same confirm-or-buy
    /// split as BuyUpgrade, storing "point" so ConfirmPurchase routes back to
    /// BuyUpgradePointConfirmed.
    /// </summary>
    public void BuyUpgradePoint(int which)
    {
        if (GM.player.bazaar.confirmPurchases)
        {
            double cost = CalculateUpgradePointCost(which);
            ResourceType resType = GM.player.bazaar.GetUpgPointResTypeCost(which);
            Resource resource = new Resource(resType, cost);

            selectedUpgrade = which;
            selectedUpgType = "point";
            ShowConfirmation("Are you sure you want to spend " + DisplayConversions.Production(cost, TimePerSettings.none) + 
                " " + resource.DisplayName() + " to gain 1 upgrade point?");
        }
        else
            BuyUpgradePointConfirmed(which);
    }

    /// <summary>
    /// Spends the resources for one upgrade point and records the purchase in the bazaar data. If
    /// the player cannot afford it, a rejection popup is shown and nothing is recorded.
    /// </summary>
    public void BuyUpgradePointConfirmed(int which)
    {
        double cost = CalculateUpgradePointCost(which);
        ResourceType resTypeCost = GM.player.bazaar.GetUpgPointResTypeCost(which);
        Resource resource = new Resource(resTypeCost, cost);

        if (GM.player.CanAffordResource(new Resource(resTypeCost, cost)))
        {
            GM.player.SpendResource(resTypeCost, cost);
            GM.PopUpMessage("You bought an upgrade point for " + cost.ToString("n0") + " " + resource.DisplayName() + "!");
        }
        else
        {
            GM.PopUpBox("You Can't Afford That", RandGen.GetRejection(), 3, Feature.bazaar);
            return;
        }

        // The purchase is recorded only after the spend succeeded, which makes the next
        // CalculateUpgradePointCost for this option more expensive.
        GM.player.bazaar.BuyUpgradePoint(which);
        UpdateUpgradePointPurchaseBox();
        UpdateUpgradePoints();
        UpdateUpgradesBox();
        // Puts the tick counter just under its period, so the first FixedUpdate step that adds
        // time pushes it over and the next Update refreshes the point labels at once.
        bazaarTickTime = bazaarTickPeriod - 0.001f;
    }

    /// <summary>
    /// Works out how much of an item still fits in material inventory: the free room in existing
    /// stacks of that item plus a full stack for each empty slot. Example: max stack 100, held
    /// stacks of 40 and 90, 3 empty slots gives (60 + 10) + 300 = 370 room and 130 held.
    /// </summary>
    public void CalculateInventorySpaceAvailable(int itemID)
    {
        List<Item> heldItem = GM.inventoryMgr.GetMaterialFromInventory(itemID);

        // Empty slots are capacity minus stack count, so a stack of any item uses up a whole slot.
        currentEmptyInvSlots = GM.inventoryMgr.invMaterialSize - GM.player.inv.materials.Count;

        // no items currently held and no empty slots
        if (heldItem.Count == 0 && currentEmptyInvSlots == 0)
        {
            // Nothing held and no free slot means nothing can be added.
            howMuchRoomForNewItems = 0;
            currentlyHeldAmount = 0;
        }
        // no items currently held and some empty slots
        else if (heldItem.Count == 0 && currentEmptyInvSlots > 0)
        {
            // With nothing held, the room comes only from empty slots, each able to take a full
            // stack.
            howMuchRoomForNewItems = currentEmptyInvSlots * GM.inventoryMgr.maxMatStackSize;
            currentlyHeldAmount = 0;
        }
        else
        {
            // Each held stack adds its unused headroom as well as its quantity to the held total.
            int totalSpaceInStacks = 0;
            int totalCurrentlyHeld = 0;
            foreach (Item heldStack in heldItem)
            {
                totalSpaceInStacks += GM.inventoryMgr.maxMatStackSize - heldStack.quantity;
                totalCurrentlyHeld += heldStack.quantity;
            }
            howMuchRoomForNewItems = totalSpaceInStacks +
                (currentEmptyInvSlots * GM.inventoryMgr.maxMatStackSize);
            currentlyHeldAmount = totalCurrentlyHeld;
        }


    }

    /// <summary>
    /// Resource cost of the next upgrade point for option `which`; each option grows geometrically
    /// with how many points have been bought through it. Example: option 1 after 3 purchases costs
    /// 1000 × 2³ = 8000; option 0 after 2 purchases costs 1000 × 1.2² = 1440.
    /// </summary>
    public double CalculateUpgradePointCost(int which)
    {
        // Pads the purchase-count list to 7 entries, so saves holding fewer entries can still be
        // indexed for options 0 to 6.
        while (GM.player.bazaar.boughtUpgradePoints.Count < 7)
        {
            GM.player.bazaar.boughtUpgradePoints.Add(0);
        }
        int numBought = GM.player.bazaar.boughtUpgradePoints[which];
        double cost;

        switch (which)
        {
            case 0:
                cost = 1000 * Math.Pow(1.2, numBought);
                break;
            case 1:
                cost = 1000 * Math.Pow(2, numBought);
                break;
            case 2:
                cost = 500 * Math.Pow(2, numBought);
                break;
            case 3:
                cost = 250 * Math.Pow(2, numBought);
                break;
            case 4:
                cost = 125 * Math.Pow(2, numBought);
                break;
            case 5:
                cost = 50 * Math.Pow(2, numBought);
                break;
            case 6:
                cost = 5 * Math.Pow(2, numBought);
                break;
            default:
                cost = 0;
                break;
        }

        return cost;
    }

    /// <summary>
    /// Upgrade points needed for the next level: 1 more for every full 10 levels already owned.
    /// Levels 0 to 9 cost 1, 10 to 19 cost 2, and level 25 costs 3.
    /// </summary>
    public int CalculateUpgradesUpgradePointCost(int currentLevel)
    {
        return (1 + Convert.ToInt32(Math.Floor(currentLevel / 10d)));
    }

    /// <summary>
    /// Clears the selection for the current mode: hides the detail panel in purchase or dispose
    /// mode, or closes the confirmation panel in upgrades mode. Other modes are left untouched.
    /// </summary>
    public void CancelButton()
    {
        switch (bazaarMode)
        {
            case BazaarMode.purchase:
                // The purchase selection field keeps its reference here, and SelectItem replaces
                // it on the next pick.
                selectedPurchaseItemSlot.gameObject.SetActive(false);
                purchaseItemAmountInput.gameObject.SetActive(false);

                inventorySpaceLeftText.text = "";
                totalCostContainer.gameObject.SetActive(false);
                if (selectedPurchaseGridSlot != null)
                    selectedPurchaseGridSlot.DeselectItem();
                break;
            case BazaarMode.dispose:
                // On the disposal screen the dispose button is also disabled, and the grid
                // selection is cleared, so a later SelectItem starts fresh.
                selectedDisposalItemSlot.gameObject.SetActive(false);
                disposalItemAmountInput.gameObject.SetActive(false);

                totalAwardedContainer.gameObject.SetActive(false);
                disposeItemButton.interactable = false;

                if (selectedDisposalGridSlot != null)
                    selectedDisposalGridSlot.DeselectItem();

                selectedDisposalGridSlot = null;
                break;
            case BazaarMode.upgrades:
                // Upgrade confirmations are cancelled by closing the panel; selectedUpgrade and
                // selectedUpgType stay as they are until the next BuyUpgrade or BuyUpgradePoint.
                GM.TabSwitcher(confirmationPanel, false, false);
                break;
        }
    }

    /// <summary>
    /// Switches subscreens: if the mode changes, the old panel is hidden and its nav button reset
    /// to white; then the new panel is shown, its button turned green, the chat line set, and its
    /// Enter* method run. Choosing the current mode again skips the hide step but still rebuilds
    /// that screen.
    /// </summary>
    public void ChangeMode(BazaarMode newMode)
    {
        if (newMode != bazaarMode)
        {
            // Closes the panel of the mode being left; bazaarMode still holds the old value at
            // this point.
            switch (bazaarMode)
            {
                case BazaarMode.database:
                    GM.TabSwitcher(databaseSubscreen, false, false);
                    databaseButton.image.color = Color.white;
                    break;
                case BazaarMode.emblem:
                    GM.TabSwitcher(emblemSubscreen, false, false);
                    emblemButton.image.color = Color.white;
                    break;
                case BazaarMode.purchase:
                    GM.TabSwitcher(purchaseSubscreen, false, false);
                    purchaseButton.image.color = Color.white;
                    break;
                case BazaarMode.trade:
                    GM.TabSwitcher(tradeSubscreen, false, false);
                    tradeButton.image.color = Color.white;
                    break;
                case BazaarMode.upgrades:
                    GM.TabSwitcher(upgradesSubscreen, false, false);
                    upgradesButton.image.color = Color.white;
                    break;
                case BazaarMode.dispose:
                    GM.TabSwitcher(disposalSubscreen, false, false);
                    disposalButton.image.color = Color.white;
                    break;
                case BazaarMode.none:
                    GM.TabSwitcher(startSubscreen, false, false);
                    break;
                default:
                    break;
            }
        }
        // Each Enter* method sets bazaarMode itself before its helpers run, so CancelButton and
        // the other mode-dependent calls act on the new screen, not the old one.
        switch (newMode)
        {
            case BazaarMode.database:
                GM.TabSwitcher(databaseSubscreen, true, false);
                databaseButton.image.color = Color.green;
                bazaarChatText.text = "I keep track of all the materials you've ever found and where you could find them again.  " +
                    "This is really good information here, trust me!";
                EnterDatabaseMode();
                break;
            case BazaarMode.emblem:
                GM.TabSwitcher(emblemSubscreen, true, false);
                bazaarChatText.text = "I can exchange emblems for either more or less rare varieties.  Use the upgrade tab to " +
                    "get access to more emblems and better rates.  You'll need these to upgrade the rarity of heroes and equipment!";
                EnterEmblemMode();
                emblemButton.image.color = Color.green;
                break;
            case BazaarMode.purchase:
                GM.TabSwitcher(purchaseSubscreen, true, false);
                bazaarChatText.text = "I often have a wide variety of nice materials to sell, peruse my wares and " +
                    "buy some stuff, would ya?";
                EnterPurchaseMode();
                purchaseButton.image.color = Color.green;
                // Opening the store or the trade screen clears the matching feature alert (index 2
                // and index 1).
                bazaarFeature.ClearAlert(2);
                break;

            case BazaarMode.trade:
                GM.TabSwitcher(tradeSubscreen, true, false);
                bazaarChatText.text = "If buying isn't your thing, then let's make a trade!  I have some materials I " +
                    "need myself and I am willing to offer some cool things for them.";
                EnterTradeMode();
                tradeButton.image.color = Color.green;
                bazaarFeature.ClearAlert(1);
                break;
            case BazaarMode.upgrades:
                GM.TabSwitcher(upgradesSubscreen, true, false);
                bazaarChatText.text = "Help me get better by purchasing some upgrades!  It would be a great investment, " +
                    "I promise!";
                EnterUpgradeMode();
                upgradesButton.image.color = Color.green;
                break;
            case BazaarMode.dispose:
                GM.TabSwitcher(disposalSubscreen, true, false);
                bazaarChatText.text = "Got too many things clogging up your inventory?  No problem, I can smush your " +
                    "unwanted materials into some vile ooze.";
                disposalButton.image.color = Color.green;
                EnterDisposalMode();
                break;
        }

        // Records the new mode. The Enter* methods have already set it, so this assignment only
        // matters for modes that have no case here.
        bazaarMode = newMode;
    }

    /// <summary>
    /// Moves the database view by one page, wrapping at both ends; a direction of 0 only refreshes
    /// the page label and grid.
    /// </summary>
    public void ChangeDatabasePage(int direction)
    {
        List<int> fullMatList = ItemData.GetMaterialList(0, 99, Rarity.common, Rarity.awesome, true, true);
        // Last page index. Example: 120 materials in 50 boxes gives floor(119 / 50) = 2, shown as
        // "Page x of 3".
        int maxPage = Convert.ToInt32(Math.Floor((float)(fullMatList.Count - 1) /
            (float)databaseDisplayBoxes.Length));

        if (direction > 0)
        {
            if (databasePage == maxPage)
            {
                databasePage = 0;
            }
            else
            {
                databasePage++;
            }
        }
        else if (direction < 0)
        {
            if (databasePage == 0)
            {
                databasePage = maxPage;
            }
            else
            {
                databasePage--;
            }
        }

        databasePageText.text = "Page " + (databasePage + 1).ToString() + " of " + (maxPage + 1).ToString();

        // Redraws the grid using the updated databasePage.
        DisplayMaterialsDatabase();
    }

    /// <summary>
    /// Moves the disposal grid by one page, wrapping at both ends. The page count comes from
    /// inventory capacity, not from how many materials are held, so empty pages are possible.
    /// </summary>
    public void ChangeDisposalPage(int direction)
    {
        // Example: capacity 40 with 18 slots gives floor(39 / 18) = 2, which is 3 pages.
        int maxPage = Convert.ToInt32(Math.Floor((float)(GM.inventoryMgr.invMaterialSize - 1) /
            (float)disposalInventorySlots.Length));

        // With a single page, the arrows are hidden and the page index is left as it is.
        if (maxPage == 0)
        {
            nextDisplosalPageButton.gameObject.SetActive(false);
            prevDisposalPageButton.gameObject.SetActive(false);
            disposalPageText.text = "Page 1 of 1";
        }
        else
        {
            nextDisplosalPageButton.gameObject.SetActive(true);
            prevDisposalPageButton.gameObject.SetActive(true);
            if (direction > 0)
            {
                if (disposalPage == maxPage)
                {
                    disposalPage = 0;
                }
                else
                {
                    disposalPage++;
                }
            }
            else if (direction < 0)
            {
                if (disposalPage == 0)
                {
                    disposalPage = maxPage;
                }
                else
                {
                    disposalPage--;
                }
            }

            disposalPageText.text = "Page " + (disposalPage + 1).ToString() + " of " + (maxPage + 1).ToString();
        }


        // The grid is redrawn in every case, so direction 0 works as a plain refresh.
        DisplayInventoryForDisposal();
    }

    /// <summary>
    /// Sets the ooze type that disposal pays out in, from a toggle index 0 to 5, and updates the
    /// sprites. Any other index keeps the current type but still refreshes the display.
    /// </summary>
    public void ChangeOozeDisposalOutput(int which)
    {
        switch (which)
        {
            case 0:
                GM.player.bazaar.selectedOozeType = ResourceType.ooze;
                break;
            case 1:
                GM.player.bazaar.selectedOozeType = ResourceType.ooze2;
                break;
            case 2:
                GM.player.bazaar.selectedOozeType = ResourceType.ooze3;
                break;
            case 3:
                GM.player.bazaar.selectedOozeType = ResourceType.ooze4;
                break;
            case 4:
                GM.player.bazaar.selectedOozeType = ResourceType.ooze5;
                break;
            case 5:
                GM.player.bazaar.selectedOozeType = ResourceType.ooze6;
                break;
        }

        disposalValueEachImage.sprite = CustomFunx.GetResourceSprite(GM.player.bazaar.selectedOozeType);
        disposalTotalCreditImage.sprite = CustomFunx.GetResourceSprite(GM.player.bazaar.selectedOozeType);

        // Per-item ooze values depend on the ooze type, so the whole grid is reloaded.
        DisplayInventoryForDisposal();
        // Re-selects the highlighted grid slot after the reload, so the detail panel can pick up
        // the new per-unit value.
        if (selectedDisposalGridSlot != null)
            selectedDisposalGridSlot.SelectItem(true);
    }

    /// <summary>
    /// Moves the store view by one page, wrapping at both ends. The page count follows the store's
    /// item cap at the current feature level.
    /// </summary>
    public void ChangePurchasePage(int direction)
    {
        // Example: an item cap of 40 with 18 slots gives floor(39 / 18) = 2, which is 3 pages.
        int maxPage = Convert.ToInt32(Math.Floor((float)(GM.player.bazaar.DetermineStoreSellItemCap(GM, bazaarFeature.level) - 1) /
            (float)storeSellSlots.Length));

        if (direction > 0)
        {
            if (purchasePage == maxPage)
            {
                purchasePage = 0;
            }
            else
            {
                purchasePage++;
            }
        }
        else if (direction < 0)
        {
            if (purchasePage == 0)
            {
                purchasePage = maxPage;
            }
            else
            {
                purchasePage--;
            }
        }

        purchPageText.text = "Page " + (purchasePage + 1).ToString() + " of " + (maxPage + 1).ToString();

        UpdateStoreStock();
    }

    /// <summary>
    /// Handles the quantity buttons for purchase or disposal: 1 adds one, 10 multiplies by ten, 99
    /// jumps to the maximum. Any other value, such as the 0 sent by ValidateAmountEntered, keeps
    /// the typed number and only clamps it.
    /// </summary>
    public void ChangeQuantityButton(int button)
    {
        switch (bazaarMode)
        {
            case BazaarMode.purchase:
                double textFieldValue;
                // An empty field counts as 0, so pressing +1 on an empty field gives 1.
                if (purchaseItemAmountInput.text == "")
                {
                    textFieldValue = 0;
                }
                else
                {
                    textFieldValue = double.Parse(purchaseItemAmountInput.text);
                }


                // The typed value is parsed as a double and then converted to int, so a fractional
                // entry is rounded before the buttons apply.
                int newValue = Convert.ToInt32(textFieldValue);
                if (button == 1)
                {
                    newValue++;
                }
                else if (button == 10)
                {
                    newValue *= 10;
                }
                else if (button == 99)
                {
                    // "Max" takes whichever is smaller: the store's stock of this item or the room
                    // left in inventory.
                    if (selectedPurchaseItemSlot.itemQty < howMuchRoomForNewItems)
                    {
                        newValue = selectedPurchaseItemSlot.itemQty;
                    }
                    else
                        newValue = howMuchRoomForNewItems;
                }

                // Clamps are applied in order: inventory room, then store stock, then zero.
                // Example: typed 7 and ×10 gives 70; with room 50 and stock 60 it ends at 50.
                if (newValue > howMuchRoomForNewItems)
                {
                    newValue = howMuchRoomForNewItems;
                }

                if (newValue > selectedPurchaseItemSlot.itemQty)
                    newValue = selectedPurchaseItemSlot.itemQty;


                if (newValue < 0)
                    newValue = 0;

                // SetTextWithoutNotify keeps the field's change events from firing again while the
                // clamped value is written back.
                purchaseItemAmountInput.SetTextWithoutNotify(newValue.ToString("n0"));
                quantitySelectedForPurchase = newValue;
                // Recomputes the total and the buy button state for the new quantity.
                UpdateTotalPurchaseCost();

                break;
            case BazaarMode.dispose:

                // The disposal path has the same button meanings but clamps only to the quantity
                // in the selected slot.
                double textFieldValueD;
                if (disposalItemAmountInput.text == "")
                {
                    textFieldValueD = 0;
                }
                else
                {
                    textFieldValueD = double.Parse(disposalItemAmountInput.text);
                }

                int newValueD = Convert.ToInt32(textFieldValueD);
                if (button == 1)
                {
                    newValueD++;
                }
                else if (button == 10)
                {
                    newValueD *= 10;
                }
                else if (button == 99)
                {
                    // "Max" on disposal is the whole quantity shown in the selected slot.
                    newValueD = selectedDisposalItemSlot.itemQty;
                }

                if (newValueD > selectedDisposalItemSlot.itemQty)
                    newValueD = selectedDisposalItemSlot.itemQty;

                disposalItemAmountInput.SetTextWithoutNotify(newValueD.ToString("n0"));
                quantitySelectedForDisposal = newValueD;
                // Recomputes the ooze total shown for the new quantity.
                UpdateDisposalValueTotalAmount();

                break;
        }
    }

    /// <summary>
    /// Handler for the confirmation panel's confirm button. Replays the stored upgrade choice
    /// through its confirmed method, then closes the panel through CancelButton, which in upgrades
    /// mode hides it.
    /// </summary>
    public void ConfirmPurchase()
    {
        // Any value other than "point", including the initial null, is treated as a level upgrade.
        if (selectedUpgType == "point")
            BuyUpgradePointConfirmed(selectedUpgrade);
        else
            BuyUpgradeConfirmed(selectedUpgrade);
        // CancelButton closes the panel only while bazaarMode is upgrades.
        CancelButton();
    }

    /// <summary>
    /// Performs one emblem exchange. Buttons 0 to 8 trade many emblems of one rarity for one of the
    /// next rarity up; buttons 9 and above trade one emblem for several of the rarity below. Emblem
    /// items use IDs 10000 upward, one per rarity step.
    /// </summary>
    public void ConvertEmblem(int whichButton)
    {
        // button presses below 9 are upward exchanges
        // button presses 9 or higher are tier decreases

        Item emblemCost;
        Item emblemGain;
        double creditCost;

        // Downward exchange: button 9 + k spends one emblem with ID 10001 + k and gives the
        // exchange-rate count of ID 10000 + k. Example: button 9 spends one ID 10001 for a number
        // of ID 10000 emblems.
        if (whichButton >= 9)
        {
            int emblemCount = GM.player.bazaar.GetEmblemExchangeRate((Rarity)whichButton-9, false);
            // 9992 + whichButton equals 10001 + (whichButton − 9), the emblem one step above the
            // result.
            emblemCost = new Item(9992 + whichButton, 1);
            emblemGain = new Item(9991 + whichButton, emblemCount);
            creditCost = GetEmblemExchangeCost((Rarity)whichButton-9, false);

        }
        else
        {
            // Upward exchange: button k spends the exchange-rate count of ID 10000 + k and gives
            // one ID 10001 + k. Rate and cost are looked up by the target rarity, k + 1.
            int emblemCount = GM.player.bazaar.GetEmblemExchangeRate((Rarity)whichButton+1, true);
            emblemCost = new Item(10000 + whichButton, emblemCount);
            emblemGain = new Item(10001 + whichButton, 1);
            creditCost = GetEmblemExchangeCost((Rarity)whichButton + 1, true);

        }
        // Credit price for the exchange, checked together with the emblems below.
        Resource creditCostResource = new Resource(ResourceType.marketCredits, creditCost);

        // Both the emblem cost and the credit cost must be affordable before anything changes.
        if (GM.player.CanAffordItem(emblemCost, GM, 1) && GM.player.CanAffordResource(creditCostResource))
        {

            // Checks that at least one unit of the gained emblem fits. The full gain is not
            // compared against the room.
            CalculateInventorySpaceAvailable(emblemGain.id);

            // The exchange is refused outright if nothing fits, before any XP or payment.
            if (howMuchRoomForNewItems <= 0)
            {
                GM.PopUpBox("It Don't Fit", "You don't have room in your inventory for that!", 3, Feature.bazaar);
                return;
            }
            // XP grows with the square of the gained emblem's rarity ordinal, times 10. It is
            // granted before the spend and the inventory changes below.
            if (GainBazaarXP(Math.Pow((double)(int)emblemGain.GetData().rarity, 2) * 10) == true)
            {
                UpdateUpgradePoints();
            }

            UpdateFeatureXpBar();
            // Credits are spent first, then the cost emblems removed, then the gained emblem
            // added.
            GM.player.SpendResource(ResourceType.marketCredits, creditCost);
            GM.inventoryMgr.Destroy(emblemCost.id, emblemCost.quantity, Feature.bazaar);
            GM.inventoryMgr.GainItem(emblemGain, false, Feature.bazaar);
            // Metrics record one traded unit for the gain and the full spent quantity for the
            // cost.
            GM.player.inv.GetItemMetrics(emblemGain.id).UpdateMetric(MetricType.traded, 1);
            GM.player.inv.GetItemMetrics(emblemCost.id).UpdateMetric(MetricType.spent, emblemCost.quantity);
        }
        else
        {
            GM.PopUpBox("You Can't Afford That!", RandGen.GetRejection(), 2, Feature.bazaar);
        }

        // Redraws the exchange boxes so button states match the new holdings, whether or not the
        // exchange went through.
        DisplayEmblemExchanges();
    }

    /// <summary>
    /// Opens the database entry after the current one in the full material list. If the current one
    /// is last, or is not in the list, it opens the first.
    /// </summary>
    public void DatabaseMatNext()
    {
        // Uses the same list query as the database grid, so next and previous follow the grid's
        // order.
        List<int> fullMatList = ItemData.GetMaterialList(0, 99, Rarity.common, Rarity.awesome, true, true);
        // Set once the current item is passed, so the following material is the one shown.
        bool nextIsNext = false;

        foreach (int material in fullMatList)
        {
            if (nextIsNext == true)
            {
                ShowDbEntry(new ItemData(material), GM.player.inv.GetItemMetrics(material));
                return;
            }
            if (material == selectedItemMetrics.itemID)
                nextIsNext = true;

        }
        // Reached when the current item is last or missing from the list.
        ShowDbEntry(new ItemData(fullMatList[0]), GM.player.inv.GetItemMetrics(fullMatList[0]));

    }

    /// <summary>
    /// Opens the database entry before the current one; from the first entry it wraps to the last.
    /// </summary>
    public void DatabaseMatPrev()
    {
        List<int> fullMatList = ItemData.GetMaterialList(0, 99, Rarity.common, Rarity.awesome, true, true);
        // Starts at the last material, so a match on the first element shows the last entry.
        int lastItem = fullMatList[fullMatList.Count - 1];

        foreach (int material in fullMatList)
        {
            if (material == selectedItemMetrics.itemID)
            {
                ShowDbEntry(new ItemData(lastItem), GM.player.inv.GetItemMetrics(lastItem));
                return;
            }
            // Remembers the previous element, so a match shows the one before it.
            lastItem = material;
        }
    }

    /// <summary>
    /// Ooze paid per unit of a material: a base rate for the selected ooze type, scaled by rarity,
    /// by the square root of the item level and by bazaarDisposal. Example: a level 16 rare item
    /// with plain ooze and bazaarDisposal 1 gives 1.5 × 3 × √16 × 1 = 18 per unit.
    /// </summary>
    public double DetermineOozeDisposalAmount(ItemData data)
    {
        // 1.5 is the rate for plain ooze. Each higher ooze type pays a much smaller number of
        // units.
        double multiplier = 1.5;

        switch (GM.player.bazaar.selectedOozeType)
        {
            case ResourceType.ooze2:
                multiplier = 0.2;
                break;
            case ResourceType.ooze3:
                multiplier = 0.03;
                break;
            case ResourceType.ooze4:
                multiplier = 0.005;
                break;
            case ResourceType.ooze5:
                multiplier = 0.0008;
                break;
            case ResourceType.ooze6:
                multiplier = 0.0001;
                break;
        }

        // Emblem IDs 10000 to 10009 return the flat base rate, with no rarity, level or disposal
        // bonus.
        if (data.id >= 10000 && data.id < 10010)
        {
            return 1 * multiplier;
        }
        else
        {
            // Each rarity step roughly doubles the payout; common is not listed and keeps the base
            // rate, and crappy gets 0.75×.
            switch (data.rarity)
            {
                case Rarity.crappy:
                    multiplier *= 0.75;
                    break;
                case Rarity.uncommon:
                    multiplier *= 1.5;
                    break;
                case Rarity.rare:
                    multiplier *= 3;
                    break;
                case Rarity.uber:
                    multiplier *= 6;
                    break;
                case Rarity.epic:
                    multiplier *= 12;
                    break;
                case Rarity.legendary:
                    multiplier *= 24;
                    break;
                case Rarity.mythic:
                    multiplier *= 48;
                    break;
                case Rarity.divine:
                    multiplier *= 96;
                    break;
                case Rarity.awesome:
                    multiplier *= 192;
                    break;
            }
        }

        return Math.Sqrt(data.level) * bazaarDisposal * multiplier;
    }

    /// <summary>
    /// Fills the emblem exchange panel. The emblem upgrade level decides how many upward and
    /// downward boxes show; each visible box gets its from and to emblems, its credit cost and its
    /// button state. Rows are filled in order, and the method stops at the first upward row (and up
    /// to downward row 5) that is not unlocked.
    /// </summary>
    public void DisplayEmblemExchanges()
    {
        // 0 and 1 have the same ceiling level, 2 and 3 have the same, etc, starting at 1.  Increases every 2 upgrade levels.
        int highestUpEmblem = Convert.ToInt16(Math.Ceiling(GM.player.bazaar.upgradeLevels[5] / (double)2))+1; // highest emblem shown for upward exchanges
        // Upward rows unlock on odd levels and downward rows on even ones. Example: level 3 gives
        // ceil(1.5) + 1 = 3 upward rows and floor(1.5) + 1 = 2 downward rows.
        int highestDownEmblem = Convert.ToInt16(Math.Floor(GM.player.bazaar.upgradeLevels[5] / (double)2))+1; // highest emblem shown for downward exchanges

        // which boxes to show for either direction of exchange?
        for (int i = 0; i < 9; i++)
        {
            // Boxes beyond the unlocked count are hidden, so the early returns below never leave
            // stale boxes visible.
            if (i < highestUpEmblem)
                exchangeBoxUp[i].gameObject.SetActive(true);
            else
                exchangeBoxUp[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < 9; i++)
        {
            if (i < highestDownEmblem)
                exchangeBoxDown[i].gameObject.SetActive(true);
            else
                exchangeBoxDown[i].gameObject.SetActive(false);
        }

        // These locals are reused by every row. The downward rows reuse emblemGain from the upward
        // row just above them.
        int cost;
        Item emblemCost;
        Item emblemGain;
        double creditCost;

        #region Upward 0

        // upward 0
        cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.common, true);
        // Row 0 upward spends the exchange-rate count of ID 10000 for one ID 10001.
        emblemCost = new Item(10000, cost);
        convertUpFromEmblem[0].AddItem(emblemCost);

        emblemGain = new Item(10001, 1);
        convertUpToEmblem[0].AddItem(emblemGain);

        // Credits are checked against marketplaceCredits.amount, the cached resource fetched at
        // startup.
        creditCost = GetEmblemExchangeCost(Rarity.common, true);
        convertUpCostText[0].text = creditCost.ToString("n0");
        // The button is enabled only if both the emblems and the credits can be paid.
        EnableEmblemButton(emblemCost, convertUpFromEmblem[0], creditCost, marketplaceCredits.amount, convertUpButton[0]);
        #endregion

        #region Downward 0

        // downward 0
        cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.crappy, false);
        // Row 0 downward shows the exchange-rate count of ID 10000 on the receiving side.
        emblemCost = new Item(10000, cost);
        convertDownToEmblem[0].AddItem(emblemCost);

        // The giving side shows emblemGain from the upward row.
        convertDownFromEmblem[0].AddItem(emblemGain);
        creditCost = GetEmblemExchangeCost(Rarity.crappy, false);
        convertDownCostText[0].text = creditCost.ToString("n0");
        // Affordability of a downward row is checked on emblemGain, the item on the giving side.
        EnableEmblemButton(emblemGain, convertDownFromEmblem[0], creditCost, marketplaceCredits.amount, convertDownButton[0]);
        #endregion

        #region Upward 1

        // upward 1
        if (highestUpEmblem > 1)
        {
            // Each later upward row moves up by one ID and one rarity, with the same steps as row
            // 0.
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.uncommon, true);
            emblemCost = new Item(10001, cost);
            convertUpFromEmblem[1].AddItem(emblemCost);

            emblemGain = new Item(10002, 1);
            convertUpToEmblem[1].AddItem(emblemGain);

            creditCost = GetEmblemExchangeCost(Rarity.uncommon, true);
            convertUpCostText[1].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemCost, convertUpFromEmblem[1], creditCost, marketplaceCredits.amount, convertUpButton[1]);
        }
        else
        { return; }
        #endregion

        #region Downward 1
        // downward 1
        if (highestDownEmblem > 1)
        {
            // Each later downward row looks up its rate with the rarity of its own row index.
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.common, false);
            emblemCost = new Item(10001, cost);
            convertDownToEmblem[1].AddItem(emblemCost);

            convertDownFromEmblem[1].AddItem(emblemGain);
            creditCost = GetEmblemExchangeCost(Rarity.common, false);
            convertDownCostText[1].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemGain, convertDownFromEmblem[1], creditCost, marketplaceCredits.amount, convertDownButton[1]);
        }
        else
        { return; }
        #endregion

        #region Upward 2

        // upward 2
        if (highestUpEmblem > 2)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.rare, true);
            emblemCost = new Item(10002, cost);
            convertUpFromEmblem[2].AddItem(emblemCost);

            emblemGain = new Item(10003, 1);
            convertUpToEmblem[2].AddItem(emblemGain);

            creditCost = GetEmblemExchangeCost(Rarity.rare, true);
            convertUpCostText[2].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemCost, convertUpFromEmblem[2], creditCost, marketplaceCredits.amount, convertUpButton[2]);
        }
        else
        { return; }
        #endregion

        #region Downward 2
        // downward 2
        if (highestDownEmblem > 2)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.uncommon, false);
            emblemCost = new Item(10002, cost);
            convertDownToEmblem[2].AddItem(emblemCost);

            convertDownFromEmblem[2].AddItem(emblemGain);
            creditCost = GetEmblemExchangeCost(Rarity.uncommon, false);
            convertDownCostText[2].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemGain, convertDownFromEmblem[2], creditCost, marketplaceCredits.amount, convertDownButton[2]);
        }
        else
        { return; }
        #endregion

        #region Upward 3

        // upward 3
        if (highestUpEmblem > 3)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.uber, true);
            emblemCost = new Item(10003, cost);
            convertUpFromEmblem[3].AddItem(emblemCost);

            emblemGain = new Item(10004, 1);
            convertUpToEmblem[3].AddItem(emblemGain);

            creditCost = GetEmblemExchangeCost(Rarity.uber, true);
            convertUpCostText[3].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemCost, convertUpFromEmblem[3], creditCost, marketplaceCredits.amount, convertUpButton[3]);
        }
        else
        { return; }
        #endregion

        #region Downward 3
        // downward 3
        if (highestDownEmblem > 3)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.rare, false);
            emblemCost = new Item(10003, cost);
            convertDownToEmblem[3].AddItem(emblemCost);

            convertDownFromEmblem[3].AddItem(emblemGain);
            creditCost = GetEmblemExchangeCost(Rarity.rare, false);
            convertDownCostText[3].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemGain, convertDownFromEmblem[3], creditCost, marketplaceCredits.amount, convertDownButton[3]);
        }
        else
        { return; }
        #endregion

        #region Upward 4

        // upward 4
        if (highestUpEmblem > 4)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.epic, true);
            emblemCost = new Item(10004, cost);
            convertUpFromEmblem[4].AddItem(emblemCost);

            emblemGain = new Item(10005, 1);
            convertUpToEmblem[4].AddItem(emblemGain);

            creditCost = GetEmblemExchangeCost(Rarity.epic, true);
            convertUpCostText[4].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemCost, convertUpFromEmblem[4], creditCost, marketplaceCredits.amount, convertUpButton[4]);
        }
        else
        { return; }
        #endregion

        #region Downward 4
        // downward 4
        if (highestDownEmblem > 4)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.uber, false);
            emblemCost = new Item(10004, cost);
            convertDownToEmblem[4].AddItem(emblemCost);

            convertDownFromEmblem[4].AddItem(emblemGain);
            creditCost = GetEmblemExchangeCost(Rarity.uber, false);
            convertDownCostText[4].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemGain, convertDownFromEmblem[4], creditCost, marketplaceCredits.amount, convertDownButton[4]);
        }
        else
        { return; }
        #endregion

        #region Upward 5

        // upward 5
        if (highestUpEmblem > 5)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.legendary, true);
            emblemCost = new Item(10005, cost);
            convertUpFromEmblem[5].AddItem(emblemCost);

            emblemGain = new Item(10006, 1);
            convertUpToEmblem[5].AddItem(emblemGain);

            creditCost = GetEmblemExchangeCost(Rarity.legendary, true);
            convertUpCostText[5].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemCost, convertUpFromEmblem[5], creditCost, marketplaceCredits.amount, convertUpButton[5]);
        }
        else
        { return; }
        #endregion

        #region Downward 5
        // downward 5
        if (highestDownEmblem > 5)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.epic, false);
            emblemCost = new Item(10005, cost);
            convertDownToEmblem[5].AddItem(emblemCost);

            convertDownFromEmblem[5].AddItem(emblemGain);
            creditCost = GetEmblemExchangeCost(Rarity.epic, false);
            convertDownCostText[5].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemGain, convertDownFromEmblem[5], creditCost, marketplaceCredits.amount, convertDownButton[5]);
        }
        else
        { return; }
        #endregion

        #region Upward 6
        // upward 6
        if (highestUpEmblem > 6)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.mythic, true);
            emblemCost = new Item(10006, cost);
            convertUpFromEmblem[6].AddItem(emblemCost);

            emblemGain = new Item(10007, 1);
            convertUpToEmblem[6].AddItem(emblemGain);

            creditCost = GetEmblemExchangeCost(Rarity.mythic, true);
            convertUpCostText[6].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemCost, convertUpFromEmblem[6], creditCost, marketplaceCredits.amount, convertUpButton[6]);
        }
        else
        { return; }
        #endregion

        #region Downward 6
        // downward 6
        if (highestDownEmblem > 6)
        {
            // From downward row 6 on there is no early return, so the upward rows 7 and 8 are
            // still checked even when downward 6 is locked.
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.legendary, false);
            emblemCost = new Item(10006, cost);
            convertDownToEmblem[6].AddItem(emblemCost);

            convertDownFromEmblem[6].AddItem(emblemGain);
            creditCost = GetEmblemExchangeCost(Rarity.legendary, false);
            convertDownCostText[6].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemGain, convertDownFromEmblem[6], creditCost, marketplaceCredits.amount, convertDownButton[6]);
        }
        #endregion

        #region Upward 7
        // upward 7
        if (highestUpEmblem > 7)
        {
            // Row 7 upward needs highestUpEmblem above 7, which means emblem upgrade level 13 or
            // more.
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.divine, true);
            emblemCost = new Item(10007, cost);
            convertUpFromEmblem[7].AddItem(emblemCost);

            emblemGain = new Item(10008, 1);
            convertUpToEmblem[7].AddItem(emblemGain);

            creditCost = GetEmblemExchangeCost(Rarity.divine, true);
            convertUpCostText[7].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemCost, convertUpFromEmblem[7], creditCost, marketplaceCredits.amount, convertUpButton[7]);
        }
        else
        { return; }
        #endregion

        #region Downward 7
        // downward 7
        if (highestDownEmblem > 7)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.mythic, false);
            emblemCost = new Item(10007, cost);
            convertDownToEmblem[7].AddItem(emblemCost);

            convertDownFromEmblem[7].AddItem(emblemGain);
            creditCost = GetEmblemExchangeCost(Rarity.mythic, false);
            convertDownCostText[7].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemGain, convertDownFromEmblem[7], creditCost, marketplaceCredits.amount, convertDownButton[7]);
        }
        #endregion

        #region Upward 8
        // upward 8
        if (highestUpEmblem > 8)
        {
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.awesome, true);
            emblemCost = new Item(10008, cost);
            convertUpFromEmblem[8].AddItem(emblemCost);

            emblemGain = new Item(10009, 1);
            convertUpToEmblem[8].AddItem(emblemGain);

            creditCost = GetEmblemExchangeCost(Rarity.awesome, true);
            convertUpCostText[8].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemCost, convertUpFromEmblem[8], creditCost, marketplaceCredits.amount, convertUpButton[8]);
        }
        else
        { return; }
        #endregion

        #region Downward 8
        // downward 8
        if (highestDownEmblem > 8)
        {
            // The last downward row depends on highestDownEmblem alone, so it can be filled
            // without upward 8.
            cost = GM.player.bazaar.GetEmblemExchangeRate(Rarity.divine, false);
            emblemCost = new Item(10008, cost);
            convertDownToEmblem[8].AddItem(emblemCost);

            convertDownFromEmblem[8].AddItem(emblemGain);
            creditCost = GetEmblemExchangeCost(Rarity.divine, false);
            convertDownCostText[8].text = creditCost.ToString("n0");
            EnableEmblemButton(emblemGain, convertDownFromEmblem[8], creditCost, marketplaceCredits.amount, convertDownButton[8]);
        }
        #endregion
    }

    /// <summary>
    /// Fills the 50 database boxes for the current page with entries from the full material list
    /// and hides the boxes past its end.
    /// </summary>
    public void DisplayMaterialsDatabase()
    {
        // The same query as the next, previous and page methods, so all of them agree on the order
        // and count.
        List<int> fullMatList = ItemData.GetMaterialList(0, 99, Rarity.common, Rarity.awesome, true, true);
        // scan list for each blank material and replace with item not yet found box
        int maxItems = fullMatList.Count;
        // 50 per page is fixed here. ChangeDatabasePage divides by databaseDisplayBoxes.Length, so
        // the two agree only while exactly 50 boxes exist.
        int start = databasePage * 50;

        // Every box is activated first and then hidden again if it lies past the list, so boxes
        // hidden on a later page return when the page changes.
        for (int i = 0; i < 50; i++)
        {
            databaseDisplayBoxes[i].gameObject.SetActive(true);
            if (i < maxItems && start < maxItems)
            {
                databaseDisplayBoxes[i].AddDatabaseMaterial(new ItemData(fullMatList[start]));

            }
            else
            {
                databaseDisplayBoxes[i].ClearSlot();
            }
            if (start >= maxItems)
            {
                databaseDisplayBoxes[i].gameObject.SetActive(false);
            }
            start++;
        }
    }

    /// <summary>
    /// Sets an emblem exchange button's state. Missing emblems disable it and mark the slot as
    /// unaffordable; missing credits only disable the button, without marking the slot.
    /// </summary>
    public void EnableEmblemButton(Item emblemCost, InventorySlot emblemSlot, double cost, double credits, Button button)
    {
        if (!GM.player.CanAffordItem(emblemCost, GM, 1))
        {
            button.interactable = false;
            emblemSlot.CannotAfford();
        }
        else
        {

            if (cost > credits)
            {
                button.interactable = false;

            }
            else
            {
                button.interactable = true;
            }
        }
    }

    /// <summary>
    /// Fills the 18 disposal slots for the current page from the held material stacks, each with
    /// its per-unit ooze value for the selected ooze type.
    /// </summary>
    public void DisplayInventoryForDisposal()
    {
        // The page offset uses 18 per slot page.
        int start = disposalPage * 18;
        int maxItems = GM.player.inv.materials.Count;
        for (int i = 0; i < 18; i++)
        {
            disposalInventorySlots[i].gameObject.SetActive(true);
            // Slots past the last held stack are hidden, so a partly filled page shows only real
            // stacks.
            if (i < maxItems && start < maxItems)
            {
                // The entry is loaded by stack, so two stacks of the same material appear as two
                // slots.
                ItemData data = new ItemData(GM.player.inv.materials[start].id);
                // The per-unit ooze value is computed for each stack.
                double costOoze = DetermineOozeDisposalAmount(data);
                disposalInventorySlots[i].LoadItem(data, GM.player.inv.materials[start].quantity, costOoze,
                    GM.player.bazaar.selectedOozeType);
            }
            else
            {
                disposalInventorySlots[i].gameObject.SetActive(false);
            }

            // Slots past inventory capacity are also hidden.
            if (start >= GM.inventoryMgr.invMaterialSize)
            {
                disposalInventorySlots[i].gameObject.SetActive(false);
            }
            start++;
        }
    }

    /// <summary>
    /// Fills the six trade slots in three passes that share the slot index: slots holding an
    /// offered trade, then unlocked slots with no trade left, which show the sold-out label, then
    /// locked slots. Example: 4 unlocked and 2 offered gives slots 0–1 trades, 2–3 sold out and 4–5
    /// locked.
    /// </summary>
    public void DisplayTrades()
    {
        int slot = 0;
        for (; slot < GM.player.bazaar.tradeOptions.Count; slot++)
        {
            // Stops at 6 slots or at the number of unlocked trades, even if more trade options
            // exist.
            if (slot >= 6 || slot >= GM.player.bazaar.CalcAvailableTrades(bazaarFeature))
                break;

            tradeSlot[slot].SetActive(true);
            CustomFunx.HideObject(tradeSlotLockImage[slot].gameObject);
            CustomFunx.HideObject(exhaustedStockLabel[slot].gameObject);
            tradeGiveSlot[slot].AddItem(GM.player.bazaar.tradeOptions[slot].itemGiven, true);
            tradeReceiveSlot[slot].AddItem(GM.player.bazaar.tradeOptions[slot].itemReceived);

            // Affordability is checked on the given item only.
            bool canAfford = GM.player.CanAffordItem(GM.player.bazaar.tradeOptions[slot].itemGiven, GM, 1f);
            int numOwnedMats = GM.inventoryMgr.GetItemCountFromInventory(GM.player.bazaar.tradeOptions[slot].itemReceived.id, ItemType.material, false, false);

            // With material inventory full, a trade is also blocked when no stack of the received
            // item exists to add to.
            if (GM.inventoryMgr.invMaterialSize <= GM.player.inv.materials.Count && numOwnedMats == 0)
                canAfford = false;

            if (!canAfford)
            {
                makeTradeButton[slot].interactable = false;
                tradeGiveSlot[slot].CannotAfford();
            }
            else
            {
                makeTradeButton[slot].interactable = true;
            }

            // Reset buttons share one pool: all enabled while any reset remains, all disabled at
            // 0.
            if (GM.player.bazaar.tradeResets > 0)
            {
                resetTradeButton[slot].interactable = true;
            }
            else
            {
                resetTradeButton[slot].interactable = false;
            }
        }

        // unlocked slots without a trade show as sold out
        for (; slot < GM.player.bazaar.CalcAvailableTrades(bazaarFeature) && slot < 6; slot++)
        {
            // The loop continues from where the first loop stopped.
            tradeSlot[slot].SetActive(false);
            CustomFunx.HideObject(tradeSlotLockImage[slot].gameObject);
            CustomFunx.ShowObject(exhaustedStockLabel[slot].gameObject);
        }

        // remaining slots are locked
        for (; slot < 6; slot++)
        {
            tradeSlot[slot].SetActive(false);
            CustomFunx.ShowObject(tradeSlotLockImage[slot].gameObject);
            CustomFunx.HideObject(exhaustedStockLabel[slot].gameObject);
        }
    }

    /// <summary>
    /// Disposes of qty units of a material for ooze and bazaar XP. Example: 10 units of a level 5
    /// item give 10 × 5 × 2 = 100 XP before the level falloff. The auto path pays half the ooze and
    /// a quarter of the XP and does not remove items from the inventory here.
    /// </summary>
    public void DisposeItem(int id, int qty, bool auto = false)
    {
        // Metrics and quest progress are counted in full even on the auto path.
        GM.player.inv.GetItemMetrics(id).UpdateMetric(MetricType.disposed, qty);
        GM.player.quester.ApplyQuestProgress(QuestType.disposal, qty);

        // Ooze is the per-unit value times quantity, using the ooze type selected now.
        double amount = DetermineOozeDisposalAmount(new Item(id, qty).GetData()) * qty;
        double awardedXp = qty * new Item(id, qty).GetData().level * 2;

        if (auto)
        {
            amount *= 0.5;
            awardedXp *= 0.25;
        }

        GM.player.GainResource(GM.player.bazaar.selectedOozeType, amount, GM, false, true, false);
        // Only manual disposal takes the material out of the inventory here.
        if (auto == false)
            GM.inventoryMgr.DestroyMaterial(id, qty, Feature.bazaar);

        // XP is granted after the ooze.
        if (GainBazaarXP(awardedXp) == true)
        {
            UpdateUpgradePoints();
        }


        UpdateFeatureXpBar();

        // The UI is refreshed only while the disposal screen is open. The auto path leaves the
        // selection and grid alone, and refreshes only the ooze options.
        if (bazaarMode == BazaarMode.dispose)
        {
            if (auto == false)
            {
                CancelButton();
                DisplayInventoryForDisposal();
            }
            ShowAvailableOozes();
        }
    }

    /// <summary>
    /// Handler for the dispose button. Recounts the selected material in the inventory, clamps the
    /// chosen quantity to what is held and disposes of it; if none is held, the selection is reset.
    /// </summary>
    public void DisposeItemBtnPressed()
    {
        // Counts what is held at press time, since the grid may be older than the inventory.
        int howManyHeld = GM.inventoryMgr.GetItemCountFromInventory(selectedDisposalItemSlot.data.id, ItemType.material, false, false);
        if (howManyHeld == 0)
        {
            quantitySelectedForDisposal = 0;
            GM.PopUpMessage("You don't own any of that item to dispose!");
            DisplayInventoryForDisposal();
            CancelButton();
        }
        else
        {
            // The chosen quantity is capped at what is held, so disposing cannot take more than
            // the inventory holds.
            if (howManyHeld < quantitySelectedForDisposal)
                quantitySelectedForDisposal = howManyHeld;

            // The popup is built after DisposeItem has run. By then CancelButton has cleared the
            // grid selection, but the detail slot keeps its data for the name.
            DisposeItem(selectedDisposalItemSlot.data.id, quantitySelectedForDisposal);
            GM.PopUpMessage("You disposed of " + quantitySelectedForDisposal.ToString() + " " + selectedDisposalItemSlot.data.name + " for " + DisplayConversions.Production(selectedItemTotalDisposalOoze, TimePerSettings.none));
        }
    }

    #region entering sub-screens

    /// <summary>
    /// Opens the database screen on the current page and shows the one-time hint 46 the first time.
    /// </summary>
    public void EnterDatabaseMode()
    {
        // Set before ChangeDatabasePage so every helper sees database mode.
        bazaarMode = BazaarMode.database;
        ChangeDatabasePage(0);

        Hint hint = GM.player.GetHint(46);

        // The hint is marked complete as soon as it is shown, so it appears only once per save.
        if (hint.completed == false)
        {
            GM.GenHintBox(ArrowDir.none, 0, 0, "On the database screen, every material in the game has an entry, but you can only see info " +
                "on items you've found.  Click one to see more details.", "Choose\nOne");
            hint.CompleteHint();
        }
    }

    /// <summary>
    /// Opens the disposal screen: refreshes the current page, clears any old selection and shows
    /// the ooze options unlocked at the current level.
    /// </summary>
    public void EnterDisposalMode()
    {
        // Must be set before CancelButton, which clears the selection of whatever mode is current.
        bazaarMode = BazaarMode.dispose;
        ChangeDisposalPage(0);
        CancelButton();
        ShowAvailableOozes();
    }

    /// <summary>
    /// Opens the emblem screen and redraws every exchange row.
    /// </summary>
    public void EnterEmblemMode()
    {
        bazaarMode = BazaarMode.emblem;
        DisplayEmblemExchanges();
    }

    /// <summary>
    /// Opens the store: loads the current page of stock and clears any old selection.
    /// </summary>
    public void EnterPurchaseMode()
    {
        bazaarMode = BazaarMode.purchase;

        UpdateStoreStock();
        CancelButton();
        // Unlike the Update tick, this restock label is not divided by workerEffect; the next tick
        // overwrites it.
        storeRestockText.text = "Stock refreshes in " + DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.stockResetTimer, 2);
    }

    /// <summary>
    /// Opens the trade screen, draws the slots and shows the reset timers.
    /// </summary>
    public void EnterTradeMode()
    {
        bazaarMode = BazaarMode.trade;
        DisplayTrades();
        UpdateTradeTimers();
    }

    /// <summary>
    /// Opens the upgrade screen and fills the upgrade costs, the upgrade-point prices and the bonus
    /// summary.
    /// </summary>
    public void EnterUpgradeMode()
    {
        bazaarMode = BazaarMode.upgrades;
        UpdateUpgradesBox();
        UpdateUpgradePointPurchaseBox();
        UpdateBonusOverlayText();
    }

    #endregion

    /// <summary>
    /// Grants feature XP with a falloff above level 15. Example: at level 20 the amount is scaled
    /// by 0.95²⁰ ≈ 0.36. Returns the feature's GainXP result, which callers treat as a level gain.
    /// </summary>
    public bool GainBazaarXP(double amount)
    {
        // At level 15 and below, XP is granted in full.
        if (bazaarFeature.level > 15)
        {
            amount *= Math.Pow(0.95, bazaarFeature.level);
        }
        return bazaarFeature.GainXP(amount, GM);
    }

    /// <summary>
    /// Credit price of an emblem exchange: 1.5 raised to the target rarity's ordinal, doubled for
    /// downward trades, times 500 divided by the exchange-rate upgrade value, rounded up. Example:
    /// ordinal 2, upward, upgrade value 1 gives ceil(500 × 2.25) = 1125.
    /// </summary>
    public double GetEmblemExchangeCost(Rarity targetRarity, bool tradeUpwards)
    {
        double cost = Math.Pow(1.5, Convert.ToInt16(targetRarity));

        // Trading down costs twice the credits of trading up.
        if (tradeUpwards == false)
            cost *= 2;

        // A larger exchange-rate upgrade value lowers the price.
        return System.Math.Ceiling((double)500 / GM.player.bazaar.GetUpgradeValue(3, false) * cost);
    }

    /// <summary>
    /// Closes the database entry view; the database grid underneath is not redrawn.
    /// </summary>
    public void HideDbEntry()
    {
        GM.TabSwitcher(itemEntryContainer, false, false);
    }

    /// <summary>
    /// Completes offered trade whichTrade: removes the given material, adds the received item,
    /// records metrics, XP and credits, and has the bazaar data replace that slot's trade. A trade
    /// the player cannot afford only shows a popup.
    /// </summary>
    public void MakeTrade(int whichTrade)
    {
        // Indexes tradeOptions directly, so whichTrade must be one of the slots shown by
        // DisplayTrades.
        TradeOption thisTrade = GM.player.bazaar.tradeOptions[whichTrade];

        if (GM.player.CanAffordItem(thisTrade.itemGiven, GM, 1))
        {
            GM.cheevMgr.CheckCheevProgress(5240, 1);
            GM.player.quester.ApplyQuestProgress(QuestType.trade, 1);
            // The given material is removed before the received item is added.
            GM.inventoryMgr.DestroyMaterial(thisTrade.itemGiven.id, thisTrade.itemGiven.quantity, Feature.bazaar);
            GM.inventoryMgr.GainItem(thisTrade.itemReceived, false, Feature.bazaar);
            GM.player.inv.GetItemMetrics(thisTrade.itemReceived.id).UpdateMetric(MetricType.traded, thisTrade.itemReceived.quantity);
            // A flat 50 XP per trade.
            GainBazaarXP(50);
            UpdateFeatureXpBar();
            // Credits equal the given quantity, but AwardCredits grants them only while in
            // purchase mode.
            AwardCredits(thisTrade.itemGiven.quantity);
            // Generates the replacement trade for this slot with a different flag pair from
            // ResetTrade and the debug reset.
            GM.player.bazaar.GenerateNewTrade(GM, whichTrade, false, true);
            GM.PopUpMessage("Trade completed!");
        }
        else
        {
            GM.PopUpBox("You cannot afford that trade!", "Try a different one, failsauce!", 1, Feature.bazaar);
        }
    }

    /// <summary>
    /// Maps nav button strings to modes; unrecognised strings are ignored.
    /// </summary>
    public void NavButtonPress(string whichButton)
    {
        switch (whichButton)
        {
            case "purchase":
                ChangeMode(BazaarMode.purchase);
                break;
            case "disposal":
                ChangeMode(BazaarMode.dispose);
                break;
            case "trade":
                ChangeMode(BazaarMode.trade);
                break;
            case "emblems":
                ChangeMode(BazaarMode.emblem);
                break;
            case "database":
                ChangeMode(BazaarMode.database);
                break;
            case "upgrades":
                ChangeMode(BazaarMode.upgrades);
                break;
        }
    }

    /// <summary>
    /// Buys quantitySelectedForPurchase units of the selected store item. UpdateTotalPurchaseCost
    /// works out the final price and the go or no-go answer, and the item is added, the resource
    /// spent, credits and XP granted and the store stock reduced.
    /// </summary>
    public void PurchaseItem()
    {
        // Recomputes the price first, so selectedItemTotalPurchaseCost holds the discounted total
        // spent below.
        if (UpdateTotalPurchaseCost() == true)
        {
            // The item is added before the payment is taken.
            Item itemBought = new Item(selectedPurchaseItemSlot.data.id, quantitySelectedForPurchase);
            GM.inventoryMgr.GainItem(itemBought, false, Feature.bazaar);
            // The bought metric goes up by 1 per purchase, not by the quantity.
            GM.player.inv.GetItemMetrics(itemBought.id).UpdateMetric(MetricType.bought, 1);
            // Paid in the item's own cost resource type.
            GM.player.SpendResource(selectedPurchaseItemSlot.data.resourceCostType, selectedItemTotalPurchaseCost);
            // Credits are quantity × item level. Example: 5 units of a level 8 item give 40
            // credits and 80 XP before falloff.
            AwardCredits(quantitySelectedForPurchase * selectedPurchaseItemSlot.data.level);
            if (GainBazaarXP(quantitySelectedForPurchase * selectedPurchaseItemSlot.data.level * 2) == true)
            {
                UpdateUpgradePoints();
            }

            UpdateFeatureXpBar();
            // Finds the stock entry for this item and shown quantity; buying the whole entry
            // removes it, otherwise it is reduced.
            ItemStock stockItem = GM.player.bazaar.GetItemStock(itemBought.id, selectedPurchaseItemSlot.itemQty);
            if (stockItem.quantity == quantitySelectedForPurchase)
            {
                GM.player.bazaar.itemStock.Remove(stockItem);
            }
            else
            {
                stockItem.quantity -= quantitySelectedForPurchase;
            }

            // Clears the detail panel and redraws the page so the new stock shows.
            CancelButton();
            UpdateStoreStock();
            selectedPurchaseGridSlot.DeselectItem();
            GM.PopUpMessage("You bought " + quantitySelectedForPurchase.ToString() + " " + selectedPurchaseItemSlot.data.name + "!");

            GM.player.quester.ApplyQuestProgress(QuestType.marketplacePurchase, quantitySelectedForPurchase);

        }
    }

    /// <summary>
    /// Replaces the trade in slot `which` with a new one if a trade reset is available, using up
    /// one reset.
    /// </summary>
    public void ResetTrade(int which)
    {
        if (GM.player.bazaar.tradeResets > 0)
        {
            GM.player.bazaar.GenerateNewTrade(GM, which, false, false);
            GM.player.bazaar.tradeResets--;
            GM.PopUpMessage("Trade Reset!");
        }
    }

    /// <summary>
    /// Handler when a grid slot is clicked, in purchase or dispose mode. Highlights the new slot,
    /// copies it into the detail slot and sets the default quantity. In dispose mode keepQty leaves
    /// the chosen quantity as it is.
    /// </summary>
    public void SelectItem(StoreSellSlot slot, bool keepQty = false)
    {
        switch (bazaarMode)
        {
            case BazaarMode.purchase:
                // The old highlight is removed only when a different slot is picked, so clicking
                // the same slot again keeps it.
                if (selectedPurchaseGridSlot != null)
                {
                    if (selectedPurchaseGridSlot != slot)
                    {
                        selectedPurchaseGridSlot.DeselectItem();
                        selectedPurchaseGridSlot = slot;
                    }
                }
                else
                {
                    selectedPurchaseGridSlot = slot;
                }

                selectedPurchaseItemSlot.gameObject.SetActive(true);
                purchaseItemAmountInput.gameObject.SetActive(true);
                totalCostContainer.gameObject.SetActive(true);

                // The copy is taken before the space calculation, which reads the copied item's
                // ID.
                selectedPurchaseItemSlot.CopySlot(slot);
                // Fills the held, empty-slot and room fields that the text below and the quantity
                // clamps rely on.
                CalculateInventorySpaceAvailable(selectedPurchaseItemSlot.data.id);
                inventorySpaceLeftText.text = "Your inventory has:\n"
                    + currentEmptyInvSlots + " empty slots\n"
                    + currentlyHeldAmount + " of these\n"
                    + "Space for " + DisplayConversions.Display_KMBT(howMuchRoomForNewItems) + " more";
                // The default quantity is 1 if anything fits, otherwise 0 with buying disabled.
                if (howMuchRoomForNewItems > 0)
                {
                    purchaseItemButton.interactable = true;
                    quantitySelectedForPurchase = 1;
                    purchaseItemAmountInput.SetTextWithoutNotify("1");
                }
                else
                {
                    purchaseItemAmountInput.SetTextWithoutNotify("0");
                    quantitySelectedForPurchase = 0;
                    purchaseItemButton.interactable = false;
                }
                // Recomputes the total and may change the buy button state again.
                UpdateTotalPurchaseCost();
                break;
            case BazaarMode.dispose:
                // Dispose selection follows the same highlight rules as purchase.
                if (selectedDisposalGridSlot != null)
                {
                    if (selectedDisposalGridSlot != slot)
                    {
                        selectedDisposalGridSlot.DeselectItem();
                        selectedDisposalGridSlot = slot;
                    }
                }
                else
                {
                    selectedDisposalGridSlot = slot;
                }

                selectedDisposalItemSlot.gameObject.SetActive(true);
                disposalItemAmountInput.gameObject.SetActive(true);
                totalAwardedContainer.gameObject.SetActive(true);

                // The detail slot's cost, copied here, is the per-unit ooze value that
                // UpdateDisposalValueTotalAmount multiplies.
                selectedDisposalItemSlot.CopySlot(slot);
                disposeItemButton.interactable = true;
                // keepQty is used when the slot is re-selected after an ooze change, so the
                // quantity survives the refresh.
                if (!keepQty)
                {
                    quantitySelectedForDisposal = 1;
                    disposalItemAmountInput.SetTextWithoutNotify("1");
                }
                UpdateDisposalValueTotalAmount();
                break;
        }
    }

    /// <summary>
    /// Shows the ooze output choices unlocked at the current feature level. Below level 3 the whole
    /// selector is hidden; the higher ooze types unlock at levels 3, 5, 8, 12 and 20, and option 0
    /// is never hidden here.
    /// </summary>
    public void ShowAvailableOozes()
    {
        // Below level 3 only plain ooze is possible, so the selector is hidden.
        if (bazaarFeature.level < 3)
        {
            oozeSelectionContainer.gameObject.SetActive(false);
        }
        else
        {
            oozeSelectionContainer.gameObject.SetActive(true);

            if (bazaarFeature.level >= 3)
            {
                oozeSelectionOptions[1].gameObject.SetActive(true);
            }
            else
            {
                oozeSelectionOptions[1].gameObject.SetActive(false);
            }

            if (bazaarFeature.level >= 5)
            {
                oozeSelectionOptions[2].gameObject.SetActive(true);
            }
            else
            {
                oozeSelectionOptions[2].gameObject.SetActive(false);
            }

            if (bazaarFeature.level >= 8)
            {
                oozeSelectionOptions[3].gameObject.SetActive(true);
            }
            else
            {
                oozeSelectionOptions[3].gameObject.SetActive(false);
            }

            if (bazaarFeature.level >= 12)
            {
                oozeSelectionOptions[4].gameObject.SetActive(true);
            }
            else
            {
                oozeSelectionOptions[4].gameObject.SetActive(false);
            }

            if (bazaarFeature.level >= 20)
            {
                oozeSelectionOptions[5].gameObject.SetActive(true);
            }
            else
            {
                oozeSelectionOptions[5].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the confirmation panel with the given question. ConfirmPurchase and CancelButton are
    /// the ways out.
    /// </summary>
    public void ShowConfirmation(string confText)
    {
        GM.TabSwitcher(confirmationPanel, true, false);
        confirmationText.text = confText;
    }

    /// <summary>
    /// Opens a material's database entry: name, image and description (masked until acquired), gain
    /// and use counts, the amount held, the auto-dispose switches, and tooltips listing unlocked
    /// maps where it can drop.
    /// </summary>
    public void ShowDbEntry(ItemData data, ItemMetrics itemMetrics)
    {
        // Totals gained across all sources. Anything above 0 counts as discovered and unmasks the
        // entry.
        int totalAcquired = itemMetrics.TotalAcquired(ItemType.material);
        // Stored for next and previous navigation and the auto-dispose toggles.
        selectedItemMetrics = itemMetrics;

        // The auto-dispose box appears only after purchase 259 is owned, and never for weird-type
        // items.
        if (GM.player.GetPurchase(259).purchased > 0 && data.type != ItemType.weird)
        {
            autoDisposalBox.gameObject.SetActive(true);
            UpdateAutoDisposeToggle();
        }
        else
        {
            autoDisposalBox.gameObject.SetActive(false);
        }
        // The panel is shown before its content is filled.
        GM.TabSwitcher(itemEntryContainer, true, false);

        // Undiscovered items show placeholders for name, image and description, but their counters
        // are still shown.
        if (totalAcquired > 0)
        {
            itemNameText.text = data.name;
        }
        else
        {
            itemNameText.text = "??????";
        }

        if (totalAcquired > 0)
        {
            itemImage.sprite = data.image;
        }
        else
        {
            itemImage.sprite = questionMark;
        }

        if (totalAcquired > 0)
        {
            itemDescText.text = data.desc;
        }
        else
        {
            itemDescText.text = "??????";
        }

        // Gained-from index 0 is the total; indices 1 to 4 split it by combat, bought, traded and
        // other.
        gainedFromText[0].text = totalAcquired.ToString("n0");
        gainedFromText[1].text = itemMetrics.GetMetricValue(MetricType.gainCombat).ToString("n0");
        gainedFromText[2].text = itemMetrics.GetMetricValue(MetricType.bought).ToString("n0");
        gainedFromText[3].text = itemMetrics.GetMetricValue(MetricType.traded).ToString("n0");
        gainedFromText[4].text = itemMetrics.GetMetricValue(MetricType.gainOther).ToString("n0");

        // Consumed index 0 is the total; 1 is spent and 2 is disposed.
        consumedByText[0].text = itemMetrics.TotalConsumed(ItemType.material).ToString("n0");
        consumedByText[1].text = itemMetrics.GetMetricValue(MetricType.spent).ToString("n0");
        consumedByText[2].text = itemMetrics.GetMetricValue(MetricType.disposed).ToString("n0");

        // Undiscovered items always show 0 held without asking the inventory.
        if (totalAcquired > 0)
        {
            // A null result means the item was acquired once but none is held now.
            Item itemInInventory = GM.inventoryMgr.GetSpecificItemFromInventory(data.id, data.type);
            if (itemInInventory == null)
            {
                amountInInventoryText.text = "0";
            }
            else
            {
                amountInInventoryText.text = itemInInventory.quantity.ToString("n0");
            }
        }
        else
        {
            amountInInventoryText.text = "0";
        }

        //find the details on where it was found
        List<MapData> foundOverworlds = new List<MapData>();
        // One list per map category, each built by the same three-source search below.
        List<MapData> foundDungeons = new List<MapData>();
        List<MapData> foundSecret = new List<MapData>();
        List<MapData> foundTunnels = new List<MapData>();
        List<MapData> foundInfinitys = new List<MapData>();

        // Only unlocked maps are searched, so the tooltips never reveal locked locations.
        foreach (Map thisMapPivot in GM.player.maps.overworlds)
        {
            if (thisMapPivot.unlocked == true)
            {
                // Loads the map's data; a map whose data stays null is skipped.
                thisMapPivot.GetData();

                if (thisMapPivot.data != null)
                {
                    // Source 1: the map's own material drop table.
                    foreach (Drop drop in thisMapPivot.GetMatDropTable().drops)
                    {
                        if (drop.itemID == data.id)
                        {
                            foundOverworlds = AddMapToList(thisMapPivot.data, foundOverworlds);
                        }
                    }
                    // Source 2: any regular enemy met on the map whose drop table holds the item.
                    foreach (int enemyID in thisMapPivot.data.enemiesEncountered)
                    {
                        if (EnemyDB.GetEnemyData(enemyID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundOverworlds = AddMapToList(thisMapPivot.data, foundOverworlds);
                        }
                    }
                    // Source 3: rare enemies, listed as drops whose itemID is an enemy ID.
                    foreach (Drop rareEnemy in thisMapPivot.data.rareEnemies.drops)
                    {
                        if (EnemyDB.GetEnemyData(rareEnemy.itemID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundOverworlds = AddMapToList(thisMapPivot.data, foundOverworlds);
                        }
                    }
                }
            }
        }
        // The same three-source search for dungeons.
        foreach (Map thisMapPivot in GM.player.maps.dungeons)
        {
            if (thisMapPivot.unlocked == true)
            {
                thisMapPivot.GetData();

                if (thisMapPivot.data != null)
                {
                    foreach (Drop drop in thisMapPivot.GetMatDropTable().drops)
                    {
                        if (drop.itemID == data.id)
                        {
                            foundDungeons = AddMapToList(thisMapPivot.data, foundDungeons);
                        }
                    }
                    foreach (int enemyID in thisMapPivot.data.enemiesEncountered)
                    {
                        if (EnemyDB.GetEnemyData(enemyID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundDungeons = AddMapToList(thisMapPivot.data, foundDungeons);
                        }
                    }
                    foreach (Drop rareEnemy in thisMapPivot.data.rareEnemies.drops)
                    {
                        if (EnemyDB.GetEnemyData(rareEnemy.itemID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundDungeons = AddMapToList(thisMapPivot.data, foundDungeons);
                        }
                    }
                }
            }
        }
        // The same search for secret areas.
        foreach (Map thisMapPivot in GM.player.maps.secret)
        {
            if (thisMapPivot.unlocked == true)
            {
                thisMapPivot.GetData();

                if (thisMapPivot.data != null)
                {
                    foreach (Drop drop in thisMapPivot.GetMatDropTable().drops)
                    {
                        if (drop.itemID == data.id)
                        {
                            foundSecret = AddMapToList(thisMapPivot.data, foundSecret);
                        }
                    }
                    foreach (int enemyID in thisMapPivot.data.enemiesEncountered)
                    {
                        if (EnemyDB.GetEnemyData(enemyID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundSecret = AddMapToList(thisMapPivot.data, foundSecret);
                        }
                    }
                    foreach (Drop rareEnemy in thisMapPivot.data.rareEnemies.drops)
                    {
                        if (EnemyDB.GetEnemyData(rareEnemy.itemID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundSecret = AddMapToList(thisMapPivot.data, foundSecret);
                        }
                    }
                }
            }
        }
        // The same search for tunnels.
        foreach (Map thisMapPivot in GM.player.maps.tunnels)
        {
            if (thisMapPivot.unlocked == true)
            {
                thisMapPivot.GetData();

                if (thisMapPivot.data != null)
                {
                    foreach (Drop drop in thisMapPivot.GetMatDropTable().drops)
                    {
                        if (drop.itemID == data.id)
                        {
                            foundTunnels = AddMapToList(thisMapPivot.data, foundTunnels);
                        }
                    }
                    foreach (int enemyID in thisMapPivot.data.enemiesEncountered)
                    {
                        if (EnemyDB.GetEnemyData(enemyID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundTunnels = AddMapToList(thisMapPivot.data, foundTunnels);
                        }
                    }
                    foreach (Drop rareEnemy in thisMapPivot.data.rareEnemies.drops)
                    {
                        if (EnemyDB.GetEnemyData(rareEnemy.itemID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundTunnels = AddMapToList(thisMapPivot.data, foundTunnels);
                        }
                    }
                }
            }
        }
        // The same search for infinity portals.
        foreach (Map thisMapPivot in GM.player.maps.infinity)
        {
            if (thisMapPivot.unlocked == true)
            {
                thisMapPivot.GetData();

                if (thisMapPivot.data != null)
                {
                    foreach (Drop drop in thisMapPivot.GetMatDropTable().drops)
                    {
                        if (drop.itemID == data.id)
                        {
                            foundInfinitys = AddMapToList(thisMapPivot.data, foundInfinitys);
                        }
                    }
                    foreach (int enemyID in thisMapPivot.data.enemiesEncountered)
                    {
                        if (EnemyDB.GetEnemyData(enemyID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundInfinitys = AddMapToList(thisMapPivot.data, foundInfinitys);
                        }
                    }
                    foreach (Drop rareEnemy in thisMapPivot.data.rareEnemies.drops)
                    {
                        if (EnemyDB.GetEnemyData(rareEnemy.itemID).dropTable.HasSpecificDrop(data.id) == true)
                        {
                            foundInfinitys = AddMapToList(thisMapPivot.data, foundInfinitys);
                        }
                    }
                }
            }
        }

        // Each tooltip starts with a header line. An entry is added for every found map, and if
        // the text still equals the header afterwards, a "not found" message replaces it.
        string tooltip = "Found in these unlocked overworlds:\n";
        foreach (MapData foundMap in foundOverworlds)
        {
            // A newline is added only before the second and later entries.
            if (tooltip != "Found in these unlocked overworlds:\n")
            {
                tooltip += "\n";
            }
            tooltip += foundMap.mapLevel.ToString() + " - " + foundMap.mapName;
        }
        if (tooltip == "Found in these unlocked overworlds:\n")
        {
            tooltip = "Not found in any unlocked overworlds";
        }
        // Tooltips are keyed by the icon's GameObject name, so renaming an icon in the scene
        // disconnects its tooltip.
        GM.tooltipPopup.tooltips[foundInMapImage[0].name] = tooltip;

        tooltip = "Found in these unlocked dungeons:\n";
        foreach (MapData foundMap in foundDungeons)
        {
            if (tooltip != "Found in these unlocked dungeons:\n")
            {
                tooltip += "\n";
            }
            tooltip += foundMap.mapLevel.ToString() + " - " + foundMap.mapName;
        }
        if (tooltip == "Found in these unlocked dungeons:\n")
        {
            tooltip = "Not found in any unlocked dungeons";
        }
        GM.tooltipPopup.tooltips[foundInMapImage[1].name] = tooltip;

        tooltip = "Found in these unlocked secret areas:\n";
        foreach (MapData foundMap in foundSecret)
        {
            if (tooltip != "Found in these unlocked secret areas:\n")
            {
                tooltip += "\n";
            }
            tooltip += foundMap.mapLevel.ToString() + " - " + foundMap.mapName;
        }
        if (tooltip == "Found in these unlocked secret areas:\n")
        {
            tooltip = "Not found in any unlocked secret areas";
        }
        GM.tooltipPopup.tooltips[foundInMapImage[2].name] = tooltip;

        tooltip = "Found in these unlocked tunnels:\n";
        foreach (MapData foundMap in foundTunnels)
        {
            if (tooltip != "Found in these unlocked tunnels:\n")
            {
                tooltip += "\n";
            }
            tooltip += foundMap.mapLevel.ToString() + " - " + foundMap.mapName;
        }
        if (tooltip == "Found in these unlocked tunnels:\n")
        {
            tooltip = "Not found in any unlocked tunnels";
        }
        GM.tooltipPopup.tooltips[foundInMapImage[3].name] = tooltip;

        tooltip = "Found in these unlocked infinity portals:\n";
        foreach (MapData foundMap in foundInfinitys)
        {
            if (tooltip != "Found in these unlocked infinity portals:\n")
            {
                tooltip += "\n";
            }
            tooltip += foundMap.mapLevel.ToString() + " - " + foundMap.mapName;
        }
        if (tooltip == "Found in these unlocked infinity portals:\n")
        {
            tooltip = "Not found in any unlocked infinity portals";
        }
        GM.tooltipPopup.tooltips[foundInMapImage[4].name] = tooltip;
    }

    /// <summary>
    /// Cycles the autoSalvage metric of the open entry: 0 off, 1 on, 2 on while keeping one stack.
    /// The keep-stack switch swaps 1 and 2 and does nothing at 0; the main switch turns 0 into 1
    /// and 1 or 2 into 0.
    /// </summary>
    public void ToggleAutoDispose(bool keepStack)
    {
        // The metric is stored as a number and converted to an int state here.
        int currentSetting = Convert.ToInt32(selectedItemMetrics.GetMetricValue(MetricType.autoSalvage));
        if (keepStack)
        {
            if (currentSetting == 1)
                currentSetting = 2;
            else if (currentSetting == 2)
                currentSetting = 1;
        }
        else
        {
            if (currentSetting == 1 || currentSetting == 2)
                currentSetting = 0;
            else if (currentSetting == 0)
                currentSetting = 1;
        }
        // The new state is written back before the toggles are synced.
        selectedItemMetrics.SetMetricValue(MetricType.autoSalvage, currentSetting);

        UpdateAutoDisposeToggle();
    }

    /// <summary>
    /// Flips whether upgrade purchases need confirmation and syncs the toggle without re-firing it.
    /// </summary>
    public void ToggleConfirmation()
    {
        GM.player.bazaar.confirmPurchases = !GM.player.bazaar.confirmPurchases;

        UpdateConfirmationToggle();
    }

    /// <summary>
    /// Sets both auto-dispose toggles from the stored state without firing their handlers. The
    /// keep-stack toggle is visible only when auto-dispose is on; values other than 0 to 2 change
    /// nothing.
    /// </summary>
    public void UpdateAutoDisposeToggle()
    {
        int data = Convert.ToInt32(selectedItemMetrics.GetMetricValue(MetricType.autoSalvage));
        switch (data)
        {
            case 0:
                autoDisposeToggle.SetIsOnWithoutNotify(false);
                keep1StackToggle.gameObject.SetActive(false);
                keep1StackToggle.SetIsOnWithoutNotify(false);
                break;
            case 1:
                autoDisposeToggle.SetIsOnWithoutNotify(true);
                keep1StackToggle.gameObject.SetActive(true);
                keep1StackToggle.SetIsOnWithoutNotify(false);
                break;
            case 2:
                autoDisposeToggle.SetIsOnWithoutNotify(true);
                keep1StackToggle.gameObject.SetActive(true);
                keep1StackToggle.SetIsOnWithoutNotify(true);
                break;
        }
    }

    /// <summary>
    /// Recomputes the cached multipliers. Most are a global mod × the matching upgrade value × a
    /// shared talent bonus; restock and trade-reset speed use the market building's upgrade 4 in
    /// place of the talent bonus. Upgrade indices: 0 quantity, 1 quality, 2 restock, 3 exchange
    /// rate, 4 trade reset, 6 disposal.
    /// </summary>
    public void UpdateBonuses()
    {
        // The talent bonus is computed once and shared by four multipliers.
        double talentBonus = GM.player.TalentBonusRollUp(GM, GM.player.heroes, 3051, 0, 1);

        bazaarQuantity = GM.GetGlobalModValue(GlobalModTypes.bazaarPurchQuantity, true, ModType.mult)
            * GM.player.bazaar.GetUpgradeValue(0, false) * talentBonus;
        bazaarQuality = GM.GetGlobalModValue(GlobalModTypes.bazaarPurchQuality, true, ModType.mult)
            * GM.player.bazaar.GetUpgradeValue(1, false) * talentBonus;
        //no bazaarSelection at the moment
        bazaarStoreRefresh = GM.GetGlobalModValue(GlobalModTypes.bazaarRestockSpeed, true, ModType.mult)
            * GM.player.bazaar.GetUpgradeValue(2, false) * GM.marketplaceMgr.marketBuilding.GetUpgradeAmount(4, false);
        // The exchange rate is cached here, but GetEmblemExchangeCost reads upgrade 3 directly and
        // not this value.
        bazaarExchangeRate = GM.GetGlobalModValue(GlobalModTypes.bazaarExchangeRate, true, ModType.mult)
            * GM.player.bazaar.GetUpgradeValue(3, false) * talentBonus;
        bazaarTradeReset = GM.GetGlobalModValue(GlobalModTypes.bazaarTradeResetSpeed, true, ModType.mult)
            * GM.player.bazaar.GetUpgradeValue(4, false) * GM.marketplaceMgr.marketBuilding.GetUpgradeAmount(4, false);

        bazaarDisposal = GM.GetGlobalModValue(GlobalModTypes.bazaarDisposal, true, ModType.mult)
            * GM.player.bazaar.GetUpgradeValue(6, false) * talentBonus;

        // The purchase discount comes from the global mod alone, with no upgrade or talent part.
        bazaarPurchaseDiscount = GM.GetGlobalModValue(GlobalModTypes.bazaarPurchDiscount, true, ModType.mult);
    }

    /// <summary>
    /// Writes the bonus summary, one value per line, in the order of the labels: quantity, quality,
    /// store cap, restock time, trade reset times (all, then single), exchange rate, highest emblem
    /// rarity, disposal and material capacity.
    /// </summary>
    public void UpdateBonusOverlayText()
    {
        // The emblem line casts the highestUpEmblem formula from DisplayEmblemExchanges to Rarity,
        // so both are taken from the same upgrade level.
        bonusesText.text = DisplayConversions.Xmult(bazaarQuantity, 2) + "\n" +
            DisplayConversions.Xmult(bazaarQuality, 2) + "\n" +
            GM.player.bazaar.DetermineStoreSellItemCap(GM, bazaarFeature.level).ToString("n0") + "\n" +
            DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.CalculateStockResetTime(GM, false), 2) + "\n" +
            DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.ResetAllTradeTimer(GM, true), 2) + "\n" +
            DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.ResetSingleTradeTimer(GM, true), 2) + "\n" +
            DisplayConversions.Xmult(bazaarExchangeRate, 2) + "\n" +
            ((Rarity)(Convert.ToInt16(Math.Ceiling(GM.player.bazaar.upgradeLevels[5] / (double)2)) + 1)).ToString() + "\n" +
            DisplayConversions.Xmult(bazaarDisposal, 2) + "\n" +
            GM.inventoryMgr.invMaterialSize.ToString();
    }

    /// <summary>
    /// Syncs the toggle with the saved setting without triggering ToggleConfirmation.
    /// </summary>
    public void UpdateConfirmationToggle()
    {
        confirmToggle.SetIsOnWithoutNotify(GM.player.bazaar.confirmPurchases);
    }

    /// <summary>
    /// Recomputes and shows the ooze total for the chosen disposal quantity, with more decimals for
    /// the smaller-valued ooze types.
    /// </summary>
    public void UpdateDisposalValueTotalAmount()
    {
        selectedItemTotalDisposalOoze = selectedDisposalItemSlot.cost * quantitySelectedForDisposal;

        // Plain ooze uses short K/M/B/T form, ooze2 and ooze3 two decimals, ooze4 and ooze5 three,
        // and anything else four.
        switch (GM.player.bazaar.selectedOozeType)
        {
            case ResourceType.ooze:
                disposalTotalCreditText.text = DisplayConversions.Display_KMBT(selectedItemTotalDisposalOoze);
                break;
            case ResourceType.ooze2:
            case ResourceType.ooze3:
                disposalTotalCreditText.text = selectedItemTotalDisposalOoze.ToString("n2");
                break;
            case ResourceType.ooze4:
            case ResourceType.ooze5:
                disposalTotalCreditText.text = selectedItemTotalDisposalOoze.ToString("n3");
                break;
            default:
                disposalTotalCreditText.text = selectedItemTotalDisposalOoze.ToString("n4");
                break;

        }

    }

    /// <summary>
    /// Refreshes the XP bar, XP text and level from the feature.
    /// </summary>
    public void UpdateFeatureXpBar()
    {
        bazaarXpBar.value = bazaarFeature.GetXpPercentage();
        bazaarXpText.text = bazaarFeature.GetXpString();
        bazaarLevelText.text = bazaarFeature.level.ToString("n0");
    }

    /// <summary>
    /// Fills the 18 store slots for the current page from the stock list, showing each price
    /// divided by the purchase discount. Slots past the store's item cap are hidden.
    /// </summary>
    public void UpdateStoreStock()
    {
        int itemCap = GM.player.bazaar.DetermineStoreSellItemCap(GM, bazaarFeature.level);
        // 18 per page, the same as the disposal grid.
        int start = purchasePage * 18;

        for (int i = 0; i < 18; i++)
        {
            // Slots past the end of the stock list show as empty, while slots past the cap are
            // hidden.
            if (i < GM.player.bazaar.itemStock.Count && start < GM.player.bazaar.itemStock.Count)
            {
                ItemStock item = GM.player.bazaar.itemStock[start];
                ItemData thisItem = new ItemData(item.itemID);

                // The displayed price already has the discount applied. Example: stock cost 100
                // with discount 1.25 shows 80.
                storeSellSlots[i].LoadItem(thisItem, item.quantity, item.cost / bazaarPurchaseDiscount, thisItem.resourceCostType);
            }
            else
            {
                storeSellSlots[i].ShowEmpty();
            }
            if (start >= itemCap)
            {
                storeSellSlots[i].gameObject.SetActive(false);
            }
            start++;
        }
    }

    /// <summary>
    /// Prices the chosen purchase quantity, fills the cost boxes and enables the buy button.
    /// Returns whether the purchase can go ahead: affordable, room left and a quantity above 0.
    /// </summary>
    public bool UpdateTotalPurchaseCost()
    {
        // Example: slot cost 20 × 5 units gives 100 in the full-price box.
        selectedItemTotalPurchaseCost = selectedPurchaseItemSlot.cost * quantitySelectedForPurchase;

        Resource thisResource = new Resource(selectedPurchaseItemSlot.data.resourceCostType, selectedItemTotalPurchaseCost);

        // The cost box reports whether the player can afford the amount.
        bool youCanAfford = totalCostResourceBox.AddResourceCost(thisResource);

        // With a discount, the total is divided again for a second box, and that box's answer
        // replaces the first. Example: 100 / 1.25 = 80.
        if (bazaarPurchaseDiscount > 1)
        {
            discountCostContainer.gameObject.SetActive(true);
            selectedItemTotalPurchaseCost /= bazaarPurchaseDiscount;
            Resource newResource = new Resource(selectedPurchaseItemSlot.data.resourceCostType, selectedItemTotalPurchaseCost);

            youCanAfford = afterDiscCostResourceBox.AddResourceCost(newResource);
        }
        else
        {
            discountCostContainer.gameObject.SetActive(false);
        }

        // No inventory room, or a typed quantity of 0, blocks the purchase even if it is
        // affordable.
        if (howMuchRoomForNewItems == 0)
            youCanAfford = false;

        else if (double.Parse(purchaseItemAmountInput.text) == 0)
            youCanAfford = false;

        if (youCanAfford == true)
        {
            purchaseItemButton.interactable = true;
        }
        else
        {
            purchaseItemButton.interactable = false;
        }

        // PurchaseItem relies on this return value and on selectedItemTotalPurchaseCost as set
        // here.
        return youCanAfford;
    }

    /// <summary>
    /// Shows the remaining trade resets and both reset countdowns, divided by workerEffect like the
    /// store timer.
    /// </summary>
    public void UpdateTradeTimers()
    {
        availableTradeResetsText.text = GM.player.bazaar.tradeResets.ToString("n0");

        nextTradeResetTimeText.text = DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.tradeResetTimer / workerEffect, 2);

        allTradeResetTimeLeftText.text = DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.tradeResetAllTimer / workerEffect, 2);

    }

    /// <summary>
    /// Fills the upgrade list: the point cost per upgrade, buttons enabled when points suffice, and
    /// "current -&gt; next" text for each bonus. Emblem and storage upgrades show MAX and are
    /// locked at their caps.
    /// </summary>
    public void UpdateUpgradesBox()
    {
        // A local count shadows the upgradePoints field, so this method always reads current data.
        int upgradePoints = GM.player.bazaar.CalculateAvailableUpgradePoints(GM, bazaarFeature);

        // Pads upgradeLevels to eight entries, so saves holding fewer upgrades can still be
        // indexed.
        while (GM.player.bazaar.upgradeLevels.Count < 8)
        {
            GM.player.bazaar.upgradeLevels.Add(0);
        }

        for (int i = 0; i < 8; i++)
        {
            int cost = CalculateUpgradesUpgradePointCost(GM.player.bazaar.upgradeLevels[i]);

            upgradeCostText[i].text = cost.ToString("n0");

            // Example: level 12 costs 2 points, so the button is enabled only with 2 or more
            // available.
            if (cost > upgradePoints)
            {
                upgradeButtons[i].interactable = false;
            }
            else
            {
                upgradeButtons[i].interactable = true;
            }
        }

        // purchase quantity
        upgradeBonusText[0].text = DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(0, false)) + " -> " +
            DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(0, true));
        // purchased quality
        upgradeBonusText[1].text = DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(1, false)) + " -> " +
            DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(1, true));
        // store refresh
        upgradeBonusText[2].text = DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.CalculateStockResetTime(GM, false), 2) +
            " -> " + DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.CalculateStockResetTime(GM, true), 2);
        // exchange rate
        upgradeBonusText[3].text = DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(3, false)) + " -> " +
            DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(3, true));
        // trade reset
        upgradeBonusText[4].text = DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(4, false)) + " -> " +
            DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(4, true));

        // emblems
        double thisValue = GM.player.bazaar.GetUpgradeValue(5, false);
        // The emblem upgrade shows raw values and caps at 18, the level at which
        // DisplayEmblemExchanges shows all nine rows in each direction.
        double nextValue = GM.player.bazaar.GetUpgradeValue(5, true);
        // At the cap the button is disabled after the loop above enabled it, so this check must
        // stay after the loop.
        if (thisValue >= 18)
        {
            upgradeBonusText[5].text = "18 (MAX)";
            upgradeButtons[5].interactable = false;
            upgradeCostText[5].text = "-";
        }
        else
        {
            upgradeBonusText[5].text = thisValue.ToString() + " -> " + nextValue.ToString();
        }

        // disposal quantity
        upgradeBonusText[6].text = DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(6, false)) + " -> " +
            DisplayConversions.Xmult(GM.player.bazaar.GetUpgradeValue(6, true));

        // storage slots
        if (GM.player.bazaar.GetUpgradeValue(7, false) >= 20)
        {
            // Storage slots cap at +20; the button and cost are locked the same way as emblems.
            upgradeBonusText[7].text = "20 (MAX)";
            upgradeButtons[7].interactable = false;
            upgradeCostText[7].text = "-";
        }
        else
        {
            upgradeBonusText[7].text = "+" + GM.player.bazaar.GetUpgradeValue(7, false).ToString() + " -> +" +
                GM.player.bazaar.GetUpgradeValue(7, true).ToString();
        }
    }

    /// <summary>
    /// Fills each upgrade-point price box with the next cost and its resource type. Options are
    /// indexed by box position, matching BuyUpgradePoint.
    /// </summary>
    public void UpdateUpgradePointPurchaseBox()
    {
        for (int i = 0; i < upgPointCostBoxes.Length; i++)
        {
            double cost = CalculateUpgradePointCost(i);
            ResourceType resType = GM.player.bazaar.GetUpgPointResTypeCost(i);

            upgPointCostBoxes[i].AddResourceCost(new Resource(resType, cost));
        }
    }

    /// <summary>
    /// Recomputes available points from the bazaar data and clears feature alert 0 once none
    /// remain. The alert is not raised here.
    /// </summary>
    public void UpdateUpgradePoints()
    {
        upgradePoints = GM.player.bazaar.CalculateAvailableUpgradePoints(GM, bazaarFeature);
        if (upgradePoints <= 0)
        {
            bazaarFeature.ClearAlert(0);
        }
    }

    /// <summary>
    /// Called when the player finishes typing a quantity. Sends 0 through ChangeQuantityButton, so
    /// the typed number is only clamped and re-priced.
    /// </summary>
    public void ValidateAmountEntered()
    {
        switch (bazaarMode)
        {
            case BazaarMode.purchase:
            case BazaarMode.dispose:
                ChangeQuantityButton(0);
                break;
        }
    }
}
