/*
 * One hero entry in the dojo's hero picker, showing the avatar, current activity and its
 * multiplier, and the training the hero is in. Awake renames each image to its instance ID so
 * LoadHero can register unique tooltip keys. SelectThisHero moves the hero from any current
 * training into the training item selected on the dojo manager, closes the picker and refreshes
 * the dojo view.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DojoHeroSlot : MonoBehaviour
{
	public GameManager GM;

	public Hero hero;


	public Image heroImage, activityImage;
	public TMP_Text activityMultText;
	public Image currentTrainingImage;

	private void Awake()
	{
		// Must run before LoadHero, whose tooltip entries are keyed by these names.
		heroImage.name = heroImage.GetInstanceID().ToString();
		activityImage.name = activityImage.GetInstanceID().ToString();
		currentTrainingImage.name = currentTrainingImage.GetInstanceID().ToString();
	}



	public void HideSlot()
	{
		gameObject.SetActive(false);
		hero = null;
	}

	public void LoadHero(Hero loadedHero)
	{
		gameObject.SetActive(true);
		hero = loadedHero;


		heroImage.sprite = Resources.Load<Sprite>("Avatars/" + hero.avatar.ToString());
		activityImage.sprite = Resources.Load<Sprite>("Icons/Activities/" + hero.activity.ToString());
		GM.tooltipPopup.tooltips[activityImage.name] = DisplayConversions.ActivityName(hero.activity);


		// The multiplier comes from the hero's activity combined with the dojo's global activity
		// boost.
		activityMultText.text = DisplayConversions.Percentage(CustomFunx.GetDojoActivityMult(hero.activity, GM.dojoMgr.globalActivityBoost), 0);

		GM.tooltipPopup.tooltips[heroImage.name] = hero.name + "\n" + hero.currentClassData.className;




		// Display Current Training
		TrainingItem currentTraining = GM.player.dojo.GetHeroTrainingItem(hero.id);

		// A null result means the hero isn't training, so a placeholder icon and tooltip are
		// shown.
		if (currentTraining == null)
		{
			// training is empty, empty icon
			currentTrainingImage.sprite = Resources.Load<Sprite>("Icons/UI/NotFound");
			GM.tooltipPopup.tooltips[currentTrainingImage.name] = "Not currently training";
		}
		else
		{
			// it is training: the training item's image
			currentTrainingImage.sprite = Resources.Load<Sprite>("Icons/UI/Dojo/" + currentTraining.id.ToString());
			GM.tooltipPopup.tooltips[currentTrainingImage.name] = TrainingItemData.GetTrainingItemData(currentTraining.id).name;
		}
	}





	public void SelectThisHero()
	{
		if(hero == null)
		{
			return;
		}
		// A hero with id 0 counts as an empty slot.
		if(hero.id == 0)
		{
			// NO HERO LOADED
			return;
		}


		// REMOVE HERO FROM CURRENT TRAINING
		TrainingItem currentTraining = GM.player.dojo.GetHeroTrainingItem(hero.id);
		// Removed from its old training first so the hero isn't left assigned there too.
		if (currentTraining != null)
		{
			currentTraining.RemoveHero();
		}


		GM.dojoMgr.selectedTrainingItem.LoadHero(hero);

		GM.dojoMgr.CloseAssignHeroPanel();

		// Runs the dojo's setup again so the whole panel shows the new assignment.
		GM.dojoMgr.SetupOnStartup();
	}
}
