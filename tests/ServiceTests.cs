/*
 * Covers the settings panel, the 10-of-10 mode, sign-in, leaderboards, sharing and the in-app
 * purchase flow. Results are read from Output, which records sounds, links, analytics and store
 * replies. Purchaser keeps its store in static fields, which these tests read or clear by
 * reflection.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Settings, the 10-of-10 mode and the services.
public class ServiceTests : GameTest
{
    [Fact]
    public void SettingsApplyAtOnceAndAreSaved()
    {
        // Music and sound start on, so each toggle mutes its source. The services button signs out
        // the player, who is signed in at launch.
        Play("OpenSettingsPanel", "SfxVolume 0.5", "MusicVolume 0.3", "MusicOn", "SfxOn", "BtnPlayServices");
        Assert.Equal(0.5f, Find<AudioSource>("SFX").volume);
        Assert.Equal(0.3f, Find<AudioSource>("BackgroundMusic").volume);
        Assert.True(Find<AudioSource>("BackgroundMusic").mute);
        Assert.True(Find<AudioSource>("SFX").mute);
        Assert.Equal("Log in to Google Play Services", Find<Text>("PlayServicesText").text);
        // Save messages can be logged after the sign-out line, so they are stripped before
        // checking the ending.
        Assert.EndsWith("Signed out\n", Output.ToString().Replace("Managed to save!\n", ""));
        Play("BtnPlayServices");
        Assert.True(Data.LoggedIn);
        Assert.EndsWith("Signed in\n", Output.ToString().Replace("Managed to save!\n", ""));
        // The volumes and both toggles are saved and read back on relaunch.
        Relaunch();
        Assert.Equal(0.5f, Data.SfxVolume);
        Assert.False(Data.MusicEnabled);
        Assert.False(Data.SfxEnabled);
    }

    [Fact]
    public void TenOfTenModeOpensAndReturns()
    {
        Play("SwitchTo10of10", "1");
        Assert.True(Shown("Game10of10"));
        Assert.True(Shown("UI10of10"));
        // The mode opens running, unlike the paused menu, and logs its analytics event.
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Analytics event: new_10of10game", Output.ToString());
        // The clock restarts at 0, and the autosave at 10 s keeps the new time.
        Play("4", "New10of10Game", "5.5");
        Assert.InRange(Data.ScoreTime, 4.8f, 5.1f);
        Play("SwitchToMainMenufrom10of10", "1");
        Assert.False(Shown("Game10of10"));
        Assert.True(Shown("MainMenu"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LeaderboardsSignInAndListTheScores()
    {
        Assert.Contains("Signed in", Output.ToString());
        PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_hard, 123456);
        Play("ShowLeaderboardsUI");
        Assert.Matches("Leaderboard LEADERBOARD_ID_HARD: .*123456", Output.ToString());
    }

    [Fact]
    public void FacebookIsActivatedAndSharesTheStoreLink()
    {
        Assert.Contains("Facebook: app activated", Output.ToString());
        Play("ShareOnFacebook");
        Assert.Contains("Facebook: share https://play.google.com/store/apps/details?id=welvabex.colorgame", Output.ToString());
    }

    [Fact]
    public void TwitterOpensTheEscapedTweet()
    {
        Play("ShareOnTwitter");
        Assert.Contains("Open URL: http://twitter.com/intent/tweet?text=If+you%27re+a+fan+of+incremental+games%2C+try+this+one%3A+"
            + "%0Ahttps%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dwelvabex.colorgame%0A+Great+time+killer!\n", Output.ToString());
    }

    static LocalStore Store
    {
        // Reads the private static store controller through reflection and casts it to the local
        // test store.
        get { return (LocalStore)typeof(Purchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
    }

    [Fact]
    public void RemoveAdsIsAnsweredUnpaidUntilAPurchaseCompletes()
    {
        Assert.NotNull(Store.products.WithID("removeads"));
        // The local store answers a purchase with failure and a restore as unsupported, so both ad
        // flags stay false.
        Play("BuyRemoveAds", "RestorePurchases");
        Assert.Contains("Purchasing product asychronously: 'removeads'", Output.ToString());
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'removeads'", Output.ToString());
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", Output.ToString());
        Assert.False(Data.RemoveAdsBoughtLocalSave);
        Assert.False(Purchaser.RemoveAdsIsBought());
        // Only a completed purchase sets both the saved flag and the query result.
        Store.CompletePurchase("removeads");
        Assert.True(Data.RemoveAdsBoughtLocalSave);
        Assert.True(Purchaser.RemoveAdsIsBought());
    }

    [Fact]
    public void PurchasesWaitForTheStore()
    {
        foreach (var field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
        {
            // Clearing both static fields makes Purchaser behave as if the store were never
            // initialized.
            typeof(Purchaser).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        Play("BuyRemoveAds", "RestorePurchases");
        Assert.Contains("BuyProductID FAIL. Not initialized.", Output.ToString());
        Assert.Contains("RestorePurchases FAIL. Not initialized.", Output.ToString());
        Assert.False(Purchaser.RemoveAdsIsBought());
        // Because the fields are static and outlive this test, the store is built again before the
        // test ends.
        Find<Purchaser>("Services").InitializePurchasing();
    }
}
