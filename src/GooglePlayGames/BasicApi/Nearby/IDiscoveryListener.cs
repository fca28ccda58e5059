namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Found endpoints arrive with full details, while lost ones arrive with only their id.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when an endpoint is found during discovery.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint information.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a remotely connected endpoint is lost.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
