/*
 * Drives one garden upgrade tile. LoadUpgrade binds an upgrade and its data, and shows a locked
 * placeholder when the upgrade is null; UpdateCostAndLevel then refreshes the level, bonus text
 * and cost, and enables or disables the buy button. PurchaseUpgrade buys one level, first going
 * through the garden manager's troll confirmation when the player has it turned on. UpgradeMax
 * buys levels in a loop until max level or until a level is unaffordable. Both purchase paths run
 * FindUnlock for each level bought, update feature bonuses and spawn fading particles under the
 * cost box.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GardenUpgradeSlot : MonoBehaviour {
	//External component refs
	public GameManager GM;
	public GardenUpgrade gardenUpgrade;
	[NonSerialized] public GardenUpgradeData data;

	//Internal component refs
	public Image upgradeImage;
	public TMP_Text upgradeName;
	public TMP_Text upgradeLevel;
	public Image upgradeModImage;
	public TMP_Text upgradeValueText;
	public CostBoxSimple costBox;
	public Image tipImage;
	public AdvancedButton upgradeButton;
	public Transform fullBox;

	//Prefab refs
	public GameObject gardenResourcePrefab;

	public void Start()
	{
		// Renaming each image to its unique instance ID gives every slot distinct keys into
		// GM.tooltipPopup.tooltips; tooltip entries written before Start runs would use the shared
		// prefab names instead.
		tipImage.name = tipImage.GetInstanceID().ToString();
		upgradeModImage.name = upgradeModImage.GetInstanceID().ToString();
	}
	public GameObject GenerateEffectPrefab()
	{
		// SetParent with worldPositionStays false keeps these values as the local position, so the
		// particle sits at (0,0,1) relative to the cost box.
		Vector3 spawnPos = new Vector3(0,0,1);
		GameObject newParticle = Instantiate(gardenResourcePrefab, spawnPos, Quaternion.identity);
		newParticle.transform.SetParent(costBox.transform, false);
		return newParticle;
	}
	public void LoadUpgrade(GardenUpgrade upgrade, GardenUpgradeData data)
	{
		//Save the upgrade ref
		gardenUpgrade = upgrade;
		// Needed because the parameter shadows the field of the same name.
		this.data = data;

		//Load the image
		upgradeImage.sprite = Resources.Load<Sprite>("Icons/Garden/" + data.id.ToString());

		//Lock it or not!
		if (upgrade == null)
		{
			// A null upgrade marks a locked slot: the icon is blacked out, the texts are masked
			// and every interactive child is hidden. The early return skips UpdateCostAndLevel,
			// which reads gardenUpgrade.level.
			upgradeImage.color = Color.black;
			GM.tooltipPopup.tooltips[upgradeModImage.name] = "????";
			upgradeName.text = "????????";
			upgradeLevel.text = "0";
			tipImage.gameObject.SetActive(false);
			costBox.gameObject.SetActive(false);
			fullBox.gameObject.SetActive(false);
			upgradeModImage.gameObject.SetActive(false);
			upgradeButton.gameObject.SetActive(false);
			return;
		}
		else
		{
			upgradeImage.color = Color.white;
			upgradeName.text = data.name;
			tipImage.gameObject.SetActive(true);
			costBox.gameObject.SetActive(true);
			upgradeModImage.gameObject.SetActive(true);
			upgradeButton.gameObject.SetActive(true);
			GM.tooltipPopup.tooltips[tipImage.name] = data.desc;
			// The modifier tooltip uses data fetched by the upgrade's own id, not the data
			// argument passed in.
			GM.tooltipPopup.tooltips[upgradeModImage.name] = CustomFunx.GetGlobalModDescription(GardenUpgradeData.GetGardenUpgradeData(gardenUpgrade.id).upgradeType);
		}
		
		//Update UI details of cost and level  
		UpdateCostAndLevel();
	}
	
	public void PurchaseUpgrade()
	{
		// With confirmation turned on, a click only opens the troll confirmation until
		// GM.gardenMgr.confirmRecd is true; the reset at the end means one confirmation covers one
		// pass.
		if (GM.player.garden.confirmTrollFeeding && !GM.gardenMgr.confirmRecd)
		{
			GM.gardenMgr.ShowTrollConfirmation(this, costBox.costResource);
			return;
		}
		if (GM.player.CanAffordResource(costBox.costResource))
		{
			int i;
			Sprite resourceSprite;
			// Spends first, then levels up, so the panel, hero stats and unlocks all see the new
			// level.
			GM.player.SpendResource(costBox.costResource.type, costBox.costResource.amount);
			gardenUpgrade.LevelUp();
			GM.gardenMgr.ShowUpgradePanel();
			UpdateHeroStats();
			FindUnlock();
			
			//Update the global modifiers
			GM.UpdateFeatureBonuses(CustomFunx.GetRequiredFeatureUpdate(data.upgradeType));
			
			//Instantiate the appropriate number of particles based on upgrade costs
			resourceSprite = CustomFunx.GetResourceSprite(costBox.costResource.type);
			// A single-level purchase always spawns six particles, the same as UpgradeMax's
			// minimum.
			for(i = 0; i < 6; i++)
			{
				Fade fade = GenerateEffectPrefab().GetComponent<Fade>();
				fade.FadingImage.sprite = resourceSprite;
				fade.fadingText.text = "";
				fade.SetUpFade();
			}
		}
		// Runs whether or not the player could afford the cost.
		GM.gardenMgr.confirmRecd = false;
	}

	/// <summary>
	/// The trolls that raise a hero stat refresh every hero's stats.
	/// </summary>
	void UpdateHeroStats()
	{
		// Ids not listed leave hero stats untouched.
		switch (data.id) {
			case 20:
			case 32:
			case 91:
			case 100:
			case 120:
			case 290:
				GM.heroMgr.UpdateAllHeroStats();
				break;
		}
	}

	/// <summary>
	/// Each level fed to an unlock troll finds its next artifact, book or training item.
	/// </summary>
	void FindUnlock()
	{
		Artifact artifactFound;
		Book bookFound;
		TrainingItem itemFound;

		//Unlocks or other special behaviors
		switch (data.id) {
			case 15:
				artifactFound = GM.player.artifactory.UnlockNextArtifact(0);
				// When nothing is left to unlock, the popup is skipped.
				if (artifactFound != null)
				{
					GM.PopUpBox("Artifact Discovered", "That troll just crapped out a new artifact, " + artifactFound.GetData().name + "!  Go check it out at the Artifactory!", 3, Feature.artifacts, "Icons/Artifacts/" + artifactFound.id.ToString());
				}
				break;
			case 83:
				bookFound = GM.player.library.UnlockNextBook(GM, 0, true);
				if (bookFound != null)
				{
					GM.PopUpBox("Book Discovered", "That troll just crapped out a new book, " + bookFound.GetData().name + "!  Go check it out at the Library!", 3, Feature.library, "Icons/Library/" + bookFound.GetData().id.ToString());
				}
				break;
			case 270:
				itemFound = GM.player.dojo.UnlockNextTrainingItem(GM, true);
				GM.PopUpBox("Training Item Discovered", "That troll just baked up a new training item, " + itemFound.GetData().name + "!  Go check it out at the DoughJough!", 3, Feature.dojo, "Icons/UI/Dojo/" + itemFound.GetData().id);
				break;
		}
	}

	public void UpdateCostAndLevel()
	{
		//reactivate all the inner stuff
		upgradeModImage.gameObject.SetActive(true);
		costBox.gameObject.SetActive(true);
		upgradeButton.gameObject.SetActive(true);

		// "n0" adds group separators and drops decimals, e.g. 1234 becomes "1,234" in an English
		// culture.
		upgradeLevel.text = gardenUpgrade.level.ToString("n0");
		upgradeModImage.sprite = CustomFunx.GetGlobalModIcon(data.upgradeType);
		// Flat bonuses show as "+N"; other types use a multiplier with two decimals, and unlock
		// types show no value.
		switch (data.ModType)
		{
			case ModType.flat :
				upgradeValueText.text = "+" + gardenUpgrade.GetBonusValue().ToString("n0");
				break;
			default :
				if (data.upgradeType != GlobalModTypes.unlock)
				{
					upgradeValueText.text = DisplayConversions.FormatBonusForDisplay(data.upgradeType, gardenUpgrade.GetBonusValue(), UpgradeDisplayType.xMultiplier, 2);
				}
				else
				{
					upgradeValueText.text = "";
				}
				break;
		}
		
		//Update costs and purchase potential
		Resource cost = new Resource(data.plantTypeCost, Math.Ceiling(gardenUpgrade.GetNextLevelCost()));
		costBox.AddResourceCost(cost);
		// At max level the cost box is swapped for the full box and the button stays disabled.
		if (gardenUpgrade.level >= data.maxLevel)
		{
			costBox.gameObject.SetActive(false);
			fullBox.gameObject.SetActive(true);
			upgradeButton.interactable = false;
			return;
		}
		else
		{
			fullBox.gameObject.SetActive(false);
		}
		// A false result from AddResourceCost disables the button.
		if (!costBox.AddResourceCost(cost))
		{
			upgradeButton.interactable = false;
			return;
		}
		upgradeButton.interactable = true;
	}
	public void UpgradeMax()
	{
		int levelCounter;
		Sprite resourceSprite;
		levelCounter = 0;
		// The cost is recomputed from the new level on each pass. The loop stops at maxLevel or at
		// the first unaffordable level, and levels already bought are kept.
		while (gardenUpgrade.level < data.maxLevel)
		{
			Resource cost = new Resource(data.plantTypeCost, Math.Ceiling(gardenUpgrade.GetNextLevelCost()));
			if (!GM.player.CanAffordResource(cost))
			{
				break;
			}
			GM.player.SpendResource(cost.type, cost.amount);
			gardenUpgrade.LevelUp();
			levelCounter++;
			FindUnlock();
		}

		// Hero stats are refreshed once after the loop instead of once per level.
		if (levelCounter > 0)
			UpdateHeroStats();
		GM.UpdateFeatureBonuses(CustomFunx.GetRequiredFeatureUpdate(data.upgradeType));
		
		//Show message to player to indicate how many levels were bought
		GM.PopUpMessage("That troll was fed " + levelCounter.ToString() + " time" + CustomFunx.PluralOrNot(levelCounter) + "!  Awesome!");
		
		//Fade effects, make more than normal
		levelCounter *= 3;
		// Three particles per level, clamped to 6..20: 1 level gives 6, 4 levels give 12, and 10
		// levels give 20.
		if (levelCounter > 20) { levelCounter = 20; }
		if (levelCounter < 6) { levelCounter = 6; }
		resourceSprite = CustomFunx.GetResourceSprite(costBox.costResource.type);
		for(int i = 0; i < levelCounter; i++)
		{
			Fade fade = GenerateEffectPrefab().GetComponent<Fade>();
			fade.FadingImage.sprite = resourceSprite;
			fade.fadingText.text = "";
			fade.SetUpFade();
		}

		//Update the garden display
		GM.gardenMgr.ShowUpgradePanel();
	}
}
