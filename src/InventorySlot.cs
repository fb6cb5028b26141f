/*
 * Drives one Unity UI slot that can show an inventory item, an equipment piece, an enemy, a
 * resource, a crafting recipe, a database entry or a reward icon. It fills the icon, rarity glow
 * and frame colour, quantity and level text, property pips, and the lock and element badges. Most
 * fill methods also store tooltip text in GM.tooltipPopup.tooltips under the tooltip image's name,
 * which Awake makes unique per slot. The item and data fields record what is shown, and UseItem,
 * QuickFunction, SelectItem, LockOrUnlockItem and TrashItem later act on them according to
 * slotLocation and the relevant manager's mode. Several child references are null-checked before
 * use, so a slot works in layouts that lack them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InventorySlot : MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// Chooses the branch taken by UseItem, QuickFunction, CopySlot and UpdateCooldown. ClearSlot
    /// hides requiredLevelBG only when this equals Feature.blacksmith.
    /// </summary>
    public Feature slotLocation;
    public Image icon;
    /// <summary>
    /// The live Item shown by AddItem, AddItemCombatReward, AddDonateItem and
    /// LoadEquippedEquipment. ClearSlot sets it to null, and the common case of ShowGlowSprite
    /// reads it to pick the frame colour.
    /// </summary>
    public Item item;
    /// <summary>
    /// Runtime-only item definition, excluded from Unity serialization by NonSerialized. It is set
    /// by the database, brew, crafting and distiller methods. ClearSlot does not reset it, so
    /// SelectItem and the Craft and Database branches of UseItem see the last value until another
    /// fill overwrites it.
    /// </summary>
    [NonSerialized] public ItemData data;
    /// <summary>
    /// Player metrics looked up by item id in the database and map-drop methods. UseItem passes
    /// them on to ShowDbEntry, and they are refreshed only when one of those lookups runs again.
    /// </summary>
    public ItemMetrics playerItemData;
    public Image glowImage;
    public Image frame;
    public Button removeButton;
    /// <summary>
    /// Toggled through EnableButton and DisableButton, which both return quietly when it is null.
    /// AddItem sets interactable directly in the blacksmith branch.
    /// </summary>
    public AdvancedButton selectButton;
    public TMP_Text quantityText;
    /// <summary>
    /// Its GameObject name becomes the dictionary key for this slot's tooltip text. See Awake.
    /// </summary>
    public Image tooltipImage;
    /// <summary>
    /// Property pips for equipment. SetPropertySlots always writes indices 0 to 3, so slots that
    /// show equipment need at least four entries. HideAllPropertySlots accepts null or empty.
    /// </summary>
    public Image[] specialPropertySlot;
    public Image lockImage;
    public TMP_Text levelText;
    public Image elementImage;

    //Cooldown (temporary)
    public Transform cooldownMask;
    /// <summary>
    /// Shows the remaining use cooldown for explore-bag slots. UpdateCooldown fills it, and
    /// ClearSlot and UseItem blank it.
    /// </summary>
    public TMP_Text cooldownText;

    //mostly for blacksmith, player level required to use/craft
    public Image requiredLevelBG;
    public TMP_Text requiredLevelText;

    //For when the slot is locked and you can't use it
    public Sprite lockedImage;

    //for apoth donation, shows the amount the donated item will convert to
    public TMP_Text costText;
    public Image costImage;
    /// <summary>
    /// Credit from DetermineDonateCredit for the donated item's data alone. The stack quantity is
    /// not passed in.
    /// </summary>
    public double cost;

    //stores the type of resource to be credited to the player
    public ResourceType resType;

    /// <summary>
    /// Shown by AddMapDrop when the drop is enemy-only, and hidden otherwise.
    /// </summary>
    public Transform asterisk;

    //Sprites to use for the glow/empty slots
    public Sprite crappyGlow, commonGlow, uncommonGlow, rareGlow,
                  uberGlow, epicGlow, legendaryGlow, mythicGlow,
                  divineGlow, awesomeGlow, fullSlot, emptySlot;

    /// <summary>
    /// Renames the tooltip object to its instance ID, which Unity keeps unique per object during a
    /// session. Every tooltip write below uses tooltipImage.name as the key, so two slots never
    /// share an entry. This must happen before any fill method writes a tooltip.
    /// </summary>
    public void Awake()
    {
        if (tooltipImage != null)
            tooltipImage.gameObject.name = tooltipImage.gameObject.GetInstanceID().ToString();
    }

    /// <summary>
    /// Shows a bestiary enemy with a glow chosen by enemy type. The real sprite and the tooltip
    /// appear only after at least one kill; before that the icon is a question mark and the tooltip
    /// is hidden. Null input returns before the slot is activated.
    /// </summary>
    public void AddEnemy(EnemyData data)
    {
        if (data == null)
            return;

        gameObject.SetActive(true);

        HideAllPropertySlots();

        icon.color = Color.white;
        glowImage.color = Color.white;

        // Maps enemy type onto a rarity glow: normal becomes common, minion uncommon, miniboss
        // rare, boss epic, and rare becomes awesome. Any other type keeps the glow sprite and
        // frame colour from the previous fill, though the glow colour was already set to white.
        switch (data.enemyType)
        {
            case EnemyType.normal:
                ShowGlowSprite(Rarity.common);
                break;
            case EnemyType.miniboss:
                ShowGlowSprite(Rarity.rare);
                break;
            case EnemyType.minion:
                ShowGlowSprite(Rarity.uncommon);
                break;
            case EnemyType.boss:
                ShowGlowSprite(Rarity.epic);
                break;
            case EnemyType.rare:
                ShowGlowSprite(Rarity.awesome);
                break;
        }

        //Only reveal the enemy once the player has killed it
        if (GM.player.GetBeastiaryEntry(data.id, GM).metrics.GetMetricValue(MetricType.kills) > 0)
        {
            // The sprite path is built from the enemy id. An id of 12 loads "Enemies/12" from a
            // Resources folder.
            icon.sprite = Resources.Load<Sprite>("Enemies/" + data.id.ToString());
            tooltipImage.gameObject.SetActive(true);
            GM.tooltipPopup.tooltips[tooltipImage.name] = "<size=20>" + data.name + "</size>\n<i>" + data.desc + "</i>";
        }
        else
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            tooltipImage.gameObject.SetActive(false);
        }

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Main inventory fill. It activates the slot, records the item, sets icon and level text, then
    /// branches on item type for tooltip, glow, quantity, pips and badges, and finally refreshes
    /// the lock badge. The costBox flag only changes the tooltip for consumables.
    /// </summary>
    public void AddItem(Item newItem, bool costBox = false)
    {
        if (newItem == null)
            return;

        gameObject.SetActive(true);

        this.item = newItem;
        icon.sprite = this.item.GetData().image;
        icon.color = Color.white;
        glowImage.color = Color.white;
        tooltipImage.gameObject.SetActive(true);

        // SetLevelText reads this.item, so the assignment above must come first.
        SetLevelText();
        
        switch (this.item.GetData().type)
        {
            case ItemType.equipment:
            {
                // If the conversion yields null, the method returns here. That skips the tooltip,
                // glow, quantity text, pips and UpdateLockImage, leaving whatever the previous
                // fill showed.
                Equipment equip = newItem.ConvertToEquipment();
                if (equip == null)
                    return;

                // The remove button is offered for equipment only while the blacksmith feature is
                // still locked.
                if (removeButton != null)
                {
                    if (GM.player.GetFeature(Feature.blacksmith).unlocked)
                        removeButton.gameObject.SetActive(false);
                    else
                        removeButton.gameObject.SetActive(true);
                }

                GM.tooltipPopup.tooltips[tooltipImage.name] = equip.BuildItemTooltop(GM, false, false, false);
                ShowGlowSprite(equip.rarity);
                quantityText.text = "";
                SetPropertySlots();

                //Set the rune element image (only for weapons)
                if (equip.GetData().slot == EquipSlot.weapon && elementImage != null)
                {
                    if (equip.element == RuneElement.None)
                    {
                        elementImage.gameObject.SetActive(false);
                    }
                    else
                    {
                        elementImage.gameObject.SetActive(true);
                        elementImage.sprite = Resources.Load<Sprite>("Icons/Elements/" + equip.element.ToString());
                    }

                }
                else if (elementImage != null)
                    elementImage.gameObject.SetActive(false);

                //If we're looking at these for fusion/enhance, clear the required level text and enable the button
                if (slotLocation == Feature.blacksmith && GM.blacksmithMgr.blacksmithMode != BlacksmithMode.None)
                {
                    // When the blacksmith panel is in any mode other than None, the required-level
                    // plate from a crafting fill is hidden and the slot is made clickable again.
                    if (requiredLevelBG != null)
                        requiredLevelBG.gameObject.SetActive(false);
                    selectButton.interactable = true;
                }

                break;
            }
            case ItemType.item:
            {
                // With costBox set, the tooltip comes from the item data's cost-box generator and
                // includes the stack quantity. Otherwise it uses the same tooltip builder as the
                // other branches.
                if (costBox)
                    GM.tooltipPopup.tooltips[tooltipImage.name] = this.item.GetData().GenerateUsableCostBoxTooltip(GM, this.item.quantity);
                else
                    GM.tooltipPopup.tooltips[tooltipImage.name] = newItem.BuildItemTooltop(GM, false, false, false);
                
                ShowGlowSprite(this.item.GetData().rarity);

                quantityText.text = this.item.quantity.ToString();
                if (removeButton != null)
                    removeButton.gameObject.SetActive(false);
                if (elementImage != null)
                    elementImage.gameObject.SetActive(false);
                HideAllPropertySlots();

                break;
            }
            case ItemType.material:
            case ItemType.special:
            case ItemType.weird:
            {
                ShowGlowSprite(this.item.GetData().rarity);

                GM.tooltipPopup.tooltips[tooltipImage.name] = newItem.BuildItemTooltop(GM, false, false, false);
                quantityText.text = this.item.quantity.ToString();

                if (removeButton != null)
                {
                    // Materials get a remove button only while the bazaar is locked. Special and
                    // weird items never get one.
                    if (!GM.player.GetFeature(Feature.bazaar).unlocked && this.item.GetData().type == ItemType.material)
                        removeButton.gameObject.SetActive(true);
                    else
                        removeButton.gameObject.SetActive(false);
                }
                if (elementImage != null)
                    elementImage.gameObject.SetActive(false);

                HideAllPropertySlots();

                break;
            }
        }

        // UpdateLockImage dereferences item, which is set by now in every branch that reaches this
        // line.
        UpdateLockImage();
    }

    /// <summary>
    /// Lighter fill for combat rewards. It does not activate the object, write a tooltip, or touch
    /// the remove button, element badge or level text. lockImage is used without a null check, so
    /// reward slots need one.
    /// </summary>
    public void AddItemCombatReward(Item newItem)
    {
        if (newItem == null)
            return;

        this.item = newItem;
        icon.sprite = this.item.GetData().image;
        icon.color = Color.white;
        glowImage.color = Color.white;
        lockImage.gameObject.SetActive(false);

        if (this.item.GetData().type == ItemType.equipment)
        {
            ShowGlowSprite(newItem.ConvertToEquipment().rarity);
            quantityText.text = "";
            SetPropertySlots();
        }
        else
        {
            ShowGlowSprite(this.item.GetData().rarity);
            quantityText.text = this.item.quantity.ToString();

            HideAllPropertySlots();
        }
    }

    /// <summary>
    /// Shows a brew ingredient the player knows, with its material tooltip. The select button is
    /// disabled before the null check, so even a null call leaves it disabled. With showQty, the
    /// "n0" format groups digits, so 1234 shows as "1,234" under an English culture.
    /// </summary>
    public void AddKnownBrewIngedient(ItemData data, bool showQty = false, int qty = 0)
    {
        DisableButton();

        if (data == null)
            return;

        icon.color = Color.white;

        if (showQty)
            quantityText.text = qty.ToString("n0");
        else
            quantityText.text = "";

        //Clear out the remove button
        if (removeButton != null)
            removeButton.gameObject.SetActive(false);

        //Show the tooltip
        tooltipImage.gameObject.SetActive(true);
        
        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        this.data = data;
        icon.sprite = data.image;
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.GenerateMaterialTooltip(GM);

        ShowGlowSprite(data.rarity);

        HideAllPropertySlots();
    }

    /// <summary>
    /// Shows an ingredient that is not yet known: a question-mark icon and no tooltip. The glow
    /// still reflects the ingredient's real rarity. The button is disabled even when data is null.
    /// </summary>
    public void AddUnknownBrewIngedient(ItemData data)
    {
        DisableButton();

        if (data == null)
            return;

        icon.color = Color.white;
        quantityText.text = "";

        if (removeButton != null)
            removeButton.gameObject.SetActive(false);

        tooltipImage.gameObject.SetActive(false);

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        this.data = data;
        icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
        ShowGlowSprite(data.rarity);

        HideAllPropertySlots();
    }

    /// <summary>
    /// Shows a craftable equipment recipe, with a required-level plate and a tooltip. The select
    /// button is enabled only when the blacksmith level is high enough. The selectedItem flag
    /// appends a note that the displayed stats are for a common roll.
    /// </summary>
    public void AddCraftingEquipment(ItemData data, bool selectedItem = false)
    {
        if (data == null)
            return;

        this.data = data;

        icon.sprite = data.image;
        icon.color = Color.white;
        glowImage.color = Color.white;
        frame.color = MyColors.empty;
        tooltipImage.gameObject.SetActive(true);

        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        //Clear the remove button
        if (removeButton != null)
            removeButton.gameObject.SetActive(false);

        //Clear the level text
        if (levelText != null)
            levelText.text = "";

        string text = data.GenerateCraftEquipTooltip(GM);
        if (selectedItem)
            text += "\n\n<b>*Stats shown are for a common item, crafted stats could be higher or lower*</b>";

        //If player can't create this, change required level text to red
        if (data.blacksmithLevelReq > GM.player.GetFeature(Feature.blacksmith).level)
        {
            text += "\n\n<color=red><b>Blacksmith level " + data.blacksmithLevelReq.ToString() + " Required!<b></color>";
            DisableButton();
        }
        else
        {
            EnableButton();
        }       

        GM.tooltipPopup.tooltips[tooltipImage.name] = text;

        //Clear the quantity text
        quantityText.text = "";

        //Clear any element image
        if (elementImage != null)
            elementImage.gameObject.SetActive(false);

        //Show the required level bg
        if (requiredLevelBG != null)
            requiredLevelBG.gameObject.SetActive(true);

        //Set the required level text
        if (requiredLevelText != null)
        {
            requiredLevelText.text = data.blacksmithLevelReq.ToString();
            if (data.blacksmithLevelReq > GM.player.GetFeature(Feature.blacksmith).level)
                requiredLevelText.color = Color.red;
            else
                requiredLevelText.color = Color.white;
        }

        //Set the glow image
        glowImage.sprite = commonGlow;

        //Disable the star properties
        HideAllPropertySlots();
    }

    /// <summary>
    /// Database view of a consumable. The tooltip is always hidden here. An item counts as
    /// discovered when TotalAcquired for its own type is above zero; undiscovered entries show a
    /// question mark and no glow.
    /// </summary>
    public void AddDatabaseConsumable(ItemData data)
    {
        if (data == null)
            return;

        icon.color = Color.white;
        quantityText.text = "";

        if (removeButton != null)
            removeButton.gameObject.SetActive(false);

        tooltipImage.gameObject.SetActive(false);

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        this.data = data;
        playerItemData = GM.player.inv.GetItemMetrics(data.id);
        if (playerItemData.TotalAcquired(data.type) <= 0)
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            glowImage.color = Color.clear;
        }
        else
        {
            icon.sprite = data.image;
            // Discovered equipment gets no glow here, while other types get their data rarity with
            // a white glow.
            if (data.type == ItemType.equipment)
            {
                glowImage.color = Color.clear;
            }
            else
            {
                ShowGlowSprite(data.rarity);
                glowImage.color = Color.white;
            }
        }

        HideAllPropertySlots();
    }

    /// <summary>
    /// Database view of an equipment base. Undiscovered entries show a question mark, a "?????"
    /// tooltip, an empty frame and a disabled button. Discovered ones show name, slot, description
    /// and discovery percentage, plus a glow for the best rarity ever obtained.
    /// </summary>
    public void AddDatabaseEquipment(ItemData data)
    {
        if (data == null)
            return;

        icon.color = Color.white;
        glowImage.color = Color.white;
        quantityText.text = "";

        //Clear the element image
        if (elementImage != null)
            elementImage.gameObject.SetActive(false);

        //Clear the required level background
        if (requiredLevelBG != null)
            requiredLevelBG.gameObject.SetActive(false);

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        //Clear the remove button
        if (removeButton != null)
            removeButton.gameObject.SetActive(false);

        if (levelText != null)
            levelText.text = "";

        this.data = data;
        ItemMetrics iMetrics = GM.player.inv.GetItemMetrics(data.id);
        double discoveredPerc = iMetrics.GetMetricValue(MetricType.percentDiscovered);
        // This branch writes the "?????" tooltip text but does not change the tooltip object's
        // active state, so its visibility stays as the previous fill left it.
        if (iMetrics.TotalAcquired(ItemType.equipment) <= 0)
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            GM.tooltipPopup.tooltips[tooltipImage.name] = "?????";

            //Clear frame & glow
            frame.color = MyColors.empty;
            glowImage.sprite = commonGlow;

            DisableButton();
        }
        else
        {
            icon.sprite = data.image;
            tooltipImage.gameObject.SetActive(true);

            // The "n1" format gives one decimal place, so a discovery value of 37.25 appears as
            // "(37.3% Discovered)" or similar, depending on rounding.
            GM.tooltipPopup.tooltips[tooltipImage.name] = "<smallcaps><b>" + data.name + "</b> - " + CustomFunx.GetEquipmentSlotDescription(data.slot) + "</smallcaps>" +
                "\n<size=15><i>" + data.desc + "</i></size>" +
                "\n\n (" + discoveredPerc.ToString("n1") + "% Discovered)" +
                "\n\nClick for details";

            // Checks run from the highest rarity down in the order awesome, divine, mythic,
            // legendary, epic, uber, rare, uncommon, common. The first metric of at least 1 wins.
            // With epic at 2 and rare at 5 the glow is epic, and with none of them set it falls to
            // crappy.
            if (iMetrics.GetMetricValue(MetricType.awesome) >= 1) ShowGlowSprite(Rarity.awesome);
            else if (iMetrics.GetMetricValue(MetricType.divine) >= 1) ShowGlowSprite(Rarity.divine);
            else if (iMetrics.GetMetricValue(MetricType.mythic) >= 1) ShowGlowSprite(Rarity.mythic);
            else if (iMetrics.GetMetricValue(MetricType.legendary) >= 1) ShowGlowSprite(Rarity.legendary);
            else if (iMetrics.GetMetricValue(MetricType.epic) >= 1) ShowGlowSprite(Rarity.epic);
            else if (iMetrics.GetMetricValue(MetricType.uber) >= 1) ShowGlowSprite(Rarity.uber);
            else if (iMetrics.GetMetricValue(MetricType.rare) >= 1) ShowGlowSprite(Rarity.rare);
            else if (iMetrics.GetMetricValue(MetricType.uncommon) >= 1) ShowGlowSprite(Rarity.uncommon);
            else if (iMetrics.GetMetricValue(MetricType.common) >= 1) ShowGlowSprite(Rarity.common);
            else ShowGlowSprite(Rarity.crappy);

            EnableButton();
        }

        HideAllPropertySlots();
    }

    /// <summary>
    /// Database view of a material. It follows AddDatabaseConsumable, but undiscovered entries also
    /// get an empty frame colour, and discovered ones always use the data rarity.
    /// </summary>
    public void AddDatabaseMaterial(ItemData data)
    {
        if (data == null)
            return;

        icon.color = Color.white;
        quantityText.text = "";

        if (removeButton != null)
            removeButton.gameObject.SetActive(false);

        tooltipImage.gameObject.SetActive(false);

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        this.data = data;
        playerItemData = GM.player.inv.GetItemMetrics(data.id);
        if (playerItemData.TotalAcquired(data.type) <= 0)
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            glowImage.color = Color.clear;
            frame.color = MyColors.empty;
        }
        else
        {
            icon.sprite = data.image;
            ShowGlowSprite(data.rarity);
            glowImage.color = Color.white;
        }

        HideAllPropertySlots();
    }

    /// <summary>
    /// Shows an item offered by the distiller, with its usable tooltip. The button is disabled
    /// first, so a null call still leaves it disabled.
    /// </summary>
    public void AddDistillerItem(ItemData data)
    {
        DisableButton();

        if (data == null)
            return;

        this.data = data;

        icon.color = Color.white;
        icon.sprite = data.image;
        ShowGlowSprite(data.rarity);

        //Clear out the remove button
        if (removeButton != null)
            removeButton.gameObject.SetActive(false);

        //Show the tooltip
        tooltipImage.gameObject.SetActive(true);

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        GM.tooltipPopup.tooltips[tooltipImage.name] = data.GenerateUsableTooltip(GM);

        //Clear the star property slots
        HideAllPropertySlots();
    }

    /// <summary>
    /// Donation view. It shows the stack quantity, the credit the donation converts to and that
    /// resource's sprite. costText and costImage are used without null checks, so donation slots
    /// need both. The slot is not activated here, and the lock and remove badges are left
    /// unchanged.
    /// </summary>
    public void AddDonateItem(Item item, ResourceType resourceType)
    {
        if (item == null)
            return;

        this.item = item;

        // The credit is computed once when the slot is filled, and is not recomputed if the stack
        // changes afterwards.
        cost = GM.apothecaryMgr.DetermineDonateCredit(item.GetData());
        resType = resourceType;

        icon.sprite = item.GetData().image;
        icon.color = Color.white;
        glowImage.color = Color.white;
        GM.tooltipPopup.tooltips[tooltipImage.name] = this.item.BuildItemTooltop(GM, false, false, false);
        ShowGlowSprite(this.item.GetData().rarity);

        quantityText.text = this.item.quantity.ToString();
        costText.text = DisplayConversions.Display_KMBT(cost);
        costImage.sprite = CustomFunx.GetResourceSprite(resType);
    }

    /// <summary>
    /// Shows one entry of a map's drop table. Discovery is checked as in the database views.
    /// Equipment shows a level range scaled by the player's drop bonus, and quantityText shows the
    /// chance as "1 in N". The data argument is dereferenced immediately, so it must not be null.
    /// </summary>
    public void AddMapDrop(ItemData data, double dropchance, bool enemyOnly, double lvlLow = 0, double lvlHigh = 0)
    {
        playerItemData = GM.player.inv.GetItemMetrics(data.id);
        if (playerItemData.TotalAcquired(data.type) <= 0)
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            glowImage.color = Color.clear;
            frame.color = MyColors.empty;
            levelText.text = "";
        }
        else
        {
            icon.sprite = data.image;
            glowImage.color = Color.white;

            if (data.type == ItemType.equipment)
            {
                ShowGlowSprite(Rarity.common);

                //make sure to factor in the max equip lvl bonus
                double maxEquipLvlBonus = GM.player.inv.GetEquipLvlDropBonus();

                // The low bound is scaled by the bonus raised to 0.69, and the high bound by the
                // full bonus. With a bonus of 2, lvlLow 10 and lvlHigh 20, this gives 10 × 2^0.69
                // ≈ 16.1 and 20 × 2 = 40, so the text reads "Lv 16-40".
                levelText.text = "Lv " + ((lvlLow * Math.Pow(maxEquipLvlBonus, 0.69)).ToString("n0")) + "-" + ((lvlHigh * maxEquipLvlBonus).ToString("n0"));
            }
            else
            {
                ShowGlowSprite(data.rarity);
                levelText.text = "";
            }
        }

        if (enemyOnly)
            asterisk.gameObject.SetActive(true);
        else
            asterisk.gameObject.SetActive(false);

        // Inverts the chance for display. A chance of 0.25 gives 4, shown as "1 in 4.0". A chance
        // of 0.001 gives 1000, shown with "n0". A chance of 0.00005 gives 20000, which goes to
        // Display_KMBT. A chance of 1 or more shows "1 in 1". A chance of zero divides to positive
        // infinity in double arithmetic and takes the Display_KMBT branch.
        double oneInN = 1f / dropchance;

        if (oneInN <= 1)
        {
            quantityText.text = "1 in 1";
        }
        else if (oneInN < 10)
        {
            quantityText.text = "1 in " + oneInN.ToString("n1");
        }
        else if (oneInN >= 10000)
        {
            quantityText.text = "1 in " + DisplayConversions.Display_KMBT(oneInN);
        }
        else
        {
            quantityText.text = "1 in " + oneInN.ToString("n0");
        }

    }

    //This doesn't do what it says it does. It loads it, but changes tooltip and stuff. Used primarily in inventory panel
    public void AddResource(Resource res)
    {
        // The glow is hidden before the null check, so a null resource still clears it while the
        // rest of the slot keeps its old contents.
        HideGlowSprite();

        if (res == null)
            return;

        // quantityText uses the passed resource's amount, while the tooltips below read the
        // player's own stock of the same type. The two can differ when res is not the player's
        // instance.
        icon.sprite = res.DisplaySprite();
        frame.color = MyColors.empty;
        quantityText.text = DisplayConversions.Display_KMBT(res.amount);

        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        if (removeButton != null)
            removeButton.gameObject.SetActive(false);
        if (tooltipImage != null)
        {
            // Each resource super type is mapped to a rarity colour for the name: plant uber,
            // premium awesome, rare and chip rare, dungeonDiver legendary, salvage uncommon,
            // airship divine, particle mythic. Basic resources hide the tooltip. Any super type
            // not listed leaves the tooltip text and visibility as they were.
            switch (res.GetSuperType())
            {
                case ResourceSuperType.basic:
                    tooltipImage.gameObject.SetActive(false);
                    break;

                case ResourceSuperType.plant:
                    GM.tooltipPopup.tooltips[tooltipImage.name] = DisplayConversions.FormatRarityString(Rarity.uber, res.DisplayName()) + "\n\nYou have " + DisplayConversions.Display_KMBT(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.premium:
                    GM.tooltipPopup.tooltips[tooltipImage.name] = DisplayConversions.FormatRarityString(Rarity.awesome, res.DisplayName()) + "\n\nYou have " + DisplayConversions.Display_KMBT(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.rare:
                case ResourceSuperType.chip:
                    GM.tooltipPopup.tooltips[tooltipImage.name] = DisplayConversions.FormatRarityString(Rarity.rare, res.DisplayName()) + "\n\nYou have " + DisplayConversions.Display_KMBT(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.dungeonDiver:
                    GM.tooltipPopup.tooltips[tooltipImage.name] = DisplayConversions.FormatRarityString(Rarity.legendary, res.DisplayName()) + "\n\nYou have " + DisplayConversions.Display_KMBT(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.salvage:
                    GM.tooltipPopup.tooltips[tooltipImage.name] = DisplayConversions.FormatRarityString(Rarity.uncommon, res.DisplayName()) + "\n\nYou have " + DisplayConversions.Display_KMBT(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.airship:
                    GM.tooltipPopup.tooltips[tooltipImage.name] = DisplayConversions.FormatRarityString(Rarity.divine, res.DisplayName()) + "\n\nYou have " + DisplayConversions.Display_KMBT(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.particle:
                    GM.tooltipPopup.tooltips[tooltipImage.name] = DisplayConversions.FormatRarityString(Rarity.mythic, res.DisplayName()) + "\n\nYou have " + DisplayConversions.Display_KMBT(GM.player.GetResource(res.type).amount) + "\n\nParticles are never consumed, only checked as an amount requirement";
                    tooltipImage.gameObject.SetActive(true);
                    break;
            }            
        }

        HideAllPropertySlots();
    }

    //CLEARING, LOCKING, DISABLING
    public void CannotAfford()
    {
        // Wraps whatever quantity text is showing in a red colour tag, so "5" becomes
        // "<color=red>5</color>". Equipment data first forces the text to "1". Calling it twice
        // nests the tags.
        if (data != null)
        {
            if (data.type == ItemType.equipment)
            {
                quantityText.text = "1";
            }
        }

        quantityText.text = "<color=red>" + quantityText.text + "</color>";
    }

    /// <summary>
    /// Returns the slot to a blank, invisible state: icon and glow transparent, empty frame, every
    /// badge and text cleared. The data field, selectButton and the tooltip dictionary entry are
    /// not reset.
    /// </summary>
    public void ClearSlot()
    {
        this.item = null;
        icon.sprite = null;
        icon.color = Color.clear;
        glowImage.color = Color.clear;
        frame.color = MyColors.empty;

        if (elementImage != null)
            elementImage.gameObject.SetActive(false);

        //Clear the remove button
        if (removeButton != null)
            removeButton.gameObject.SetActive(false);

        //Clear the tooltip
        if (tooltipImage != null)
            tooltipImage.gameObject.SetActive(false);

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);

        //Clear the level text
        if (levelText != null)
            levelText.text = "";

        quantityText.text = "";

        if (cooldownText != null)
            cooldownText.text = "";

        //Clear the required level bg
        if (slotLocation == Feature.blacksmith)
            if (requiredLevelBG != null)
                requiredLevelBG.gameObject.SetActive(false);

        //Clear the star property slots
        HideAllPropertySlots();
    }

    /// <summary>
    /// Empties the tooltip text but keeps the key in the dictionary.
    /// </summary>
    public void ClearTip()
    {
        GM.tooltipPopup.tooltips[tooltipImage.name] = "";
    }

    /// <summary>
    /// Only acts in the apothecary while it is in storage mode, where it refills this slot from
    /// another slot's item through AddItem. Elsewhere it does nothing.
    /// </summary>
    public void CopySlot(InventorySlot slot)
    {
        //This was from the drag/drop utility that I removed and forgot to take it out.  Keeping it in the case I want to add manual sort
        if (slotLocation != Feature.apothecary)
            return;

        if (GM.apothecaryMgr.apothecaryMode == ApothecaryMode.storage)
            AddItem(slot.item, false);
    }

    /// <summary>
    /// Deselecting just makes the slot clickable again, which undoes SelectItem.
    /// </summary>
    public void DeselectItem()
    {
        EnableButton();
    }

    public void EnableButton()
    {
        if (selectButton == null)
            return;

        selectButton.interactable = true;
    }

    public void DisableButton()
    {
        if (selectButton == null)
            return;

        selectButton.interactable = false;
    }
    
    /// <summary>
    /// Hides every property pip. It returns early when the array is null or empty, so slots without
    /// pips can call it safely.
    /// </summary>
    public void HideAllPropertySlots()
    {
        if (specialPropertySlot == null)
            return;

        if (specialPropertySlot.Length == 0)
            return;

        for (int i = 0; i < specialPropertySlot.Length; i++)
            specialPropertySlot[i].gameObject.SetActive(false);
    }

    public void HideGlowSprite()
    {
        glowImage.color = Color.clear;
    }

    /// <summary>
    /// Shows an artifact icon with the awesome glow sprite from CustomFunx. Unlike ShowGlowSprite,
    /// it does not set the glow colour or the frame colour, and it leaves the tooltip object's
    /// visibility unchanged. LoadBook below follows the same pattern.
    /// </summary>
    public void LoadArtifact(ArtifactData data)
    {
        quantityText.text = "";
        glowImage.sprite = CustomFunx.GetGlowImage(Rarity.awesome);
        icon.sprite = data.icon;
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.name;
        HideAllPropertySlots();

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);
    }

    public void LoadBook(BookData data)
    {
        quantityText.text = "";
        glowImage.sprite = CustomFunx.GetGlowImage(Rarity.awesome);
        icon.sprite = data.bookImage;
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.name;
        HideAllPropertySlots();

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows a worn piece of equipment. The remove button is always offered here. The weapon
    /// element badge is handled as in AddItem, and the lock badge is refreshed at the end. item
    /// must not be null.
    /// </summary>
    public void LoadEquippedEquipment(Equipment item)
    {
        if (removeButton != null)
            removeButton.gameObject.SetActive(true);
        if (item.GetData().slot == EquipSlot.weapon && elementImage != null)
        {
            if (item.element == RuneElement.None)
                elementImage.gameObject.SetActive(false);
            else
            {
                elementImage.gameObject.SetActive(true);
                elementImage.sprite = Resources.Load<Sprite>("Icons/Elements/" + item.element.ToString());
            }
        }
        else if (elementImage != null)
            elementImage.gameObject.SetActive(false);

        this.item = item;
        icon.color = Color.white;
        icon.sprite = item.GetData().image;
        tooltipImage.gameObject.SetActive(true);
        GM.tooltipPopup.tooltips[tooltipImage.name] = item.BuildItemTooltop(GM, false, false, false);

        glowImage.color = Color.white;
        ShowGlowSprite(item.rarity);

        SetPropertySlots();
        UpdateLockImage();
    }

    /// <summary>
    /// Research icon with the awesome glow. Unlike LoadArtifact, it goes through ShowGlowSprite, so
    /// the glow colour and frame colour are set too.
    /// </summary>
    public void LoadResearch(ResearchData data)
    {
        quantityText.text = "";
        ShowGlowSprite(Rarity.awesome);
        icon.sprite = data.icon;
        tooltipImage.gameObject.SetActive(true);
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.name;
        HideAllPropertySlots();

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Looks up garden upgrade data by id for the tooltip name, and loads the icon from
    /// "Icons/Garden/" plus the same id.
    /// </summary>
    public void LoadTroll(int trollID)
    {
        GardenUpgradeData data = GardenUpgradeData.GetGardenUpgradeData(trollID);
        tooltipImage.gameObject.SetActive(true);
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.name;
        quantityText.text = "";
        ShowGlowSprite(Rarity.awesome);
        icon.sprite = Resources.Load<Sprite>("Icons/Garden/" + trollID.ToString()); ;
        HideAllPropertySlots();

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Flips the lock flag on the item itself, so the state travels with the item rather than the
    /// slot, then redraws the badge. An empty slot does nothing.
    /// </summary>
    public void LockOrUnlockItem()
    {
        if (this.item == null)
            return;

        item.locked = !item.locked;

        UpdateLockImage();
    }

    /// <summary>
    /// Shows the locked sprite, hides the tooltip and disables clicking. The item and data fields
    /// are left unchanged.
    /// </summary>
    public void LockSlot()
    {
        glowImage.color = Color.clear;
        icon.sprite = lockedImage;
        tooltipImage.gameObject.SetActive(false);
        DisableButton();
    }

    /// <summary>
    /// Shortcut action, often bound to a secondary click. What it does depends on slotLocation, and
    /// for inventory slots on the player's chosen right-click action. Inventory and explore-bag
    /// slots do not check for a null item before acting.
    /// </summary>
    public void QuickFunction()
    {
        switch (slotLocation)
        {
            case Feature.inventory:
            {
                // Action 0 does nothing. Action 1 removes the item from the consumables list and
                // refreshes the UI. Action 2 donates it to the apothecary. Action 3 sends it to
                // storage. The explore-bag branch below runs the same mapping against the
                // adventure bag, passing true as the bag flag.
                switch (GM.player.inv.rightClickItemAction)
                {
                    case 0:
                        return;
                    case 1:
                        GM.player.inv.consumables.Remove(item);
                        GM.inventoryUI.UpdateUI(ItemType.item, false);
                        break;
                    case 2:
                        GM.apothecaryMgr.DonateItem(item, false);
                        break;
                    case 3:
                        GM.apothecaryMgr.TransferItemToStorage(item, false);
                        break;
                }

                break;
            }
            case Feature.exploreBagSlots:
            {
                switch (GM.player.inv.rightClickItemAction)
                {
                    case 0:
                        return;
                    case 1:
                        GM.player.inv.advBag.Remove(item);
                        GM.inventoryUI.UpdateUI(ItemType.item, true);
                        break;
                    case 2:
                        GM.apothecaryMgr.DonateItem(item, true);
                        break;
                    case 3:
                        GM.apothecaryMgr.TransferItemToStorage(item, true);
                        break;
                }

                break;
            }
            // Selects and sells in one step, whereas UseItem only selects. The order matters
            // because SellItem acts on the item selected just before.
            case Feature.tavern:
            {
                if (this.item == null)
                    return;

                GM.armoryMgr.SelectItemToSell(this);
                GM.armoryMgr.SellItem();

                break;
            }
            case Feature.apothecary:
            {
                // Retrieves from storage with a quantity of 99 passed to ChangeQuantityButton
                // before the transfer. Outside storage mode, nothing happens.
                if (GM.apothecaryMgr.apothecaryMode == ApothecaryMode.storage)
                {
                    GM.apothecaryMgr.SelectItemToRetrieveFromStorage(this);
                    GM.apothecaryMgr.ChangeQuantityButton(99);
                    GM.apothecaryMgr.TransferItemToOrFromStorage();
                    return;
                }

                break;
            }
            // Sends the item to storage the same way, also passing 99 before the transfer.
            case Feature.adventure:
            {
                if (this.item == null)
                    return;

                GM.apothecaryMgr.SelectItemToSendToStorage(this);
                GM.apothecaryMgr.ChangeQuantityButton(99);
                GM.apothecaryMgr.TransferItemToOrFromStorage();
                break;
            }
        }
    }

    /// <summary>
    /// Disables the button only when data is set. Slots filled only through AddItem keep their
    /// button enabled unless data remains from an earlier fill.
    /// </summary>
    public void SelectItem()
    {
        if (data == null)
            return;

        DisableButton();
    }

    /// <summary>
    /// Writes "Lv" plus the equipment level, so level 1500 shows "Lv1,500" under an English
    /// culture, and non-equipment shows nothing. item is dereferenced, so it must be set before
    /// this is called.
    /// </summary>
    public void SetLevelText()
    {
        //This gets called when we load the adventure inventory.  it doesn't know the level.  we could check in the adv panel though, I think
        if (levelText == null)
            return;

        Equipment equip = item.ConvertToEquipment();
        if (equip == null)
        {
            levelText.text = "";
            return;
        }

        levelText.text = "Lv" + equip.level.ToString("n0");
    }

    /// <summary>
    /// One shared index fills pips in order: first a full pip for each property, then an empty pip
    /// up to propertySlots, then hides the rest up to index 3. With 1 property and 3 slots, pip 0
    /// is full, pips 1 and 2 are empty and pip 3 is hidden. Non-equipment hides all four.
    /// </summary>
    public void SetPropertySlots()
    {
        int i = 0;
        Equipment equip = item.ConvertToEquipment();
        if (equip != null)
        {
            for (; i < equip.properties.Count; i++)
            {
                specialPropertySlot[i].gameObject.SetActive(true);
                specialPropertySlot[i].sprite = fullSlot;
            }

            for (; i < equip.propertySlots; i++)
            {
                specialPropertySlot[i].gameObject.SetActive(true);
                specialPropertySlot[i].sprite = emptySlot;
            }
        }

        for (; i < 4; i++)
            specialPropertySlot[i].gameObject.SetActive(false);

    }

    /// <summary>
    /// Shows an AtPage entry built from the page number, using the awesome glow sprite and a fixed
    /// icon.
    /// </summary>
    public void ShowAtPage(int page)
    {
        AtPage data = new AtPage(page);

        quantityText.text = "";
        glowImage.sprite = CustomFunx.GetGlowImage(Rarity.awesome);
        icon.sprite = Resources.Load<Sprite>("Icons/UI/atPage");
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.name;
        HideAllPropertySlots();

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows a class entry built from its id, with the icon loaded from "Icons/Classes/" plus the
    /// id and the class name as the tooltip.
    /// </summary>
    public void ShowClass(int classId)
    {
        ClassData data = new ClassData(classId);

        quantityText.text = "";
        glowImage.sprite = CustomFunx.GetGlowImage(Rarity.awesome);
        icon.sprite = Resources.Load<Sprite>("Icons/Classes/" + classId.ToString());
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.className;
        HideAllPropertySlots();

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the glow colour to white, then picks the glow sprite and frame colour for the rarity.
    /// Rarities not listed leave both unchanged.
    /// </summary>
    public void ShowGlowSprite(Rarity rarity)
    {
        glowImage.color = Color.white;

        switch (rarity)
        {
            case Rarity.crappy:
                glowImage.sprite = crappyGlow;
                frame.color = MyColors.crappy;
                break;
            // The frame colour depends on both fields. Only when item and data are both non-null
            // does it use the common colour; otherwise it uses the uncommon colour. Because of
            // this, callers that change item or data should do so before calling here.
            case Rarity.common:
                glowImage.sprite = commonGlow;
                if (item == null)
                {
                    frame.color = MyColors.uncommon;
                }
                else
                {
                    if (data == null)
                    {
                        frame.color = MyColors.uncommon;
                    }
                    else
                    {
                        frame.color = MyColors.common;
                    }
                    
                }
                break;
            case Rarity.uncommon:
                glowImage.sprite = uncommonGlow;
                frame.color = MyColors.uncommon;
                break;
            case Rarity.rare:
                glowImage.sprite = rareGlow;
                frame.color = MyColors.rare;
                break;
            case Rarity.uber:
                glowImage.sprite = uberGlow;
                frame.color = MyColors.uber;
                break;
            case Rarity.epic:
                glowImage.sprite = epicGlow;
                frame.color = MyColors.epic;
                break;
            case Rarity.legendary:
                glowImage.sprite = legendaryGlow;
                frame.color = MyColors.legendary;
                break;
            case Rarity.mythic:
                glowImage.sprite = mythicGlow;
                frame.color = MyColors.mythic;
                break;
            case Rarity.divine:
                glowImage.sprite = divineGlow;
                frame.color = MyColors.divine;
                break;
            case Rarity.awesome:
                glowImage.sprite = awesomeGlow;
                frame.color = MyColors.awesome;
                break;
        }
    }

    /// <summary>
    /// Shows an infinity-map portal for the given level, with its map name as the tooltip and the
    /// awesome glow sprite.
    /// </summary>
    public void ShowPortal(int mapLevel)
    {

        MapData data = new MapData(mapLevel, MapType.infinity);

        icon.sprite = Resources.Load<Sprite>("Maps/Types/infinity");
        GM.tooltipPopup.tooltips[tooltipImage.name] = data.mapName;
        quantityText.text = "";
        glowImage.sprite = CustomFunx.GetGlowImage(Rarity.awesome);
        HideAllPropertySlots();

        //Clear the lock
        if (lockImage != null)
            lockImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unequips by passing the item's data, not the item instance, to the inventory manager.
    /// </summary>
    public void UnequipThis()
    {
        GM.inventoryMgr.UnequipButtonPressed(item.GetData());
    }

    /// <summary>
    /// Only explore-bag slots holding an item show a cooldown. A positive cooldown shows the mask
    /// with the value formatted as "n0"; zero or below hides the mask.
    /// </summary>
    public void UpdateCooldown()
    {
        if (item == null)
            return;

        if (slotLocation != Feature.exploreBagSlots)
            return;

        if (item.useCooldown <= 0)
        {
            cooldownMask.gameObject.SetActive(false);
        }
        else
        {
            cooldownMask.gameObject.SetActive(true);
            cooldownText.text = item.useCooldown.ToString("n0");
        }
    }

    /// <summary>
    /// Shows the lock badge only for locked equipment; other item types always hide it. item is
    /// dereferenced, so it must be set whenever the slot has a lockImage.
    /// </summary>
    public void UpdateLockImage()
    {
        if (lockImage == null)
            return;

        if (item.GetData().type != ItemType.equipment)
        {
            lockImage.gameObject.SetActive(false);
            return;
        }

        if (item.locked)           
            lockImage.gameObject.SetActive(true);
        else
            lockImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Formats a bare count with Display_KMBT without changing the item.
    /// </summary>
    public void UpdateQuantity(int qty)
    {
        quantityText.text = DisplayConversions.Display_KMBT(qty);
    }

    /// <summary>
    /// Primary click action, chosen by slotLocation. Some branches act on item and others on data,
    /// depending on how the slot was filled.
    /// </summary>
    public void UseItem()
    {
        switch (slotLocation)
        {
            case Feature.inventory:
                this.item?.Use(GM.inventoryMgr, GM);
                break;
            case Feature.exploreBagSlots:
                // Only the text reset is guarded by the null check. The mask is hidden and the
                // move from bag to inventory is requested even when item is null.
                if (item != null)
                    cooldownText.text = "";
                cooldownMask.gameObject.SetActive(false);

                GM.inventoryMgr.MoveItemFromBagToInventory(item);
                break;
            case Feature.consumableSlots:
            {
                if (data != null)
                    GM.apothecaryMgr.ShowDbEntry(data, playerItemData);
                break;
            }
            case Feature.materialSlots:
            {
                if (data != null)
                    GM.bazaarMgr.ShowDbEntry(data, playerItemData);
                break;
            }
            case Feature.apothecary:
            {
                switch (GM.apothecaryMgr.apothecaryMode)
                {
                    // Brew mode returns before SelectItem, so the button stays enabled. Distill
                    // and storage modes fall through and disable it.
                    case ApothecaryMode.brew:
                        GM.apothecaryMgr.ShowBrewItemInfoPanel(this);
                        return;
                    case ApothecaryMode.distill:
                        GM.apothecaryMgr.SelectItemToDistill(this);
                        break;
                    case ApothecaryMode.storage:
                        GM.apothecaryMgr.SelectItemToRetrieveFromStorage(this);
                        break;
                }

                SelectItem();
                break;
            }
            case Feature.adventure:
            {
                GM.apothecaryMgr.SelectItemToSendToStorage(this);
                SelectItem();

                break;
            }
            case Feature.armory:
            {
                if (this.item == null)
                    return;

                // After storing, both armory lists return to page 0 and the equipment inventory UI
                // is redrawn, so the view reflects the moved item.
                GM.player.armorer.StoreEquipment(this.item.ConvertToEquipment(), GM);
                GM.armoryMgr.ChangeEquipmentPage(0);
                GM.armoryMgr.ChangeStoragePage(0);
                GM.inventoryUI.UpdateUI(ItemType.equipment, false);

                break;
            }
            case Feature.portalMaster:
            {
                if (this.item == null)
                    return;

                // The reverse move: returns the equipment, then resets the same pages and
                // refreshes the same view as the armory branch.
                GM.player.armorer.ReturnEquipment(this.item.ConvertToEquipment(), GM);
                GM.armoryMgr.ChangeEquipmentPage(0);
                GM.armoryMgr.ChangeStoragePage(0);
                GM.inventoryUI.UpdateUI(ItemType.equipment, false);

                break;
            }
            case Feature.tavern:
            {
                if (this.item == null)
                    return;

                GM.armoryMgr.SelectItemToSell(this);

                break;
            }
            case Feature.blacksmith:
            {
                switch (GM.blacksmithMgr.blacksmithMode)
                {
                    case BlacksmithMode.Enhance:
                    case BlacksmithMode.Reroll:
                    {
                        if (this.item == null)
                            return;

                        GM.blacksmithMgr.SelectItem(this.item.ConvertToEquipment());
                        break;
                    }
                    case BlacksmithMode.Fusion:
                    {
                        if (this.item == null)
                            return;

                        GM.blacksmithMgr.SelectFuseItem(this.item.ConvertToEquipment());
                        break;
                    }
                    case BlacksmithMode.Salvage:
                    {
                        if (this.item == null)
                            return;

                        // Locked equipment is refused with a pop-up before selection. With quick
                        // salvage on, the selected item is salvaged at once instead of waiting for
                        // a separate confirm step.
                        if (this.item.locked)
                        {
                            GM.PopUpMessage("You can't salvage locked equipment!  " + RandGen.GetInsult());
                            return;
                        }

                        GM.blacksmithMgr.SelectItem(this.item.ConvertToEquipment());
                        if (GM.player.blacksmith.quickSalvage)
                            GM.blacksmithMgr.SalvageItem(false, null);

                        break;
                    }
                    case BlacksmithMode.Craft:
                    {
                        // Craft and Database modes work from data, which AddCraftingEquipment and
                        // AddDatabaseEquipment set, rather than from item.
                        if (this.data == null)
                            return;

                        GM.blacksmithMgr.SelectCraftItem(this.data);
                        break;
                    }
                    case BlacksmithMode.Database:
                    {
                        if (this.data == null)
                            return;

                        GM.blacksmithMgr.ShowItemDatabaseEntry(this.data);
                        break;
                    }                    
                }

                break;
            }            
        }
    }

    /// <summary>
    /// Removes the item through the inventory manager, then clears the overview alert for
    /// consumables or materials. Other types leave alerts unchanged.
    /// </summary>
    public void TrashItem()
    {
        GM.inventoryMgr.RemoveItem(item, false, false);
        switch (item.GetData().type)
        {
            case ItemType.item:
                GM.overviewMgr.ClearGeneralAlert(GeneralAlertType.item);
                break;
            case ItemType.material:
                GM.overviewMgr.ClearGeneralAlert(GeneralAlertType.material);
                break;
        }
    }


}
