/*
 * Loads the design repository and then the instance repository from the server under one timeout,
 * and raises LoadRepositoriesFinished with both once the second arrives. LoadRepositories starts
 * the chain; Start does nothing, so loading begins only when a caller asks. Failed replies are
 * re-requested with no count limit until the timer elapses, when both response handlers are
 * detached and RepositoriesLoadingFailed fires. The design repository survives Stop, so a later
 * load requests only the instance repository.
 */
using System;
using Assets.Scripts.Client.Activities;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Startup;

namespace SollaRix.Client.Network.Scenarios
{
    public sealed class LoadRepositoriesScenario : INetworkScenario
    {
        #region Singletone

        private static LoadRepositoriesScenario _instance;

        public LoadRepositoriesScenario()
        {
        }

        public static LoadRepositoriesScenario Instance
        {
            get
            {
                return _instance ?? (_instance = new LoadRepositoriesScenario());
            }
        }

        #endregion

        /// <summary>
        /// The timeout is read from GameConst once, when the singleton is constructed.
        /// </summary>
        private readonly TimerActivity _timer = new TimerActivity(SingletonResourcesAsset<GameConst>.Instance.GameLoadingTimeout);

        public event Action<DesignDataRepositoryContainer, InstanceDataRepositoryContainer> LoadRepositoriesFinished;
        public event Action RepositoriesLoadingFailed;

        void INetworkScenario.Start()
        {
        }

        void INetworkScenario.Stop()
        {
            if (_timer != null)
            {
                _timer.Stopped -= TimerOnStopped;
            }

            LoadRepositoriesFinished = null;

            // DesignRepository is kept, and RepositoriesLoadingFailed keeps its subscribers.
            InstanceRepository = null;
        }

        public DesignDataRepositoryContainer DesignRepository { get; private set; }

        public InstanceDataRepositoryContainer InstanceRepository { get; private set; }

        public void LoadRepositories()
        {
            _timer.Stopped += TimerOnStopped;
            _timer.StartTimer();

            if (DesignRepository == null)
            {
                NetworkLogic.Instance.Repositories.GetDesignRepositoryResponse += OnGetDesignRepositoryResponse;
                NetworkLogic.Instance.Repositories.GetDesignRepository();
            }
            else
            {
                // The cached design repository goes through the normal response handler, which
                // then requests the instance repository; its removal of the design handler does
                // nothing here.
                OnGetDesignRepositoryResponse(DesignRepository, true);
            }
        }

        private void TimerOnStopped(bool elapsed)
        {
            UnityEngine.Debug.LogWarning("LRS on timer stopped, elapsed: " + elapsed);
            // Detaching on every stop, elapsed or not, matches the single subscription made by
            // LoadRepositories.
            _timer.Stopped -= TimerOnStopped;

            if (elapsed)
            {
                // Detaching both handlers is what ends the retry loop, since each failed reply
                // otherwise sends its request again.
                NetworkLogic.Instance.Repositories.GetDesignRepositoryResponse -= OnGetDesignRepositoryResponse;
                NetworkLogic.Instance.Repositories.GetInstanceRepositoryResponse -= OnGetInstanceRepositoryResponse;

                RepositoriesLoadingFailed.SafeInvoke();
            }
        }

        private void OnGetDesignRepositoryResponse(DesignDataRepositoryContainer container, bool isLoadedSuccessfully)
        {
            if (container == null || !isLoadedSuccessfully)
            {
                NetworkLogic.Instance.Repositories.GetDesignRepository();
                
                return;
            }

            NetworkLogic.Instance.Repositories.GetDesignRepositoryResponse -= OnGetDesignRepositoryResponse;

            DesignRepository = container;

            NetworkLogic.Instance.Repositories.GetInstanceRepositoryResponse += OnGetInstanceRepositoryResponse;
            NetworkLogic.Instance.Repositories.GetInstanceRepository();
        }

        private void OnGetInstanceRepositoryResponse(InstanceDataRepositoryContainer container, bool isLoadedSuccessfully)
        {
            if (container == null || !isLoadedSuccessfully)
            {
                NetworkLogic.Instance.Repositories.GetInstanceRepository();

                return;
            }

            NetworkLogic.Instance.Repositories.GetInstanceRepositoryResponse -= OnGetInstanceRepositoryResponse;
            
            // Stopping the timer before raising the finished event keeps the timeout from
            // reporting failure after the load has succeeded.
            _timer.StopTimer();

            InstanceRepository = container;

            LoadRepositoriesFinished.SafeInvoke(DesignRepository, InstanceRepository);
        }
    }
}
