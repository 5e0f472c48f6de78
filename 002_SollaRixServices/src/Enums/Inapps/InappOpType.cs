namespace SollaRix.Services.Enums.Inapps
{
     /// <summary>
     /// Типы операции для сервиса InappService
     /// </summary>
     public enum InappOpType:byte
    {
        /// <summary>
        /// Попытка начислить игре алмазы (покупка за реальные деньги)
        /// </summary>
        VerifyInapp
    }
}
