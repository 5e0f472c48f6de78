/*
 * A player model that groups the player's resources and energy.
 */
using SollaRix.Client.Model;

namespace SollaRix.Client.Model
{
	public interface IPlayerModel
	{
		#region Properties

		IPlayerResources Resources { get; }
		IPlayerEnergy Energy { get; }

		#endregion
	}
}
