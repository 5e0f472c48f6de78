/*
 * Serializable holder for the three integer rating factors M1, K1 and K2, so that they can be
 * edited inside a Unity asset. The conversion operators copy the three ints into a new
 * RatingFactors or a new proxy, so the two objects never share state.
 */
using System;

using SollaRix.Services.Algorithms.Rating;

using UnityEngine;

namespace SollaRix.Client.Assets
{
    [Serializable]
    public sealed class RatingFactorsProxy
    {
        [SerializeField] private int m1;

        [SerializeField] private int k1;

        [SerializeField] private int k2;

        public int M1
        {
            get { return m1; }
            set { m1 = value; }
        }

        public int K1
        {
            get { return k1; }
            set { k1 = value; }
        }

        public int K2
        {
            get { return k2; }
            set { k2 = value; }
        }

        public static implicit operator RatingFactors(RatingFactorsProxy proxy)
        {
            return new RatingFactors
            {
                M1 = proxy.m1,
                K1 = proxy.k1,
                K2 = proxy.k2
            };
        }

        /// <summary>
        /// Copies K1, K2 and M1 one by one. Setting K1 through its property and the other two
        /// through their fields has the same effect, because the setters only store the value.
        /// </summary>
        public static explicit operator RatingFactorsProxy(RatingFactors f)
        {
            return new RatingFactorsProxy
            {
                K1 = f.K1,
                k2 = f.K2,
                m1 = f.M1
            };
        }
    }
}
