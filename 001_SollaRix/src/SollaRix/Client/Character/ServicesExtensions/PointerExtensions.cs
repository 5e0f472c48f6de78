/*
 * Maps an IntVector2's X and Z onto the horizontal plane with y set to 0. The Mult variant scales
 * each axis first, so (2,3) with (4,5) gives (8,0,15).
 */
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.Character.ServicesExtensions
{
    public static class PointerExtensions
    {
        public static Vector3 ToVector3(this IntVector2 intVector)
        {
            return new Vector3(intVector.X, 0, intVector.Z);
        }

        public static Vector3 ToVector3Mult(this IntVector2 intVector, IntVector2 mult)
        {
            return new Vector3(intVector.X * mult.X, 0, intVector.Z * mult.Z);
        }
    }
}
