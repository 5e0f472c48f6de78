namespace SollaRix.Client.UIScreens.Raid
{
	/// <summary>
	/// Определяет состояние кнопки чемпиона в рамках паттерна Состояние.
	/// </summary>
	public interface IChamButtonState
	{
		/// <summary>
		/// Apply pushes the state's look onto the button; the other methods are events that may
		/// switch state.
		/// </summary>
		void Apply();

		void UltimateStarted();

		void ChampionDead();

		void ChampionStartedCooling();
		
		void ChampionBorn();

		void Update();
		
		void SetButtonBlocked(bool toTrue);

	}
}
