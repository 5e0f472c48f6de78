namespace SollaRix.Services.Enums.Gems
{
    /// <summary>
    /// Values are explicit; a zero value read from a message means Deposit.
    /// </summary>
    public enum GemsOpTypes
    {
        /// <summary>
        /// Оплата за ускорение
        /// </summary>
        Deposit = 0,

        /// <summary>
        /// Оплата в обход проверки на требуемое количество ресурсов
        /// </summary>
        PurchaseResources = 1
    }
}
