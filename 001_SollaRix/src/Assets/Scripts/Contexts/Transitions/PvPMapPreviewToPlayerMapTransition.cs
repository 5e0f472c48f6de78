/*
 * Leaves a PvP map preview for the player's city map. It waits for the city builder's
 * load-complete event, then releases the opponent held by the opponent election, reports success
 * with a new player map context, and finally opens the battle screen. Stop detaches the handler
 * and reports false without any of those steps.
 */
namespace Assets.Scripts.Contexts.Transitions
{
	using System;
	using SollaRix.Client.CityBuilder;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.GameMap;
	using SollaRix.Client.Network;
	using static SollaRix.Client.UI.GameUI;

	public class PvPMapPreviewToPlayerMapTransition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly CityBuilderController _cityBuilderController;

		public PvPMapPreviewToPlayerMapTransition( IContextManager contextManager, CityBuilderController cityBuilderController )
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

			// The unlock runs only on a completed load, so a Stop leaves the opponent locked.
			NetworkLogic.Instance.OpponentElection.UnlockOpponent();

			Finished.SafeInvoke( this, true, new Contexts.CityBuilder.PlayerMapContext( _contextManager,
				SollaRix.GameLogic.Instance,
				_cityBuilderController,
				MapManager.Instance ) );

			// HACK: open battle screen whenever player returns from battle map
			BattleMapScreen.OpenScreeen();
		}
	}
}
