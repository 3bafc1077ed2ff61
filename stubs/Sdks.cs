// Stand-ins for the phone SDKs, not the real ones: Facebook (Facebook.Unity.FB), Firebase
// Analytics, Google Play Games (its platform, and the Status type of its Android API). Each says
// what it was asked on standard output.
using System;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            Console.WriteLine("Facebook: initialized");
            onInitComplete();
        }

        public static void ActivateApp() { Console.WriteLine("Facebook: app activated"); }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL)
        {
            Console.WriteLine("Facebook: share " + contentURL);
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) { Console.WriteLine("Analytics event: " + name); }
    }
}

namespace GooglePlayGames
{
    // Signs the engine's local user out.
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void SignOut()
        {
            UnityEngine.Social.User.authenticated = false;
            Console.WriteLine("Signed out");
        }
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
}
