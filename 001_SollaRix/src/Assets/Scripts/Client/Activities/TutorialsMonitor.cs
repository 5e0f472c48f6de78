/*
 * Watches tutorial triggers taken from the application settings and keeps at most one tutorial
 * running as a GameLogic activity. The constructor initializes each trigger with a link resolver
 * built on the marker library and starts a relay activity that clears the library instance when
 * stopped. Start subscribes to each trigger's ConditionMet event, and Stop unsubscribes and
 * disposes every trigger. The handler decides whether a firing trigger starts, restarts or is
 * ignored.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Client.Tutorial.Triggers;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Assets;
using SollaRix.Client.Extensions;
using SollaRix.Client.Tutorial;
using SollaRix.Client.Tutorial._Ref;
using UnityEngine;

namespace Assets.Scripts.Client.Activities
{
    public class TutorialsMonitor : IGameLogicActivity
    {
        private readonly List<ITutorialTrigger> _tutorialTriggers;
        private readonly IMarkerStaticLibrary _library;
        private readonly GameLogic _gameLogic;

        private TutorialCommandsRoot _activeTutorial;
        private TutorialActivity _activeTutorialActivity;

        public TutorialsMonitor(GameLogic gameLogic,IMarkerStaticLibrary library)
        {
            _library = library;
            _gameLogic = gameLogic;
            var linkResolver = new TutorialCommandLinks(library);

            _tutorialTriggers = SingletonResourcesAsset<ApplicationSettingsAsset>.Instance.TutorialTriggers.Cast<ITutorialTrigger>().ToList();
            foreach (var tutorialTrigger in _tutorialTriggers)
            {
                tutorialTrigger.Initialize(linkResolver);
            }

            // The relay runs as its own activity, so the library instance is cleared when
            // GameLogic stops the relay, not when this monitor stops.
            gameLogic.StartActivity(new RelayActivity<IMarkerStaticLibrary>(library)
            {
                Stop = lib =>
                {
                    if (lib != null)
                    {
                        MarkerStaticLibrary.ClearInstance();
                    }
                }
            });
        }

        void IGameLogicActivity.Start()
        {
            foreach (var tutorialTrigger in _tutorialTriggers)
            {
                tutorialTrigger.ConditionMet += TutorialTriggerOnConditionMet;
            }
        }

        void IGameLogicActivity.Update()
        {
        }

        void IGameLogicActivity.Stop()
        {
            foreach (var tutorialTrigger in _tutorialTriggers)
            {
                tutorialTrigger.ConditionMet -= TutorialTriggerOnConditionMet;
                tutorialTrigger.Dispose();
            }
        }

        void IGameLogicActivity.Destroy()
        {
        }

        /// <summary>
        /// If the same tutorial fires again, it restarts only when the trigger asks for a restart
        /// or the tutorial is already done. A different tutorial is ignored while the current one
        /// is unfinished. In every other case the new tutorial replaces the current one.
        /// </summary>
        private void TutorialTriggerOnConditionMet(ITutorialTrigger tutorialTrigger, TutorialCommandsRoot tutorialCommandsRoot)
        {
            if (_activeTutorial == tutorialCommandsRoot)
            {
                if (tutorialTrigger.RestartsTutorial || _activeTutorial.IsDone)
                {
                    _activeTutorial.ResetStatus();
                    // The running activity is stopped here, and a fresh TutorialActivity is
                    // created below for the tutorial whose status was just reset.
                    _gameLogic.StopActivity(_activeTutorialActivity);
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (_activeTutorial != null && !_activeTutorial.IsDone)
                {
                    return;
                }
            }

            // A finished previous tutorial is simply replaced here; this method does not stop its
            // activity.
            _activeTutorial = tutorialCommandsRoot;
            _activeTutorialActivity = new TutorialActivity(_activeTutorial,_library, false);
            _gameLogic.StartActivity(_activeTutorialActivity);
        }
    }
}
