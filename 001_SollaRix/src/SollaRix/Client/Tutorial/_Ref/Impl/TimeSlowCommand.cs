/*
 * Changes the global time scale smoothly each frame, down towards a slow-motion multiplier or back
 * up to 1, and scales the fixed timestep with it so physics keeps pace. The command finishes when
 * it reaches the target value. OnStop resets a slow-down to normal time.
 */
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class TimeSlowCommand : TutorialCommandBase
	{
		/// <summary>
		/// The physics timestep at normal speed; it becomes the base value that is scaled by the
		/// current time scale.
		/// </summary>
		[SerializeField] float _fixedTimestep;
		[SerializeField] bool _slow;
		[SerializeField] float _slowDownMultiplier;
		/// <summary>
		/// Rate of change in time-scale units per real second. Unscaled delta time is used so the
		/// rate does not slow down as time slows.
		/// </summary>
		[SerializeField] float _slowDownSpeed;
		float startFixedDeltaTime;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			startFixedDeltaTime = _fixedTimestep;
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();

			float timeScale = Time.timeScale;
			if ( _slow )
			{
				// For example, with a time scale of 1, a speed of 2 and an unscaled delta of 0.1,
				// the scale drops to 0.8 on this frame.
				timeScale -= _slowDownSpeed * Time.unscaledDeltaTime;
				if ( timeScale <= _slowDownMultiplier )
				{
					// The scale is clamped at the multiplier, so it never goes below it. Reaching
					// it finishes the command.
					timeScale = _slowDownMultiplier;
					Status = TutorialCommandStatus.Done;
				}
			}
			else
			{
				timeScale += _slowDownSpeed * Time.unscaledDeltaTime;
				// Speeding up stops at exactly 1 and does not go past normal speed.
				if ( timeScale >= 1 )
				{
					timeScale = 1;
					Status = TutorialCommandStatus.Done;
				}
			}
			// The fixed timestep is set together with the time scale. For example, a base of 0.02
			// with a scale of 0.8 gives 0.016.
			Time.fixedDeltaTime = startFixedDeltaTime * timeScale;
			Time.timeScale = timeScale;
		}

		protected override void OnStop()
		{
			base.OnStop();

			// Only a slow-down is reset on stop. A speed-up command that is stopped part-way
			// leaves the time scale where it got to.
			if ( _slow )
			{
				Time.fixedDeltaTime = startFixedDeltaTime;
				Time.timeScale = 1;
			}
		}
	}
}
