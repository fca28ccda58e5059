namespace GooglePlayGames.BasicApi
{
    // The valid collections for leaderboards
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Values start at 1, so zero names no collection.
        /// </summary>
        Public = 1, Social = 2,
    }
}
