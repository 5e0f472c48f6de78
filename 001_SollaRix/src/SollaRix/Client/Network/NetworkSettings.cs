/*
 * Inspector-serialized Lidgren peer settings that GetNetPeerConfiguration copies into a new
 * NetPeerConfiguration for a given application identifier.
 */
using System;
using Lidgren.Network;
using UnityEngine;

namespace SollaRix.Client.Network
{
	[Serializable]
	public sealed class NetworkSettings
	{
		[SerializeField]
		public bool EnableUPnP;

		[SerializeField]
		public bool AcceptIncomingConnections;

		[SerializeField]
		public float PingInterval = 1.0f;

		[SerializeField]
		public float TutorialConnectionTimeout = 10.0f;

		[SerializeField]
		public float ConnectionTimeout = 100.0f;

		[SerializeField]
		public bool AutoFlushSendQueue = true;

		/// <summary>
		/// 1024*128 - 1 is 131071 bytes for each socket buffer.
		/// </summary>
		[SerializeField] public int ReceiveBufferSize = 1024*128 - 1;
		[SerializeField] public int SendBufferSize = 1024*128 - 1;

		[SerializeField]
		public int MaximumConnections = 32;

		[SerializeField]
		public float ResendHandshakeInterval = 3.0f;
		[SerializeField]
		public int MaximumHandshakeAttempt = 5;

		/// <summary>
		/// Builds a fresh configuration on each call, so later changes to these fields do not reach
		/// a peer already built from an earlier one. ConnectionTimeout defaults to 100 seconds and
		/// the ping interval to one second.
		/// </summary>
		public NetPeerConfiguration GetNetPeerConfiguration(string appIdentifier)
		{
			return new NetPeerConfiguration(appIdentifier)
			{
				PingInterval = PingInterval,
				ConnectionTimeout = ConnectionTimeout,

				AutoFlushSendQueue = AutoFlushSendQueue,
		
				EnableUPnP = EnableUPnP,

				ReceiveBufferSize = ReceiveBufferSize,
				SendBufferSize = SendBufferSize,

				AcceptIncomingConnections = AcceptIncomingConnections,
				MaximumConnections = MaximumConnections,
				ResendHandshakeInterval = ResendHandshakeInterval,
				MaximumHandshakeAttempts = MaximumHandshakeAttempt
			};
		}
	}
}
