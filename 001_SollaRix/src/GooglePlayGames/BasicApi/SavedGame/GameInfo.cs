namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The resolution strategy to use when ConflictCallback isn't specified.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Useful when there are server changes that need to be preserved
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// Useful if the user wants to choose which version to keep
        /// </summary>
        UseOriginal,

        /// <summary>
        /// Useful when it's not important to preserve all progress.  This
        /// fixes the conflict quickly.  This should be the last resort since
        /// it means that some gameplay could be lost.
        /// </summary>
        UseUnmerged
    }

    /// <summary>
    /// Used by OpenWithManualConflictResolution, while ConflictResolutionStrategy serves the
    /// automatic variant; each metadata arrives next to its own bytes, and the resolver settles the
    /// conflict.
    /// </summary>
    public delegate void ConflictCallback(
                                IConflictResolver resolver,
                                ISavedGameMetadata original, byte[] originalData,
                                ISavedGameMetadata unmerged, byte[] unmergedData
                            );
}
