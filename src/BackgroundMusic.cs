/*
 * Applies the saved music volume and enabled flag to one audio source at start, and again whenever
 * UpdateMusicVolume is called.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{
	public AudioSource BackgroundMusicSource;

	void Start ()
	{
		UpdateMusicVolume();
	}

	public void UpdateMusicVolume()
	{
		BackgroundMusicSource.volume = SettingLogic.Instance.Data.MusicVolume;
		if(SettingLogic.Instance.Data.MusicEnabled == true)
		{
			BackgroundMusicSource.mute = false;
		}
		else
		{
			BackgroundMusicSource.mute = true;
		}
	}
}
