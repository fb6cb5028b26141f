using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays its frames on an image, one frame every spritePerFrame updates, unless paused.
/// </summary>
public class ImageAnimation : MonoBehaviour
{
    public Image image;
    public Sprite[] frames;
    public int spritePerFrame = 6;
    public bool paused;
    int frame;
    int updatesOnFrame;

    void Update()
    {
        if (paused || frames == null || frames.Length == 0)
            return;
        updatesOnFrame++;
        if (updatesOnFrame < spritePerFrame)
            return;
        updatesOnFrame = 0;
        frame = (frame + 1) % frames.Length;
        image.sprite = frames[frame];
    }

    public void Pause()
    {
        paused = true;
    }

    public void Unpause()
    {
        paused = false;
    }

    /// <summary>
    /// Plays again from the first frame.
    /// </summary>
    public void Restart()
    {
        frame = 0;
        updatesOnFrame = 0;
        paused = false;
        if (frames != null && frames.Length > 0)
            image.sprite = frames[0];
    }
}
