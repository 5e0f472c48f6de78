using System;
using System.Collections.Generic;

namespace SollaRix.Scripts.UIScreens.Builder.Leaderboard
{
    /// <summary>
    /// Предназначен для хранения лидеров.
    /// </summary>
    public interface ILeaderboard
    {
        #region Events

        /// <summary>
        /// Raised when the data requested by LoadDataAsync arrives.
        /// </summary>
        event Action<IEnumerable<ILeaderboardItem>> OnDataLoaded;

        #endregion

        #region Control

        /// <summary>
        /// Загружает данные асинхронно.
        /// </summary>
        void LoadDataAsync();

        #endregion
    }
}
