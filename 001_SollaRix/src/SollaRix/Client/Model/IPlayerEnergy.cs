/*
 * Holds the player's energy amount and capacity; energy can be converted to crystals and restored.
 */
namespace SollaRix.Client.Model
{
	public interface IPlayerEnergy
	{
		#region Properties

		float Amount { get; }
		float Capacity { get; }

		#endregion

		#region Functions

		int ConvertToCrystals(float amount);
		void Restore();

		#endregion
	}
}
