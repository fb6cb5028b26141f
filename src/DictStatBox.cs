/*
 * Fills one row of a mod's stat panel: its roll chance, stat icon, value range, and how much it
 * grows per equipment level and per hero level. Each part appears only once the item's
 * percentDiscovered passes a multiple of id: above id for the chance, 2×id for the icon, 3×id and
 * 4×id for the low and high values, 5×id and 6×id for equipment scaling, 7×id for hero low and
 * 6×id for hero high. For example, with id 5 and 22% discovered, the chance, icon and both values
 * show, but equipment scaling stays "??". With id 0, any percent above zero reveals everything.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class DictStatBox : MonoBehaviour
{
	public GameManager GM;
	public int id = 0;
	public Image statImage;
	public Transform chanceImage;
	public TMP_Text chanceText, baseStatText, equipLowText, equipHighText, heroLowText, heroHighText;
	public Sprite questionMark;



	public void UpdateStatBox(EquipModData data, ItemData itemData, Rarity rarity, ItemMetrics metrics)
	{
		// SETUP SCRATCH MOD
		double equipMod = GM.GetGlobalModValue(GlobalModTypes.equipQuality, false, ModType.mult);

		// The crafting bonus for this item is folded into quality and widens the low bound of the
		// level scaling below.
		equipMod *= GM.blacksmithMgr.CalcCraftingBonus(itemData.id, false);




		// Once fully discovered, percent becomes a huge number so every threshold passes whatever
		// the id.
		double percent = metrics.GetMetricValue(MetricType.percentDiscovered);
		if(percent >= 100)
		{
			percent = 999999999;
		}

		// CHECK CHANCE IS 100%
		chanceImage.gameObject.SetActive(true);

		// The badge is switched on above so a reused box doesn't stay hidden from an earlier load;
		// a guaranteed mod then hides it.
		if (data.chance >= 1)
		{
			chanceImage.gameObject.SetActive(false);
		}
		else if (percent > id)
		{
			chanceText.text = DisplayConversions.Percentage(data.chance, 0);
		}
		else
		{
			chanceText.text = "??%";
		}

		// SETUP STAT IMAGE

		if (percent > id * 2)
		{
			statImage.sprite = Resources.Load<Sprite>("Icons/Stats/" + data.stat.ToString());
		}
		else
		{
			statImage.sprite = questionMark;
		}

		


		// These placeholders stay if the discovery thresholds aren't reached.
		string lowStatValue = "???", highStatValue = "???";
		if (percent > id * 3)
		{
			double value = data.GetPossibleValue(GM, rarity, equipMod, false);

			// Multiplier values get one decimal place up to 1 and none above, for example 0.125
			// versus 1.5.
			if(data.type == ModType.mult)
			{
				int i = 1;
				if (value > 1)
				{
					// DISPLAY AS WHOLE NUMBER, REGARDLESS
					i = 0;
				}

				lowStatValue = DisplayConversions.Percentage(value, i);

			}
			else if (value < 100)
			{
				// Flat values below 100 keep one decimal; larger ones show none.
				lowStatValue = value.ToString("n1");
			}
			else
			{
				lowStatValue = value.ToString("n0");
			}
		}

		highStatValue = "???";

		if(percent > id * 4)
		{
			double value = data.GetPossibleValue(GM, rarity, equipMod, true);

			if (data.type == ModType.mult)
			{
				int i = 1;
				if (value > 1)
				{
					// DISPLAY AS WHOLE NUMBER, REGARDLESS
					i = 0;
				}

				highStatValue = DisplayConversions.Percentage(value, i);
			}
			else if (value < 100)
			{
				highStatValue = value.ToString("n1");
			}
			else
			{
				highStatValue = value.ToString("n0");
			}

		}


		// SETUP THE TEXT
		baseStatText.text = lowStatValue + " - " + highStatValue;
		


		// EQUIPMENT LEVEL SCALING
		double bonusIncreasePerLevel = data.GetBasePerEquipLevelValue(GM, rarity, itemData.id, true);

		lowStatValue = "??";
		if (percent > id * 5)
		{
			// A higher equipMod moves the low bound toward the base: equipMod 1 gives 0.75, 2
			// gives 0.875, and 5 or more hits the 0.95 cap.
			double lowMod = 1 - (.25 / equipMod);

			if(lowMod > .95)
			{
				lowMod = .95;
			}

			if (data.type == ModType.mult)
			{
				int i = 1;
				// Small per-level multipliers, below 0.1, get two decimal places so they don't
				// round to zero.
				if (bonusIncreasePerLevel < .1)
				{
					i = 2;
				}

				lowStatValue = DisplayConversions.Percentage(bonusIncreasePerLevel * lowMod, i);
			}
			else if (bonusIncreasePerLevel < 10)
			{
				// Flat per-level bonuses get two decimals below 10, one below 100, and none above
				// that.
				lowStatValue = (bonusIncreasePerLevel * lowMod).ToString("n2");
			}
			else if (bonusIncreasePerLevel < 100)
			{
				lowStatValue = (bonusIncreasePerLevel * lowMod).ToString("n1");
			}
			else
			{
				lowStatValue = (bonusIncreasePerLevel * lowMod).ToString("n0");
			}
		}

		equipLowText.text = lowStatValue;


		highStatValue = "??";
		// The high bound grows with the square root of the rarity mod, so a mod of 4 gives highMod
		// 1.5. It is computed outside the threshold check because hero scaling uses it too.
		double rarityModRoot = Math.Sqrt(CustomFunx.GetEquipStatPropRarityMod(rarity));

		double highMod = 1 + (.25 * rarityModRoot);

		if (percent > id * 6)
		{
			if (data.type == ModType.mult)
			{
				int i = 1;
				if (bonusIncreasePerLevel < .1)
				{
					i = 2;
				}

				highStatValue = DisplayConversions.Percentage(bonusIncreasePerLevel * highMod, i);
			}
			else if (bonusIncreasePerLevel < 10)
			{
				highStatValue = (bonusIncreasePerLevel * highMod).ToString("n2");
			}
			else if (bonusIncreasePerLevel < 100)
			{
				highStatValue = (bonusIncreasePerLevel * highMod).ToString("n1");
			}
			else
			{
				highStatValue = (bonusIncreasePerLevel * highMod).ToString("n0");
			}
		}

		equipHighText.text = highStatValue;

		// HERO LEVEL SCALING
		bonusIncreasePerLevel = data.GetBasePerHeroLevelValue(GM, rarity, itemData.id, true);

		lowStatValue = "??";
		if (percent > id * 7)
		{
			double lowMod = 1 - (.25 / equipMod);

			if (lowMod > .95)
			{
				lowMod = .95;
			}

			if (data.type == ModType.mult)
			{
				int i = 1;
				if (bonusIncreasePerLevel < .1)
				{
					i = 2;
				}

				lowStatValue = DisplayConversions.Percentage(bonusIncreasePerLevel * lowMod, i);
			}
			else if (bonusIncreasePerLevel < 10)
			{
				lowStatValue = (bonusIncreasePerLevel * lowMod).ToString("n2");
			}
			else if (bonusIncreasePerLevel < 100)
			{
				lowStatValue = (bonusIncreasePerLevel * lowMod).ToString("n1");
			}
			else
			{
				lowStatValue = (bonusIncreasePerLevel * lowMod).ToString("n0");
			}
		}

		heroLowText.text = lowStatValue;


		highStatValue = "??";
		// Hero high uses the same 6×id threshold as equipment high.
		if (percent > id * 6)
		{
			if (data.type == ModType.mult)
			{
				int i = 1;
				if (bonusIncreasePerLevel < .1)
				{
					i = 2;
				}

				highStatValue = DisplayConversions.Percentage(bonusIncreasePerLevel * highMod, i);
			}
			else if (bonusIncreasePerLevel < 10)
			{
				highStatValue = (bonusIncreasePerLevel * highMod).ToString("n2");
			}
			else if (bonusIncreasePerLevel < 100)
			{
				highStatValue = (bonusIncreasePerLevel * highMod).ToString("n1");
			}
			else
			{
				highStatValue = (bonusIncreasePerLevel * highMod).ToString("n0");
			}
		}

		heroHighText.text = highStatValue;
	}
}
