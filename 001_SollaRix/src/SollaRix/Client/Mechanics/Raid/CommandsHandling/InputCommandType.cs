namespace SollaRix.Client.Mechanics.Raid.CommandsHandling
{
	/// <summary>
	/// Определяет перечень команд, которые рейд способен принимать и выполнять.
	/// </summary>
	public enum InputCommandType
	{
		/// <summary>
		/// Unknown and None are separate values, unlike real commands such as StartRun or Jump.
		/// </summary>
		Unknown,
		None,
		StartRun,
		LeftTurn,
		RightTurn,
		Jump,
		Thumble,
		Fall,
		Throw,
		Stand,
		UltStart,
		UltStop
	}
}
