/*
 * Memberless Unity PropertyAttribute that lets a property drawer target fields tagged with it.
 */
using UnityEngine;

namespace SollaRix.Client.Tutorial.Data.Tools
{
    public sealed class TutorialMarkerHashAttribute : PropertyAttribute
    {
    }
}
