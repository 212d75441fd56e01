namespace GooglePlayGames.BasicApi
{
        /// <summary>
        /// No explicit values, so ReadCacheOrNetwork is 0 and is also default(DataSource).
        /// </summary>
        public enum DataSource
        {
                /// <summary>
                /// Read from cache falling back to network if cache empty.
                /// </summary>
                ReadCacheOrNetwork,

                /// <summary>
                /// Read only from network.
                /// </summary>
                ReadNetworkOnly
        }
}
