namespace SollaRix.Services.Enums.Achievement
{
	/// <summary>
	/// Stored and exchanged by number. Add new members with new values instead of renumbering
	/// existing ones.
	/// </summary>
	public enum AchievementType
	{
		/// <summary>
		/// An unset achievement field reads as None.
		/// </summary>
		None = 0,

		/// <summary>
		/// Убито бойцов штурмовика
		/// </summary>
		AttackerCharactersKilled = 1,

		/// <summary>
		/// Выигран рейд с трех звезд
		/// </summary>
		RaidDefenceSuccess = 2,

		/// <summary>
		/// Выигран рейд атаки без убитых бойцов
		/// </summary>
		RaidAttackWithNoDeadsSuccess = 3,

		/// <summary>
		/// Награблено много монет в рейде атаки
		/// </summary>
		RaidAttackTakeGold = 4,

		/// <summary>
		/// Награблено много эликсира в рейде атаки
		/// </summary>
		RaidAttackTakeElexir = 5,

		/// <summary>
		/// Выиграно 5 раз подряд
		/// </summary>
		RaidAttackSuccessInARow = 6,

		/// <summary>
		/// Выигран рейд атаки с тремя звездами
		/// </summary>
		RaidAttackThreeStarsSuccess = 7,

		/// <summary>
		/// Вырос рейтинг в битвах против атакующего
		/// </summary>
		GetRating = 8,

		/// <summary>
		/// вскрыто зданий в рейде атаки
		/// </summary>
		RaidAttackMainHallPlunderered = 9,

		/// <summary>
		/// Добавить друзей
		/// </summary>
		AddFriends = 10,

		/// <summary>
		/// Улучшение главного зала
		/// </summary>
		UpgradeMainHall = 11,

		/// <summary>
		/// баронов защиты
		/// </summary>
		GetDefenceLevel = 12,

		/// <summary>
		/// звезды с прохождения пве
		/// </summary>
		GetPveStars = 13,

		/// <summary>
		/// звезды с атаки
		/// </summary>
		RaidAttackTakeStars = 14
	}
}
