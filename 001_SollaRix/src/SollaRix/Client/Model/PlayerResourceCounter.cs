/*
 * Holds a resource type and count fixed at construction and exposes them through the explicitly
 * implemented counter interfaces.
 */
using SollaRix.Services.Enums;

namespace SollaRix.Client.Model {
    public sealed class PlayerResourceCounter : ICounter, IPlayerResourceCounter {
		private readonly ResourceTypes type;
		private readonly int count;

		public PlayerResourceCounter(ResourceTypes type, int count) {
			this.type = type;
			this.count = count;
		}

		ResourceTypes IPlayerResourceCounter.Type => type;
		int ICounter.Count => count;
	}
}
