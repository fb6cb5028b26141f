/*
 * One node in the diver upgrade tree. In Awake, the node reads its upgrade ID from the
 * GameObject's name and then renames the object to its instance ID, which is also its tooltip key;
 * so scene names must be numeric and Awake must run before LoadUpgrade. LoadUpgrade fetches the
 * player's upgrade state and the static data, unlocks the node when its prerequisites are met,
 * then refreshes the visuals and tooltip. UpdateStatus stores the next-level price in cost, and
 * Upgrade checks points against that stored price. After a purchase the node refreshes the
 * manager's totals, reloads itself, and applies side effects chosen by upgrade ID.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class DiverUpgradeNode : MonoBehaviour
{
	int upgradeID;
	public GameManager GM;
	[NonSerialized] public DiverUpgradeData data;
	public DiverUpgrade upgrade;
	public Image upgradeImage;

	public AdvancedButton upgButton;
	public TMP_Text levelText;
	public Transform costObject;
	public TMP_Text costTest;

	public Transform lockedImage;
	public Transform maxedText;

	public int cost;

	private void Awake()
	{
		// int.Parse throws if the scene object's name is not a number.
		upgradeID = int.Parse(gameObject.name);
		gameObject.name = GetInstanceID().ToString(); // unique per node
	}




	public bool CheckMaxed()
	{
		if (upgrade.level >= data.maxLevel)
		{
			// Maxed nodelock nodes disappear completely; the tooltip is hidden because the pointer
			// is likely still over the node.
			if(data.upgradeType == GlobalModTypes.nodelock)
			{
				// SHOULD JUST BE ONE TIER, 
				gameObject.SetActive(false);
				GM.tooltipPopup.HideInfo();
				return true;
			}

			lockedImage.gameObject.SetActive(false);
			upgButton.interactable = false;
			costObject.gameObject.SetActive(false);
			maxedText.gameObject.SetActive(true);
			levelText.text = data.maxLevel.ToString() + " / " + data.maxLevel.ToString();

			return true;
		}
		else
		{
			maxedText.gameObject.SetActive(false);
			return false;
		}

	}


	public void LoadUpgrade()
	{

		upgrade = GM.player.dungeonDivers.GetDiverUpgrade(upgradeID);
		data = DiverUpgradeData.GetDiverUpgradeData(upgradeID);

		gameObject.SetActive(true);

		if (!upgrade.unlocked)
		{
			// FIND WHY YOU CAN'T BUY UPGRADE
			int i = 0;
			// Prerequisite IDs and required levels are parallel lists matched by i, and every pair
			// must be met; an empty list unlocks at once.
			bool unlocked = true;
			foreach (int id in data.unlockNodeRequired)
			{
				if (GM.player.dungeonDivers.GetDiverUpgrade(id).level < data.unlockLevelsRequired[i])
				{
					unlocked = false;
				}
				i++;
			}

			// CHECK IF ELIGIBLE TO BE UNLOCKED
			if (unlocked)
			{
				UnlockNode();
			}
		}



		UpdateStatus();
		SetTooltip();
	}


	public void SetTooltip()
	{

		// SETUP TOOLTIP
		string tooltip = "<smallcaps>" + data.name + "</smallcaps>\n\n" + data.desc;

		tooltip += "\n\nCurrent value: ";
		if (data.modType == ModType.flat)
		{
			tooltip += upgrade.GetValue().ToString("n0");

		}
		else
		{
			// Multipliers show as the bonus over 1, so 1.25 reads as 25%.
			tooltip += DisplayConversions.Percentage(upgrade.GetValue() - 1f, 0);
		}




		if (upgrade.level >= data.maxLevel)
		{
			tooltip += "\n\nMaxed Level";
		}
		else
		{

			tooltip += "\n\nNext Level Cost: " + data.CalculateUpgradeCost(upgrade.level);

			int costToMax = data.CalculateCostToMax(upgrade.level);

			int amountToCalc = data.maxLevel - upgrade.level;

			// CALC COST FOR 5 Extra
			if (amountToCalc > 5)
			{
				tooltip += "\nCost For 5 Levels: " + data.CalcCostForMultipleLevels(upgrade.level, 5);

			}

			// CALC COST FOR 10 Extra
			if (amountToCalc > 10)
			{
				tooltip += "\nCost For 10 Levels: " + data.CalcCostForMultipleLevels(upgrade.level, 10);

			}

			tooltip += "\nCost To Max: " + costToMax;
		}


		if (!upgrade.unlocked)
		{
			// IF NOT UNLOCKED, SHOW REQUIREMENTS
			tooltip += "\n";

			int i = 0;
			foreach (int id in data.unlockNodeRequired)
			{
				int levelsRequired = data.unlockLevelsRequired[i];
				DiverUpgradeData prereq = DiverUpgradeData.GetDiverUpgradeData(id);
				tooltip += "\nRequires " + levelsRequired.ToString() + " level" + CustomFunx.PluralOrNot(levelsRequired) + " in <smallcaps>" + prereq.name + "</smallcaps>";

				i++;
			}
		}

		// REMIND YOU THAT IT IS PERMANENT
		if (data.permanent)
		{
			tooltip += "\n\n<b>This upgrade is permanent - it cannot be reset</b>";
		}
		

		// Keyed by the instance-ID name set in Awake.
		GM.tooltipPopup.tooltips[gameObject.name] = tooltip;
	}



	public void ShowAsAffordable()
	{
		lockedImage.gameObject.SetActive(false);
		upgradeImage.gameObject.SetActive(true);
		maxedText.gameObject.SetActive(false);
		upgButton.interactable = true;
		costObject.gameObject.SetActive(true);
		costTest.color = Color.white;
	}

	public void ShowAsLocked()
	{

		lockedImage.gameObject.SetActive(true);
		upgradeImage.gameObject.SetActive(false);
		maxedText.gameObject.SetActive(false);

		upgButton.interactable = false;
		costObject.gameObject.SetActive(false);
		levelText.text = "Locked";

	}

	public void ShowAsUnaffordable()
	{
		lockedImage.gameObject.SetActive(false);
		upgradeImage.gameObject.SetActive(true);
		maxedText.gameObject.SetActive(false);
		upgButton.interactable = false;
		costObject.gameObject.SetActive(true);
		costTest.color = Color.red;

	}


	public void UnlockNode()
	{
		upgrade.Unlock();
		GM.PopUpBox("Upgrade Node Unlocked", "<smallcaps>" + data.name + "</smallcaps> has been unlocked!", 2, Feature.dungeonDiving, "Icons/UI/exclamation");

		UpdateStatus();
		SetTooltip();
	}


	public void UpdateStatus()
	{

		// CHECK MAXED
		if (CheckMaxed() == true)
		{
			// IT IS MAXED, RETURN
			return;
		}



		if (!upgrade.unlocked)
		{
			ShowAsLocked();
			return;
		}
		else
		{
			// Stored in the field so Upgrade can compare points against this same price.
			cost = data.CalculateUpgradeCost(upgrade.level);
			if (cost >= 1000)
			{
			
				// Formatting to two decimals and parsing back drops trailing zeros: 1500 gives
				// "1.50", then 1.5, then "1.5K", and 2000 gives "2K".
				string no = (cost / 1000f).ToString("n2");
				no = double.Parse(no).ToString();



				costTest.text = no + "K";
			}
			else
			{
				costTest.text = DisplayConversions.Display_KMBT(cost);
			}

			
		}

		// UPDATE LEVEL
		levelText.text = upgrade.level.ToString() + " / " + data.maxLevel.ToString();

		// CHECK AFFORDABILITY
		if (GM.dungeonDiverMgr.availableUpgPoints < cost)
		{
			ShowAsUnaffordable();
		}
		else
		{
			ShowAsAffordable();
		}
	}



	public bool Upgrade()
	{
		if (upgrade.level >= data.maxLevel)
		{
			return false;
		}

		// Uses the cost cached by UpdateStatus rather than recalculating it.
		if (GM.dungeonDiverMgr.availableUpgPoints >= cost)
		{
			upgrade.Upgrade(data);
	

			// CHECK FOR UNLOCKS
			GM.dungeonDiverMgr.CheckForUnlocks();

			// Determine upgrades spent
			GM.player.dungeonDivers.CalculateSpentUpgradePoints(GM);


			// UPDATE AVAILABLE UPGRADES
			GM.dungeonDiverMgr.UpdatePointsAvailable();

			// Update tip
			GM.dungeonDiverMgr.UpdateUpgradeTip();

			// Update Banner
			GM.dungeonDiverMgr.UpdateBonuses();

			// Reloading works out cost again for the new level, so a repeat call from
			// UpgradeConfirmation checks the next price.
			LoadUpgrade();

			// CHECK AFFORDABILITY FOR ALL UPGRADES
			GM.dungeonDiverMgr.UpdateAffordability();


			// Listed IDs refresh the systems they affect; any other ID falls to default, which
			// recomputes the global mod for its upgrade type.
			switch (upgrade.id)
			{
				// NON EFFECT FEATURES
				case 2000:  // STABLES  
					GM.fortressMgr.UpdateBuildingSpace();
					break;

				case 2011: // WORK PARTY RATE STARTING LEVEL

					// UPDATE CUR WORK PARTY RATE
					GM.player.fortress.GetBuilding(500).DetermineWorkerGainTime(GM);

					break;
				case 2013: // INCREASES STARTING AVAILABLE WORKERS
					GM.headerMgr.UpdateWorkerHeaderText();

					break;

				case 2021: // INCREASE ALL RESOURCE CAPS
					GM.UpdateResourceCaps();
					break;


				case 2040: // UPGRADE SPEED, DURATION, OR ROOM LEVEL
				case 5000: 
				case 7120:

					GM.player.dungeonDivers.CalculateMaxDivers(GM);
					break;


				// UNLOCK FEATURES BELOW
				case 1034: // ARTIFACTS 
				case 1035: // ARTIFACTS 
				case 1036: // ARTIFACTS 
				case 1037: // ARTIFACTS 
				case 1038: // ARTIFACTS 
					Artifact artifact = GM.player.artifactory.UnlockNextArtifact(0); // level 0 means check that it's not above dungeon level 0

					// UNLOCK ARTIFACT
					if (artifact != null)
					{
						GM.PopUpBox("Artifact Discovered", "That Diver Upgrade unlocked a new artifact, " + artifact.GetData().name + "!", 3, Feature.artifacts, "", artifact.GetData().icon);
					}

					break;


				case 1076:			  // BOOKS
				case 1077:			  // BOOKS
				case 1078:			  // BOOKS
				case 1079:			  // BOOKS
					Book book = GM.player.library.UnlockNextBook(GM, 0, true);

					if (book != null)
					{
						GM.PopUpBox("Book Discovered", "That Diver Upgrade unlocked a new book, " + book.GetData().name + "!", 3, Feature.library, "", book.GetData().bookImage);
					}

					break;


				case 3023: // Non-Combat Research Lab
					GM.player.researchLab.UnlockResearch(402, GM, true);
					ResearchData researchData = new ResearchData(402);

					GM.PopUpBox("Project Discovered", "That Diver Upgrade unlocked a new research project, " + researchData.name + "!", 3, Feature.research, "", researchData.icon);
					break;

				case 3024: // Combat Research Lab
					GM.player.researchLab.UnlockResearch(403, GM, true);
					ResearchData combatResearch = new ResearchData(403);

					GM.PopUpBox("Project Discovered", "That Diver Upgrade unlocked a new research project, " + combatResearch.name + "!", 3, Feature.research, "", combatResearch.icon);
					break;

				case 3025: // Unlock and start Chronomancer
					ClassData classData = new ClassData(15);
					GM.PopUpBox("Class Unlocked", "That Diver Upgrade unlocked a new class, the " + classData.className + "!", 3, Feature.none, "Icons/Classes/15");

					break;
				case 7130:  // WEEKLY: Quest Crests explorers
					// Each purchase of this node grants valuePerLevel quest crests at once.
					GM.player.GainResource(ResourceType.QuestCrest, (double)data.valuePerLevel, GM, false);
					break;

				default:
					GM.GetGlobalModValue(data.upgradeType, true);
					break;

			}



			// NO NEED TO CHECK COMBAT UPTICK HERE - ALL COMBAT UPDATES WOULD ALSO REQUIRE AN UPDATE TO CHARACTER STATS

			// UPDATE FEATURE BONUS
			GM.UpdateFeatureBonuses(CustomFunx.GetRequiredFeatureUpdate(data.upgradeType));



			return true;
		}
		else
		{
			return false;
		}


	}





	public void UpgradeConfirmation(bool single)
	{
		if (upgrade.level >= data.maxLevel)
		{
			return;
		}

		// RESET DIVER UPGRADE SINGLE/MASS
		if (single)
		{
			// The choice is stored on the manager so the confirmation box can read it later.
			GM.dungeonDiverMgr.singleClick = true;
		}
		else
		{
			GM.dungeonDiverMgr.singleClick = false;
		}

		// With confirmations on, the box takes over the purchase.
		if (GM.player.dungeonDivers.confirmUpgrades == true)
		{

			// TOGGLE CONFIRMATION
			GM.dungeonDiverMgr.ShowConfirmationBox(this, single);

			return;
		}
		else
		{

			// JUST DO IT
			int upgradesToBuy = 1;
			if (GM.dungeonDiverMgr.singleClick == false)
			{
				upgradesToBuy = GM.dungeonDiverMgr.upgradePerClick;
			}

			// Buys up to upgradePerClick levels and stops at the first failure, whether from
			// reaching the max or running out of points.
			for (int i = 0; i < upgradesToBuy; i++)
			{
				if (Upgrade() == false)
				{
					break;
				}
			}

			// CLOSE CONFIRMATION ON MOBILE
			GM.TabSwitcher(GM.dungeonDiverMgr.upgConfirmationPanel, false);
		}
	}
}
