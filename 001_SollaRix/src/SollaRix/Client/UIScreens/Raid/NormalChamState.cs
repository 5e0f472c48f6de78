/*
 * The only state with the click collider on; it moves to ultimating, cooling, dead or blocked on
 * the matching event.
 */
using UnityEngine;

namespace SollaRix.Client.UIScreens.Raid
{
	class NormalChamState : IChamButtonState
	{
		private readonly IChamButtonContext _context;

		public NormalChamState(IChamButtonContext cont)
		{
			_context = cont;
		}

		void IChamButtonState.Apply()
		{
			_context.SetultFrameActive(false);
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(0f);
			_context.SetClickColliderEnabled(true);
		}

		void IChamButtonState.UltimateStarted()
		{
			_context.SetState(_context.GetUltimatingState());

		}

		void IChamButtonState.ChampionDead()
		{
			_context.SetState(_context.GetDeadState());
		}

		void IChamButtonState.ChampionStartedCooling()
		{
			_context.SetState(_context.GetCoolingState());
		}

		/// <summary>
		/// Already normal, so rebirth only clears the dead icon and clock without a state change.
		/// </summary>
		void IChamButtonState.ChampionBorn()
		{
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(0f);
		}

		void IChamButtonState.Update()
		{
			
		}

		/// <summary>
		/// Unblocking does nothing here, since a normal button is not blocked.
		/// </summary>
		void IChamButtonState.SetButtonBlocked(bool toTrue)
		{
			if (toTrue)
			{
				_context.SetState(_context.GetBlockedState());
			}
		}
	}
}
