using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A progress bar whose fill slides to the value it is given; a lower value (a new round starting)
/// shows at once.
/// </summary>
public class AnimatedBar : MonoBehaviour
{
    public Image fillImage;
    /// <summary>
    /// The share of the bar the fill moves per second.
    /// </summary>
    public float fillSpeed = 2f;
    [System.NonSerialized] public float targetValue;

    public void UpdateValue(float value)
    {
        targetValue = Mathf.Clamp01(value);
        if (targetValue < fillImage.fillAmount)
            fillImage.fillAmount = targetValue;
    }

    void Update()
    {
        if (fillImage.fillAmount < targetValue)
            fillImage.fillAmount = Mathf.Min(targetValue, fillImage.fillAmount + fillSpeed * Time.deltaTime);
    }
}
