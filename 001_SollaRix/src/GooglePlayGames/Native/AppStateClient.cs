namespace GooglePlayGames.Native
{
    using Types = GooglePlayGames.Native.Cwrapper.Types;

    /// <summary>
    /// Both calls report through the same OnStateLoadedListener type, so one listener can handle
    /// load and update results.
    /// </summary>
    internal interface AppStateClient
    {
        /// <summary>
        /// Load the state held in the given slot.
        /// </summary>
        void LoadState(int slot, BasicApi.OnStateLoadedListener listener);

        /// <summary>
        /// Update the state held in the specified slot.
        /// </summary>
        /// <remarks> This will freeze all updates to state until
        /// the result comes back from the server.  You
        /// should load state (and call update in the listener for
        /// OnStateLoaded for caching purposes) before attempting to
        /// modify the state.</remarks>
        void UpdateState(int slot, byte[] data, BasicApi.OnStateLoadedListener listener);
    }
}
