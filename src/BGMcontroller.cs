using UnityEngine;

/// <summary>
/// Plays the background music for the screen in view. There is no audio device here, so it keeps
/// the track and volume asked for.
/// </summary>
public class BGMcontroller : MonoBehaviour
{
    public static BGMcontroller Instance;
    public AudioTrack currentTrack = AudioTrack.none;
    public float volume;

    private void Awake()
    {
        Instance = this;
    }

    public void SwapMusic(AudioTrack track, float trackVolume)
    {
        currentTrack = track;
        volume = trackVolume;
    }
}
