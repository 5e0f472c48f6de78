/*
 * Returns from a raid to the player's own city map. Start subscribes to the city builder's
 * load-complete event and then asks it to load the player map. When loading completes, the handler
 * detaches itself and reports success with a new player map context built from the shared game
 * logic and map manager instances. Stop detaches the handler and reports failure with a null
 * context.
 */
namespace Assets.Scripts.Contexts.Transitions.FromRaid
{
	using System;
	using SollaRix.Client.CityBuilder;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.GameMap;

	public class RaidToPlayerMapTransition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly CityBuilderController _cityBuilderController;

		public RaidToPlayerMapTransition( IContextManager contextManager, CityBuilderController cityBuilderController )
		{
			_contextManager = contextManager;
			_cityBuilderController = cityBuilderController;
		}

		public event Action<IContextTransition, bool, ILocalContext> Finished;

		void IContextTransition.Start()
		{
			_cityBuilderController.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
			_cityBuilderController.LoadPlayerMap();
		}

		void IContextTransition.Stop()
		{
			_cityBuilderController.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;

			Finished.SafeInvoke( this, false, null );
		}

		private void OnPlayerMapLoadComplete()
		{
			_cityBuilderController.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;

			Finished.SafeInvoke( this, true, new Contexts.CityBuilder.PlayerMapContext( _contextManager,
				SollaRix.GameLogic.Instance,
				_cityBuilderController,
				MapManager.Instance ) );
		}
	}
}
