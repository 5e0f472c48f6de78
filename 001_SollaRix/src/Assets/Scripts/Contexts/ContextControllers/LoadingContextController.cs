/*
 * Starts game loading, binds the load screen to the loading model and runs a timeout coroutine on
 * that screen. If the controller is not disposed within the timeout, loading is terminated and the
 * lost-server-connection screen appears. Dispose stops the coroutine, so a load that finishes in
 * time never reaches the timeout.
 */
using System.Collections;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.UIScreens.ApplicationLoad;
using SollaRix.UIScreens.LostServerConnection;
using UnityEngine;

namespace Assets.Scripts.Contexts.ContextControllers
{
    public class LoadingContextController : IContextController
    {
        private readonly ApplicationLoadScreenController _applicationLoadScreenController;
        private readonly LostServerConnectionScreenController _lostServerConnectionScreenController;
        private readonly LoadingContext _context;
        private readonly float _loadingTimeout;
        private readonly IEnumerator _loadingTimeoutChecker;

        public LoadingContextController(LoadingContext context, float loadingTimeout, ApplicationLoadScreenController screenController)
        {
            // Creating the iterator before _loadingTimeout is set works because an iterator body
            // does not run until the coroutine first advances it inside Activate.
            _loadingTimeoutChecker = RetryLoadingCoroutine();
            _context = context;
            _loadingTimeout = loadingTimeout;
            _applicationLoadScreenController = screenController;
            _lostServerConnectionScreenController = screenController.LostServerConnectionScreen;
        }

        void IContextController.Activate()
        {
            _context.LoadGame();
            _applicationLoadScreenController.Initialize(_context.LoadingModel);
            // The coroutine runs on the screen's MonoBehaviour, so Dispose stops it through the
            // same object.
            _applicationLoadScreenController.StartCoroutine(_loadingTimeoutChecker);
        }

        void IContextController.Dispose()
        {
            if (_applicationLoadScreenController != null)
            {
                _applicationLoadScreenController.StopCoroutine(_loadingTimeoutChecker);
            }
        }

        private IEnumerator RetryLoadingCoroutine()
        {
            // WaitForSeconds counts scaled game time. For example, a timeout of 30 terminates
            // loading 30 scaled seconds after Activate.
            yield return new WaitForSeconds(_loadingTimeout);
            _context.TerminateGameLoading();
            _lostServerConnectionScreenController.Show(true);
        }
    }
}
