/*
 * An in-app purchase delegate that is initialized with product ids and released with Free. It
 * reports product info or an update failure, and runs purchases by product id with success and
 * failure events.
 */
using System;

namespace SollaRix.Purchases
{
    /// <summary>
    /// Описывает функционал делегата для совершения внутриигровых покупок.
    /// </summary>
    public interface IIAPDelegate
    {
        event Action<ProductData[]> ProductInfoUpdated;
        event Action<string> ProductInfoUpdateFailed;
        event Action<string> PurchaseSucceded;
        event Action<string> PurchaseFailed;

        void Initialize(string[] ids);
        void Free();
        void Purchase(string productId);
    }
}
