/*
 * Drives the UI for one distiller slot, which turns source items into target ingredients over
 * time. LoadDistiller must run first, since every method reads distiller. UpdateDistillerSlot
 * works out the slot's state from the distiller's contents, which sets the distilling flag and,
 * through the label method, the concentrating flag. Distill reads both flags on each tick. When
 * the source runs out, the slot switches to collect mode; otherwise it refreshes the remaining
 * time and quantities. CollectItemFromDistiller hands the output to the apothecary manager and
 * works out the state again.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class DistillerSlot : MonoBehaviour
{
	public GameManager GM;

	public Transform distillerSlot;

	public Distiller distiller;

	public bool distilling, concentrating = false;
	public InventorySlot distillingSourceSlot, distillingTargetSlot;

	public Button sentToInventoryButton, sendToStorageButton;
	public TextMeshProUGUI distillingFunctionLabel, durationLeftText;
	public Transform collectButtonPanel;

	public Wiggle wiggle;

	

	public void CollectItemFromDistiller(string toWhere)
	{
		// Cleared before collecting so no Distill tick processes during the handoff;
		// UpdateDistillerSlot below works the flag out again from the emptied distiller.
		distilling = false;

		GM.apothecaryMgr.CollectItemFromDistiller(distiller, distillingSourceSlot.data.level, toWhere);


		UpdateDistillerSlot();
	}



	public bool Distill(float duration)
	{
		if (!distilling)
		{
			return false;
		}

		// CALCULATE TIME TO PROCESS 1 ITEM OF CURRENT TIER
		float timeToLiquifyPerItem = CustomFunx.CalcDistillingTime(distiller.sourceItemData.level, concentrating, GM.apothecaryMgr.apothecaryDistillSpeedBonus);

		// AMOUNT OF ITEMS TO LIQUIFY WITH DURATION
		double itemsToLiquify = duration / timeToLiquifyPerItem;

		// IF SOURCE ITEM QTY LESS, ONLY LIQUIFY THAT AMT
		if (itemsToLiquify > distiller.sourceItemQty)
		{
			// Caps a long tick, such as offline time, at what is loaded: 100s at 4s per item with
			// 3 items left processes 3.
			itemsToLiquify = distiller.sourceItemQty;
		}



		// CALCULATE INGREDIENT PRODUCTION
		double ingredientsLiquified = CustomFunx.CalcDistillingConversionAmount(itemsToLiquify, concentrating, GM.apothecaryMgr.apothecaryDistillEffBonus);




		// LIQUIFY!!
		distiller.Distill(itemsToLiquify, ingredientsLiquified);
		// Quest progress counts the ingredients produced, not the items consumed.
		GM.player.quester.ApplyQuestProgress(QuestType.distill, ingredientsLiquified);


		// Completion is tested against exact zero; the cap above passes exactly the remaining
		// quantity on the last tick.
		if (distiller.sourceItemQty == 0)
		{
			// IF ITEMS ALL LIQUIFIED, SWAP TO COLLECT
			UpdateDistillerSlot();

			// POP UP THAT ITEMS ARE READY
			GM.PopUpBox("Distilling Complete!", "One of your distillers completed distilling what it was distilling!  Go collect your items!", 2, Feature.apothecary, "icons/UI/apothecary/distiller");
		}
		else
		{
			// UPDATE TIME LEFT
			UpdateDurationRemaining(GM.apothecaryMgr.apothecaryDistillSpeedBonus);


			UpdateQuantities();
		}

		

		// Returns true even when the cap reduced the amount; false only means the slot wasn't
		// distilling.
		return true;
	}



	public void LoadDistiller(Distiller distiller)
	{
		this.distiller = distiller;

		UpdateDistillerSlot();
	}


	public void SetConcrentrateDiluteLabel()
	{
		// A higher source ID than target ID means diluting. Only the in-progress branch sets
		// concentrating, which Distill and the time display then use.
		if (distiller.sourceItemQty == 0 && distiller.targetItemID == 0)
		{
			distillingFunctionLabel.text = "";
			durationLeftText.text = "";
		}
		else if (distiller.sourceItemQty == 0 && distiller.targetItemQty > 0)
		{
			if (distiller.sourceItemID > distiller.targetItemID)
			{
				distillingFunctionLabel.text = "Diluting";
			}
			else
			{
				distillingFunctionLabel.text = "Concentrating";
			}

			durationLeftText.text = "Complete!";
		}
		else if (distiller.sourceItemQty > 0 && distiller.targetItemID > 0)
		{
			if (distiller.sourceItemID > distiller.targetItemID)
			{
				distillingFunctionLabel.text = "Diluting";
				concentrating = false;
			}
			else
			{
				distillingFunctionLabel.text = "Concentrating";
				concentrating = true;
			}
		}
	
	}


	public void SetupReadyToCollect()
	{
		collectButtonPanel.gameObject.SetActive(true);
	}

	public void SetupReadyToLoad()
	{
		distillingSourceSlot.gameObject.SetActive(false);
		distillingTargetSlot.gameObject.SetActive(false);
		collectButtonPanel.gameObject.SetActive(false);
		distillingFunctionLabel.text = "";
		durationLeftText.text = "";
	}



	public void UpdateDistillerSlot()
	{
		// A locked distiller hides the whole slot and skips every other update.
		if (!distiller.unlocked)
		{
			distillerSlot.gameObject.SetActive(false);
			return;
		}
		else
		{
			distillerSlot.gameObject.SetActive(true);
		}



		// Item slots are shown only for nonzero IDs; only SetupReadyToLoad hides them again.
		if(distiller.sourceItemID > 0)
		{
			distillingSourceSlot.gameObject.SetActive(true);
			distillingSourceSlot.AddDistillerItem(distiller.sourceItemData);
			distillingSourceSlot.UpdateQuantity(Convert.ToInt32(distiller.sourceItemQty));
		}

		if(distiller.targetItemID > 0) 
		{
			distillingTargetSlot.gameObject.SetActive(true);
			distillingTargetSlot.AddDistillerItem(distiller.targetItemData);
			distillingTargetSlot.UpdateQuantity(Convert.ToInt32(distiller.targetItemQty));
		}
		

		// If no branch matches, such as source items with no target ID, distilling keeps its
		// earlier value.
		if(distiller.sourceItemID == 0 && distiller.targetItemID == 0) 
		{
			// Both empty, load New
			SetupReadyToLoad();
			distilling = false;
		}
		else if(distiller.sourceItemQty == 0 && distiller.targetItemQty > 0) 
		{
			// src empty and is done, ready to collect
			SetupReadyToCollect();
			distilling = false;
		}
		else if(distiller.sourceItemQty > 0 && distiller.targetItemID > 0) 
		{
			// both filled but not done, don't show anything
			collectButtonPanel.gameObject.SetActive(false);

			distilling = true;
		}

		SetConcrentrateDiluteLabel();

		
		
		// DISPLAY QTY
		UpdateQuantities();
	}

	

	public void UpdateDurationRemaining(double distillSpeedUpgradeBonus)
	{
		if (distilling)
		{
			// Remaining time is the time per item times the remaining quantity, so 4s × 2.5 items
			// shows 10s.
			durationLeftText.text = DisplayConversions.FormatTime_D_H_M_S(CustomFunx.CalcDistillingTime(distiller.sourceItemData.level, concentrating, distillSpeedUpgradeBonus) * (float)distiller.sourceItemQty, 2);
		}
		else
		{
			durationLeftText.text = "";
		}
	}


	public void UpdateQuantities()
	{
		// Source rounds up, so a partly processed item still shows as 1; target rounds down, so
		// only whole outputs show. For example, 2.5 becomes 3 and 1.7 becomes 1.
		distillingSourceSlot.UpdateQuantity(Convert.ToInt32(Math.Ceiling(distiller.sourceItemQty)));

		distillingTargetSlot.UpdateQuantity(Convert.ToInt32(Math.Floor(distiller.targetItemQty)));
	}
}
