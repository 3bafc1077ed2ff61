/*
 * Starts the Facebook SDK when the component wakes and shares the store page link on demand. If
 * the SDK is not yet initialized, Awake starts initialization and logs an app activation event
 * only once the init callback confirms success. If it is already initialized, Awake logs
 * activation directly. The second init callback sets Time.timeScale to 0 or 1 from the flag it
 * receives, which pauses or resumes game time.
 */
using UnityEngine;
using System;
using Facebook.Unity;

public class FacebookShare : MonoBehaviour {

    void Awake()
    {
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(delegate
            {
                if (FB.IsInitialized)
                {
                    FB.ActivateApp();
                }
                else
                {
                    //Handle FB.Init
                    Debug.LogError("Coudn't initialize");
                }
            },
            delegate (bool IsGameShown)
            {
                if (IsGameShown)
                {
                    Time.timeScale = 0;
                }
                else
                {
                    Time.timeScale = 1;
                }
            });
        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
        }
    }

    public void ShareOnFacebook()
    {
        // The same store URL is passed as both the content link and the image link, with an empty
        // title and description.
        FB.ShareLink(new Uri("https://play.google.com/store/apps/details?id=welvabex.colorgame"),String.Empty,
            String.Empty, new Uri("https://play.google.com/store/apps/details?id=welvabex.colorgame"));
    }
}
