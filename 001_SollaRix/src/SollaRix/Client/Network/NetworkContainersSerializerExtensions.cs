/*
 * Helpers around NetworkContainersSerializer: filling a new container from a stream, turning a
 * container into bytes, and appending a serialized container to an outgoing message.
 */
using System.IO;
using Lidgren.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Client.Network
{
    public static class NetworkContainersSerializerExtensions
    {
        public static TContainer Deserialize<TContainer>(this NetworkContainersSerializer serializer, Stream stream) where TContainer : new()
        {
            // Needs the new() constraint because the serializer fills an existing instance.
            TContainer container = new TContainer();
            serializer.Deserialize(stream, container, typeof(TContainer));
            return container;
        }

        public static byte[] GetBytes<TContainer>(this NetworkContainersSerializer serializer, MemoryStream stream, TContainer obj)
            where TContainer : IContainer
        {
            serializer.Serialize(stream, obj);
            // ToArray copies the whole stream regardless of position, so bytes already in the
            // caller's stream are returned too.
            return stream.ToArray();
        }

        public static void Write(this NetOutgoingMessage msg, object container, NetworkContainersSerializer serializer)
        {
            byte[] buff;
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, container);
                buff = stream.ToArray();
            }
            msg.Write(buff);
        }
    }
}
