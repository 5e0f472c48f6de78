/*
 * Counts down the clock overlay after an ultimate and returns the button to normal once the
 * cooldown has run out.
 */
using UnityEngine;

namespace SollaRix.Client.UIScreens.Raid
{
	public class CooldownChamState : IChamButtonState
	{
		private readonly IChamButtonContext _context;

		public CooldownChamState(IChamButtonContext cont)
		{
			_context = cont;
		}

		void IChamButtonState.Apply()
		{
			_context.SetultFrameActive(false);
			_context.SetClickColliderEnabled(false);
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(GetNormalizedCoolingDivision());
		}

		void IChamButtonState.UltimateStarted()
		{
			
		}

		void IChamButtonState.ChampionDead()
		{
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(0f);
			_context.SetState(_context.GetDeadState());
		}

		void IChamButtonState.ChampionStartedCooling()
		{
			
		}

		void IChamButtonState.ChampionBorn()
		{
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(0f);
			_context.SetState(_context.GetNormalState());
		}

		void IChamButtonState.Update()
		{
			// Checked each frame; the first frame that reaches 0 switches to normal, which
			// re-enables clicks.
			float normalized = GetNormalizedCoolingDivision();

			if (normalized > 0f)
			{
				_context.SetClockFadeParam(normalized);
			}
			else
			{
				_context.SetState(_context.GetNormalState());
			}
		}

		void IChamButtonState.SetButtonBlocked(bool toTrue)
		{
			if (toTrue)
			{
				_context.SetState(_context.GetBlockedState());
			}
		}

		private float GetNormalizedCoolingDivision()
		{
            float timeBetween = _context.GetLastUltCooldown();
            float lastUltimUsedTime = _context.GetLastUltimateEndedTime();

		    // A zero cooldown or unset end time counts as finished, and the next Update moves to
		    // normal.
		    if (timeBetween == 0f || lastUltimUsedTime == 0f)
				return 0f;
			if (Time.timeSinceLevelLoad - lastUltimUsedTime < 0f)
				return 0f;

			// Example: ended at 10 s, cooldown 8 s, now 14 s gives 1 - 4/8 = 0.5, half the clock;
			// at 18 s it reaches 0, and results are clamped to stay in 0 to 1.
			float normalized = 1f - ((Time.timeSinceLevelLoad - lastUltimUsedTime)/timeBetween);

			if (normalized < 0f) 
				return 0f;
			if (normalized > 1f)
				return 1f;

			return normalized;
		}
	}
}
