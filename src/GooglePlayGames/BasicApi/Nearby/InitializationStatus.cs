namespace GooglePlayGames.BasicApi.Nearby
{
        /// <summary>
        /// Implicit values, so Success is 0 and is also the default value.
        /// </summary>
        public enum InitializationStatus
        {
                Success,
                VersionUpdateRequired,
                InternalError  // includes errors common to many apis like network error
        }
}
