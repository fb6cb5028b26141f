using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades its object out: once fading is set and fadingDelayLeft has run out, every graphic under
/// it loses its opacity over timeToFade seconds, and then the object is destroyed.
/// </summary>
public class Fade : MonoBehaviour
{
    public bool fading;
    public float fadingDelayLeft;
    public float timeToFade = 1f;
    float opacity = 1f;

    void Update()
    {
        if (!fading)
            return;
        if (fadingDelayLeft > 0)
        {
            fadingDelayLeft -= Time.deltaTime;
            return;
        }
        opacity -= Time.deltaTime / timeToFade;
        foreach (Graphic graphic in GetComponentsInChildren<Graphic>())
        {
            Color color = graphic.color;
            color.a = Mathf.Min(color.a, Mathf.Max(opacity, 0));
            graphic.color = color;
        }
        if (opacity <= 0)
            Destroy(gameObject);
    }
}
