/*
 * Moves from one raid replay to another by loading a replay map through the map manager. The
 * completion event passes back a container, and the new replay raid context receives that
 * container rather than the one given to the constructor. The event info stored at construction
 * goes to the context as well. Stop detaches the handler and reports false with no context.
 */
namespace Assets.Scripts.Contexts.Transitions.FromRaid
{
	using System;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.GameMap;
	using SollaRix.Client.Mechanics.Raid;
	using SollaRix.Services.Containers.Events.Raid;
	using SollaRix.Services.Containers.Raid.Maps;

	public class ReplayRaidToReplayRaidTransition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly ReplayRaidMapContainer _replayRaidMapContainer;
		/// <summary>
		/// This field is not used for loading and is only forwarded unchanged to the replay
		/// context.
		/// </summary>
		private readonly EventRaidInfoContainer _infoContainer;
		private readonly MapManager _mapManager;


		public ReplayRaidToReplayRaidTransition( IContextManager contextManager, MapManager mapManager, ReplayRaidMapContainer replayRaidMapContainer, EventRaidInfoContainer infoContainer )
		{
			_contextManager = contextManager;
			_replayRaidMapContainer = replayRaidMapContainer;
			_infoContainer = infoContainer;
			_mapManager = mapManager;
		}

		public event Action<IContextTransition, bool, ILocalContext> Finished;

		void IContextTransition.Start()
		{
			// The handler is attached first so a completion raised synchronously by LoadReplayMap
			// is not missed.
			_mapManager.ReplayMapLoadComplete += MapManagerOnReplayMapLoadComplete;
			_mapManager.LoadReplayMap( _replayRaidMapContainer );
		}

		void IContextTransition.Stop()
		{
			_mapManager.ReplayMapLoadComplete -= MapManagerOnReplayMapLoadComplete;

			Finished.SafeInvoke( this, false, null );
		}

		private void MapManagerOnReplayMapLoadComplete( ReplayRaidMapContainer container )
		{
			_mapManager.ReplayMapLoadComplete -= MapManagerOnReplayMapLoadComplete;

			Finished.SafeInvoke( this, true, new Contexts.Raid.ReplayRaidContext( _contextManager,
				SollaRix.GameLogic.Instance,
				MapManager.Instance,
				RaidController.Instance,
				container,
				_infoContainer ) );
		}
	}
}
