/*
 * Adds a paid "next opponent" step on top of the revenge map preview. Activate shows the next
 * button and subscribes to its click. A click asks the spend-resource scenario to charge the
 * lookup price for the current town hall level. Only a successful spend raises NextClick, which
 * passes on whether crystals were spent. Both outcome handlers detach from the scenario, so each
 * click's subscription lasts for a single spend attempt.
 */
using System;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.Extensions;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Enums;
using UnityEngine;

namespace Assets.Scripts.UIScreens.MapPreview
{
    public class PvpView : RevengeView
    {
        [SerializeField] private UIButtonController _nextButtonController;
        [SerializeField] private UILabel _nextOpponentPriceLabel;
        [SerializeField] private Color _priceAvailableColor;
        [SerializeField] private Color _priceUnavailableColor;
        [SerializeField] private UISpendResourceScenario _spendResourceScenario;
        /// <summary>
        /// The same resource type drives both the affordability colour of the price label and the
        /// resource charged by the spend scenario.
        /// </summary>
        [SerializeField] private ResourceTypes _priceResourceType;

        private int _nextOpponentPrice;
        /// <summary>
        /// Captured once when the component is constructed, so PlayerModel.Instance has to exist by
        /// then.
        /// </summary>
        private readonly IPlayerResources _resources = PlayerModel.Instance.Resources;

        /// <summary>
        /// Raised with this view and the crystalsSpend flag from the spend scenario, and only after
        /// a successful spend.
        /// </summary>
        public event Action<PvpView, bool> NextClick;

        public int NextOpponentPrice
        {
            get { return _nextOpponentPrice; }
            set
            {
                _nextOpponentPrice = value;
                if (_nextOpponentPriceLabel != null)
                {
                    _nextOpponentPriceLabel.text = _nextOpponentPrice.ToString();
                    // The colour is computed only when the price is assigned: it shows whether the
                    // player could discard that amount at that moment.
                    _nextOpponentPriceLabel.color = _resources.CanDiscard(_priceResourceType, value) ? _priceAvailableColor : _priceUnavailableColor;
                }
                else
                {
                    // The value is still stored when the label is missing, so the getter stays
                    // correct.
                    Debug.LogError("NextOpponentPriceLabel reference missing", this);
                }
            }
        }

        /// <summary>
        /// Missing references are only logged here, and later code null-checks each one before
        /// using it.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            if (_nextButtonController == null)
            {
                Debug.LogError("NextButtonController reference missing", this);
            }

            if (_nextOpponentPriceLabel == null)
            {
                Debug.LogError("NextOpponentPriceLabel reference missing", this);
            }

            if (_spendResourceScenario == null)
            {
                Debug.LogError("SpendResourceScenario reference missing", this);
            }
        }

        /// <summary>
        /// Activate and Deactivate must come in pairs, because each Activate adds the click handler
        /// once more.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            if (_nextButtonController != null)
            {
                _nextButtonController.SetActive(true);
                _nextButtonController.Click += NextButtonControllerOnClick;
            }
        }

        public override void Deactivate()
        {
            base.Deactivate();

            if (_nextButtonController != null)
            {
                _nextButtonController.SetActive(false);
                _nextButtonController.Click -= NextButtonControllerOnClick;
            }
        }

        private void NextButtonControllerOnClick(UIButtonController uiButtonController)
        {
            if (_spendResourceScenario != null)
            {
                // The amount charged is looked up here from the town hall level; NextOpponentPrice
                // only feeds the label.
                int price = ReferenceDataScenario.Instance.GetOpponentLookupPrice(BuildingProcessScenario.Instance.TownHallLevel);
                // The handlers are attached per click and removed by whichever outcome handler
                // fires.
                _spendResourceScenario.Succeed += OnSpendResourceSucceded;
                _spendResourceScenario.Failed += OnSpendResourceFailed;
                _spendResourceScenario.StartScenario(_priceResourceType, price);
            }
            else
            {
                Debug.LogError("MapPreviewScreen: spendResourceScenario is not initialized!");
            }
        }

        private void OnSpendResourceSucceded(UISpendResourceScenario spendScenario, bool crystalsSpend)
        {
            _spendResourceScenario.Succeed -= OnSpendResourceSucceded;
            _spendResourceScenario.Failed -= OnSpendResourceFailed;

            NextClick.SafeInvoke(this, crystalsSpend);
        }

        /// <summary>
        /// A failed spend only detaches the handlers and never raises NextClick, whatever
        /// crystalsUsed or intendedFail say.
        /// </summary>
        private void OnSpendResourceFailed(UISpendResourceScenario spendScenario, bool crystalsUsed, bool intendedFail)
        {
            _spendResourceScenario.Succeed -= OnSpendResourceSucceded;
            _spendResourceScenario.Failed -= OnSpendResourceFailed;
        }
    }
}
