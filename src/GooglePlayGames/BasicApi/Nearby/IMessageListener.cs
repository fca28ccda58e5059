namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Implement this to receive Nearby payloads and disconnect notices, both keyed by the remote
    /// endpoint id.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when the message was received from another endpoint
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">Payload.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> message was sent as reliable.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint is disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
