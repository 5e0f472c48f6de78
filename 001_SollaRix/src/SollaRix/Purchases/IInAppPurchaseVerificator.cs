/*
 * Verifies a purchase from its product id, receipt, signature and data, and reports the outcome
 * through events.
 */
using System;

namespace SollaRix.Purchases
{
    public interface IInAppPurchaseVerificator
    {
        event Action<string> VerificationSucceed;
        event Action<string> VerificationFailed;

        void Verify(string productId, string receipt, string signature, string data);
    }
}
