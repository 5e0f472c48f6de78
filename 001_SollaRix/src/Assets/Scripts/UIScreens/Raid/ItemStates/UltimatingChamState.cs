/*
 * Shows the ult frame and keeps the button unclickable while the champion's ultimate effect runs,
 * leaving on cooling, death, block or rebirth.
 */
using SollaRix.Client.Character;
using SollaRix.Client.UIScreens.Raid;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Raid.ItemStates
{
	public class UltimatingChamState : IChamButtonState
	{
		private readonly IChamButtonContext _context;

		public UltimatingChamState(IChamButtonContext cont)
		{
			_context = cont;
		}

		void IChamButtonState.Apply()
		{
			_context.SetultFrameActive(true);
			_context.SetClickColliderEnabled(false);
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(0f);
		}

		/// <summary>
		/// Already ultimating, so a repeated start changes nothing.
		/// </summary>
		void IChamButtonState.UltimateStarted()
		{
			
		}

		void IChamButtonState.ChampionDead()
		{
			_context.SetClockFadeParam(0f);
			_context.SetState(_context.GetDeadState());
			
		}

		void IChamButtonState.ChampionStartedCooling()
		{
			// Timing is stored before the switch because cooling's Apply reads it at once to draw
			// the clock.
			_context.SetUltimateEndOccur(Time.timeSinceLevelLoad);
            _context.SetUltimateCooldown(CharacterManager.Instance.GetUltimateTotalCooldownTime);
			_context.SetState(_context.GetCoolingState());
		}

		void IChamButtonState.ChampionBorn()
		{
			Debug.LogError("Error, born with ultimating state");
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(0f);
			_context.SetState(_context.GetNormalState());
		}

		void IChamButtonState.Update()
		{
		}

		/// <summary>
		/// Only blocking changes state; an unblock call while ultimating does nothing.
		/// </summary>
		public void SetButtonBlocked(bool toTrue)
		{
			if (toTrue)
			{
				_context.SetState(_context.GetBlockedState());
			}
		}
	}

}
