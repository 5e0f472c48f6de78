using UnityEngine;

namespace SollaRix.Client.Logger
{
    /// <summary>
    /// The game's own log lines, written to the Unity log.
    /// </summary>
    public static class GameLogger
    {
        public static void Info(string message)
        {
            Debug.Log(message);
        }
    }
}
