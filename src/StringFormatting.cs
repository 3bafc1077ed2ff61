/*
 * Static helpers that turn a count of seconds into hours, minutes and seconds joined by colons,
 * and a money amount into a dollar string with one decimal and a K, M or B suffix.
 */
using UnityEngine;

public class StringFormatting : MonoBehaviour
{
    public static string FloatToHHMMSS(float Seconds) {
        string Hours = string.Empty;
        // Example: 3725 seconds gives hours 1, minutes (3725 - 3600) / 60 floored to 2, and
        // seconds 3725 - 62 * 60 = 5.
        Hours = Mathf.Floor(Seconds / 3600).ToString("00.");
        
        string Minutes = string.Empty;
        Minutes = Mathf.Floor((Seconds - (Mathf.Floor(Seconds / 3600) * 3600)) / 60).ToString("00.");
        
        string SpareSeconds = string.Empty;
        // Seconds modulo 60, floored like the hours and minutes.
        SpareSeconds = Mathf.Floor(Seconds - (Mathf.Floor(Seconds / 60) * 60)).ToString("00.");

        return Hours + ":" + Minutes + ":" + SpareSeconds;
    }

    public static string FormatMoney(double MoneyAmount) {
        
        // Example: 1500 gives $1.5K and 2500000 gives $2.5M; amounts below 1000 get no suffix, and
        // anything from a billion up uses B.
        if (MoneyAmount < 1000) {
            return "$" + MoneyAmount.ToString("F1");
        }
        else if(MoneyAmount < 1000000) {
            return "$" + (MoneyAmount / 1000).ToString("F1") + "K";
        }
        else if(MoneyAmount < 1000000000) {
            return "$" + (MoneyAmount / 1000000).ToString("F1") + "M";
        }
        else {
            return "$" + (MoneyAmount / 1000000000).ToString("F1") + "B";
        }

    }

}
