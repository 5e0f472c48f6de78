using System.Collections.Generic;

namespace SollaRix.Client.Tutorial._Ref
{
	/// <summary>
	/// Коллекция содержащая команды, составляющие сюжет обучающего процесса.
	/// </summary>
	public interface ITutorialCommandsCollection
	{
		/// <summary>
		/// Получает все команды обучения.
		/// </summary>
		List<TutorialCommandBase> Commands { get; }
	}
}
