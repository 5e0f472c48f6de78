using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Enums.Credentials
{
    /// <summary>
    /// Operation bytes of the requests the client sends raw through NetworkLogic.SendToServer.
    /// The replies come back under the same operation, so each value is the OperationTypes value
    /// of the handler that reads them.
    /// </summary>
    public enum Requests : byte
    {
        /// <summary>
        /// Social network binding, migration and friends (sub-operation IdentityOpType); read by
        /// IdentityHandler.
        /// </summary>
        PlayerIdentity = (byte)OperationTypes.Identity
    }
}
