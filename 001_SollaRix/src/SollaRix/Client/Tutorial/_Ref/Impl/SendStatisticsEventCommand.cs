/*
 * Sends one named analytics event through IStatistics when the command starts, then finishes with
 * Done straight away.
 */
using SollaRix.Client.Analytics;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SendStatisticsEventCommand : TutorialCommandBase
	{
		[SerializeField] string _eventName;
		/// <summary>
		/// Taken from the command links during initialization and used only in OnStart.
		/// </summary>
		IStatistics statistics;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			statistics = links.Statistics;
		}

		protected override void OnStart()
		{
			base.OnStart();

			statistics.SendEvent( _eventName );
			Status = TutorialCommandStatus.Done;
		}
	}
}
