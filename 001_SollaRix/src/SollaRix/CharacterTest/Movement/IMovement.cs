using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    /// <summary>
    /// One kind of motion run by MovementLoopComponent: Start once when it joins the loop, Move
    /// every frame, Stop when it leaves. The loop drops it after the Move that makes IsElapsed
    /// true.
    /// </summary>
    public interface IMovement
    {
        bool IsElapsed { get; }

        void Start(Transform transform, MovementArgs args);

        void Move(Transform transform, MovementArgs args);

        void Stop(Transform transform, MovementArgs args);
    }
}
