/*
 * Battle log row for raids against the player that adds a revenge button to the base row. A click
 * first checks whether a raid can start. If it can, the row reports the raid id to listeners,
 * shows a loading widget and waits for the next context transition to finish. It then hides the
 * widget and reports that loading ended. The owning defense section uses these two events to turn
 * all revenge buttons off and back on.
 */
using System;
using Assets.Scripts.Contexts;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIScreens.Inbox;
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.UIScreens.Inbox.Journal;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Inbox.Journal.BattleLog
{
    public class DefenseItemController : BattleLogItemController
    {
        [SerializeField]
        private UIButtonController _revengeButton;

        [SerializeField]
        private UIWidget _revengeDataLoadingContainer;

        /// <summary>
        /// Carries the raid id from this row's Info.
        /// </summary>
        public event Action<int> RevengeButtonClicked;
        /// <summary>
        /// Raised once after the context transition that follows a revenge click has finished.
        /// </summary>
        public event Action RevengeDataLoaded;

        protected override void Awake()
        {
            base.Awake();

            if (_revengeButton == null)
            {
                Debug.LogError("Revenge button isn't assigned", this);
            }
            else
            {
                _revengeButton.Click += OnRevengeButtonClick;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            _revengeButton.Click -= OnRevengeButtonClick;
        }

        public override void Initialize(EventItemContainer eventItem, InboxJournalSectionControllerBase controller)
        {
            base.Initialize(eventItem, controller);

            PlayerContainer player = PlayerIdentityScenario.Instance.Player;

            if (_revengeButton != null)
            {
                // Rows where the local player is the attacker always hide the button. Other rows
                // show it only while revenge is allowed and has not been taken yet.
                if (player.Id == Info.AttackerId)
                {
                    _revengeButton.SetActive(false);
                }
                else
                {
                    _revengeButton.SetActive(Info.CanRevenge && !Info.Revenged);
                }
            }
        }

        public void DisableRevengeButton(bool flag)
        {
            // The flag is inverted: true turns the button component off, and false turns it back
            // on.
            _revengeButton.enabled = !flag;
        }
        
        private void OnRevengeButtonClick(UIButtonController obj)
        {
            // When a raid cannot start, the player sees the no-champions notice and no event is
            // raised, so the section keeps its buttons on.
            if (!MapPreviewScreen.CanStartRaid())
            {
                GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.NoChampions, null);
                return;
            }

            RevengeButtonClicked.SafeInvoke(Info.RaidId);

            if (_revengeDataLoadingContainer != null)
            {
                _revengeDataLoadingContainer.gameObject.SetActive(true);
            }
            // Waits for the transition that the revenge request leads to. The handler removes
            // itself, so it fires once.
            ContextManager.Instance.TransitionFinished += OnTransitionFinished;
        }

        private void OnTransitionFinished(bool b)
        {
            ContextManager.Instance.TransitionFinished -= OnTransitionFinished;
            if (_revengeDataLoadingContainer != null)
            {
                _revengeDataLoadingContainer.gameObject.SetActive(false);
            }
            RevengeDataLoaded.SafeInvoke();
        }
    }
}
