namespace SollaRix.Services.Enums.Repositories
{
    /// <summary>
    /// Типы операций сервиса репозиториев
    /// </summary>
    public enum GetRepositoryOpTypes : byte
    {
        /// <summary>
        /// Implicit numbering: GetDesignRepository is 0 and GetInstanceRepository is 1.
        /// </summary>
        GetDesignRepository,
        GetInstanceRepository
    }


}
