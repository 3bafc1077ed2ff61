/*
 * Opens a prefilled tweet page in the browser. The lead text, store link and closing text are
 * joined with newlines, URL-escaped, and appended as the text query of the intent address.
 */
using UnityEngine;

public class TwitterShare : MonoBehaviour
{
    const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    const string TWITTER_LANGUAGE = "en";


    public string link = "https://play.google.com/store/apps/details?id=welvabex.colorgame";
    public string twitterNameParameter = "If you're a fan of incremental games, try this one: ";
    public string twitterText2 = " Great time killer!";
    public string twitterDescriptionParameter = "";
    public void ShareOnTwitter()
    {
        Application.OpenURL(TWITTER_ADDRESS +
            "?text=" + WWW.EscapeURL(twitterNameParameter + "\n" + link + "\n" + twitterText2))
            ;
    }
}
