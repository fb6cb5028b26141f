using UnityEngine;

/// <summary>
/// The computing screen's manager. It holds the bonuses that the computing data reads.
/// </summary>
public class ComputingMgr : MonoBehaviour
{
    public GameManager GM;

    /// <summary>Divides every part's price; 1 is no bonus.</summary>
    public double componentCostBonus = 1;

    /// <summary>
    /// Opens computing when the Help Desk is first built.
    /// </summary>
    public void UnlockComputing()
    {
        GM.player.GetFeature(Feature.computing).Unlock(GM);
    }
}
