using System;
using UnityEngine;

namespace SollaRix.Scripts.UIScreens.Builder.Leaderboard
{
    /// <summary>
    /// Представляет сводную запись о лидере.
    /// </summary>
    public interface ILeaderboardItem
    {
        #region Properties

        int Position { get; }
        LeaderboardPositionChange PositionChange { get; }
        String Username { get; }
        int Rating { get; }
        int Id { get; }

        #endregion

        #region Control

        /// <summary>
        /// isPlayerItem marks the row of the current player.
        /// </summary>
        void SetData(LeaderboardItemView view, bool isPlayerItem, Color backgroundColor);

        /// <summary>
        /// Говорит элементу списка о том, что надо останавливать скачку его иконки.
        /// </summary>
        void StopIconDownloading();

        #endregion
    }
}
