/*
 * Ties two UI toggles to the persisted audio volumes. Start unticks each toggle whose saved volume
 * is 0, and the handlers write 1 or 0 back. Turning sound on or off also posts OpenAudioSource or
 * CloseAudioSource, then CheckAudioSoundVolume; OnBack posts OnPanelBack.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class SoundSetting : MonoBehaviour {

    public Toggle music;
    public Toggle sound;
   
	// Use this for initialization
	void Start () {



        // Only unticks toggles; a nonzero volume such as 0.5 leaves the toggle at its scene value.
        if (PersistentAudioSettings.MixerVolume == 0)
        {
            sound.isOn = false;
        }

        if (PersistentAudioSettings.MusicVolume == 0)
        {
            music.isOn = false;
        }

    }
	
    public void OnSound(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MixerVolume = 1;
            NotificationCenter.DefaultCenter.PostNotification(this,"OpenAudioSource");
            NotificationCenter.DefaultCenter.PostNotification(this, "CheckAudioSoundVolume");
            
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0;
            
            NotificationCenter.DefaultCenter.PostNotification(this, "CloseAudioSource");
            NotificationCenter.DefaultCenter.PostNotification(this, "CheckAudioSoundVolume");
        }
    }

    public void OnMusic(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MusicVolume = 1f;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0f;
        }
    }

    public void OnBack()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "OnPanelBack");
    }
}
