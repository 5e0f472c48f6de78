using UnityEngine;

namespace Assets.Scripts.Client.Mechanics.TrapControllers
{
    /// <summary>
    /// Marks a map object that stops missiles. A throwing trap that finds one in its line when it is
    /// armed shortens its range to it, so units behind it are not targeted.
    /// </summary>
    public sealed class TrapMissleObstacle : MonoBehaviour
    {
    }
}
