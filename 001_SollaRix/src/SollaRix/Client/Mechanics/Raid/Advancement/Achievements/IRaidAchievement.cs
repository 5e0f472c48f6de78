namespace SollaRix.Client.Mechanics.Raid.Advancement.Achievements
{
    /// <summary>
    /// Предоставляет метод для обработки событий, происходящих в ходе рейда.
    /// </summary>
    public interface IRaidAchievement
    {
        /// <summary>
        /// Checked against the advancement context gathered during the raid.
        /// </summary>
        bool IsAchieved(RaidAdvancementContext context);
    }
}
