/*
 * A generic delegate that compares two values for equality; it is contravariant in T.
 */
namespace SollaRix.Client.Network.Proxy
{
    public delegate bool EqualityComparison<in T>( T c1, T c2 );
}
