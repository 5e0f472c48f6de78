/*
 * The result of binding a social network user: a response type plus the id and name of the
 * migration user.
 */
using SollaRix.Services.Containers.Credentials;

namespace SollaRix.Client.SocialNetworks
{
    public struct BindSocialNetworkUserScenarioResult
    {
        public SocialNetworkIdResponseType ResponseType;
        public int MigrationUserId;
        public string MigrationUserName;
    }
}
