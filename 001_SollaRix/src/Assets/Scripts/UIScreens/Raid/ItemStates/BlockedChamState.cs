/*
 * Holds a champion button in the blocked state, with no ult frame, no clicks and a full clock
 * overlay, until unblocking picks cooling or normal from the stored ultimate timing.
 */
using SollaRix.Client.Character;
using SollaRix.Client.UIScreens.Raid;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Raid.ItemStates
{
	public class BlockedChamState : IChamButtonState
	{
		private readonly IChamButtonContext _context;

		public BlockedChamState(IChamButtonContext cont)
		{
			_context = cont;
		}

		void IChamButtonState.Apply()
		{
			_context.SetultFrameActive(false);
			_context.SetClickColliderEnabled(false);
			_context.SetDeadIconEnabled(false);
			// Fill value 1 covers the whole button with the clock overlay.
			_context.SetClockFadeParam(1f);
		}

		void IChamButtonState.UltimateStarted()
		{
			Debug.LogError("Error, Ult Started from blocked State. Desync with pressing condittions");
		}

		void IChamButtonState.ChampionDead()
		{
			// Death overrides the block; the dead state ignores later unblock calls.
			_context.SetState(_context.GetDeadState());
		}

		/// <summary>
		/// The end time and cooldown are recorded, so unblocking picks cooling or normal from this
		/// ultimate's timing.
		/// </summary>
		void IChamButtonState.ChampionStartedCooling()
		{
			_context.SetUltimateEndOccur(Time.timeSinceLevelLoad);
			_context.SetUltimateCooldown(CharacterManager.Instance.GetUltimateTotalCooldownTime);
		}

		void IChamButtonState.ChampionBorn()
		{
			Debug.LogError("Error, born with blocked state");
			_context.SetDeadIconEnabled(false);
			_context.SetClockFadeParam(0f);
			_context.SetState(_context.GetNormalState());
		}

		void IChamButtonState.Update()
		{
		}

		/// <summary>
		/// Blocking again while blocked does nothing; only false leads out of this state.
		/// </summary>
		void IChamButtonState.SetButtonBlocked(bool toTrue)
		{
			if (!toTrue)
			{
			    float used = _context.GetLastUltimateEndedTime();
			    float cd = _context.GetLastUltCooldown();
			    // Example: an ultimate that ended at 10 s with an 8 s cooldown gives 18; unblocked
			    // at 15 s the button goes to cooling, unblocked at 20 s it goes to normal.
			    float nextPress = used + cd;
			    if (nextPress > Time.timeSinceLevelLoad)
			    {
			        _context.SetState(_context.GetCoolingState());
			    }
			    else
			    {
			        _context.SetState(_context.GetNormalState());
			    }
            }
		}
	}

}
