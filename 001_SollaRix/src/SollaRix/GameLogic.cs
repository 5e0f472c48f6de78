/*
 * Unity component that serves as the game's entry point: the first instance claims the static
 * Instance in Awake, then in Start loads the synced asset collections and hands itself,
 * NetworkLogic and ChatLogic to a GameStartBehaviourBase. It also hosts IGameLogicActivity
 * objects, starting them on registration, calling their Update every frame, and stopping then
 * destroying them when the component is disabled. The coroutine helpers let plain code defer an
 * action by frames, seconds, end of frame or the next fixed update; they all run on this component
 * and are cancelled by StopAllCoroutines in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Assets.Scripts.Client.Network.Chat;
using SollaRix.Client;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameStart;
using SollaRix.Client.Network;
using UnityEngine;
using SollaRix.Client.Extensions;
using SollaRix.Services;

namespace SollaRix
{
    public sealed class GameLogic
        : MonoBehaviour, IGameLogic
    {
        public Services.Screen GameScreen;
        public GameStartBehaviourBase GameStartBehaviour;

        /// <summary>
        /// Set only by the first instance to reach Awake; later instances leave it untouched.
        /// </summary>
        private static GameLogic _instance;

        public GameLogic()
        {
        }

        public static GameLogic Instance
        {
            get { return _instance; }
        }

        private void Awake()
        {
            // A second instance only logs a warning and is not destroyed, but Start and OnDestroy
            // compare against _instance, so it does no startup or map cleanup.
            if (_instance != null)
            {
                Debug.LogWarning("object was created earlier");
                return;
            }

            // Set once per process, by the first instance, before Start loads assets or starts the
            // game.
            Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

            _instance = this;            
        }

        private void Start()
        {
            if (_instance != this)
            {
                return;
            }

            Client.Collections.Syncronized.SyncAssetCollections.LoadFromAssets();

            // Если не задан сценарий запуска - берем по умолчанию.
            if (GameStartBehaviour == null)
            {
                GameStartBehaviour = GameStartBehaviourBase.GetDefault();
            }

            // Passes this object as the IGameLogic the start behaviour works with, together with
            // the network and chat singletons.
            GameStartBehaviour.StartGame(this, NetworkLogic.Instance, ChatLogic.Instance);
        }

        private void Update()
        {
            // Count is re-read on every pass, so an activity started from inside another's Update
            // is updated in the same frame; null entries are skipped.
            for (int i = 0; i < _activities.Count; i++)
            {
                var activity = _activities[i];
                if (activity != null)
                {
                    activity.Update();
                }
            }
        }

        private void OnDisable()
        {
            // Every non-null activity is stopped before any is destroyed, which happens in a
            // second pass over the same list.
            for (int i = 0, count = _activities.Count; i < count; i++)
            {
                var activity = _activities[i];
                if (activity != null)
                {
                    activity.Stop();
                }
            }

            foreach (var activity in _activities)
            {
                activity.Destroy();
            }
        }

        private void OnDestroy()
        {
            // Map state is cleared when the Instance object is destroyed, so it does not outlive the game
            // logic that owns it.
            if (_instance == this)
            {
                MapManager.Instance.Clear();
            }
            // Ends every coroutine started through the helpers below, so deferred actions still
            // pending never run.
            this.StopAllCoroutines();
        }

        /// <summary>
        /// Kept in start order; the same activity may be added more than once, and its Update then
        /// runs once per entry.
        /// </summary>
        private readonly List<IGameLogicActivity> _activities = new List<IGameLogicActivity>();

        public int ActivitiesCount
        {
            get { return _activities.Count; }
        }

        public IGameLogicActivity GetActivity(int index)
        {
            // Throws IndexOutOfRangeException here instead of the list's own out-of-range
            // exception.
            if (index < 0 || index >= ActivitiesCount)
            {
                throw new IndexOutOfRangeException();
            }

            return _activities[index];
        }

        public void StartActivity(IGameLogicActivity activity)
        {
            if (activity == null)
            {
                throw new ArgumentNullException("activity");
            }

            // Added before Start is called, so during its own Start the activity is already
            // counted by ActivitiesCount.
            _activities.Add(activity);
            activity.Start();
        }

        public void StopActivity(IGameLogicActivity activity)
        {
            if (activity == null)
            {
                throw new ArgumentNullException("activity");
            }

            // Removes only the first matching entry, and Stop is called even if the activity was
            // never registered.
            _activities.Remove(activity);
            activity.Stop();
        }

        public void AddCoroutine(IEnumerator routine)
        {
            StartCoroutine(routine);
        }

        #region Coroutine helpers

        public void NextFrame(Action action)
        {
            AfterFrames(1, action);
        }

        /// <summary>
        /// Example: AfterFrames(2, a) yields null twice, so a runs two frames later; with 0 or a
        /// negative count the loop is skipped and a runs inside StartCoroutine before this method
        /// returns, because a coroutine runs synchronously up to its first yield. A null action
        /// starts nothing.
        /// </summary>
        public void AfterFrames(int frames, Action action)
        {
            if (action != null)
            {
                StartCoroutine(AfterFramesCoroutine(frames, action));
            }
        }

        public void NextFrame<TArg0>(Action<TArg0> action, TArg0 arg0)
        {
            AfterFrames(1, action, arg0);
        }

        public void AfterFrames<TArg0>(int frames, Action<TArg0> action, TArg0 arg0)
        {
            if (action != null)
            {
                StartCoroutine(AfterFramesCoroutine(frames, action, arg0));
            }
        }

        public void AfterSeconds(float seconds, Action action)
        {
            if (action != null)
            {
                StartCoroutine(AfterSecondsCoroutine(seconds, action));
            }
        }

        public void AfterSeconds<TArg0>(float seconds, Action<TArg0> action, TArg0 arg0)
        {
            if (action != null)
            {
                StartCoroutine(AfterSecondsCoroutine(seconds, action, arg0));
            }
        }

        public void EndOfFrame(Action action)
        {
            if (action != null)
            {
                StartCoroutine(EndOfFrameCoroutine(action));
            }
        }

        public void EndOfFrame<TArg0>(Action<TArg0> action, TArg0 arg0)
        {
            if (action != null)
            {
                StartCoroutine(EndOfFrameCoroutine(action, arg0));
            }
        }

        public void OnFixedUpdate(Action action)
        {
            if (action != null)
            {
                StartCoroutine(OnFixedUpdateCoroutine(action));
            }
        }

        public void OnFixedUpdate<T>(Action<T> action, T arg)
        {
            if (action != null)
            {
                StartCoroutine(OnFixedUpdateCoroutine(action, arg));
            }
        }
        
        public void DestroyAfter<TAsset>(int frames, TAsset asset)
            where TAsset : UnityEngine.Object
        {
            // The lambda captures the asset; the editor uses DestroyImmediate, while a player uses
            // Destroy, which completes at the end of the current frame.
            AfterFrames(frames, () =>
            {
                if (UnityEngine.Application.isEditor)
                {
                    UnityEngine.Object.DestroyImmediate(asset);
                }
                else
                {
                    UnityEngine.Object.Destroy(asset);
                }
            });
        }

        private static IEnumerator AfterFramesCoroutine<TArg0>(int frames, Action<TArg0> action, TArg0 arg0)
        {
            if (action == null)
            {
                yield break;
            }

            for (int i = 0, c = frames; i < c; i++)
            {
                yield return null;
            }

            action(arg0);
        }

        private static IEnumerator AfterFramesCoroutine(int frames, Action action)
        {
            if (action == null)
            {
                yield break;
            }

            for (int i = 0; i < frames; i++)
            {
                yield return null;
            }

            action();
        }

        private static IEnumerator AfterSecondsCoroutine(float seconds, Action action)
        {
            // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the action does not run
            // until time moves again.
            yield return new WaitForSeconds(seconds);
            action.SafeInvoke();
        }

        private static IEnumerator AfterSecondsCoroutine<TArg0>(float seconds, Action<TArg0> action, TArg0 arg0)
        {
            yield return new WaitForSeconds(seconds);
            action.SafeInvoke(arg0);
        }

        private static IEnumerator EndOfFrameCoroutine(Action action)
        {
            // Resumes after the current frame has finished rendering.
            yield return new WaitForEndOfFrame();
            action.SafeInvoke();
        }

        private static IEnumerator EndOfFrameCoroutine<TArg0>(Action<TArg0> action, TArg0 arg0)
        {
          yield return new WaitForEndOfFrame();
          action.SafeInvoke(arg0);
        }

        private static IEnumerator OnFixedUpdateCoroutine(Action action)
        {
            // Resumes after the next fixed physics step.
            yield return new WaitForFixedUpdate();
            action.SafeInvoke();
        }

        private static IEnumerator OnFixedUpdateCoroutine<T>(Action<T> action, T arg)
        {
            yield return new WaitForFixedUpdate();
            action.SafeInvoke(arg);
        }

        #endregion
    }
}
