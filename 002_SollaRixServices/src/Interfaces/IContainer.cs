using ProtoBuf;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Interfaces
{
    /// <summary>
    /// Контракт для загрузчика
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public interface IContainer
    {
        /// <summary>
        /// Результат операции
        /// </summary>
        OperationResult OpResult { get; set; }

        /// <summary>Дополнительная информация о результате запроса</summary>
        string DebugMessage { get; set; }
    }

}
