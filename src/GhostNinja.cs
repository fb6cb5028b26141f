/*
 * Shows a ghost image that drifts and fades, then destroys itself. Some spawns become clickable,
 * and a click changes GM.player.wipeoutTimer; when that reaches zero it ends the wipeout.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GhostNinja : MonoBehaviour {
	public GameManager GM;
	Image ghostNinja;
	Button button;
	public Sprite angelWings;
	public Sprite deadImage;

	public float x_vel;
	public float y_vel;
	public float timeToFade;
	public string mode;
	float tickTime;
	readonly float tickPeriod = 0.05f;

	// Start is called before the first frame update
	void Start()
	{
		float random;
		ghostNinja = GetComponent<Image>();
		button = GetComponent<Button>();
		random = UnityEngine.Random.Range(0f, 1f);
		// About 16% of spawns get wings and subtract, and about 12% get the dead image and add.
		// The rest keep the prefab's sprite, mode and button state.
		if (random < 0.16)
		{
			ghostNinja.sprite = angelWings;
			mode = "subtract";
			button.interactable = true;
		}
		else if (random > 0.88f)
		{
			ghostNinja.sprite = deadImage;
			mode = "add";
			button.interactable = true;
		}

		x_vel = UnityEngine.Random.Range(-10f, 10f);
		y_vel = UnityEngine.Random.Range(0.1f, 10f);
		timeToFade = UnityEngine.Random.Range(1.5f, 6f);
		
	}

	// Update is called once per frame
	void Update()
	{
		// The fade and movement step every 0.05 s, not every frame. Alpha drops by
		// elapsed/timeToFade per step, so with timeToFade 2 the image is gone after about 2
		// seconds. The velocities are local units per step.
		tickTime += Time.deltaTime;
		if (tickTime >= tickPeriod)
		{
			Color color;
			Vector3 coordinates;
			color = ghostNinja.color;
			color.a -= tickTime/timeToFade;
			ghostNinja.color = color;
			if (color.a <= 0)
			{
				Destroy(ghostNinja.gameObject);
			}
			coordinates = ghostNinja.gameObject.transform.localPosition;
			coordinates.y += y_vel;
			coordinates.x += x_vel;
			ghostNinja.gameObject.transform.localPosition = coordinates;
			tickTime = 0;
		}
	}

	public void ClickMe()
	{
		if (mode == "add")
		{
			GM.player.wipeoutTimer += 5;
		}
		else if (mode == "subtract")
		{
			GM.player.wipeoutTimer -= 20;
		}
		// At zero or below, the wipeout panel is closed and adventure setup runs again.
		if (GM.player.wipeoutTimer <= 0)
		{
            GM.TabSwitcher(GM.adventureMgr.wipeoutPanel, false);
			GM.adventureMgr.SetUpOnStartup();
		}
		Destroy(ghostNinja.gameObject);
	}

}
