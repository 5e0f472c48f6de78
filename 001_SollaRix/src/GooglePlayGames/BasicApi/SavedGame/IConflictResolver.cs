namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Passed to ConflictCallback during OpenWithManualConflictResolution, together with both
    /// competing versions and their data.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// While the ConflictCallback is on the stack, the implementer should call this method
        /// to resolve the conflict.
        /// <param name="chosenMetadata"> The snapshot metadata for the game to save.
        /// This metadata must be one of the three metadata objects the conflict callback was
        /// shown (e.g. the original or unmerged metadata, or a new metadata representing the
        /// result of merging both byte arrays).
        /// If null, this value is ignored and the conflict remains.
        /// </param>
        /// </summary>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
