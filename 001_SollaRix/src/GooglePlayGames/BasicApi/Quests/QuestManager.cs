namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Success is zero and errors 1 to 4 are explicit; the two members after Timeout take implicit
    /// values 5 and 6.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// Successful operation.
        Success = 0,

        /// Input callback in bad state -- something's not right.
        BadInput = 1,

        /// internal or unknown error occurred.
        InternalError = 2,

        /// The user is not authorized (not logged in);
        NotAuthorized = 3,

        /// No sufficient server response occurred in time.
        Timeout = 4,

        /// The quest is not active, has expired, or was already accepted.
        QuestNoLongerAvailable,

        /// The quest is not active, has expired, or was already started.
        QuestNotStarted,
    }

    /// <summary>
    /// Codes 0 to 4 match QuestAcceptStatus; the milestone-specific members follow as 5 and 6.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// Successful operation.
        Success = 0,

        /// Input callback in bad state -- something's not right.
        BadInput = 1,

        /// internal or unknown error occurred.
        InternalError = 2,

        /// The user is not authorized (not logged in);
        NotAuthorized = 3,

        /// No sufficient server response occurred in time.
        Timeout = 4,

        /// The milestone has already been claimed.
        MilestoneAlreadyClaimed,

        /// The milestone has could not be claimed (probably due to underlying communications
        /// error).  Retry may be possible.
        MilestoneClaimFailed,
    }
}
