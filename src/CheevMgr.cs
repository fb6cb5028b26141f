using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the progress of the achievements ("cheevs"), by id.
/// </summary>
public class CheevMgr : MonoBehaviour
{
    public GameManager GM;
    public Dictionary<int, double> cheevProgress = new Dictionary<int, double>();

    /// <summary>
    /// Counts amount more towards an achievement (0 only checks it).
    /// </summary>
    public void CheckCheevProgress(int id, int amount = 1)
    {
        cheevProgress.TryGetValue(id, out double progress);
        cheevProgress[id] = progress + amount;
    }
}
