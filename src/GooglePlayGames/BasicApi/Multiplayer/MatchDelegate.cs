namespace GooglePlayGames.BasicApi.Multiplayer
{
        /// <summary>
        /// A delegate that is called when a match is handled.
        /// </summary>
        /// <param name="match">The match.</param>
        /// <param name="shouldAutoLaunch">If set to <c>true</c> should auto launch.</param>
        public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
