/*
 * A single resource of one type with a value, a capacity and a Full flag. It changes through Add,
 * Discard and Convert, and Convert returns an integer.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model
{
    public interface IPlayerResource
    {
        #region Properties

        ResourceTypes Type { get; }
        bool Full { get; }
        int Value { get; }
        int Capacity { get; }

        #endregion

        #region Control

        void Add(int amount);
        void Discard(int amount);
        int Convert(int amount);
        
        #endregion
    }
}
