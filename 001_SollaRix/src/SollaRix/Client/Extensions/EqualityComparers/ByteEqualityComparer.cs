/*
 * Singleton byte comparer with a private constructor; its members are explicit interface
 * implementations, so they are reached through Instance, which is typed as the interface.
 */
using System.Collections.Generic;

namespace SollaRix.Client.Extensions.EqualityComparers
{
    public sealed class ByteEqualityComparer : IEqualityComparer<byte>
    {
        private ByteEqualityComparer()
        {
        }

        public static readonly IEqualityComparer<byte> Instance = new ByteEqualityComparer();

        bool IEqualityComparer<byte>.Equals(byte x, byte y)
        {
            return x == y;
        }

        int IEqualityComparer<byte>.GetHashCode(byte obj)
        {
            return obj.GetHashCode();
        }
    }
}
