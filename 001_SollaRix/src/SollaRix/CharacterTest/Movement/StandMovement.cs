/*
 * Movement that does nothing and never elapses, so it stays in a loop until stopped explicitly. A
 * single lazily created instance serves every user because it holds no state.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public sealed class StandMovement : IMovement
    {
        private static StandMovement _instance;

        bool IMovement.IsElapsed
        {
            get { return false; }
        }

        private StandMovement()
        {
        }

        void IMovement.Start(Transform transform, MovementArgs args)
        {
        }

        void IMovement.Move(Transform transform, MovementArgs args)
        {
        }

        void IMovement.Stop(Transform transform, MovementArgs args)
        {
        }

        public static StandMovement Instance
        {
            get { return _instance ?? (_instance = new StandMovement()); }
        }
    }
}
