/*
 * Social network backend for achievements: it reports authorization, sends achievement progress,
 * and names which network it is.
 */
using SollaRix.Services.Enums.Credentials;

namespace Assets.Scripts.Client.SocialNetworks
{
    public interface IAchievementNetwork
    {
        bool IsAuthorized { get; }

        void ReportAchievementProgress(SocialNetworkAchievement achievement);
        SollaRix.Services.Enums.Credentials.SocialNetworks SocialNetworkType { get; }
    }
}
