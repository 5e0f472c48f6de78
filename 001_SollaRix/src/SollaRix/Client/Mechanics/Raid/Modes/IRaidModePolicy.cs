namespace SollaRix.Client.Mechanics.Raid.Modes
{
	/// <summary>
	/// Определяет методы управления выполнением рейда.
	/// </summary>
	public interface IRaidModePolicy
	{
		/// <summary>
		/// См. Start of the mode
		/// </summary>
		void Start();

		/// <summary>
		/// Определяет методы перемещения и проигрывания сохраненных команд рейда.
		/// </summary>
		/// <param name="frame">Фрейм. В течение одного фрейма может быть выполнено много логических кадров.</param>
		void Update(int frame);

		/// <summary>
		/// См. Stop of the mode
		/// </summary>
		void Stop();
	}
}
