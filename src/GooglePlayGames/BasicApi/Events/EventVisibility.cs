namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Whether an event is hidden or revealed.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Values start at 1, so zero is neither hidden nor revealed.
        /// </summary>
        Hidden = 1, Revealed = 2,
    }
}
