namespace GooglePlayGames.BasicApi.Nearby
{
        /// <summary>
        /// A generic abstraction for a listener notified when a remote endpoint
        /// sends a message to the local device.
        /// </summary>
        public interface IMessageListener
        {
                /// <summary>
                /// Invoked when a message has been received from a remote endpoint.
                /// </summary>
                /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
                /// <param name="data">Data.</param>
                /// <param name="isReliableMessage">If set to <c>true</c> is reliable message.</param>
                void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

                /// <summary>
                /// Invoked when a remote endpoint has disconnected.
                /// </summary>
                /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
                void OnRemoteEndpointDisconnected(string remoteEndpointId);
        }
}
