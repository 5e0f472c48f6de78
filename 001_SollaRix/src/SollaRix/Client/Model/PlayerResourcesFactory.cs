/*
 * Creates the resource object for a type: Gems gets a CrystalsPlayerResource, every other type a
 * PlayerResource.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model {
    public sealed class PlayerResourcesFactory : IPlayerResourcesFactory {
		IPlayerResource IPlayerResourcesFactory.Create(ResourceTypes type) {
			switch (type) {
				case ResourceTypes.Gems:
					return new CrystalsPlayerResource();
			}
			return new PlayerResource(type);
		}
	}
}
