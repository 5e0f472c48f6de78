/*
 * Sealed message carrying a profile's numeric id, an integer ProfileState and a login string, plus
 * the DebugMessage and OpResult service fields shared by the containers here.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class UpdateProfileContainer : IContainer
    {
        public int Id { get; set; }

        public int ProfileState { get; set; }

        public string Login { get; set; }

        #region Service properties

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}
