using System;

namespace SollaRix.Client.UIScreens.Raid
{
	/// <summary>
	/// Поведение кнопки чемпиона будет менятся в зависимости от того, какое состояние кнопки выставлено.
	/// Здесь кнопка выступает как Контекст для паттерна State.
	/// </summary>
	public interface IChamButtonContext
	{
		/// <summary>
		/// The button delegates behaviour to the current state; SetState swaps it.
		/// </summary>
		void SetState(IChamButtonState s);
		IChamButtonState GetDeadState();
		IChamButtonState GetCoolingState();
		IChamButtonState GetBlockedState();
		IChamButtonState GetNormalState();
		IChamButtonState GetUltimatingState();
		void SetDeadIconEnabled(Boolean toTrue);
		/// <summary>
		/// Times are seconds; the state uses end time and cooldown to set the clock fade.
		/// </summary>
		void SetUltimateEndOccur(float sec);
		void SetUltimateCooldown(float sec);
		float GetLastUltimateEndedTime();
		float GetLastUltCooldown();
		void SetClockFadeParam(float normalizedFadeValue);
		void SetClickColliderEnabled(Boolean toTrue);
		void SetultFrameActive(Boolean toTrue);
		String GetChampionClassName();
	}
}
