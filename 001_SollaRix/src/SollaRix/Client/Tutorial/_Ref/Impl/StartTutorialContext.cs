/*
 * Starts the transition into the first tutorial context for the PvE map found by index, and
 * finishes when the context manager reports that the transition is over. If no map is found for
 * the index, the command fails.
 */
using Assets.Scripts.Contexts;
using Assets.Scripts.Contexts.Transitions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class StartTutorialContext : TutorialCommandBase
	{
		[SerializeField, Tooltip("Initial map index")] int _mapIndex;
		PveMapsScenario _pveMapScenario;
		ContextManager _contextManager;
		MapManager _mapManager;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_pveMapScenario = links.PveMapsScenario;
			// The links expose the context manager through an interface; the cast gives this
			// command the concrete type whose event and methods it uses.
			_contextManager = links.ContextManager as ContextManager;
			_mapManager = links.MapManager;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The map index is looked up through PveMapsScenario; a null result means no map
			// exists for that index.
			var map = _pveMapScenario.GetMapByIndex( _mapIndex );
			if ( map != null )
			{
				// The handler is added before the transition starts, so a transition that finishes
				// straight away is still caught.
				_contextManager.TransitionFinished += OnTransitionFinished;
				_contextManager.StartTransition( new ToTutorialInitialContextTransition( _contextManager, _mapManager, map.MapName ) );
			}
			else
			{
				Debug.LogError( $"Pve map with index {_mapIndex} wasn't found!" );
				Status = TutorialCommandStatus.Fail;
			}
		}

		/// <summary>
		/// The bool argument is ignored; the command finishes with Done whatever value is reported.
		/// </summary>
		void OnTransitionFinished( bool b )
		{
			_contextManager.TransitionFinished -= OnTransitionFinished;
			Status = TutorialCommandStatus.Done;
		}

		protected override void OnStop()
		{
			base.OnStop();

			if ( _contextManager != null )
			{
				// Removing the handler on stop means a transition that finishes after the command
				// is stopped will not change its status.
				_contextManager.TransitionFinished -= OnTransitionFinished;
			}
		}
	}
}
