/*
 * Checks UI timing and layout, then the helpers: object search, save serialization, and money and
 * clock formatting. Each test drives the launched game through GameTest's Play, Find and Shown
 * calls, then asserts on the scene or on a helper's return value. Play takes both button names and
 * second counts as strings.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenmezo.Helpers;

// Animations, the background and the helpers; then the formats.
public class HelperTests : GameTest
{
    [Fact]
    public void AnimationsPlayInRealTime()
    {
        var resumeText = Find<Text>("ResumeText");
        Assert.Equal(0, resumeText.color.a);
        // After 1.6 s the resume label has faded in from alpha 0 to full opacity, and its button
        // has settled at the origin.
        Play("1.6");
        Assert.Equal(new Color(72f / 255f, 79f / 255f, 100f / 255f, 1), resumeText.color);
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("ResumeButton").transform.localPosition);
        // Starting an easy game fades GameplayUI in. At 0.2 s its alpha is partway up and the
        // board is still hidden. By 0.7 s the fade is done and the board is up.
        Play("OpenGameDifficultyPanel", "NewEasyGame", "0.2");
        Assert.InRange(Find<CanvasGroup>("GameplayUI").alpha, 0.2f, 0.6f);
        Assert.False(Shown("GameplayStuff"));
        Play("0.5");
        Assert.Equal(1, Find<CanvasGroup>("GameplayUI").alpha);
        Assert.True(Shown("GameplayStuff"));
        Assert.True(Shown("UpgradePanel"));
        Assert.False(Shown("MainMenu"));
        // One ball short of the level-up count. The id-0 ball scored while paused raises the
        // level, and the panel still appears and leaves, so these animations run on unscaled time.
        Data.LevelUpBallCount = 9;
        Play("PauseGame");
        Ball(0, 8.1f, -1);
        Play("0.1");
        Assert.True(Shown("LevelUpPanel1"));
        Play("2.6");
        Assert.False(Shown("LevelUpPanel1"));
        // Returning to the menu fades GameplayUI out the same way, and it is inactive by 0.7 s.
        Play("SwitchToMainMenu", "0.2");
        Assert.InRange(Find<CanvasGroup>("GameplayUI").alpha, 0.2f, 0.8f);
        Play("0.5");
        Assert.False(Shown("GameplayUI"));
    }

    [Fact]
    public void BackgroundFillsTheCameraView()
    {
        var scale = GameObject.Find("Background").transform.localScale;
        // Both axes come to about 1.1458: 22/1920*1080/10.8 is 12.375/10.8, and 22/19.2 gives the
        // same value, compared to four decimals.
        Assert.Equal(22f / 1920 * 1080 / 10.8f, scale.x, 4);
        Assert.Equal(22f / 19.2f, scale.y, 4);
    }

    [Fact]
    public void ObjectsFindsDescendantsAndTheirComponents()
    {
        var canvas = GameObject.Find("Canvas");
        Assert.Equal("TutorialText", Objects.FindChildByName(canvas, "TutorialText").name);
        // A name that matches no descendant gives null rather than an exception.
        Assert.Null(Objects.FindChildByName(canvas, "Nothing"));
        var gameplay = Find<SwitchingBetweenScenes>("Canvas").GameplayStuff;
        Assert.Equal("BallSpawner", Objects.FindChildByTag(gameplay, "Spawner").name);
        // The same tag searched from the Canvas gives null.
        Assert.Null(Objects.FindChildByTag(canvas, "Spawner"));
        var upgrades = Objects.FindChildByName(canvas, "UpgradePanel");
        // Seven buttons sit under the upgrade panel. When no component of the type exists, the
        // helper returns null, not an empty list.
        Assert.Equal(7, Objects.FindComponentsInChilds<Button>(upgrades).Count);
        Assert.Null(Objects.FindComponentsInChilds<Slider>(upgrades));
    }

    [Fact]
    public void SettingsRoundTripThroughAFileAStringAndBytes()
    {
        var data = new SaveData { Money = 12.5, BestScore = new float[] { 1, 2, 3 } };
        // A temporary file is written and then deleted, while the string and byte forms are
        // checked without touching disk.
        var file = Path.GetTempFileName();
        Settings.Save(file, data);
        Assert.Equal(12.5, Settings.LoadFile<SaveData>(file).Money);
        File.Delete(file);
        Assert.Equal(12.5, Settings.LoadFromString<SaveData>(Settings.SaveToString(data)).Money);
        Assert.Equal(new float[] { 1, 2, 3 }, Settings.FromByteArray<SaveData>(Settings.ToByteArray(data)).BestScore);
    }

    [Fact]
    public void SettingsRefuseAnEmptySaveAndADocumentType()
    {
        // An empty string is reported as a plain Exception carrying "No Save", not as a parse
        // error.
        Assert.Equal("No Save", Assert.Throws<Exception>(() => Settings.LoadFromString<SaveData>("")).Message);
        // A document that declares a DTD with an entity must be refused with
        // InvalidOperationException instead of having the entity expanded.
        Assert.Throws<InvalidOperationException>(() =>
            Settings.LoadFromString<SaveData>("<!DOCTYPE SaveData [<!ENTITY a \"b\">]><SaveData>&a;</SaveData>"));
    }

    [Fact]
    public void Rules_MoneyStepsThroughKMAndB()
    {
        // Below 1000 the value prints with one decimal. Each factor of 1000 moves to the next
        // suffix, and B is the last one, so 4e12 prints as 4000.0B.
        Assert.Equal("$999.0", StringFormatting.FormatMoney(999));
        Assert.Equal("$1.5K", StringFormatting.FormatMoney(1500));
        Assert.Equal("$2.5M", StringFormatting.FormatMoney(2500000));
        Assert.Equal("$3.0B", StringFormatting.FormatMoney(3e9));
        Assert.Equal("$4000.0B", StringFormatting.FormatMoney(4e12));
    }

    [Fact]
    public void Rules_ClockFloorsEachPart()
    {
        // 3725 s is 1 h, 2 min and 5 s. Fractions are dropped, so 59.6 shows 59 and 3599.99 stays
        // under the hour.
        Assert.Equal("01:02:05", StringFormatting.FloatToHHMMSS(3725));
        Assert.Equal("00:00:59", StringFormatting.FloatToHHMMSS(59.6f));
        Assert.Equal("00:59:59", StringFormatting.FloatToHHMMSS(3599.99f));
    }
}
