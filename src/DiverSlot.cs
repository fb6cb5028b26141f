/*
 * Shows one dungeon dive in progress: hero avatar, dungeon name, time left, progress bar, reward
 * icons and the continue-or-repeat toggle. LoadInstance must run before the other methods, which
 * all read diveInstance. AdvanceProgress passes elapsed time to the dive instance. A positive
 * result triggers a full LoadInstance so the name, setting and rewards are rebuilt; otherwise only
 * the timer and progress bar refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DiverSlot : MonoBehaviour
{
	public GameManager GM;

	public DiveInstance diveInstance = null;

	public Transform diverSlot;
	public Image heroImage, settingImage;
	public Slider progressSlider;
	public TMP_Text dungeonNameText, durationText;
	public Image[] stdRewardImages, uniqueRewardImages;

	public Sprite continueUpwards, redoSameLevel;

	public int AdvanceProgress(float duration, bool offline = false)
	{
		// The offline flag is passed through to the instance unchanged.
		int result = diveInstance.AdvanceProgress(duration, GM, offline);

		if (result > 0)
		{
			LoadInstance(diveInstance);
			return result;
		}

		UpdateSlot();

		return result;
	}



	public void HideSlot()
	{
		diverSlot.gameObject.SetActive(false);
		diveInstance = null;
	}

	public void LoadInstance(DiveInstance instance)
	{
		diverSlot.gameObject.SetActive(true);


		diveInstance = instance;
		heroImage.sprite = Resources.Load<Sprite>("Avatars/" + diveInstance.hero.avatar.ToString());
		dungeonNameText.text = "D" + diveInstance.dungeonID.ToString() + ": " + diveInstance.dungeonData.mapName;

		UpdateSlot();
		UpdateSettingImage();
		UpdateResources();
	}



	public void OpenDungeonPanel()
	{
		GM.dungeonDiverMgr.selectedInstance = diveInstance;
		GM.dungeonDiverMgr.ShowDungeonSelectionPanel(diveInstance.hero);
	}



	public void ToggleSetting()
	{
		// Flips the flag on the dive instance itself, so it persists with the dive rather than
		// with this slot.
		diveInstance.continueUpwards = !diveInstance.continueUpwards;
		UpdateSettingImage();
	}


	public void UpdateResources()
	{
		// DISPLAY STD RESOURCE AWARDS LIST
		int i = 0;
		// Reward icons fill the images in order, and the loop below hides the rest so icons from a
		// previously loaded dungeon don't linger.
		foreach (Resource completeReward in diveInstance.dungeonData.completionRewards)
		{
			stdRewardImages[i].gameObject.SetActive(true);
			stdRewardImages[i].sprite = CustomFunx.GetResourceSprite(completeReward.type);
			i++;
		}
		for (; i < stdRewardImages.Length; i++)
		{
			stdRewardImages[i].gameObject.SetActive(false);
		}


		// DISPLAY UNIQUE RESROUCES
		i = 0;
		foreach (Resource uniqueReward in diveInstance.dungeonData.uniqueDiveRewards)
		{
			uniqueRewardImages[i].gameObject.SetActive(true);
			uniqueRewardImages[i].sprite = CustomFunx.GetResourceSprite(uniqueReward.type);
			i++;
		}
		for (; i < uniqueRewardImages.Length; i++)
		{
			uniqueRewardImages[i].gameObject.SetActive(false);
		}
	}


	public void UpdateSettingImage()
	{
		if (diveInstance.continueUpwards)
		{
			settingImage.sprite = continueUpwards;
		}
		else
		{
			settingImage.sprite = redoSameLevel;
		}
	}


	public void UpdateSlot()
	{
		// The text uses the effective time left, while the bar below uses raw durationLeft and
		// durationTotal.
		durationText.text = DisplayConversions.FormatTime_D_H_M_S(diveInstance.GetEffectiveDurationLeft(), 2);

		// For example, 30 left of 120 total fills the bar to 0.75.
		progressSlider.value = 1f - diveInstance.durationLeft / diveInstance.durationTotal;
	}
}
