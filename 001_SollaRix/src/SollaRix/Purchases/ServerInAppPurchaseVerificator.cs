using System;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Handlers;

namespace SollaRix.Purchases
{
    /// <summary>
    /// Asks the game server, through InappHandler, whether a store purchase is real. One
    /// verification at a time: a new Verify drops the answer still awaited.
    /// </summary>
    public sealed class ServerInAppPurchaseVerificator : IInAppPurchaseVerificator
    {
        private InappHandler handler;
        private string productId;

        public event Action<string> VerificationSucceed;
        public event Action<string> VerificationFailed;

        /// <summary>
        /// With no network or no connection there is no one to confirm, so the purchase fails at once.
        /// </summary>
        public void Verify(string productId, string receipt, string signature, string data)
        {
            Unsubscribe();
            var network = NetworkLogic.Instance;
            if (network == null || network.Inapp == null || network.ConnectionStatus != NetConnectionStatus.Connected)
            {
                VerificationFailed.SafeInvoke(productId);
                return;
            }

            this.productId = productId;
            handler = network.Inapp;
            handler.onVerifySuccess += OnVerifySuccess;
            handler.onVerifyFail += OnVerifyFail;
            handler.Verify(productId, receipt, signature, data);
        }

        private void OnVerifySuccess(string item)
        {
            VerificationSucceed.SafeInvoke(TakeAnswered(item));
        }

        private void OnVerifyFail(string item)
        {
            VerificationFailed.SafeInvoke(TakeAnswered(item));
        }

        /// <summary>
        /// The answer names the product the request carried (iOS); an Android request carries only
        /// the receipt, so an answer without a product is for the one request awaited.
        /// </summary>
        private string TakeAnswered(string item)
        {
            Unsubscribe();
            var awaited = productId;
            productId = null;
            return string.IsNullOrEmpty(item) ? awaited : item;
        }

        private void Unsubscribe()
        {
            if (handler != null)
            {
                handler.onVerifySuccess -= OnVerifySuccess;
                handler.onVerifyFail -= OnVerifyFail;
                handler = null;
            }
        }
    }
}
