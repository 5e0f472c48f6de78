using System;

namespace SollaRix.Services.Enums.Chars
{
	/// <summary>
	/// Byte codes. Values 4 and 6 each carry two names, and Enum.ToString may return either alias.
	/// </summary>
	public enum CharOpTypes : byte
	{
		[Obsolete]
		GetChampionsCatalog = 1,

		/// <summary>
		/// Получение юнитов игрока
		/// </summary>
		GetChampions = 2,

		/// <summary>
		/// Начать подготовку использовать
		/// </summary>
		PreparationStart = 3,

		/// <summary>
		/// Конец подготовки использовать
		/// </summary>
		PreparationFinish = 4,

		/// <summary>
		/// Получение только юнитов, которые не находятся в отряде
		/// </summary>
		GetChampionsForBuildings = 5,

		/// <summary>
		/// Отмена подготовки 
		/// </summary>
		PreparationCancel = 6,

		/// <summary>
		/// Снять юнита с прокачки
		/// </summary>
		ReleaseChampion = 7,

		/// <summary>
		/// Завершение рейда
		/// </summary>
		ChampionRaidComplete = 8,

		/// <summary>
		/// Получение каталога типов юнитов
		/// </summary>
		[Obsolete]
		GetChampionTypes = 9,

		/// <summary>
		/// Улучшение юнита
		/// </summary>
		UpgradeStart = 10,

		/// <summary>
		/// Values 11 to 14 are unused.
		/// </summary>
		HarvestChampionGraves = 15,

		/// <summary>
		/// UpgradeFinish and UpgradeCancel below reuse 4 and 6, so on the wire they cannot be told
		/// apart from the preparation codes.
		/// </summary>
		GetChampionGravesLocations = 16,

		/// <summary>
		/// Конец улучшения юнита
		/// </summary>
		UpgradeFinish = CharOpTypes.PreparationFinish,

		/// <summary>
		/// Отмена улучшения юнита 
		/// </summary>
		UpgradeCancel = CharOpTypes.PreparationCancel
	}
}
