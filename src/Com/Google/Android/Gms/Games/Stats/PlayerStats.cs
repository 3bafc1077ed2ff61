/*
 * Read-only player statistics contract. Its getters return session and spend figures and
 * probabilities as floats, and counts and days since last played as ints.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
    using UnityEngine;

    public interface PlayerStats
    {
        float getAverageSessionLength();
        float getChurnProbability();
        int getDaysSinceLastPlayed();
        int getNumberOfPurchases();
        int getNumberOfSessions();
        float getSessionPercentile();
        float getSpendPercentile();
        float getSpendProbability();
        float getHighSpenderProbability();
        float getTotalSpendNext28Days();
    }
}
