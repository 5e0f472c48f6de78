/*
 * A counter that also states which resource type it counts.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model
{
    public interface IPlayerResourceCounter : ICounter
    {
        #region Properties
        ResourceTypes Type { get; }
        #endregion
    }
}
