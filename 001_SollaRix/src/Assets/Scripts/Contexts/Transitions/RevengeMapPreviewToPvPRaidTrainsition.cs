/*
 * Starts a revenge PvP raid from a revenge preview. Like the ordinary PvP raid transition, it
 * copies opponent data from the preview model and reports at once whether CanStartRaid allows the
 * raid. It differs in passing true as the context's last argument and in carrying a raid id
 * supplied to the constructor.
 */
namespace Assets.Scripts.Contexts.Transitions
{
	using System;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.Mechanics.Raid;
	using SollaRix.Client.Network.Scenarios;
	using SollaRix.Services.Containers.Maps;
	using UIScreens.MapPreview;
	using Contexts.Raid;

	public class RevengeMapPreviewToPvPRaidTrainsition : IContextTransition
	{
		private readonly IContextManager _contextManager;
		private readonly int _raidId;
		private readonly int _opponentId;
		private readonly string _opponentLogin;
		private readonly int _opponentRating;
		private readonly CommonMapContainer _commonMap;

		public RevengeMapPreviewToPvPRaidTrainsition( IContextManager contextManager, int raidId, Contexts.Models.MapPreviewModel model )
		{
			_contextManager = contextManager;
			_raidId = raidId;
			_opponentId = model.Id;
			_opponentLogin = model.Name;
			_opponentRating = model.Rating;
			_commonMap = model.CommonMap;
		}

		public event Action<IContextTransition, bool, ILocalContext> Finished;

		void IContextTransition.Start()
		{
			bool canStartRaid = MapPreviewScreen.CanStartRaid();

			if ( canStartRaid )
			{
				Finished.SafeInvoke( this, true, new PvPRaidContext( _contextManager,
					SollaRix.GameLogic.Instance,
					RaidController.Instance,
					_opponentId,
					_opponentLogin,
					_opponentRating,
					_commonMap,
					true ) );

				// The revenge is committed for this raid id only after Finished has been raised
				// with the new context, and never when the raid cannot start.
				InboxEventsScenario.Instance.CommitRevenge( _raidId );
			}
			else
			{
				Finished.SafeInvoke( this, false, null );
			}
		}

		void IContextTransition.Stop()
		{
			Finished.SafeInvoke( this, false, null );
		}
	}
}
