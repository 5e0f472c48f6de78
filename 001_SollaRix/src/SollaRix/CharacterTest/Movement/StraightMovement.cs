/*
 * Moves the transform along its own forward direction by ForwardSpeedDelta on every Move and never
 * elapses. A single shared instance serves all users because it keeps no state.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public sealed class StraightMovement : IMovement
    {
        private static StraightMovement _instance;
        
        bool IMovement.IsElapsed
        {
            get { return false; }
        }

        private StraightMovement()
        {
        }

        void IMovement.Start(Transform transform, MovementArgs args)
        {
        }

        void IMovement.Move(Transform transform, MovementArgs args)
        {
            // Forward is read each frame, so a turn running at the same time bends the path.
            transform.position += transform.forward * args.ForwardSpeedDelta;
        }

        public static StraightMovement Instance
        {
            get { return _instance ?? (_instance = new StraightMovement()); }
        }

        public void Stop(Transform transform, MovementArgs args)
        {
        }
    }
}
