/*
 * Raises the main tutorial's start condition once the repository loading scenario reports that it
 * has finished, provided the GameConst tutorial flag is on. Initialize keeps the scenario from the
 * links and subscribes to it. The handler unsubscribes itself before raising ConditionMet, so one
 * subscription fires at most once. Dispose unsubscribes again.
 */
using System;
using Assets.Scripts.Client.Tutorial.Triggers;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.Tutorial._Ref;
using SollaRix.Services.Containers.Startup;
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
    public sealed class MainTutorialTrigger : TutorialTrigger
    {
        #region Serialized data

        [SerializeField] private TutorialCommandsRoot _tutorial;

        #endregion

        #region  Runtime data
        private LoadRepositoriesScenario _scenario;
        #endregion

        #region Public interface

        public override event Action<ITutorialTrigger, TutorialCommandsRoot> ConditionMet;

        #endregion

        public override void Initialize(ITutorialCommandLinks links)
        {
            // Stored before the flag check, so Dispose has a scenario to unsubscribe from even
            // when tutorials are disabled and no handler was added.
            _scenario = links.RepositoriesScenario;

            if (!SingletonResourcesAsset<GameConst>.Instance.TutorialEnabled)
                return;

            _scenario.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
        }

        private void OnLoadRepositoriesFinished(DesignDataRepositoryContainer design,
            InstanceDataRepositoryContainer instance)
        {
            _scenario.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;

            ConditionMet.SafeInvoke(this, _tutorial);
        }

        public override bool RestartsTutorial
        {
            // Always false, unlike the serialized setting used by other triggers.
            get { return false; }
        }

        public override void Dispose()
        {
            _scenario.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
        }
    }
}
