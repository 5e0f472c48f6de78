// Stand-in for the Google Play Games plugin for Unity (PlayGamesClientConfiguration): not the real plugin.
using System;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        private PlayGamesClientConfiguration(Action<Invitation, bool> invitationDelegate)
        {
            InvitationDelegate = invitationDelegate;
        }

        /// <summary>
        /// Never called: the stand-in receives no invitations.
        /// </summary>
        public Action<Invitation, bool> InvitationDelegate { get; private set; }

        public class Builder
        {
            private Action<Invitation, bool> _invitationDelegate;

            /// <summary>
            /// Takes the handler as an Action: the client's InvitationReceivedDelegate (GooglePlayGames/BasicApi/Invitation.cs)
            /// is compiled in the client, after this assembly. A method group fits either.
            /// </summary>
            public Builder WithInvitationDelegate(Action<Invitation, bool> invitationDelegate)
            {
                _invitationDelegate = invitationDelegate;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(_invitationDelegate);
            }
        }
    }
}
