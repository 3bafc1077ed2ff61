using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class SettingsView : MonoBehaviour {

    public Slider SfxVolume;
    public Slider MusicVolume;

    public Toggle SfxOn;
    public Toggle MusicOn;

    public Text PlayServicesText;
    public Button BtnPlayServices;

    public AudioSource BackgroundMusicSource;
    public AudioSource SFXSource;

    /// <summary>
    /// Sliders range from 0 to 1 and start from the saved values before the listeners are added, so
    /// setting them does not trigger a save.
    /// </summary>
    void Start () {
        //Get saved data
        var Data = SettingLogic.Instance.Data;

        //Set Vol values
        SfxVolume.minValue = 0;
        SfxVolume.maxValue = 1;
        SfxVolume.value = Data.SfxVolume;

        //Volume settings
        SfxVolume.onValueChanged.AddListener(SfxVolume_valueChanged);

        MusicVolume.minValue = 0;
        MusicVolume.maxValue = 1;
        MusicVolume.value = Data.MusicVolume;
        MusicVolume.onValueChanged.AddListener(MusicVolume_valueChanged);

        //On/Off Music settings
        SfxOn.isOn = Data.SfxEnabled;
        SfxOn.onValueChanged.AddListener((isOn) => {
            Data.SfxEnabled = isOn;
            SettingLogic.Instance.Save();
            // The SFX manager reads the saved setting, so it is refreshed only after Save.
            SFXSource.GetComponent<SFXManager>().UpdateSFXVolume(); //setting volume after saving value to 1/0
        });

        MusicOn.isOn = Data.MusicEnabled;
        MusicOn.onValueChanged.AddListener((isOn) => {
            Data.MusicEnabled = isOn;
            SettingLogic.Instance.Save();
            BackgroundMusicSource.GetComponent<BackgroundMusic>().UpdateMusicVolume(); //setting volume after saving value to 1/0
        });

        //Play services text
        PlayServicesText.text = Data.LoggedIn ? "Log out of Google Play Services" : "Log in to Google Play Services" ;

        //Toggle play services sign in state
        BtnPlayServices.onClick.AddListener(() => {
            // The flag is flipped first, so the checks below see the new state.
            Data.LoggedIn = !Data.LoggedIn;
            PlayServicesText.text = Data.LoggedIn ? "Log out of Google Play Services" : "Log in to Google Play Services";

            //Log out
            if (!Data.LoggedIn)
            {
                PlayGamesPlatform.Instance.SignOut();
            }
            //Show dialog
            else
            {
                // The sign-in result is ignored; the flag is already flipped whatever the outcome.
                Social.localUser.Authenticate((bool success) => {
                });
            }
            SettingLogic.Instance.Save(); //recording logged in task!
        });
    }

    //Volume setttings
    private void SfxVolume_valueChanged(float obj)
    {
        SettingLogic.Instance.Data.SfxVolume = obj;
        SettingLogic.Instance.Save();
        // Every slider move writes the save, so a drag saves many times.
        SFXSource.GetComponent<SFXManager>().UpdateSFXVolume(); //setting sfx after saving value 0 to 1
    }
    private void MusicVolume_valueChanged(float obj)
    {
        SettingLogic.Instance.Data.MusicVolume = obj;
        SettingLogic.Instance.Save();
        BackgroundMusicSource.GetComponent<BackgroundMusic>().UpdateMusicVolume(); //setting Music after saving value 0 to 1
    }
}
