namespace GooglePlayGames.BasicApi
{
    // Used to indicate whether you want to check the local cache or go to network..
    public enum DataSource
    {
        /// <summary>
        /// ReadCacheOrNetwork may answer from the local cache, while ReadNetworkOnly skips it.
        /// </summary>
        ReadCacheOrNetwork, ReadNetworkOnly,
    }
}
