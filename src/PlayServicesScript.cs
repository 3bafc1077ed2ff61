using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;

#if (UNITY_IOS || UNITY_ANDROID)
using GooglePlayGames;
#endif

public class PlayServicesScript : MonoBehaviour {
    // Use this for initialization
    void Start() {

#if (UNITY_IOS || UNITY_ANDROID)
        var config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
#endif
        SignIn();

    }

    void SignIn() {

        Social.localUser.Authenticate((bool success) => {
        });
    }

    static Action<bool> onSuccess;
    static Action<bool> onFailiure;

    public static void AddScoreToLeaderboard(string leaderboardId, long score) {
        Social.ReportScore(score, leaderboardId, (bool success) => {
        });
    }

    public void ShowLeaderboardsUI() {
        Social.ShowLeaderboardUI();
    }

}
