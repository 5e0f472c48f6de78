/*
 * A tutorial marker that pairs a target GameObject with a string hash.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
    public interface IMarker
    {
        GameObject Target { get; }
        String Hash { get; }
    }
}
