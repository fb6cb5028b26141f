using System;

/// <summary>
/// One of the teams that go on expeditions, and the expedition it is on (null when none).
/// </summary>
public class ExpeditionTeam
{
    public int id;
    public Expedition expedition;

    public ExpeditionTeam(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Brings the team's expedition that many seconds closer to its end.
    /// </summary>
    public void AdvanceExpedition(float seconds, GameManager GM)
    {
        if (expedition != null)
            expedition.timeLeft = Math.Max(0, expedition.timeLeft - seconds);
    }
}
