/// <summary>
/// Holds the four leaderboard identifiers as named constants, so callers refer to them by name.
/// </summary>
public static class GPGSIds {
    public const string leaderboard_10_ball_shootout = "LEADERBOARD_ID_10_BALL_SHOOTOUT";
    public const string leaderboard_normal = "LEADERBOARD_ID_NORMAL";
    public const string leaderboard_easy = "LEADERBOARD_ID_EASY";
    public const string leaderboard_hard = "LEADERBOARD_ID_HARD";
}
