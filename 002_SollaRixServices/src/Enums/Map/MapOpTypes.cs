namespace SollaRix.Services.Enums.Map
{
    /// <summary>
    /// Типы операции для сервиса MapService
    /// </summary>
    public enum MapOpTypes:byte
    {

        /// <summary>
        /// Obsolete members stay in the enum so the later codes keep their byte values 2 and 3.
        /// </summary>
        [System.Obsolete]
        Get,
        [System.Obsolete]
        Update,
        GetPveMapsNamesNew,
        GetPveMapByNameNew
    }
}
