using System;
using TMPro;
using UnityEngine;

/// <summary>
/// The exploration screen: here, the combat helpers the Arena provides.
/// </summary>
public class ExploreUI : MonoBehaviour
{
    public GameManager GM;
    public int combatHelpers;

    [Header("Combat Helpers")]
    public TMP_Text combatHelpersText;

    /// <summary>
    /// One helper per level of the Arena's Combat Helpers (upgrade 1 of building 65), once a
    /// renovation has revealed it.
    /// </summary>
    public void PopulateCombatHelpers()
    {
        BuildingUpgrade helpers = GM.player.fortress.GetBuilding(65).GetBuildingUpgrade(1);
        combatHelpers = helpers.level > 0 ? Convert.ToInt32(helpers.effectAmount) : 0;
        combatHelpersText.text = combatHelpers.ToString("n0") + " combat helper" + CustomFunx.PluralOrNot(combatHelpers);
    }
}
