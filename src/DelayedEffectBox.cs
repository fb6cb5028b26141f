/*
 * Shows a countdown for one delayed combat effect and fires the effect when the countdown ends.
 * LoadEffect must run first, because it supplies GM, the effect and its sprite. Update then counts
 * down on each frame, calls ExecuteEffect once time reaches zero, and calls Destroy once the
 * adventure event is gone or its reward window is open. ExecuteEffect and Destroy both clear
 * effect and start the fade, so a box counts down only once. A replication spawns a new box
 * through the combat manager instead of reusing this one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DelayedEffectBox : MonoBehaviour
{
	public GameManager GM;
	public Fade fade;
	public DelayedCombatEffect effect;
	public Setting advBoost;

	public Image effectImage;
	public TextMeshProUGUI timerText;

	public void Update()
	{
		if (GM.adventureMgr.activeEvent == null)
		{
			// Destroy clears effect, so the countdown block below is skipped in this same frame.
			Destroy();
		}
		else if (GM.adventureMgr.activeEvent.rewardWindowActive)
		{
			Destroy();
		}

		// COUNT DOWN TIMER
		if (effect != null)
		{
			

			// Scaled by game speed, so at gameSpeed 2 a 5s effect ends after 2.5 real seconds.
			effect.timeLeft -= Time.deltaTime * GM.gameSpeed;
			// For example, 3.14 seconds left shows as "3.1s".
			timerText.text = effect.timeLeft.ToString("n1") + "s";

			if(effect.timeLeft <= 0)
			{
				ExecuteEffect();

				
			} 
		}
	}


	public void ExecuteEffect()
	{
		// These early returns leave effect set and timeLeft at or below zero, so Update calls
		// ExecuteEffect again on every frame until combat resumes and the rewards timer runs out.
		if (!GM.combat.inCombat)
		{
			
			return;
		}

		if (GM.combat.rewardsTimerLeft > 0)  // REWARDS WINDOW UP
		{
			

			return;
		}


		if (effect.combatEffectList == null)
		{
			return;
		}


		// EXECUTE EFFECT
		foreach (CombatEffect combatEffect in effect.combatEffectList)
		{
			GM.combat.combatEffects.ExececuteCombatEffect(effect.characterSource, combatEffect, effect.itemData, effect.skillData);
		}

		// RESET EFFECTS
		GM.combat.combatEffects.charTargetList = new List<Character>();

		// CHECK FOR REPLICATION
		bool replicate = false;

		// Skill data wins over item data when both are set; with neither, the chance is 0 and only
		// guaranteed replications remain.
		float chance = 0;

		if (effect.skillData == null && effect.itemData == null)
		{
			chance = 0f;
		}
		else if(effect.skillData == null)
		{
			chance = effect.itemData.replicateChance;
		}
		else
		{
			chance = effect.skillData.replicateChance;
		}
		
		// CHECK FOR REPLICATION

		if(effect.replicationsLeft > 0)
		{
			replicate = true;
		}
		else if (CustomFunx.GetRandomNumber(0.0, 1.0) < chance)
		{
			replicate = true;
		}

		

		if (replicate)
		{
			// Decremented on both paths, so a replication from the random roll at 0 leaves -1,
			// which still fails the guaranteed check next time.
			effect.replicationsLeft--;


			// The same effect object is rearmed with its full duration before it goes to the new
			// box.
			effect.timeLeft = effect.startingTimeLeft;

			GM.combat.InstantiateDelayedEffect(effect);
		}

		
		// FADE OUT
		timerText.text = "";
		// Clearing effect stops Update from counting down or firing again while the fade plays.
		effect = null;
		fade.fading = true;
		fade.fadingDelayLeft = 0;
		fade.timeToFade = 0.5f;
	}



	public void LoadEffect(DelayedCombatEffect effectToLoad, GameManager GM)
	{
		effectImage.sprite = effectToLoad.effectSprite;

		effect = effectToLoad;
		timerText.text = effect.timeLeft.ToString("n1") + "s";
		this.GM = GM;
		advBoost = GM.player.settings.GetSetting(SettingType.timeMulletsActive);
	}


	public void Destroy()
	{
		timerText.text = "";
		effect = null;
		fade.fading = true;
		fade.fadingDelayLeft = 0;
		// Near-instant fade, unlike the 0.5s fade after a normal execution.
		fade.timeToFade = 0.001f;
	}
}
