/*
 * Defines the saved game client and the status codes its callbacks carry. Each method but Delete
 * reports through a callback with a status and, for most, a result. Opening a file with automatic
 * or manual conflict handling hands back ISavedGameMetadata, the type that ReadBinaryData,
 * CommitUpdate and Delete take in.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{

    /// <summary>
    /// Indicates the result of a saved game request.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// Success is the only positive code and every error is negative, so a sign check separates
        /// them.
        /// </summary>
        Success = unchecked(1),
        TimeoutError = unchecked(-1),
        InternalError = unchecked(-2),
        AuthenticationError = unchecked(-3),
        BadInputError = unchecked (-4),
    }

    /// <summary>
    /// Indicates the result of trying to select saved games.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// Both SavedGameSelected and UserClosedUI are positive, so a sign check alone cannot tell
        /// a selection from a closed screen; errors are negative.
        /// </summary>
        SavedGameSelected = unchecked(1),
        UserClosedUI = unchecked(2),
        InternalError = unchecked(-1),
        TimeoutError = unchecked(-2),
        AuthenticationError = unchecked(-3),
        BadInputError = unchecked (-4),
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
                                                 ConflictResolutionStrategy resolutionStrategy,
                                                 Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// conflictCallback receives both versions' metadata and bytes plus an IConflictResolver,
        /// and completedCallback receives the status and metadata.
        /// </summary>
        void OpenWithManualConflictResolution(string filename, DataSource source,
                                              bool prefetchDataOnConflict, ConflictCallback conflictCallback,
                                              Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        void ReadBinaryData(ISavedGameMetadata metadata,
                            Action<SavedGameRequestStatus, byte[]> completedCallback);

        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
                                   bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
                          byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void FetchAllSavedGames(DataSource source,
                                Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        void Delete(ISavedGameMetadata metadata);
    }
}
