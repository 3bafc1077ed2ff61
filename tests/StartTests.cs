using System;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void Job01_LaunchOpensThePausedMainMenu()
    {
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("MainMenu").transform.localPosition);
        Assert.Equal(1f, Find<CanvasGroup>("MainMenu").alpha);
    }

    [Fact]
    public void Job02_SaveIsReadOnTheNextLaunch()
    {
        Data.Money = 42;
        SettingLogic.Instance.Save();
        Relaunch();
        Assert.Equal(42, Data.Money);
        Assert.StartsWith("<?xml", PlayerPrefs.GetString("SaveData"));
    }
}
