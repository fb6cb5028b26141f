using System;
using UnityEngine;

/// <summary>
/// The blacksmith's screen: for now, the bonuses its crafting and fusing apply. The speed and power
/// bonuses are multipliers, 1 when nothing raises them.
/// </summary>
public class BlacksmithMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// Crafting time is divided by this.
    /// </summary>
    public double craftSpeedBonus = 1;
    /// <summary>
    /// Fusion time is divided by this.
    /// </summary>
    public double fusionSpeedBonus = 1;
    /// <summary>
    /// Every equipment stat is multiplied by this.
    /// </summary>
    public double equipPowerBonus = 1;

    /// <summary>
    /// The quality bonus a crafted piece of this equipment gets: 5% for each blacksmith level above
    /// the level the equipment needs, times the global equipment quality unless includeQuality is
    /// false (for callers that fold that in themselves).
    /// </summary>
    public double CalcCraftingBonus(int equipId, bool includeQuality = true)
    {
        int levelsAbove = GM.player.GetFeature(Feature.blacksmith).level - new ItemData(equipId).blacksmithLevelReq;
        double bonus = 1 + 0.05 * Math.Max(0, levelsAbove);
        if (includeQuality)
            bonus *= GM.GetGlobalModValue(GlobalModTypes.equipQuality, false, ModType.mult);
        return bonus;
    }

    /// <summary>
    /// Crafting and fusion speed and equipment power from the global bonuses.
    /// </summary>
    public void UpdateBonuses()
    {
        craftSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.craftingSpeed);
        fusionSpeedBonus = GM.GetGlobalModValue(GlobalModTypes.fusionSpeed);
        equipPowerBonus = GM.GetGlobalModValue(GlobalModTypes.blacksmithBoost);
    }
}
