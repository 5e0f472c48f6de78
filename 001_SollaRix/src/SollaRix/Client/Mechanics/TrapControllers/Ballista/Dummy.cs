using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers.Ballista
{
    /// <summary>
    /// Empty component added to an effect object only so coroutines can run on it while the arrow
    /// that owns the effect is hidden.
    /// </summary>
    public sealed class Dummy : MonoBehaviour
    {
    }
}
