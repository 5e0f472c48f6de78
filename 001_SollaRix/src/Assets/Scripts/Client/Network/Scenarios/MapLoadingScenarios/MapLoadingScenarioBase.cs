/*
 * Runs one asynchronous map request against a timeout and reports the outcome once through
 * Finished, with a success flag and the received container. A subclass's StartScenario calls the
 * base first, which starts the timer, then hooks its response event and sends the request; its
 * handler calls OnFinished. Whichever comes first, the reply or the timeout, calls
 * UnsubscribeFromEvents, which subclasses extend to detach their own response handler.
 */
using System;
using Assets.Scripts.Client.Activities;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;

namespace Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios
{
    public abstract class MapLoadingScenarioBase<T> where T : class
    {
        public event Action<MapLoadingScenarioBase<T>, bool, T> Finished;

        private readonly TimerActivity _timeoutTimer;

        protected MapLoadingScenarioBase()
        {
            _timeoutTimer = new TimerActivity(SingletonResourcesAsset<GameConst>.Instance.MapLoadingScenarioTimeout);
        }

        protected MapLoadingScenarioBase(float timeout)
        {
            _timeoutTimer = new TimerActivity(timeout);
        }

        protected virtual void OnFinished(bool arg1, T arg2)
        {
            // Unsubscribing comes before StopTimer, so the Stopped handler is already detached
            // when the timer is stopped here and the warning branch of TimeoutTimerOnStopped is
            // not reached from this path.
            UnsubscribeFromEvents();

            PlayerMapLoader.Instance.AllowCameraInscribe = false;

            _timeoutTimer.StopTimer();

            Finished.SafeInvoke(this, arg1, arg2);
        }

        public virtual void StartScenario()
        {
            _timeoutTimer.Stopped += TimeoutTimerOnStopped;
            _timeoutTimer.StartTimer();
        }

        private void TimeoutTimerOnStopped(bool elapsed)
        {
            if (elapsed)
            {
                // On timeout the response handlers are detached, so a late reply cannot reach
                // OnFinished and raise Finished again.
                UnsubscribeFromEvents();
                // A timeout reports success false with default(T), which is null because T is
                // constrained to a class.
                Finished.SafeInvoke(this, false, default(T));
            }
            else
            {
                UnityEngine.Debug.LogWarning("MapLoaderScenarioBase timer was stopped before it elapsed.");
            }
        }

        protected virtual void UnsubscribeFromEvents()
        {
            _timeoutTimer.Stopped -= TimeoutTimerOnStopped;
        }
    }
}
