/*
 * Requests information from the server about the current user's social network friends and reports
 * the answer through Finished. Start finds the network for SocialNetworkType through the social
 * networks manager singleton. It sends the friends' ids plus the local user's id on the identity
 * channel with reliable ordered delivery, then subscribes to the identity response event. The
 * handler unsubscribes itself and raises Finished with the network type and friend list taken from
 * the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.SocialNetworks;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Network;
using UnityEngine;
using Channels = SollaRix.Services.Enums.Network.Channels;

public sealed class GetSocialNetworkFriendsScenario
{
    public GetSocialNetworkFriendsScenario()
    {
    }

    /// <summary>
    /// Raised once per handled response, with this scenario, the network type echoed by the server
    /// and the returned friend list.
    /// </summary>
    public event Action<GetSocialNetworkFriendsScenario, SollaRix.Services.Enums.Credentials.SocialNetworks, IList<FriendInfoContainer>> Finished;

    /// <summary>
    /// Тип социальной сети (для которой привязывается пользователь).
    /// </summary>
    /// <value>
    /// Тип социальной сети.
    /// </value>
    public SollaRix.Services.Enums.Credentials.SocialNetworks SocialNetworkType { get; set; }

    /// <summary>
    /// Уникальный идентификатор пользователя.
    /// </summary>
    /// <value>
    /// Уникальный идентификатор пользователя.
    /// </value>
    public string SocialNetworkUserId { get; set; }

    public void Start()
    {
        var network = SocialNetworksManagerComponent.Instance.Manager.GetSocialNetwork(SocialNetworkType);

        // When no network matches, nothing is sent, no handler is attached and Finished is never
        // raised.
        if (network == null)
        {
            Debug.LogError("Network not found");
            return;
        }

        var request = new GetSocialNetworkFriendsInfoRequestContainer
                      {
                          SocialNetwork = SocialNetworkType,
                          SocialNetworkIds = network.Friends.Select(f => f.Id).ToList()
                      };
        // The local user's id goes last, so friends with ids A and B produce the list A, B, local
        // id.
        request.SocialNetworkIds.Add(network.Local.Id);
        NetworkLogic.SendToServer(Lidgren.Network.NetDeliveryMethod.ReliableOrdered,
                                  (byte)Requests.PlayerIdentity,
                                  (byte)IdentityOpType.GetSocialNetworkFriendsInfo, request, Channels.Identity);
        NetworkLogic.Instance.Identity.GetSocialNetworkFriendsInfoResponse += OnGetSocialNetworkFriendsInfoResponse;
    }

    private void OnGetSocialNetworkFriendsInfoResponse(
        GetSocialNetworkFriendsInfoResponseContainer getSocialNetworkFriendsInfoResponseContainer)
    {
        // Removing the handler first means each subscription made in Start handles one response.
        NetworkLogic.Instance.Identity.GetSocialNetworkFriendsInfoResponse -=
            OnGetSocialNetworkFriendsInfoResponse;
        Debug.Log(string.Format("FriendsInfoResponse received with OperationResult: {0}",
                                getSocialNetworkFriendsInfoResponseContainer.OpResult));
        // The network type and friends come from the response container, not from
        // SocialNetworkType on this object.
        Finished.SafeInvoke(this, getSocialNetworkFriendsInfoResponseContainer.SocialNetwork,
                                   getSocialNetworkFriendsInfoResponseContainer.Friends);
    }
}
