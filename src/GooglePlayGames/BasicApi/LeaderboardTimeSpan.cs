namespace GooglePlayGames.BasicApi
{
    // The valid time spans for looking a leaderboard scores
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Values start at 1, so zero is not a valid time span.
        /// </summary>
        Daily = 1, Weekly = 2, AllTime = 3,
    }
}
