/*
 * Turns the transform toward a target yaw while it covers an arc at forward speed. Start fixes the
 * start and end directions and the arc length. Each Move advances the covered distance and sets
 * the heading by the fraction covered. On completion the heading snaps to the end direction and
 * the optional callback runs. The movement only rotates; forward travel comes from other movements
 * in the loop.
 */
using System;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.CharacterTest.Movement.Trajectories
{
    public sealed class TurnMovement : IMovement
    {
        private readonly float _turnAngle;
        private readonly Action _onElapsed;

        private float _totalDistance;
        private float _distance;
        private Vector3 _startDirection;
        private Vector3 _endDirection;

        bool IMovement.IsElapsed
        {
            get { return IsElapsed; }
        }

        public TurnMovement(float turnAngle, Action onElapsed = null)
        {
            _turnAngle = turnAngle;
            _onElapsed = onElapsed;
        }

        void IMovement.Start(Transform transform, MovementArgs args)
        {
            var rotation = Quaternion.Euler(0, _turnAngle, 0);
            // The arc length is computed for a quarter circle whatever _turnAngle is; a radius of
            // 8 gives about 12.57, or about 0.84 s at speed 15.
            _totalDistance = QuaterChordLength(args.TurnRadius);
            _startDirection = transform.forward;
            _endDirection = rotation*_startDirection;
            _distance = 0;
            IsElapsed = false;
        }

        void IMovement.Move(Transform transform, MovementArgs args)
        {
            _distance += args.ForwardSpeedDelta;
            // The fraction is clamped to 1, so the direction stays at _endDirection once
            // the distance is covered.
            var dir = Quaternion.Euler(0, _turnAngle * Mathf.Clamp01(_distance / _totalDistance), 0) * _startDirection;
            transform.rotation = Quaternion.LookRotation(dir, transform.up);

            // With a TurnRadius of 0 the arc length is 0, so the turn finishes on the first Move.
            if (_distance >= _totalDistance)
            {
                transform.rotation = Quaternion.LookRotation(_endDirection, transform.up);
                _onElapsed.SafeInvoke();
                IsElapsed = true;
            }
        }

        void IMovement.Stop(Transform transform, MovementArgs args)
        {
            // Stopping early snaps to the final heading and fires the callback, just as finishing
            // does.
            transform.rotation = Quaternion.LookRotation(_endDirection, transform.up);
            _onElapsed.SafeInvoke();
        }

        private bool IsElapsed { get; set; }

        private static float QuaterChordLength(float circleRadius)
        {
            return Mathf.PI * circleRadius / 2;
        }
    }
}
