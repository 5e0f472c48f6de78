namespace SollaRix.Scripts.UIScreens.Builder.Leaderboard
{
    /// <summary>
    /// Direction of a leader's move since the last ranking.
    /// </summary>
    public enum LeaderboardPositionChange
    {
        /// <summary>
        /// Представляет увеличение позиции лидера.
        /// </summary>
        Up,
        /// <summary>
        /// Представляет, что позиция не изменилась.
        /// </summary>
        PositionKept,
        /// <summary>
        /// Представляет тот факт, что лидер упал в рейтинге.
        /// </summary>
        Down
    }
}
