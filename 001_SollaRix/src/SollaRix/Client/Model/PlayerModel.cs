/*
 * Holds one shared player model that builds the resource set from its factory and an energy model,
 * exposed only through IPlayerModel.
 */
namespace SollaRix.Client.Model
{
	public sealed class PlayerModel : IPlayerModel
	{
		/// <summary>
		/// Created on first use of the type, which also builds its resources and energy.
		/// </summary>
		public static readonly IPlayerModel Instance = new PlayerModel();

		private readonly IPlayerResources resources = new PlayerResources(new PlayerResourcesFactory());
		private readonly IPlayerEnergy energy = new PlayerEnergy();

		IPlayerEnergy IPlayerModel.Energy { get { return energy; } }

		IPlayerResources IPlayerModel.Resources { get { return resources; } }
	}
}
