using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A node of the map screen: one world's areas (its overworld, dungeon and secret area), one
/// tunnel or one infinity portal. Each area has a button, in SelectMap's order from 1; a locked
/// area shows its lock and can't be picked. Picking one shows its details on the map screen.
/// </summary>
public class MapNode : MonoBehaviour
{
    public GameManager GM;
    /// <summary>The world (or tunnel) the node shows; the scene sets it for each tunnel node.</summary>
    public int world;
    public TMP_Text titleText;
    public Button[] mapButtons;
    public TMP_Text[] mapNameTexts;
    public Image[] lockImages;
    /// <summary>A tunnel node's own button; the map screen selects it for the next tunnel to clear.</summary>
    public Button tunnelButton;
    public Transform clearedImage;
    [NonSerialized] public Map[] maps = new Map[0];

    /// <summary>
    /// Shows a world's overworld, dungeon and secret area.
    /// </summary>
    public void LoadMaps(int world)
    {
        this.world = world;
        maps = new Map[] { GM.player.maps.GetMap(MapType.overworld, world), GM.player.maps.GetMap(MapType.dungeon, world), GM.player.maps.GetMap(MapType.secret, world) };
        titleText.text = "World " + world.ToString();
        ShowMaps();
    }

    public void LoadInfinityMap(Map map)
    {
        maps = new Map[] { map };
        titleText.text = map == null ? "" : "Infinity Portal " + map.mapLevel.ToString();
        ShowMaps();
    }

    /// <summary>
    /// Shows a tunnel, with its cleared mark once it has been cleared.
    /// </summary>
    public void LoadTunnelMap(Map map)
    {
        gameObject.SetActive(true);
        maps = new Map[] { map };
        titleText.text = "Tunnel " + map.mapLevel.ToString();
        tunnelButton.interactable = map.unlocked;
        clearedImage.gameObject.SetActive(map.IsComplete());
        ShowMaps();
    }

    /// <summary>
    /// The button of area i (from 1): the map screen shows that area's details. A locked or
    /// missing area can't be picked.
    /// </summary>
    public void SelectMap(int i)
    {
        if (i < 1 || i > maps.Length || maps[i - 1] == null || !maps[i - 1].unlocked)
            return;
        GM.mapSelectionMgr.selectedMap = maps[i - 1];
        GM.mapSelectionMgr.ShowMapDetails();
    }

    /// <summary>
    /// Each area's button with its name, or "???" behind its lock; buttons beyond the areas hide.
    /// </summary>
    void ShowMaps()
    {
        for (int i = 0; i < mapButtons.Length; i++)
        {
            Map map = i < maps.Length ? maps[i] : null;
            bool shown = map != null && map.mapLevel > 0;
            mapButtons[i].gameObject.SetActive(shown);
            if (i < mapNameTexts.Length)
                mapNameTexts[i].gameObject.SetActive(shown);
            if (i < lockImages.Length)
                lockImages[i].gameObject.SetActive(shown && !map.unlocked);
            if (!shown)
                continue;
            mapButtons[i].interactable = map.unlocked;
            if (i < mapNameTexts.Length)
                mapNameTexts[i].text = map.unlocked ? map.GetData().mapName : "???";
        }
    }
}
