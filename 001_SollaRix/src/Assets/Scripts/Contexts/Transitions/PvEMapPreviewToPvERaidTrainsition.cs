/*
 * Starts a PvE raid from a map preview with no loading step. Start asks the preview screen whether
 * a raid can begin and passes that answer straight to Finished. When the raid is allowed, it
 * builds a PvE raid context from the map id and name taken from the preview model at construction;
 * otherwise the context is null.
 */
namespace Assets.Scripts.Contexts.Transitions
{
	using System;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.Mechanics.Raid;
	using UIScreens.MapPreview;

	public class PvEMapPreviewToPvERaidTrainsition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly int _mapId;
		private readonly string _mapName;

		public PvEMapPreviewToPvERaidTrainsition( IContextManager contextManager, Contexts.Models.MapPreviewModel model )
		{
			_contextManager = contextManager;
			_mapId = model.Id;
			_mapName = model.Name;
		}

		public event Action<IContextTransition, bool, ILocalContext> Finished;

		void IContextTransition.Start()
		{
			bool canStartRaid = MapPreviewScreen.CanStartRaid();

			Finished.SafeInvoke( this, canStartRaid, canStartRaid 
				? new Contexts.Raid.PvERaidContext( _contextManager,
					SollaRix.GameLogic.Instance,
					RaidController.Instance,
					_mapId,
					_mapName )
				: null );
		}

		/// <summary>
		/// Stop reports failure with no context.
		/// </summary>
		void IContextTransition.Stop()
		{
			Finished.SafeInvoke( this, false, null );
		}
	}
}
