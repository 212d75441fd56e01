namespace GooglePlayGames.BasicApi.Events
{
        /// <summary>
        /// Defines if the event is hidden from the client, or revealed.  Purely
        /// cosmetic and can be changed by the game at runtime.
        /// </summary>
        public enum EventVisibility
        {
                /// <summary>
                /// Numbering starts at 1, so default(EventVisibility) is 0 and is neither member.
                /// </summary>
                Hidden = 1,
                Revealed = 2,
        }
}
