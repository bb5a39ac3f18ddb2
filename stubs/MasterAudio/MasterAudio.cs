// Stand-in for Master Audio (DarkTonic.MasterAudio): no sound is played; every sound asked for is recorded
// in PlayedSounds (oldest first), so a test can read what the game asked to hear.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        /// <summary>Every sound group name passed to PlaySound, oldest first.</summary>
        public static readonly List<string> PlayedSounds = new List<string>();

        public static string LastSound
        {
            get { return PlayedSounds.Count > 0 ? PlayedSounds[PlayedSounds.Count - 1] : null; }
        }

        public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f,
            string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
        {
            PlayedSounds.Add(sType);
        }

        // Nothing is playing, so there is nothing to stop.
        public static void StopEverything()
        {
        }
    }

    /// <summary>Player audio settings kept in PlayerPrefs; null until first set.</summary>
    public static class PersistentAudioSettings
    {
        const string MixerVolumeKey = "MA_mixerVolume";
        const string MusicVolumeKey = "MA_musicVolume";

        public static float? MixerVolume
        {
            get { return Get(MixerVolumeKey); }
            set { Set(MixerVolumeKey, value); }
        }

        public static float? MusicVolume
        {
            get { return Get(MusicVolumeKey); }
            set { Set(MusicVolumeKey, value); }
        }

        static float? Get(string key)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return null;
            }
            return PlayerPrefs.GetFloat(key);
        }

        static void Set(string key, float? value)
        {
            if (value.HasValue)
            {
                PlayerPrefs.SetFloat(key, value.Value);
            }
            else
            {
                PlayerPrefs.DeleteKey(key);
            }
        }
    }
}
