using System;

/// <summary>
/// A research team: the project it works on (0 for none), the progress on it in seconds of work,
/// and the slurry in its pool, which the work uses up, one a second.
/// </summary>
public class ResearchTeam
{
    public int researchID;
    public float progress;
    public float slurryAmount;
    public float poolCap = 100;

    public float GetPoolCap()
    {
        return poolCap;
    }

    public float GetTotalSlurry()
    {
        return slurryAmount;
    }

    /// <summary>
    /// Pours slurry into the pool, up to its cap.
    /// </summary>
    public void LoadSlurry(float amount)
    {
        slurryAmount = Math.Min(GetPoolCap(), slurryAmount + amount);
    }

    /// <summary>
    /// Works on the project for that many seconds, as far as the slurry lasts.
    /// </summary>
    public void AdvanceResearch(float seconds)
    {
        float worked = Math.Min(seconds, slurryAmount);
        progress += worked;
        slurryAmount -= worked;
    }
}
