using TMPro;
using UnityEngine;

/// <summary>
/// A floating text that waits fadingDelayLeft seconds, then fades out over timeToFade seconds
/// while rising (and growing, when grow is set, up to growStop times its size), and is then
/// destroyed.
/// </summary>
public class Fade : MonoBehaviour
{
    public TMP_Text fadingText;
    public bool fading;
    public float fadingDelayLeft;
    public float timeToFade = 1f;
    public bool grow;
    public float growShrinkRate;
    public float growStop = 1f;
    public float riseSpeed = 20f;

    void Update()
    {
        if (!fading)
            return;
        float step = Time.deltaTime;
        transform.localPosition = transform.localPosition + new Vector3(0f, riseSpeed * step, 0f);
        if (grow && transform.localScale.x < growStop)
        {
            float scale = Mathf.Min(growStop, transform.localScale.x + growShrinkRate * step);
            transform.localScale = new Vector3(scale, scale, 1f);
        }
        if (fadingDelayLeft > 0)
        {
            fadingDelayLeft -= step;
            return;
        }
        Color color = fadingText.color;
        color.a -= step / timeToFade;
        fadingText.color = color;
        if (color.a <= 0)
            Destroy(gameObject);
    }
}
