// Stand-in for the Google Play Games plugin for Unity (PlayGamesClientConfiguration): not the real plugin.
using System;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            /// <summary>
            /// Takes the handler as an Action: the client's InvitationReceivedDelegate (GooglePlayGames/BasicApi/Invitation.cs)
            /// is compiled in the client, after this assembly. A method group fits either. Not kept: the stand-in
            /// receives no invitations.
            /// </summary>
            public Builder WithInvitationDelegate(Action<Invitation, bool> invitationDelegate)
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
