/*
 * Describes a path that is reset with start and end points, their tangents and a reference plane,
 * then advanced by Evaluate. It exposes the runner's position, orientation, distance and time,
 * both in full and measured against that plane.
 */
using UnityEngine;
namespace SollaRix.Client.Character.Controllers
{
    public interface ITrajectory
    {
        bool DrawGizmo { get; set; }
        bool IsComplete { get; }
        Vector3 LookDirecton { get; }
        Quaternion LookRotation { get; }
        Vector3 RunnerPosition { get; }
        Vector3 ZeroLevelRunnerPosition { get; }
        float DistanceTraveled { get; }
        float ZeroLevelDistanceTraveled { get; }
        Vector3 StartPosition { get; }
        Vector3 TargetPosition { get; }
        Vector3 InTang { get; }
        Vector3 OutTang { get; }
        Vector3 Step { get; }
        float TimeNormalized { get; }
        float Time { get; }
        Vector3 ZeroLevelStep { get; }
        Vector3 AngularFactor { get; }
        Quaternion RotationCorrection { get; set; }
        /// <summary>
        /// The previous trajectory is optional and defaults to null. StackWith also takes one, so a
        /// trajectory can be tied to a preceding one either at reset or later.
        /// </summary>
        void Reset(Vector3 startPos, Vector3 inTang, Vector3 endPos, Vector3 outTang, Plane zeroPlane, ITrajectory previous = null);
        /// <summary>
        /// This overload takes a speed and an optional correction that defaults to 0. The other
        /// overload takes only the time step.
        /// </summary>
        void Evaluate(float speed, float deltaTime, float correction = 0f);
        void Evaluate(float deltaTime);
        void StackWith(ITrajectory previous);
    }
}
