/*
 * Shows one hero in the hero manager list. LoadHero binds a hero and fills in portrait, name and
 * class, UpdateHero refreshes dead or active status, and ClearSlot blanks the slot. The button
 * handlers pass the bound hero to GM.heroMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class HeroManagerSlot : MonoBehaviour {
	//attributes and behaviors
	public Hero hero;

	//inspectors

	[SerializeField]
	private TMP_Text nameText;
	public Button heroButton;
	public Image heroImage;
	public Image statusImage;
	public Image classImage;
	public TextMeshProUGUI rezTimerText;
	public Button swapButton;

	//references
	public GameManager GM;

	//resources
	public Sprite deadImage;

	//methods

	public void LoadHero(Hero hero)
	{
		this.hero = hero;
		heroImage.sprite = Resources.Load<Sprite>("Avatars/" + hero.avatar.ToString());
		heroImage.color = Color.white;
		nameText.text = hero.name;
		classImage.sprite = Resources.Load<Sprite>("Icons/Classes/" + hero.currentClass.id.ToString());
		classImage.color = Color.white;
		statusImage.color = Color.white;
		swapButton.interactable = true;
		heroButton.interactable = true;
		UpdateHero();
		
	}

	public void UpdateHero()
	{
		// An empty name marks a placeholder hero: the slot drops its reference and leaves the
		// display unchanged.
		if (hero.name == "")
		{
			hero = null;
			return;
		}

		// A dead hero shows the death image and the remaining resurrection time; the return skips
		// the live icons.
		if (hero.status == CombatStatus.dead)
		{
			rezTimerText.text = DisplayConversions.FormatTimeInSeconds(hero.rezTimer);
			statusImage.color = Color.clear;
			heroImage.sprite = deadImage;
			return;
		}
		// Reloading the portrait undoes a deadImage set while the hero was dead.
		heroImage.sprite = Resources.Load<Sprite>("Avatars/" + hero.avatar.ToString());
		statusImage.color = Color.white;
		statusImage.sprite = Resources.Load<Sprite>("Icons/Activities/" + hero.activity.ToString());
		classImage.sprite = Resources.Load<Sprite>("Icons/Classes/" + hero.currentClassID.ToString());
		rezTimerText.text = " ";
	}

	public void ClearSlot()
	{
		hero = null;
		heroButton.interactable = false;
		heroImage.sprite = null;
		nameText.text = "Empty";
		// Colors are set to clear because an Image with no sprite would otherwise render as a
		// solid box.
		heroImage.color = Color.clear;
		classImage.color = Color.clear;
		statusImage.sprite = null;
		statusImage.color = Color.clear;
		rezTimerText.text = " ";
		DisableSwapButton();
	}
	public void ShowMyDetails()
	{
		GM.heroMgr.selectedHero = hero;
		GM.heroMgr.SwitchHeroDetailsPanel("overview");
	}

	public void SwapMe()
	{
		// The heroMgr looks up this slot's index by its hero and swaps from that index.
		GM.heroMgr.SwapHeroesInList(GM.heroMgr.FindHeroManagerSlotIndex(hero));
	}

	public void DisableSwapButton()
	{
		swapButton.interactable = false;
	}
}
