/*
 * Opens the preview of a PvE map chosen by index and finishes when the context manager reports
 * that the transition is over. OnStart subscribes to TransitionFinished before starting the
 * transition, so a transition that ends inside StartTransition still reaches the handler. The
 * handler unsubscribes itself and sets Done, and OnStop unsubscribes too, so stopping
 * mid-transition leaves no handler attached.
 */
using Assets.Scripts.Contexts;
using Assets.Scripts.Contexts.Transitions.FromPlayerMap;
using SollaRix.Client.GameMap;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class OpenPveMapCommand : TutorialCommandBase
    {
        [Tooltip("Map index")] [SerializeField] private int _mapIndex;

        private PveMapsScenario _pveMapScenario;
        private IContextManager _contextManager;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            _pveMapScenario = links.PveMapsScenario;
            _contextManager = links.ContextManager;
        }

        protected override void OnStart()
        {
            base.OnStart();

            var map = _pveMapScenario.GetMapByIndex(_mapIndex);
            if (map != null)
            {
                _contextManager.TransitionFinished += OnTransitionFinished;
                _contextManager.StartTransition(
                    new ToPvEMapPreviewTransition(_contextManager, MapManager.Instance, map.MapName));
            }
            else
            {
                // An unknown index fails the command without subscribing, so there is nothing to
                // remove later.
                Debug.LogError(string.Format("Pve map with index {0} wasn't found!", _mapIndex));
                Status = TutorialCommandStatus.Fail;
            }
        }

        /// <summary>
        /// The bool argument is ignored, so any finished transition sets Done.
        /// </summary>
        private void OnTransitionFinished(bool b)
        {
            _contextManager.TransitionFinished -= OnTransitionFinished;
            Status = TutorialCommandStatus.Done;
        }

        protected override void OnStop()
        {
            base.OnStop();

            if (_contextManager != null)
            {
                _contextManager.TransitionFinished -= OnTransitionFinished;
            }
        }
    }
}
