/*
 * Turns the transform about its y axis by a fixed angle, shaping progress over time with an
 * animation curve. Start records the starting yaw. Each Move sets the yaw to the start plus the
 * angle times the curve value at the elapsed time. The movement ends when the time reaches the
 * curve's last key.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement
{
    public sealed class CurveRotateMovement : IMovement
    {
        private readonly float _angle;
        private readonly AnimationCurve _animationCurve;

        private float _startAngle;
        private Vector3 _currentEulerAngles;
        private float _currentTime;

        bool IMovement.IsElapsed
        {
            get { return IsElapsed; }
        }

        public CurveRotateMovement(float angle, AnimationCurve animationCurve = null)
        {
            _angle = angle;
            _animationCurve = animationCurve ?? AnimationCurve.Linear(0,0,1,1);
        }

        void IMovement.Start(Transform transform, MovementArgs args)
        {
            // Pitch and roll captured here are reapplied on every Move, so only the yaw changes
            // during the turn.
            _currentEulerAngles = transform.rotation.eulerAngles;
            _startAngle = _currentEulerAngles.y;
            _currentTime = 0;
            IsElapsed = false;
        }

        void IMovement.Move(Transform transform, MovementArgs args)
        {
            _currentTime += args.DeltaTime;
            // With an angle of 90 and a linear 0-to-1 curve, after 0.5 s the yaw is the start plus
            // 45.
            _currentEulerAngles.y = _startAngle + _angle * _animationCurve.Evaluate(_currentTime);
            transform.rotation = Quaternion.Euler(_currentEulerAngles);

            var wrappingMode = _animationCurve.postWrapMode;
            var maxTime = GetMaxTime(_animationCurve);

            // Only the Once and Default wrap modes can finish; with any other post-wrap mode the
            // movement stays in the loop until it is stopped.
            if (wrappingMode == WrapMode.Once || wrappingMode == WrapMode.Default)
            {
                if (_currentTime >= maxTime)
                {
                    IsElapsed = true;
                }
            }
        }

        void IMovement.Stop(Transform transform, MovementArgs args)
        {
        }

        private bool IsElapsed { get; set; }

        public static float GetMaxTime(AnimationCurve curve)
        {
            // A curve with no keys gives 0, which with a finishing wrap mode ends the movement on
            // the first Move.
            if (curve == null || curve.length == 0)
            {
                return 0;
            }
            return curve[curve.length - 1].time;
        }
    }
}
