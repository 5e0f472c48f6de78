/*
 * Tests whether a sequence holds an endpoint with a plain loop that uses TileEndpoint's ==
 * operator, not the collection's own Contains.
 */
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;

namespace SollaRix.Client.Extensions
{
    public static class TileEndpointExtensions
    {
        public static bool SafeContains(this IEnumerable<TileEndpoint> endpoints, TileEndpoint endpoint)
        {
            // Stops at the first match; an empty sequence gives false.
            foreach (TileEndpoint e in endpoints)
            {
                if (e == endpoint)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
