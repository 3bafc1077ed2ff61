using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using Firebase.Analytics;

/// <summary>
/// Shows, hides and pauses the game panels; pausing is done through Time.timeScale throughout.
/// </summary>
public class SwitchingBetweenScenes : MonoBehaviour {

    //CLASSIC MODE
    public GameObject MainMenu;
    public GameObject GameplayUI;
    public GameObject GameplayStuff;
    public GameObject StatsPanel;
    public GameObject TutorialPanel;
    public GameObject SettingsPanel;
    public GameObject GameDifficultyPanel;
    public GameObject AfterAdsPanel;
    public GameObject NativeAdsPanel;
    public GameObject AfterNativeAdsPanel;
    public GameObject VictoryPanel;
    public GameObject RateApppanel;
    public GameObject[] TutorialPanels;
    public GameObject ResumeButton;

    //SpawnMeter
    public GameObject SpawnMeter;

    //10 of 10
    public GameObject Game10of10;
    public GameObject UI10of10;

    // Use this for initialization
    void Start () {
        //Set paused to TRUE
        Time.timeScale = 0;

        //Disable Screen locking
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    //CLASSIC MODE
    //Main Menu, default back button
    public void SwitchToMainMenu()
    {
        //Set things active/inactive
        MainMenu.SetActive(true);
        // The score is saved before the gameplay objects are deactivated.
        gameObject.GetComponent<ScoreTime>().SaveScore();
        GameplayStuff.SetActive(false);
        Time.timeScale = 0;


        //Update the resume button upon returning to main menu
        ResumeButton.GetComponent<ResumeGameButton>().UpdateResumeButtonStatus();
    }

    //Main Menu from 10 of 10
    public void SwitchToMainMenufrom10of10()
    {
        MainMenu.SetActive(true);
        Game10of10.SetActive(false);
        Time.timeScale = 0;


        //Update the resume button upon returning to main menu
        ResumeButton.GetComponent<ResumeGameButton>().UpdateResumeButtonStatus();
    }

    //Gameplay screen
    public void SwitchToGamePlay()
    {
        // The timer is initialized before unpausing so play time counts from this moment.
        gameObject.GetComponent<ScoreTime>().InitializeScoreTimer();
        GameplayUI.SetActive(true);

        //Unpause
        Time.timeScale = 1;

        //Update the spawn rate meter
        SpawnMeter.GetComponent<SpawnRateMeter>().UpdateSpawnRateMeter();
    }



    //Start 10 of 10 Game screen
    public void SwitchTo10of10()
    {
        Game10of10.SetActive(true);
        UI10of10.SetActive(true);

        //Unpause
        Time.timeScale = 1;

        FirebaseAnalytics.LogEvent("new_10of10game");
    }



    //Stats Panel
    public void OpenStatsPanel()
    {
        //Save the score
        gameObject.GetComponent<ScoreTime>().SaveScore();

        //Activate the stats panel
        StatsPanel.SetActive(true);

        //Pause
        Time.timeScale = 0;
    }

    //Tutorial Panel
    public void OpenTutorialPanel()
    {
        TutorialPanel.SetActive(true);
    }

    //Settings Panel
    public void OpenSettingsPanel()
    {
        SettingsPanel.SetActive(true);
    }

    //Game Difficulty Panel
    public void OpenGameDifficultyPanel()
    {
        //Initially, create stats for the players
        if(SettingLogic.Instance.Data.IsThisTheFirstGameLaunch == true)
        {
            // Two days in the past on first launch, so any later comparison against this timestamp
            // treats it as already elapsed.
            SettingLogic.Instance.Data.ShareToRemoveAdsTimestamp = DateTime.Now.AddDays(-2);
            SettingLogic.Instance.Data.ShareToRemoveAdsUsed = false;

            //Create best score array so it can be saved.
            SettingLogic.Instance.Data.BestScore = new float[3];

            //Create bool for future use
            SettingLogic.Instance.Data.IsThisTheFirstGameLaunch = false;

            //Create bool array for showing the Classic Mode tutorials
            SettingLogic.Instance.Data.ShownTutorialsArray = new bool[9];
            //Save the game to implement the changes
            SettingLogic.Instance.Save();
        }

        GameDifficultyPanel.SetActive(true);
    }

    //After Ads Panel
    public void OpenAfterAdsPanel()
    {
        AfterAdsPanel.SetActive(true);
    }

    //Native Ads Panel
    public void OpenNativeAdsPanel()
    {
        NativeAdsPanel.SetActive(true);
    }

    //Close AfterNative Ads Panel
    public void CloseAfterNativeAdsPanel()
    {
        AfterNativeAdsPanel.SetActive(false);

        //Resume Gameplay
        Time.timeScale = 1;
    }

    //Second Game Tutorial Panel
    public void OpenSecondGameTutorialPanel()
    {
        // Index 7 is the second game tutorial within TutorialPanels.
        TutorialPanels[7].SetActive(true);
    }

    //Victory Screen
    public void OpenVictoryPanel()
    {
        //Set the panel to active
        VictoryPanel.SetActive(true);

        //VictoryPanel SFX
        SFXManager.PlaySFX(6);
    }

    //Deactivate game after reaching Victory Panel
    public void DeactivateGamePlayAfterVictory()
    {
        //Reset Timer
        SettingLogic.Instance.Data.ScoreTime = 0;
        SettingLogic.Instance.Save();
        gameObject.GetComponent<ScoreTime>().InitializeScoreTimer();


        //Update the resume button upon returning to main menu
        ResumeButton.GetComponent<ResumeGameButton>().UpdateResumeButtonStatus();
    }

    //Privacy Policy
    public void OpenPrivacyPolicy()
    {
        Application.OpenURL("https://unity3d.com/legal/privacy-policy");
    }

    //Click SFX
    public void ClickSound()
    {
        //Menu click SFX
        SFXManager.PlaySFX(4);
    }

    //RATE THE APP
    public void RateTheApp()
    {
        //Link to the store page
        Application.OpenURL("https://play.google.com/store/apps/details?id=welvabex.colorgame");
        

        //Disable victory panel
        SwitchToMainMenu();
        // SwitchToMainMenu leaves GameplayUI active, so it is hidden here separately.
        GameplayUI.SetActive(false);

        //Prevent multiple ratings
        SettingLogic.Instance.Data.AppWasRated = true;
        SettingLogic.Instance.Save();
    }

    //Rate the app button
    public void OpenRateAppPanel()
    {
        //Each three rounds, ask for a rating
        int GamesCompleted = SettingLogic.Instance.Data.GamesCompleted;

        // Once rated, the prompt is never shown again.
        if (SettingLogic.Instance.Data.AppWasRated)
        {
            //Disable victory panel
            SwitchToMainMenu();
            GameplayUI.SetActive(false);
        }

        else if (GamesCompleted == 0 || GamesCompleted == 3 || GamesCompleted == 6 ||
            GamesCompleted == 9 || GamesCompleted == 12 || GamesCompleted == 15 
            || GamesCompleted == 18 || GamesCompleted == 21 || GamesCompleted == 24 
            || GamesCompleted == 27 || GamesCompleted == 30)
        {
            RateApppanel.SetActive(true);
        }

        else
        {
            //Disable victory panel
            SwitchToMainMenu();
            GameplayUI.SetActive(false);
        }

        //NOTE: update the game count regardless of whether the rate the game was shown (to avoid IF/ELSE issues)
        SettingLogic.Instance.Data.GamesCompleted++;
        SettingLogic.Instance.Save();

        //Disable victory panel
        DeactivateGamePlayAfterVictory();

        // Logs the count read before the increment.
        Debug.Log(GamesCompleted);

    }

    //Cancel out of rating the app
    public void CloseRateAppPanel()
    {
        //Disable victory panel
        SwitchToMainMenu();
        GameplayUI.SetActive(false);
        DeactivateGamePlayAfterVictory();
    }
}
