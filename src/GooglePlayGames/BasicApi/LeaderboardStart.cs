namespace GooglePlayGames.BasicApi
{
    // Where the loaded leaderboard scores will be centered.
    public enum LeaderboardStart
    {
        /// <summary>
        /// Values start at 1, so zero names no starting point.
        /// </summary>
        TopScores = 1, PlayerCentered = 2,
    }
}
