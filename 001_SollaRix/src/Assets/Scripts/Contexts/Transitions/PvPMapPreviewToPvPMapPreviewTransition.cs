/*
 * Replaces the current PvP preview with a preview of another opponent. Start runs a PvP loading
 * scenario built with the conversionUsed flag. On success, the returned container becomes a
 * preview model and is loaded as a preview map. The map manager's completion event then yields a
 * PvP preview context that also receives the player's own map container, the map manager and the
 * player's rating. On scenario failure, Finished reports false and an opponent-not-found notice is
 * queued 0.6 seconds later. Stop detaches both handlers and reports false.
 */
namespace Assets.Scripts.Contexts.Transitions
{
	using System;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.GameMap;
	using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
	using SollaRix.Client.Network.Scenarios;
	using Client.Network.Scenarios.MapLoadingScenarios;
	using static SollaRix.Client.UI.GameUI;
	using Contexts.CityBuilder;
	using SollaRix.Services.Containers.Raid.Maps;
	using UIControllers;
	using UnityEngine;

	public class PvPMapPreviewToPvPMapPreviewTransition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly MapManager _mapManager;
		private readonly PvpMapLoadingScenario _scenario;

		/// <summary>
		/// This field is filled in the scenario callback and consumed when the preview map load
		/// completes, and it stays null if the scenario fails.
		/// </summary>
		private Models.MapPreviewModel _model;

		public PvPMapPreviewToPvPMapPreviewTransition( IContextManager contextManager, MapManager mapManager, bool conversionUsed )
		{
			_contextManager = contextManager;
			_mapManager = mapManager;

			_scenario = new PvpMapLoadingScenario( conversionUsed );
		}

		public event Action<IContextTransition, bool, ILocalContext> Finished;

		void IContextTransition.Start()
		{
			_scenario.Finished += LoadPvpMapScenarioOnFinished;
			_scenario.StartScenario();
		}

		void IContextTransition.Stop()
		{
			_scenario.Finished -= LoadPvpMapScenarioOnFinished;
			_mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;

			Finished.SafeInvoke( this, false, null );
		}

		#region Load PvP map scenario callbacks

		private void LoadPvpMapScenarioOnFinished( MapLoadingScenarioBase<PlayerRaidMapContainer> scenario, bool success, PlayerRaidMapContainer container )
		{
			_scenario.Finished -= LoadPvpMapScenarioOnFinished;

			if ( success )
			{
				_model = new Models.MapPreviewModel( container );

				// Subscribing before LoadPreviewMap lets a completion raised during that call
				// reach the handler.
				_mapManager.PreviewMapLoadComplete += MapManagerOnPreviewMapLoadComplete;
				_mapManager.LoadPreviewMap( container );
			}
			else
			{
				Finished.SafeInvoke( this, false, null );

				SollaRix.GameLogic.Instance.AfterSeconds( 0.6f, () => SollaRix.Client.UI.GameUI.NotificationLabelComponent.Display( UIControllers.NotificationLabelComponent.ErrorType.UnableToFindOpponent ) );
			}
		}

		#endregion
		#region Map manager callbacks

		private void MapManagerOnPreviewMapLoadComplete()
		{
			_mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;

			Finished.SafeInvoke( this, true, new PvPMapPreviewContext( _contextManager,
				SollaRix.GameLogic.Instance,
				SollaRix.Client.CityBuilder.CityBuilderController.Instance,
				SollaRix.Client.Camera.CameraController.Instance,
				PlayerMapLoader.Instance.MapContainer,
				_mapManager,
				PlayerIdentityScenario.Instance.Player.Rating,
				_model ) );
		}

		#endregion
	}
}
