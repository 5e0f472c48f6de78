/*
 * Shows the dead icon with clicks off; rebirth is the only way out, as ultimate, cooling and block
 * events are ignored.
 */
using UnityEngine;

namespace SollaRix.Client.UIScreens.Raid
{
	class DeadChamState : IChamButtonState
	{
		private readonly IChamButtonContext _context;

		public DeadChamState(IChamButtonContext cont)
		{
			_context = cont;
		}

		void IChamButtonState.Apply()
		{
			_context.SetClickColliderEnabled(false);
			_context.SetDeadIconEnabled(true);
			_context.SetClockFadeParam(0f);
			_context.SetultFrameActive(false);
		}

		void IChamButtonState.UltimateStarted()
		{
			
		}

		void IChamButtonState.ChampionDead()
		{
			
		}

		void IChamButtonState.ChampionStartedCooling()
		{
			
		}

		/// <summary>
		/// Icons are cleared before switching, though the normal state's Apply also resets them.
		/// </summary>
		void IChamButtonState.ChampionBorn()
		{
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(0f);
			_context.SetState(_context.GetNormalState());
		}

		void IChamButtonState.Update()
		{
			
		}

		void IChamButtonState.SetButtonBlocked(bool toTrue)
		{
			
		}
	}
}
