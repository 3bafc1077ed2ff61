using UnityEngine;

public class SFXManager : MonoBehaviour
{

    public AudioClip[] SoundEffects; //0=Ball collision activate, 1=Bumper collision, 2=spawn rate collision, 3=Powerup collisions, 4=LevelUp, 5=MoneyCoin, 6=DeathBallCollision
    public AudioSource SFXSource; //This gets the audio source from the volume manager
    /// <summary>
    /// These static copies let PlaySFX work without a reference, but they are unset until Start has
    /// run.
    /// </summary>
    private static AudioClip[] SoundClipsCopy;
    private static AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = this.SFXSource;
        SoundClipsCopy = SoundEffects;
        UpdateSFXVolume();
        
    }

    public void UpdateSFXVolume()
    {
        SFXSource.volume = SettingLogic.Instance.Data.SfxVolume;
        // Muting keeps the stored volume for when effects are turned back on.
        if (SettingLogic.Instance.Data.SfxEnabled)
        {
            SFXSource.mute = false;
        }
        else
        {
            SFXSource.mute = true;
        }
    }

    /// <summary>
    /// ClipId must index SoundEffects.
    /// </summary>
    public static void PlaySFX(int ClipId)
    {
        audioSource.PlayOneShot(SoundClipsCopy[ClipId] );
    }
}
