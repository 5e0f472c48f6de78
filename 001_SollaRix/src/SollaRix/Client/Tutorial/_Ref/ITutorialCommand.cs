using System.Linq;

namespace SollaRix.Client.Tutorial._Ref
{
	/// <summary>
	/// Один из основных компонентов системы построения обучающего сценария.
	/// </summary>
	public interface ITutorialCommand
	{
		/// <summary>
		/// Показывает, выполнена ли команда.
		/// </summary>
		bool IsDone { get; }

		/// <summary>
		/// Статус текущей команды.
		/// </summary>
		TutorialCommandStatus Status { get; }

		/// <summary>
		/// Initializes the Command with parameters from links object.
		/// </summary>
		/// <param name="links">Links between Command and other class in game.</param>
		void Initialize(ITutorialCommandLinks links);

		/// <summary>
		/// Метод вызывается, когда команда начинает свою работу.
		/// </summary>
		void Start();

		/// <summary>
		/// Выполняется при каждом обновлении команды.
		/// </summary>
		void Update();

		/// <summary>
		/// Метод вызывается, когда команда заканчивает свою работу.
		/// </summary>
		void Stop();
	}

	/// <summary>
	/// Start moves a command out of None; Done, Fail and Bypass end it.
	/// </summary>
	public enum TutorialCommandStatus
	{
		/// <summary>
		/// У команды еще небыл вызван Start.
		/// </summary>
		None,
		/// <summary>
		/// Активная.
		/// </summary>
		Active,
		/// <summary>
		/// Выполнена.
		/// </summary>
		Done,
		/// <summary>
		/// Неверное выполнение команды.
		/// </summary>
		Fail,
		/// <summary>
		/// Пропущенная команда.
		/// </summary>
		Bypass
	}
}
