/*
 * Callback type that reports progress for an id and takes a bool result callback.
 */
using System;

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.SavedGame;
    using GooglePlayGames.Native;

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
