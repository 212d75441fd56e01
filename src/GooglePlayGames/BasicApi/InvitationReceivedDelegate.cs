using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
        /// <summary>
        /// A delegate that is called to handle an invitation.
        /// </summary>
        ///
        /// <param name="invitation">The invitation that can be interacted with.</param>
        /// <param name="shouldAutoAccept">If set to <c>true</c> then the invitation
        /// represents an invitation received from a notification, and
        /// you are more likely to want to accept the invitation
        /// immediately.</param>
        public delegate void InvitationReceivedDelegate(Invitation invitation,
                        bool shouldAutoAccept);
}
