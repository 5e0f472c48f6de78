/*
 * Carries an encryption on/off flag and a key string with a debug message and an operation result.
 * The two fields are set independently, and nothing here ties the key to the flag.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class EncryptionConfigContainer : Interfaces.IContainer
    {
        public EncryptionConfigContainer()
        {

        }

        public bool UseEncryption { get; set; }
        public string EncryptSecretKey { get; set; }
        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
    }
}
