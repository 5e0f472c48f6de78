namespace SollaRix.Services.Enums.LeaderBoards
{
    /// <summary>
    /// Коды операции для сервиса LeaderBoardService.
    /// </summary>
    public enum LeaderBoardOpTypes
    {
        /// <summary>
        /// GetPlayerView has no explicit value, so it takes 2 from the member before it.
        /// </summary>
        GetPlayersTop = 1,

        GetPlayerView,

    }
}
