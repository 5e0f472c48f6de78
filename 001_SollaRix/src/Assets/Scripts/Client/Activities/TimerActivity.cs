/*
 * Countdown timer that runs as a GameLogic activity. StartTimer refills the remaining time and
 * registers the activity, Update subtracts each frame's time, and reaching zero makes the timer
 * ask GameLogic to stop it. Stopped reports whether the countdown actually ran out.
 */
using System;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace Assets.Scripts.Client.Activities
{
    public class TimerActivity : IGameLogicActivity
    {
        public event Action<bool> Stopped;

        private float _time;
        private float _remainingTime;

        public TimerActivity(float time)
        {
            _time = time;
        }

        void IGameLogicActivity.Start()
        {
            
        }

        void IGameLogicActivity.Update()
        {
            _remainingTime -= Time.deltaTime;

            if (_remainingTime > 0)
            {
                return;
            }
            
            StopTimer();
        }

        void IGameLogicActivity.Stop()
        {
            // The value is true when the timer ran out and false when it was stopped early; for
            // example, a 3 s timer stopped after 1 s has 2 s left and reports false.
            Stopped.SafeInvoke(_remainingTime <= 0);
        }

        void IGameLogicActivity.Destroy()
        {
        }

        public void StartTimer()
        {
            // The time is refilled before the GameLogic check, so the remaining time is reset even
            // when registration fails.
            _remainingTime = _time;
            
            if (GameLogic.Instance == null)
            {
                Debug.LogError("Unable to start timer. GameLogic isn't initialized!");
                return;
            }

            GameLogic.Instance.StartActivity(this);
        }

        public void StopTimer()
        {
            if (GameLogic.Instance == null)
            {
                Debug.LogError("Unable to start timer. GameLogic isn't initialized!");
                return;
            }

            GameLogic.Instance.StopActivity(this);
        }
    }
}
