using System;
namespace GooglePlayGames.BasicApi
{
        /// <summary>
        /// The time span of data to retrieve. Applications may choose to
        /// display leaderboards by limiting their scope to only recent
        /// submissions. Design your game to only use a TimeSpan of AllTime
        /// or choose a scope that best fits the needs of your game.
        /// </summary>
        public enum LeaderboardTimeSpan
        {
                /// <summary>
                ///  Retrieve scores for all time.
                /// </summary>
                AllTime = 3,

                /// <summary>
                /// Retrieve scores for only the current week.
                /// </summary>
                Weekly = 2,

                /// <summary>
                /// Retrieve scores for only the current day.
                /// </summary>
                Daily = 1

        }
}
