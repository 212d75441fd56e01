namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// A listener notified when new devices are discovered
	/// </summary>
	public interface IDiscoveryListener
	{
		/// <summary>
		/// Invoked when an endpoint is discovered.
		/// </summary>
		/// <param name="discoveredEndpoint">Discovered endpoint.</param>
		void OnEndpointFound(EndpointDetails discoveredEndpoint);

		/// <summary>
		/// Invoked when a discovered endpoint is lost.
		/// </summary>
		/// <param name="lostEndpointId">Lost endpoint identifier.</param>
		void OnEndpointLost(string lostEndpointId);
	}
}
