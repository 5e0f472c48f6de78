// Stand-in for the game server (not the real server): containers to and from message bytes, with the client's serializer.
using System.IO;
using System.IO.Compression;
using Lidgren.Network;
using ProtoBuf.Meta;

namespace SollaRix.GameServer
{
	/// <summary>
	/// Goes through NetworkContainersSerializer (003), as the client's NetworkTransport does, so both
	/// ends write and read the same bytes. A zipped body is a GZip stream of those bytes, which the
	/// client's GetObjectZipped unpacks.
	/// </summary>
	public static class ContainerSerializer
	{
		private static readonly TypeModel Model = new NetworkContainersSerializer();

		public static void Write(NetOutgoingMessage message, object container, bool zipped)
		{
			using (var stream = new MemoryStream())
			{
				if (zipped)
				{
					using (var zip = new GZipStream(stream, CompressionLevel.Optimal, true))
						Model.Serialize(zip, container);
				}
				else
				{
					Model.Serialize(stream, container);
				}

				message.Write(stream.ToArray());
			}
		}

		/// <summary>
		/// Reads what is left of the message, as the client's GetObject does.
		/// </summary>
		public static T Read<T>(NetIncomingMessage message) where T : new()
		{
			byte[] bytes = message.ReadBytes(message.LengthBytes - message.PositionInBytes);

			using (var stream = new MemoryStream(bytes))
				return (T) Model.Deserialize(stream, new T(), typeof(T));
		}
	}
}
