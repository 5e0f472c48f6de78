/*
 * Starts a PvP raid against the opponent shown in the preview, with no loading step. The
 * opponent's id, login, rating and common map are read from the preview model once, at
 * construction. Start checks CanStartRaid and reports at once, with a PvP raid context when the
 * raid is allowed and null otherwise. Stop reports false.
 */
namespace Assets.Scripts.Contexts.Transitions
{
	using System;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.Mechanics.Raid;
	using SollaRix.Services.Containers.Maps;
	using Contexts.Raid;
	using UIScreens.MapPreview;

	public class PvPMapPreviewToPvPRaidTrainsition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly int _opponentId;
		private readonly string _opponentLogin;
		private readonly int _opponentRating;
		private readonly CommonMapContainer _commonMap;

		public PvPMapPreviewToPvPRaidTrainsition( IContextManager contextManager, Contexts.Models.MapPreviewModel model )
		{
			_contextManager = contextManager;
			_opponentId = model.Id;
			_opponentLogin = model.Name;
			_opponentRating = model.Rating;
			_commonMap = model.CommonMap;
		}

		public event Action<IContextTransition, bool, ILocalContext> Finished;

		void IContextTransition.Start()
		{
			bool canStartRaid = MapPreviewScreen.CanStartRaid();

			Finished.SafeInvoke( this, canStartRaid, canStartRaid 
				? new PvPRaidContext( _contextManager,
					SollaRix.GameLogic.Instance,
					RaidController.Instance,
					_opponentId,
					_opponentLogin,
					_opponentRating,
					_commonMap,
					false )
				: null );
		}

		void IContextTransition.Stop()
		{
			Finished.SafeInvoke( this, false, null );
		}
	}
}
