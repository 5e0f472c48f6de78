/*
 * Holds one achievement's name, each social network's identifier for it and its progress. All
 * three are set once in the constructor behind private setters, but the dictionary is stored by
 * reference and stays shared with the caller.
 */
using System.Collections.Generic;
using SollaRix.Services.Enums.Credentials;

namespace Assets.Scripts.Client.SocialNetworks
{
    public class SocialNetworkAchievement
    {
        public SocialNetworkAchievement(string name, Dictionary<SollaRix.Services.Enums.Credentials.SocialNetworks, string> socialId, double progress)
        {
            Name = name;
            SocialId = socialId;
            Progress = progress;
        }

        public string Name { get; private set; }
        public Dictionary<SollaRix.Services.Enums.Credentials.SocialNetworks, string> SocialId { get; private set; }
        public double Progress { get; private set; }
    }
}
