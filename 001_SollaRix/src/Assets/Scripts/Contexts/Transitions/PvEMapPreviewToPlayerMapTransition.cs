/*
 * Returns from a PvE map preview to the player's city map. It waits for the city builder's
 * load-complete event and then reports success with a new player map context, following the same
 * pattern as the other return transitions. Stop detaches the handler and reports false with no
 * context.
 */
namespace Assets.Scripts.Contexts.Transitions
{
	using System;
	using SollaRix.Client.CityBuilder;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.GameMap;
	using static SollaRix.Client.UI.GameUI;

	public class PvEMapPreviewToPlayerMapTransition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly CityBuilderController _cityBuilderController;

		public PvEMapPreviewToPlayerMapTransition( IContextManager contextManager, CityBuilderController cityBuilderController )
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

			// The battle screen opens only after Finished has been raised with the new context,
			// and only when the load actually completed.
			Finished.SafeInvoke( this, true, new Contexts.CityBuilder.PlayerMapContext( _contextManager,
				SollaRix.GameLogic.Instance,
				_cityBuilderController,
				MapManager.Instance ) );

			// HACK: open battle screen whenever player returns from battle map
			BattleMapScreen.OpenScreeen();
		}
	}
}
