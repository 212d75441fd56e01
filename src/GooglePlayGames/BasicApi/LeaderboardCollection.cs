namespace GooglePlayGames.BasicApi
{
        /// <summary>
        /// The collection of leaderboards to display
        /// </summary>
        public enum LeaderboardCollection
        {
                /// <summary>
                /// The public leaderboard collection.
                /// </summary>
                Public = 1,

                /// <summary>
                /// The social leaderboard collection (only leaderboards with scores from your friends)
                /// </summary>
                Social = 2
        }
}
