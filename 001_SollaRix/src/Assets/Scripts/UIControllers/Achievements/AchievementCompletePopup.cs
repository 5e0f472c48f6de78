/*
 * Shows a popup for each completed achievement, one after another. Start checks the serialized
 * references and takes the first AnimationState of the Animation. It then creates the queue and
 * subscribes to AchievementsManager.AchievementComplete. If any check fails it returns early,
 * which leaves the queue null and the event unsubscribed. Each completion looks up design data by
 * id and queues it. ShowNext plays the popup forward, GracefullyHidePopup plays it backward after
 * _showTime, and ShowNext runs again when the clip ends. While the active context is a raid type,
 * nothing is shown.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Contexts;
using Assets.Scripts.UIScreens;
using SollaRix;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Achievement;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Achievements
{
    public class AchievementCompletePopup : MonoBehaviour
    {
        /// <summary>
        /// Achievements waiting to be shown, in completion order; filled by OnAchievementComplete
        /// and drained by ShowNext.
        /// </summary>
        private Queue<AchievementEntryContainer> _achievementsQueue;
        /// <summary>
        /// True from the start of a popup until ShowNext runs again after its hide animation;
        /// decides whether a new completion starts the cycle.
        /// </summary>
        private bool _isShowing;
        [SerializeField] private Animation _animation;
        [SerializeField] private GameObject _popup;
        private AnimationState _animationState;
        /// <summary>
        /// Seconds the popup stays up after the show animation starts and before the reverse
        /// animation begins.
        /// </summary>
        [SerializeField] private float _showTime;

        [SerializeField] private ToggleControl[] _tierInfographics;
        [SerializeField] private UILabel _title;

        // Use this for initialization
        private void Start()
        {
            if (_tierInfographics == null)
            {
                Debug.LogError("TierInfographics reference missing", this);
                return;
            }

            if (_title == null)
            {
                Debug.LogError("Title reference missing", this);
                return;
            }

            if (_animation == null)
            {
                Debug.LogError("Animation reference missing", this);
                return;
            }

            // Enumerating an Animation yields its AnimationStates; only the first clip's state is
            // used, for both showing and hiding.
            _animationState = _animation.Cast<AnimationState>().FirstOrDefault();
            
            if (!_animationState)
            {
                Debug.LogError("Unable to get animation state!", this);
                return;
            }

            _achievementsQueue = new Queue<AchievementEntryContainer>();
            AchievementsManager.Instance.AchievementComplete += OnAchievementComplete;
        }

        /// <summary>
        /// Receives the design id raised by AchievementsManager.
        /// </summary>
        private void OnAchievementComplete(int id)
        {
            var achievementEntryContainer =
                ReferenceDataScenario.Instance.AchievmentsData.FirstOrDefault(a => a.Id == id);

            if (achievementEntryContainer == null)
            {
                Debug.LogError("Unable to find any information about achievement with id: " + id);
                return;
            }

            _achievementsQueue.Enqueue(achievementEntryContainer);

            // If a popup is already cycling, the new entry just waits, because the running chain
            // of GracefullyHidePopup and ShowNext will dequeue it.
            if (!_isShowing) ShowNext(false);
        }

        private void GracefullyHidePopup()
        {
            // Speed -1 starting from normalizedTime 1 plays the show clip backwards from its end,
            // so the hide mirrors the show.
            _animationState.speed = -1f;
            _animationState.normalizedTime = 1f;
            _animation.Play();
            // Waits for the clip length so the next popup starts only after the reverse play ends;
            // true marks this call as the end of a shown popup.
            GameLogic.Instance.AfterSeconds(_animationState.length, () => ShowNext(true));
        }

        private void ShowNext(bool breakQueue)
        {
            // Reset first, so that every branch that does not start a new popup leaves the flag
            // false.
            _isShowing = false;
            if (_achievementsQueue.Count > 0)
            {
                // In a raid-type context the popup is hidden. A call that ends a popup drops the
                // rest of the queue. A call from a new completion or a context change keeps the
                // queue and waits for a non-raid context.
                if (ContextManager.Instance.ActiveContextType.IsRaidType())
                {
                    _popup.SetActive(false);

                    // A deferred call replaces any earlier ContextChanged subscription, so
                    // OnContextChanged runs once.
                    if (breakQueue) _achievementsQueue.Clear();
                    else
                    {
                        ContextManager.Instance.ContextChanged -= OnContextChanged;
                        ContextManager.Instance.ContextChanged += OnContextChanged;
                    }
                }
                else
                {
                    var achievementEntryContainer = _achievementsQueue.Dequeue();

                    _title.text = achievementEntryContainer.Name;

                    // Checks the first Tier toggles; for example, Tier 2 with three toggles checks
                    // indices 0 and 1 and unchecks index 2.
                    for (var i = 0; i < _tierInfographics.Length; i++)
                        _tierInfographics[i].Checked = achievementEntryContainer.Tier > i;

                    _popup.SetActive(true);
                    _isShowing = true;

                    _animationState.speed = 1f;
                    _animationState.normalizedTime = 0f;
                    _animation.Play();
                    GameLogic.Instance.AfterSeconds(_showTime, GracefullyHidePopup);
                }
            }
            else
                _popup.SetActive(false);
        }

        /// <summary>
        /// Ignores switches into another raid-type context; the first non-raid switch unsubscribes
        /// and resumes the queue.
        /// </summary>
        private void OnContextChanged(LocalContextType previousContextType, LocalContextType newContextType)
        {
            if (newContextType.IsRaidType())
                return;

            ContextManager.Instance.ContextChanged -= OnContextChanged;

            ShowNext(false);
        }

        private void OnDestroy()
        {
            // Detaches from the manager's event so it no longer calls into this destroyed popup.
            AchievementsManager.Instance.AchievementComplete -= OnAchievementComplete;
        }
    }
}
