/*
 * Owns the background music source as a singleton. On Awake it applies the set pitch and can start
 * playback, and Controller_Player raises and resets the pitch during boost.
 */
using UnityEngine;

public class Manager_Audio : MonoBehaviour
{
    public static Manager_Audio Instance;

    public bool PlayBackgoundMusicOnStart;
    public bool Mute;

    public AudioSource BgMusicAudioSource;

    [Range(0.5f,1.5f)]
    public float BgMusicPitch; 

    void Awake()
    {
        Instance = this;

        // The pitch is applied in Awake, before any other script's Start can play or change the
        // music.
        BgMusicAudioSource.pitch = BgMusicPitch;

        if (PlayBackgoundMusicOnStart)
        {
            BackgroundMusicPlay();
        }
    }

    public void BackgroundMusicSpeedup()
    {
        BgMusicAudioSource.pitch = 1.2f;
    }
    public void BackgroundMusicSpeedReset()
    {
        // This sets a fixed 0.9 rather than BgMusicPitch.
        BgMusicAudioSource.pitch = 0.9f;
    }

    public void BackgroundMusicPlay()
    {
        BgMusicAudioSource.Play();
    }

    public void BackgroundMusicStop()
    {
        BgMusicAudioSource.Stop();
    }
}
