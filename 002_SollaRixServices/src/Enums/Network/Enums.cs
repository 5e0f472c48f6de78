namespace SollaRix.Services.Enums.Network
{

    /// <summary>
    /// Backed by byte, so every code must fit in 0 to 255; Debug already takes 255.
    /// </summary>
    public enum OperationTypes:byte
    {
        Ping = 0,
        Identity=1,
        Map=2,
        OpponentElection = 3,
         Chat = 4,
         Environment=5,
         /// <summary>
         /// Kept so that codes 7 and above do not shift.
         /// </summary>
         [System.Obsolete(@"Устарело! Будет удалено. Для получения каталога построек необходимо использовать код операции ReferencesOpTypes.GetTbCatalog")]
         GetMinesTable = 6,// справочник построек
         BuildProcess = 7,// обработка роста
         Sequences=8,// источник данных по последовательностям
         Champions=9,
         Raid =10,// Передача пакетов для управления рейдом
         BoostProcess = 11,

        References=12,

        Gems = 13,

        Shield= 14,

        LeaderBoards=15,

        Events=16,

        Inapp=17,

        /// <summary>
        /// Unnumbered members follow the previous value, so GetEncryptionConfig is 18 and
        /// GetRepository is 19; inserting before them renumbers both.
        /// </summary>
        GetEncryptionConfig,

        GetRepository,
        /// <summary>
        /// Операции, для отладки. Не должны быть в финальном коде
        /// </summary>
        Debug=0xff,
    }

    /// <summary>
    /// Nop is zero, so a container whose result was never set reads as Nop rather than Ok.
    /// </summary>
    public enum OperationResult:byte
    {
        Nop = 0,
        Ok = 1,
        Error = 2,
        Warning=3
    }

    /// <summary>
    /// Bind message to receiving and processing channel
    /// </summary>
    public enum Channels : uint
    {
        /// <summary>
        /// Main channel, plain message over the network
        /// </summary>
        Main = 0,
        /// <summary>
        /// Login/logout operations (no/noEncrypted)
        /// </summary>
        Identity,
        /// <summary>
        /// Chat channel
        /// </summary>
        Chat,
        /// <summary>
        /// Other players activity
        /// </summary>
        World,
        /// <summary>
        /// Channel must never be encrypted.
        /// </summary>
        NoEncrypt
    }
}
