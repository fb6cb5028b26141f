using System;
using UnityEngine;

/// <summary>
/// Runs the adventure party's trips into the maps. Here it holds what the map screen reads: the
/// map being run, the adventuring party, the secret areas' enemy boost and the drop chance bonuses.
/// </summary>
public class AdventureMgr : MonoBehaviour
{
    public GameManager GM;
    /// <summary>The map the party is in; null when it is in none.</summary>
    [NonSerialized] public Map curMap;
    /// <summary>
    /// How much stronger a secret area's enemies are (1 = not at all); set by the hidden map's
    /// CalcEnemyStatIncr.
    /// </summary>
    [NonSerialized] public double secretEnemyStatBonus = 1;

    /// <summary>The heroes set to adventuring.</summary>
    public Party adventureParty
    {
        get { return GM.heroMgr.GetParty(Activities.adventure); }
    }

    /// <summary>
    /// While the game runs, the dungeons' and portals' cooldowns count down.
    /// </summary>
    void Update()
    {
        if (!GM.gameIsRunning)
            return;
        GM.player.maps.AdvanceCooldowns(Time.deltaTime);
    }

    public bool InMap()
    {
        return curMap != null;
    }

    /// <summary>
    /// The map tab shows one of its two windows: the exploration screen while the party is in a
    /// map, the map selection otherwise.
    /// </summary>
    public void SetWindowDisplay()
    {
        bool inMap = InMap();
        GM.exploreUI.gameObject.SetActive(inMap);
        GM.mapSelectionMgr.gameObject.SetActive(!inMap);
    }

    /// <summary>
    /// The multiplier on the drop chances of one kind of item: the global bonus for every drop
    /// times the one for that kind. withLuck adds the global luck bonus (equipment finds);
    /// recalculate works the modifiers out again first.
    /// </summary>
    public double GetDropChanceBonus(ItemType type, bool withLuck, bool recalculate)
    {
        double bonus = GM.GetGlobalModValue(GlobalModTypes.dropChanceAll, recalculate);
        switch (type)
        {
            case ItemType.equipment:
                bonus *= GM.GetGlobalModValue(GlobalModTypes.dropChanceEquip, recalculate);
                break;
            case ItemType.item:
                bonus *= GM.GetGlobalModValue(GlobalModTypes.dropChanceUsable, recalculate);
                break;
            case ItemType.material:
                bonus *= GM.GetGlobalModValue(GlobalModTypes.dropChanceMat, recalculate);
                break;
        }
        if (withLuck)
            bonus *= GM.GetGlobalModValue(GlobalModTypes.luck, recalculate);
        return bonus;
    }
}
