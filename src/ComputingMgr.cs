using UnityEngine;

/// <summary>
/// The computing screen's manager. It holds the bonuses that the computing data reads.
/// </summary>
public class ComputingMgr : MonoBehaviour
{
    /// <summary>Divides every part's price; 1 is no bonus.</summary>
    public double componentCostBonus = 1;
}
