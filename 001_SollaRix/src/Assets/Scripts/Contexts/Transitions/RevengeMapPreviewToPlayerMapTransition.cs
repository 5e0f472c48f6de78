/*
 * Leaves a revenge map preview for the player's city map. It waits for the city builder's
 * load-complete event, releases the opponent held by the opponent election, and then reports
 * success with a new player map context. Unlike the PvP return path, it opens no battle screen.
 * Stop detaches the handler and reports false with no context.
 */
namespace Assets.Scripts.Contexts.Transitions
{
	using System;
	using SollaRix.Client.CityBuilder;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.GameMap;
	using SollaRix.Client.Network;

public class RevengeMapPreviewToPlayerMapTransition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly CityBuilderController _cityBuilderController;

		public RevengeMapPreviewToPlayerMapTransition( IContextManager contextManager, CityBuilderController cityBuilderController )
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

			// The unlock runs only after the player map has loaded, so a Stop leaves the opponent
			// locked.
			NetworkLogic.Instance.OpponentElection.UnlockOpponent();

			Finished.SafeInvoke( this, true, new Contexts.CityBuilder.PlayerMapContext( _contextManager,
				SollaRix.GameLogic.Instance,
				_cityBuilderController,
				MapManager.Instance ) );
		}
	}
}
