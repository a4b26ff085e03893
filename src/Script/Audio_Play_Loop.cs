/*
 * Plays a random clip from AudioClips on AudioSource every PlayDelay seconds, and skips any tick
 * where Manager_Audio reports mute.
 */
using System.Collections.Generic;
using UnityEngine;

public class Audio_Play_Loop : MonoBehaviour
{
    public AudioSource AudioSource;
    public List<AudioClip> AudioClips;

    public bool StartPlayDelay = true;
    public int PlayDelay = 3;

    void Start()
    {
        if (StartPlayDelay)
        {
            // Random.Range with two ints excludes the upper bound, so the first play comes after 0
            // or 1 second.
            InvokeRepeating("Play", Random.Range(0, 2), PlayDelay);
        }
        else
        {
            InvokeRepeating("Play", 0, PlayDelay);
        }
    }

    void Play()
    {
        if (Manager_Audio.Instance.Mute)
        {
            return;
        }

        AudioSource.clip = AudioClips[Random.Range(0, AudioClips.Count)];
        AudioSource.Play();
    }
}
