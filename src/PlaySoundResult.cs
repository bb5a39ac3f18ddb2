/*
 * Two flags report whether a sound was played or scheduled; both are false at construction.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

[System.Serializable]
public class PlaySoundResult {
    public PlaySoundResult()
    {
        SoundPlayed = false;
        SoundScheduled = false;
    }

    public bool SoundPlayed { get; set; }

    public bool SoundScheduled { get; set; }
}
