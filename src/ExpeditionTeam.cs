using System;

/// <summary>
/// A team of the expeditions feature and the expedition it is on (null when none).
/// </summary>
public class ExpeditionTeam
{
    public Expedition expedition;

    /// <summary>
    /// Brings the team's expedition that many seconds closer to its end.
    /// </summary>
    public void AdvanceExpedition(float seconds, GameManager GM)
    {
        if (expedition != null)
            expedition.timeLeft = Math.Max(0, expedition.timeLeft - seconds);
    }
}
