/*
 * Shows one dungeon's dive completions and the upgrade points they earned, and hides itself until
 * there is at least one completion. LoadDungeon sets the icon, tooltip and references;
 * UpdateMetric reads the metrics again on each refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class DiveMetricBox : MonoBehaviour
{
	GameManager GM;
	Map dungeon;
	public Image dungeonImage;
	public TMP_Text metricsText;


	public void Awake()
	{
		// The image's instance ID becomes its name, giving it a unique key in the tooltip
		// dictionary that LoadDungeon fills.
		dungeonImage.name = dungeonImage.GetInstanceID().ToString();    // primsary key

	}


	public void LoadDungeon(Map dungeon, GameManager GM)
	{
		this.GM = GM;
		this.dungeon = dungeon;

		dungeonImage.sprite = Resources.Load<Sprite>("Maps/Nodes/dungeon" + dungeon.mapLevel.ToString());
		GM.tooltipPopup.tooltips[dungeonImage.name] = "Dungeon " + dungeon.mapLevel.ToString() + "\n" + dungeon.GetData().mapName;
	}


	public void UpdateMetric()
	{
		if(dungeon == null)
		{
			gameObject.SetActive(false);
			return;
		}

		int dives = Convert.ToInt32(dungeon.metrics.GetMetricValue(MetricType.diveCompletions));

		if (dives > 0)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
			return;
		}


		gameObject.SetActive(true);
		int bonus = 0;
		// Owning purchase 197 adds one point per completion.
		if(GM.player.GetPurchase(197).purchased > 0)
		{
			bonus++;
		}

		// For example, 4 dives at 3 points each with the purchase gives 4 × (3 + 1) = 16.
		int points = dives * (dungeon.GetData().pointsPerCompletion + bonus);
		
		metricsText.text =  dives.ToString() + "\n" + points.ToString();
	}
}
