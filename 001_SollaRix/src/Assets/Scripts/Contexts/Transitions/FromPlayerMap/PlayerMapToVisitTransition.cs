/*
 * Moves from the player's own map into a visit of another player's map in two asynchronous stages.
 * Start runs a loading scenario for the given player id. On success, its container is wrapped in a
 * preview model and handed to the map manager, whose completion event produces a visit preview
 * context through Finished. On failure, Finished reports false with no context and an error notice
 * follows after a delay. Each handler unsubscribes itself before acting, and Stop removes both
 * handlers.
 */
namespace Assets.Scripts.Contexts.Transitions.FromPlayerMap
{
	using System;
	using SollaRix.Client.GameMap;
	using Client.Network.Scenarios.MapLoadingScenarios;
	using Models;
	using SollaRix.Services.Containers.Raid.Maps;
	using SollaRix.Client.Extensions;
	using static SollaRix.Client.UI.GameUI;
	using UIControllers;

	public class PlayerMapToVisitTransition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly MapManager _mapManager;
		private readonly VisitMapLoadingScenario _scenario;

		/// <summary>
		/// Set only when the scenario succeeds and read later in the preview-load callback, so that
		/// callback relies on this order.
		/// </summary>
		private MapPreviewModel _model;

		public PlayerMapToVisitTransition( IContextManager contextManager, MapManager mapManager, int playerId )
		{
			_contextManager = contextManager;
			_mapManager = mapManager;

			_scenario = new VisitMapLoadingScenario( playerId );
		}

		public event Action<IContextTransition, bool, ILocalContext> Finished;

		void IContextTransition.Start()
		{
			_scenario.Finished += LoadVisitMapOnFinished;
			_scenario.StartScenario();
		}

		void IContextTransition.Stop()
		{
			_scenario.Finished -= LoadVisitMapOnFinished;
			_mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;
		}

		#region Load visit map scenario callback

		private void LoadVisitMapOnFinished( MapLoadingScenarioBase<PlayerRaidMapContainer> scenario, bool success, PlayerRaidMapContainer container )
		{
			_scenario.Finished -= LoadVisitMapOnFinished;

			if ( success )
			{
				_model = new MapPreviewModel( container );

				// Subscribing before LoadPreviewMap means a completion raised inside that call
				// still reaches the handler.
				_mapManager.PreviewMapLoadComplete += MapManagerOnPreviewMapLoadComplete;
				_mapManager.LoadPreviewMap( container );
			}
			else
			{
				Finished.SafeInvoke( this, false, null );

				// The notice is scheduled 0.6 seconds later rather than shown at once, after
				// Finished has already been raised.
				SollaRix.GameLogic.Instance.AfterSeconds( 0.6f, () => SollaRix.Client.UI.GameUI.NotificationLabelComponent.Display( UIControllers.NotificationLabelComponent.ErrorType.UnableToVisitPlayer ) );
			}
		}

		#endregion

		private void MapManagerOnPreviewMapLoadComplete()
		{
			_mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;

			Finished.SafeInvoke( this, true, new Contexts.CityBuilder.VisitPlayerMapPreviewContext( _contextManager,
				SollaRix.GameLogic.Instance,
				SollaRix.Client.CityBuilder.CityBuilderController.Instance,
				SollaRix.Client.Camera.CameraController.Instance,
				_model ) );
		}
	}
}
