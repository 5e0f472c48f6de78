/*
 * Creates an IPlayerResource for a given resource type.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model
{
    public interface IPlayerResourcesFactory
    {
        IPlayerResource Create(ResourceTypes type);
    }
}
