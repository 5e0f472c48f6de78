/*
 * A social network that is initialized, then logs in or out with a callback receiving the network
 * and a boolean, or logs in silently. It exposes the local profile, the friends list, the network
 * type and whether user interaction is available.
 */
using System;
using System.Collections.Generic;
using SollaRix.Services.Enums.Credentials;


namespace SollaRix.Client.SocialNetworks
{
	/// <summary>
	/// Общая социальная сеть.
	/// </summary>
	public interface ISocialNetwork
	{
        bool IsUserInteractionAvailable { get; }

        SollaRix.Services.Enums.Credentials.SocialNetworks SocialNetworkType { get; }
        ISocialNetworkUserProfile Local { get; }
        List<ISocialNetworkUserProfile> Friends { get; }
        void Initialize();
        void Login(Action<ISocialNetwork, bool> callback);
        void SilentLogin();
        void Logout(Action<ISocialNetwork, bool> callback);
    }
}
