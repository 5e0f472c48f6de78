/*
 * Serializable integer x/z pair that Unity can store in assets. It converts to and from
 * Services.IntVector2 by copying both ints, and gives two Vector3 forms that differ only in the y
 * component.
 */
using System;

using UnityEngine;

namespace SollaRix.Client
{
    [Serializable]
    public sealed class IntVector2Proxy
    {
        [SerializeField] private int x;
        [SerializeField] private int z;

        public int X
        {
            get { return x; }
            set { x = value; }
        }

        public int Z
        {
            get { return z; }
            set { z = value; }
        }

        public Vector3 GetComponentwiseVector()
        {
            return new Vector3(x, 0, z);
        }

        public Vector3 GetAverageVector()
        {
            // The sum is cast to float before dividing, so odd sums keep their half. For example,
            // x=3 and z=4 gives (3, 3.5, 4), where integer division would give a y of 3.
            return new Vector3(x, ((float)(x + z)) / 2, z);
        }

        public static implicit operator Services.IntVector2(IntVector2Proxy obj)
        {
            return new Services.IntVector2(obj.x, obj.z);
        }

        public static explicit operator IntVector2Proxy(Services.IntVector2 v)
        {
            return new IntVector2Proxy
            {
                x = v.X,
                z = v.Z
            };
        }
    }
}
