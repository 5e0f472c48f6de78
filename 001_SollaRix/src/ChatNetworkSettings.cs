/*
 * Holds Unity-serialized peer settings and copies them into a new Lidgren NetPeerConfiguration for
 * the given app identifier on each call.
 */
using System;
using Lidgren.Network;
using UnityEngine;

[Serializable]
public sealed class ChatNetworkSettings
{
	[SerializeField]
	public bool EnableUPnP;

	[SerializeField]
	public bool AcceptIncomingConnections;

	[SerializeField]
	public float PingInterval = 1f;

	[SerializeField]
	public float ConnectionTimeout = 100f;

	[SerializeField]
	public bool AutoFlushSendQueue = true;

	[SerializeField]
	public int ReceiveBufferSize = 131071;

	[SerializeField]
	public int SendBufferSize = 131071;

	[SerializeField]
	public int MaximumConnections = 32;

	[SerializeField]
	public float ResendHandshakeInterval = 3f;

	[SerializeField]
	public int MaximumHandshakeAttempt = 5;

	public NetPeerConfiguration GetNetPeerConfiguration(string appIdentifier)
	{
		// In Lidgren, PingInterval, ConnectionTimeout and ResendHandshakeInterval are in seconds
		// and the buffer sizes in bytes, so the defaults mean a ping each second, a 100-second
		// timeout and up to 5 handshake attempts 3 seconds apart.
		return new NetPeerConfiguration(appIdentifier)
		{
			PingInterval = this.PingInterval,
			ConnectionTimeout = this.ConnectionTimeout,
			AutoFlushSendQueue = this.AutoFlushSendQueue,
			EnableUPnP = this.EnableUPnP,
			ReceiveBufferSize = this.ReceiveBufferSize,
			SendBufferSize = this.SendBufferSize,
			AcceptIncomingConnections = this.AcceptIncomingConnections,
			MaximumConnections = this.MaximumConnections,
			ResendHandshakeInterval = ResendHandshakeInterval,
			MaximumHandshakeAttempts = MaximumHandshakeAttempt
		};
	}
}
