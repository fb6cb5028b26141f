/*
 * Shows one blacksmith forge as crafting, fusing or idle, with its remaining time. LoadSlot picks
 * the mode: a positive itemId means crafting, and it wins over fusion; exactly two fusion items
 * means fusing; anything else is idle. UpdateDurationLeft then fills the time text and can be
 * called on its own once a forge is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ForgeSlot : MonoBehaviour
{
    public GameManager GM;
    public BlacksmithForge blacksmithForge;
    public TMP_Text actionLabelText;
    public TMP_Text durationText;
    public Transform craftingBox;
    public Image craftingImage;
    public InventorySlot[] fusionSlots;
    public void LoadSlot(BlacksmithForge forge)
    {
        gameObject.SetActive(true);
        blacksmithForge = forge;
        if(forge.itemId > 0)
        {
            SetToCrafting();
        }
        else if(forge.fusionEquipment.Count == 2)
        {
            SetToFusion();
        }
        else
        {
            SetToIdle();
        }
        UpdateDurationLeft();
    }
    public void SetToFusion()
    {
        actionLabelText.text = "Fusing...";
        craftingBox.gameObject.SetActive(false);
        int count = 0;
        // Only reached with two fusion items, so fusionSlots needs at least two entries.
        foreach(Equipment item in blacksmithForge.fusionEquipment)
        {
            fusionSlots[count].gameObject.SetActive(true);
            fusionSlots[count].AddItem(item, false);
            count++;
        }
    }
    public void SetToCrafting()
    {
        actionLabelText.text = "Crafting...";
        craftingBox.gameObject.SetActive(true);
        ItemData itemData = new ItemData(blacksmithForge.itemId);
        craftingImage.sprite = itemData.image;
        // craftingImage is not renamed here, so its existing name is the tooltip key.
        GM.tooltipPopup.tooltips[craftingImage.name] = itemData.name;
        fusionSlots[0].gameObject.SetActive(false);
        fusionSlots[1].gameObject.SetActive(false);
        foreach(InventorySlot item in fusionSlots)
        {
            item.gameObject.SetActive(false);
        }
    }
    public void SetToIdle()
    {
        craftingBox.gameObject.SetActive(false);
        fusionSlots[0].gameObject.SetActive(false);
        fusionSlots[1].gameObject.SetActive(false);
        actionLabelText.text = "Idle";
        durationText.text = "";
    }
    public void UpdateDurationLeft()
    {
        if(blacksmithForge == null)
        {
            return;
        }
        // Running jobs show effective time using the fusion or craft speed bonus; a finished job
        // shows "waiting for space" until the inventory has room for one equipment item.
        if(blacksmithForge.forgeTimeLeft > 0)
        {
            if(blacksmithForge.fusionEquipment.Count == 2)
            {
                durationText.text = DisplayConversions.FormatTime_D_H_M_S(blacksmithForge.GetEffectiveTimeLeft(GM.blacksmithMgr.fusionSpeedBonus), 2);
            }
            else
            {
                durationText.text = DisplayConversions.FormatTime_D_H_M_S(blacksmithForge.GetEffectiveTimeLeft(GM.blacksmithMgr.craftSpeedBonus), 2);
            }
        }
        else
        {
            if(blacksmithForge.itemId > 0 || blacksmithForge.fusionEquipment.Count == 2)
            {
                if(!GM.player.inv.HaveSpace(GM, ItemType.equipment, false, 1))
                {
                    durationText.text = "waiting for space";
                }
                else
                {
                    durationText.text = "";
                }
            }
            else
            {
                durationText.text = "";
            }
        }
    }
}
