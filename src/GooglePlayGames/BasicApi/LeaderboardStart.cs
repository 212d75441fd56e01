namespace GooglePlayGames.BasicApi
{
        /// <summary>
        /// Values start at 1, so default(LeaderboardStart) is 0 and matches no member.
        /// </summary>
        public enum LeaderboardStart
        {
                /// <summary>
                /// Shows the results for the top scores
                /// </summary>
                TopScores = 1,

                /// <summary>
                /// Shows the results centered around the current player's score
                /// </summary>
                PlayerCentered = 2
        }
}
