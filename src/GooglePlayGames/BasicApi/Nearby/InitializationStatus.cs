namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Status codes for Nearby Connections initialization.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Only Success means Nearby Connections can be used.
        /// </summary>
        Success,
        VersionUpdateRequired,
        InternalError,
    }
}
