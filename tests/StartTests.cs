/*
 * Covers launch, saving and loading, starting and resuming runs, the menu panels, the stats text
 * and the run timer. Saves go through PlayerPrefs under "SaveData" as XML, and Relaunch shows what
 * survives a restart. The last test runs the real entry point with commands piped to standard
 * input.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start, the save and the menus.
public class StartTests : GameTest
{
    [Fact]
    public void LaunchOpensThePausedMainMenu()
    {
        // Launch leaves time frozen on the main menu and keeps the screen awake.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("MainMenu").transform.localPosition);
        Assert.Equal(1f, Find<CanvasGroup>("MainMenu").alpha);
    }

    [Fact]
    public void SaveIsReadOnTheNextLaunch()
    {
        Data.Money = 42;
        SettingLogic.Instance.Save();
        Relaunch();
        Assert.Equal(42, Data.Money);
        // The save is XML, so the money appears as an element inside the stored string.
        Assert.Contains("<Money>42</Money>", PlayerPrefs.GetString("SaveData"));
    }

    [Fact]
    public void NoSaveOrABrokenOneGivesTheDefaults()
    {
        Assert.Equal(0.15f, Data.MusicVolume);
        Assert.True(Data.IsThisTheFirstGameLaunch);
        // A truncated document can't be read, so launch falls back to the defaults: no money and a
        // spawn gap of 7.
        PlayerPrefs.SetString("SaveData", "<SaveData><Money>12");
        PlayerPrefs.Save();
        Launch();
        Assert.Equal(0, Data.Money);
        Assert.Equal(7, Data.SpawnRateMaxTime);
    }

    [Fact]
    public void FirstLaunchCreatesTheStatsAndShowsTheDifficulties()
    {
        Play("OpenGameDifficultyPanel");
        Assert.True(Shown("GameDifficultyPanel"));
        Relaunch();
        Assert.False(Data.IsThisTheFirstGameLaunch);
        // The first launch creates one best time per difficulty, nine tutorial flags and a share
        // timestamp about two days old.
        Assert.Equal(3, Data.BestScore.Length);
        Assert.Equal(9, Data.ShownTutorialsArray.Length);
        Assert.InRange(Data.ShareToRemoveAdsTimestamp, DateTime.Now.AddDays(-2.01), DateTime.Now.AddDays(-1.99));
    }

    [Fact]
    public void NewGameResetsTheRunAndStartsPlay()
    {
        NewGame();
        Play("8");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Ball"));
        Data.Money = 50;
        Data.CurrentLevel = 2;
        Data.Branch3Level = 4;
        // Money, level and Branch 3 are raised beforehand so the reset is visible. A normal game
        // sets difficulty 1, spawn gap 9, cooldown 12 and rotation cost 3.
        Play("SwitchToMainMenu", "1", "OpenGameDifficultyPanel", "NewNormalGame");
        Assert.Equal(1, Data.SelectedDificulty.DifficultyID);
        Assert.Equal(9, Data.SpawnRateMaxTime);
        Assert.Equal(12f, Data.BallPusherCooldown);
        Assert.Equal(3, Data.RotationSpeedCost);
        Assert.Equal(0, Data.CurrentLevel);
        Assert.Equal(new[] { 1, 1, 1, 1, 0, 0, 0 }, new[] { Data.BallPusherSizeLevel, Data.RotationSpeedLevel,
            Data.BallPusherCooldownLevel, Data.Branch1Level, Data.Branch2Level, Data.Branch3Level, Data.Branch4Level });
        Assert.Equal("$0.0", Find<Text>("MoneyDisplay").text);
        // At 0.2 s the board is still hidden and the clock reads zero. By 0.7 s it is shown with
        // no balls yet, since spawning waits 3 s.
        Play("0.2");
        Assert.False(Shown("GameplayStuff"));
        Assert.Equal("00:00:00", Find<Text>("TimerText").text);
        Play("0.5");
        Assert.True(Shown("GameplayStuff"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
        Assert.Equal("0", Find<Text>("Branch3Level").text);
    }

    [Fact]
    public void MenuSavesTheTimeAndResumeGoesOn()
    {
        NewGame();
        // The clock runs through the second spent switching, so about 6 s is saved. Resuming for
        // 1.5 s gives 7.5 s, which shows as 00:00:07.
        Play("5", "SwitchToMainMenu", "1");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Shown("GameplayUI"));
        Assert.InRange(Data.ScoreTime, 5.9f, 6.1f);
        Assert.True(Find<Button>("ResumeButton").interactable);
        Play("ResumeButton", "1.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("GameplayStuff"));
        Assert.False(Shown("MainMenu"));
        Assert.Equal("00:00:07", Find<Text>("TimerText").text);
    }

    [Fact]
    public void ResumeWithoutASavedRunDoesNothing()
    {
        // With no run saved, Resume is disabled and the menu stays up.
        Play("ResumeButton", "1");
        Assert.False(Find<Button>("ResumeButton").interactable);
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("GameplayUI"));
    }

    [Fact]
    public void PanelsAndLinksOpen()
    {
        Play("OpenTutorialPanel", "OpenSettingsPanel", "OpenAfterAdsPanel", "OpenSecondGameTutorialPanel");
        Assert.All(new[] { "TutorialPanel", "SettingsPanel", "AfterAdsPanel", "TutorialPanel7" }, panel => Assert.True(Shown(panel)));
        Play("OpenPrivacyPolicy", "ClickSound");
        Assert.Contains("Open URL: https://unity3d.com/legal/privacy-policy", Output.ToString());
        Assert.Contains("Sound: click", Output.ToString());
        NewGame();
        Play("OpenNativeAdsPanel");
        Assert.True(Shown("NativeAdsPanel"));
        // Closing the native ads panel restores normal time even after a pause.
        Play("PauseGame", "CloseAfterNativeAdsPanel");
        Assert.False(Shown("NativeAdsPanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StatsShowTheDifficultyAndTheTimePlayed()
    {
        NewGame("NewNormalGame");
        Play("2", "SwitchToMainMenu");
        // 3599.6 s is floored to 00:59:59. The stats panel pauses the game.
        Data.ScoreTime = 3599.6f;
        Play("ResumeButton", "OpenStatsPanel");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Selected difficulty: Normal\nTime played: 00:59:59", Find<Text>("StatsPanelText").text);
    }

    [Fact]
    public void TimerCountsGameTimeAndIsSaved()
    {
        NewGame();
        // The 3 paused seconds are not counted. The autosave near 10 s stores about 10, and the
        // relaunch reads back about 12.5.
        Play("PauseGame", "3", "UnPauseGame", "11.5");
        Assert.Equal("00:00:12", Find<Text>("TimerText").text);
        Assert.Contains("Autosave", Output.ToString());
        Assert.InRange(Data.ScoreTime, 9.9f, 10.1f);
        Relaunch();
        Assert.InRange(Data.ScoreTime, 12.4f, 12.6f);
    }

    [Fact]
    public void Start_ThePipedProgramPlaysAndResumes()
    {
        Engine.Reset();
        // Each line of the piped input is one Play step. The last step's screen is the output
        // after its prompt, "> 2".
        Console.SetIn(new StringReader("OpenGameDifficultyPanel\nNewEasyGame\n10\nSimplyTurnOffObject\n20\nUpgradeBranch1\nShootBallPusher\n2\n"));
        typeof(GameScene).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        var screen = Output.ToString().Substring(Output.ToString().LastIndexOf("> 2"));
        Assert.Contains("Sound: ball scored", Output.ToString());
        Assert.Contains("Text MoneyDisplay: $3.0", Output.ToString());
        Assert.Contains("Text Branch1Level: 2", screen);
        Assert.Contains("Button ShootBallPusher (disabled)", screen);
        Engine.Reset();
        // The second run resumes the saved game. One second later the clock shows 12 s.
        Console.SetIn(new StringReader("ResumeButton\n1\n"));
        typeof(GameScene).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        Assert.Contains("Text TimerText: 00:00:12", Output.ToString().Substring(Output.ToString().LastIndexOf("> 1")));
    }
}
