/*
 * Free capacity is capacity minus current amount: capacity 100 holding 70 gives 30.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model {
    public static class PlayerResourcesExtensions {
		public static int GetFreeCapacity(this IPlayerResources resources, ResourceTypes type) {
			return resources.GetCapacity(type) - resources.Get(type);
		}
	}
}
