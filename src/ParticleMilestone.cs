using System.Collections.Generic;

/// <summary>
/// A number of particles and the bonus it gives once the player holds that many.
/// </summary>
public class ParticleMilestone
{
    public double particlesRequired;
    public GlobalModTypes bonusType;
    /// <summary>
    /// A multiplier on the bonus type.
    /// </summary>
    public double bonusAmount;

    public ParticleMilestone(double particlesRequired, GlobalModTypes bonusType, double bonusAmount)
    {
        this.particlesRequired = particlesRequired;
        this.bonusType = bonusType;
        this.bonusAmount = bonusAmount;
    }

    public string GetDescription()
    {
        return DisplayConversions.Xmult(bonusAmount, 2) + " " + CustomFunx.GetGlobalModDescription(bonusType);
    }

    /// <summary>
    /// Every milestone, fewest particles first.
    /// </summary>
    public static List<ParticleMilestone> GetParticleMilestones()
    {
        return new List<ParticleMilestone>
        {
            new ParticleMilestone(10, GlobalModTypes.allFortressProduction, 1.05),
            new ParticleMilestone(25, GlobalModTypes.buildSpeed, 1.1),
            new ParticleMilestone(50, GlobalModTypes.xpFeature, 1.05),
            new ParticleMilestone(100, GlobalModTypes.workerEffectiveness, 1.1),
            new ParticleMilestone(250, GlobalModTypes.allFortressProduction, 1.1),
            new ParticleMilestone(500, GlobalModTypes.buildEfficiency, 1.25),
            new ParticleMilestone(1000, GlobalModTypes.foremanLearnSpeed, 1.25),
            new ParticleMilestone(2500, GlobalModTypes.allFortressProduction, 1.25),
        };
    }
}
