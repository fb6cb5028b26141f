using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the particle milestone panel: the particles needed and the bonus, green once
/// reached and yellow for the next one to reach.
/// </summary>
public class ParticleMilestoneRow : MonoBehaviour
{
    public GameManager GM;
    public Image frame;
    public TMP_Text requiredText;
    public TMP_Text bonusText;

    public void LoadMilestone(ParticleMilestone milestone, bool isCurrentLevel)
    {
        requiredText.text = milestone.particlesRequired.ToString("n0") + " Particles";
        bonusText.text = milestone.GetDescription();
        if (GM.player.GetResource(ResourceType.particles).amount >= milestone.particlesRequired)
            frame.color = Color.green;
        else if (isCurrentLevel)
            frame.color = Color.yellow;
        else
            frame.color = Color.white;
    }

    public void ShowEmpty()
    {
        requiredText.text = "";
        bonusText.text = "";
        frame.color = Color.clear;
    }
}
