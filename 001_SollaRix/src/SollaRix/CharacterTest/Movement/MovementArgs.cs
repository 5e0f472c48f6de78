/*
 * Settings handed to every movement each frame. DeltaTime is read live from Time.deltaTime, and
 * ForwardSpeedDelta is the distance for one frame; for example, 15 times 0.02 gives 0.3.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public struct MovementArgs
    {
        public float DeltaTime
        {
            get { return Time.deltaTime; }
        }

        public float ForwardSpeed { get; set; }

        public float ForwardSpeedDelta
        {
            get { return ForwardSpeed * DeltaTime; }
        }

        public float TurnRadius { get; set; }

        public float UpSpeed { get; set; }
        
        public float MaxJumpHeight { get; set; }
    }
}
