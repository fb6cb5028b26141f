using UnityEngine;

/// <summary>
/// Makes its object pulse, growing and shrinking by up to amount of its size every period
/// seconds, while wiggling (to draw the player's eye to it).
/// </summary>
public class Wiggle : MonoBehaviour
{
    public bool wiggling;
    public float amount = 0.1f;
    public float period = 0.5f;
    float time;

    void Update()
    {
        if (!wiggling)
            return;
        time = (time + Time.deltaTime) % period;
        // Up over the first half of the period, back down over the second.
        float scale = 1 + amount * (1 - Mathf.Abs(2 * time / period - 1));
        transform.localScale = new Vector3(scale, scale, 1f);
    }

    public void StartWiggle()
    {
        wiggling = true;
    }

    public void StopWiggle()
    {
        wiggling = false;
        time = 0;
        transform.localScale = Vector3.one;
    }
}
