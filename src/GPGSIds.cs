/// <summary>
/// Leaderboard identifier constants, one for highest wave and one for highest score.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_highest_wave = "LEADERBOARD_HIGHEST_WAVE_ID";
    public const string leaderboard_highest_score = "LEADERBOARD_HIGHEST_SCORE_ID";
};
