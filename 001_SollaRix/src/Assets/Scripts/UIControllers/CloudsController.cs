namespace Assets.Scripts.UIControllers
{
    using System;
    using System.Collections;

    using SollaRix;
    using SollaRix.Client.Extensions;
    using SollaRix.Client.UI;
    using SollaRix.Client.Camera;

    using UnityEngine;

    /// <summary>
    /// Drives the full-screen cloud transition; each cloud tween reports completion, and the state
    /// changes only after all of them finish.
    /// </summary>
    public class CloudsController : MonoBehaviour
    {
        /// <summary>
        /// The <see cref="TweenPosition"/> components of cloud objects.
        /// </summary>
        [SerializeField]
        private TweenPosition[] Clouds;

        /// <summary>
        /// Indicates if the clouds are enabled.
        /// </summary>
        [SerializeField]
        private bool _areCloudsEnabled = true;

        /// <summary>
        /// Indicates if the coroutine is complete.
        /// </summary>
        private bool coroutineIsComplete;

        /// <summary>
        /// The callback on clouds shown complete.
        /// </summary>
        public Action CloudsShown = () => { };

        /// <summary>
        /// The callback on clouds hidden complete.
        /// </summary>
        public Action CloudsHidden = () => { };

        /// <summary>
        /// Gets a value indicating whether the clouds are shown.
        /// </summary>
        public bool IsCloudsShown { get; private set; }
        
        /// <summary>
        /// Hides the clouds.
        /// </summary>
        public void HideClouds(int frames = 3)
        {
            if (this.gameObject.activeInHierarchy)
            {
                // Initialize may not have run yet if Awake has not fired, so tween callbacks are
                // wired here before any tween plays.
                if (!this._isInitialized)
                {
                    this.Initialize();
                }

                // The camera is set to its widest zoom before the clouds part.
                CameraController.Instance.SuperCamera.OrthographicSize = CameraController.Instance.SuperCamera.MaxHeight;

                // Waits the given number of frames before reversing the tweens.
                GameLogic.Instance.AfterFrames(
                    frames,
                    () =>
                        {
                            this._currentMoveToShow = false;

                            MusicManager.PlayScreenChangeSound();
                            for (int i = 0, length = this.Clouds.Length; i < length; i++)
                            {
                                this.Clouds[i].PlayReverse();
                            }

                            // The hidden event is raised by this timer as well as by the last
                            // tween finishing; whichever runs first fires it, and RaiseHiddenEvent
                            // does nothing once a show has started.
                            this.StartCoroutine(this.HiddenEventCoroutine());

                            // Clearing the shown callback means a callback registered for one show
                            // is never run by a later one.
                            this.CloudsShown = () => { };
                            this._callbacksCounter = 0;
                        });
            }
            else
            {
                // An inactive object cannot run coroutines, so the state is settled and the hidden
                // event raised directly.
                Debug.LogWarning("Trying to hide clouds when they are already hidden");
                this.IsCloudsShown = false;
                if (!this.coroutineIsComplete)
                {
                    this.StopCoroutine(this.HiddenEventCoroutine());
                    this.RaiseHiddenEvent();
                }

            }
        }

        /// <summary>
        /// Shows the clouds.
        /// </summary>
        public void ShowClouds()
        {
            if (!this._isInitialized)
            {
                this.Initialize();
            }

            this._currentMoveToShow = true;
            this.gameObject.SetActive(true);

            MusicManager.PlayScreenChangeSound();
            // Reset so the counter in OnTweeningFinished counts only this run's tweens.
            this._callbacksCounter = 0;

            if (this._areCloudsEnabled)
            {
                for (int i = 0, length = this.Clouds.Length; i < length; i++)
                {
                    this.Clouds[i].PlayForward();
                }
            }
            else
            {
                // With clouds disabled no tween finishes, so completion is forced at once.
                this.OnTweeningFinished();
            }
        }

        /// <summary>
        /// Performs actions on instance awakening.
        /// </summary>
        private void Awake()
        {
            if (!this._isInitialized)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Indicates if the control was initialized.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Indicates the incoming action - moving clouds away or back.
        /// </summary>
        private bool _currentMoveToShow;

        /// <summary>
        /// Counts the <see cref="Clouds"/> actions.
        /// </summary>
        private int _callbacksCounter;
        
        /// <summary>
        /// Performs actions on each <see cref="Clouds"/> tweening action completion.
        /// Used to determine clouds view state after the tweening.
        /// </summary>
        private void OnTweeningFinished()
        {
            if (this._areCloudsEnabled)
            {
                this._callbacksCounter++;
            }
            else
            {
                // Disabled clouds count as all finished in one call.
                this._callbacksCounter = this.Clouds.Length;
            }

            if (this._callbacksCounter >= this.Clouds.Length)
            {
                if (this._currentMoveToShow)
                {
                    this.IsCloudsShown = true;

                    this.CloudsShown.SafeInvoke();
                }
                else
                {
                    this.IsCloudsShown = false;
                    if (!this.coroutineIsComplete)
                    {
                        this.StopCoroutine(this.HiddenEventCoroutine());
                        this.RaiseHiddenEvent();
                    }

                    // Deactivated only after the hide completes, which is what sends later
                    // HideClouds calls to the inactive branch.
                    this.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        private void Initialize()
        {
            this._isInitialized = true;

            for (int i = 0, length = this.Clouds.Length; i < length; i++)
            {
                this.Clouds[i].AddOnFinished(new EventDelegate(this.OnTweeningFinished));
            }

            // Assigning replaces any earlier hidden handler; the second handler is then added
            // after it.
            GameUI.CloudsController.CloudsHidden = CameraController.Instance.Inscribe;
            GameUI.CloudsController.CloudsHidden += CameraController.Instance.ShiftCameraToCastleCenter_Instant;
        }

        private IEnumerator HiddenEventCoroutine()
        {
            this.coroutineIsComplete = false;
            yield return new WaitForSeconds(CameraController.Instance.ZoomCloudDelay);
            this.RaiseHiddenEvent();
            this.coroutineIsComplete = true;
        }

        private void RaiseHiddenEvent()
        {
            if (!this._currentMoveToShow)
            {
                this.CloudsHidden.SafeInvoke();
            }
        }
    }
}
