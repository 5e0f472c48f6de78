/*
 * Lets the player pay the opponent lookup price and reports success through FindOpponentRequest,
 * whose argument says whether a resource conversion was used. While enabled, the screen shows the
 * price for the current town hall level and the player's rating, and it listens to the find
 * button. A click with shield time left first opens a confirmation box; accepting sets the shield
 * to zero before the spend starts, and closing only unhooks. Handlers on the box and the spend
 * scenario are added per attempt and removed when it ends or the screen is disabled.
 */
using System;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums;
using UnityEngine;

namespace Assets.Scripts.UIScreens.BattleMap.PVP
{
    /// <summary>
    /// Pays the lookup price in Gold to search for a PvP opponent, asking first if that would
    /// drop an active shield.
    /// </summary>
    public class OpponentSelectionScreen : MonoBehaviour
    {
        [SerializeField]
        private OpponentSelectionControls controls;

        [SerializeField] private UISpendResourceScenario spendResourceScenario;

        private readonly ResourceTypes priceResourceType = ResourceTypes.Gold;

        public event Action<bool> FindOpponentRequest;

        private void OnEnable()
        {
            // The price depends on town hall level and is looked up again when the spend starts.
            int price = ReferenceDataScenario.Instance.GetOpponentLookupPrice(BuildingProcessScenario.Instance.TownHallLevel);

            controls.OpponentLookupPrice.text = price.ToUIString();
            controls.CurrentRating.text = PlayerIdentityScenario.Instance.Player.Rating.ToString();

            controls.FindOpponentButton.Click += OnFindOpponentButtonClick;

            if (spendResourceScenario == null)
            {
                Debug.LogError("spendResourceScenario is not initialized!");
            }
        }

        private void OnDisable()
        {
            UnsuscribeScenario(spendResourceScenario);
            // Reuses the close handler to unhook and hide a message box left open.
            OnDiscardShieldMessageBoxClosed(controls.DiscardShieldMessageBox);

            controls.FindOpponentButton.Click -= OnFindOpponentButtonClick;
        }

        private void OnFindOpponentButtonClick(UIButtonController buttonController)
        {
            var player = PlayerIdentityScenario.Instance.Player;

            if (player.ShieldRemains > TimeSpan.Zero)
            {
                var messageBox = controls.DiscardShieldMessageBox;

                messageBox.Accepted += OnDiscardShieldMessageBoxAccepted;
                messageBox.Closed += OnDiscardShieldMessageBoxClosed;
                messageBox.Show();
            }
            else
            {
                StartDiscardScenario();
            }
        }

        private void OnDiscardShieldMessageBoxAccepted(UIMessageBoxController messageBox)
        {
            // Unhooks and hides the box before the shield is cleared and the spend begins.
            OnDiscardShieldMessageBoxClosed(messageBox);

            PlayerIdentityScenario.Instance.Player.ShieldRemains = TimeSpan.Zero;

            StartDiscardScenario();
        }

        private void OnDiscardShieldMessageBoxClosed(UIMessageBoxController messageBox)
        {
            if (messageBox != null)
            {
                messageBox.Accepted -= OnDiscardShieldMessageBoxAccepted;
                messageBox.Closed -= OnDiscardShieldMessageBoxClosed;
                messageBox.Hide();
            }
        }

        private void OnSpendResourceFailed(UISpendResourceScenario spendScenario, bool conversionTried, bool intendedFail)
        {
            UnsuscribeScenario(spendScenario);

            // A failure after a conversion was tried leaves the battle map and opens the castle
            // screen at the shop's treasure section; other failures only unhook.
            if (conversionTried)
            {
                GameUI.BattleMapScreen.CloseScreen();
                GameUI.PlayerCastle.OpenScreen();
                GameUI.ShopController.OpenTreasureSection(false);
            }
        }

        private void OnSpendResourceSucceded(UISpendResourceScenario spendScenario, bool conversionUsed)
        {
            UnsuscribeScenario(spendScenario);
            // Unhooks before raising, so one successful spend raises FindOpponentRequest once.
            FindOpponentRequest.SafeInvoke(conversionUsed);
        }

        private void StartDiscardScenario()
        {
            if (spendResourceScenario != null)
            {
                int price = ReferenceDataScenario.Instance.GetOpponentLookupPrice(BuildingProcessScenario.Instance.TownHallLevel);

                // Subscribed per attempt; both result handlers call UnsuscribeScenario, so a
                // finished attempt leaves no handlers behind.
                spendResourceScenario.Succeed += OnSpendResourceSucceded;
                spendResourceScenario.Failed += OnSpendResourceFailed;
                spendResourceScenario.StartScenario(priceResourceType, price);
            }
            else
            {
                Debug.LogError("spendResourceScenario is not initialized!");
            }
        }

        private void UnsuscribeScenario(UISpendResourceScenario spendScenario)
        {
            // The null check lets OnDisable run with an unassigned serialized field.
            if (spendScenario != null)
            {
                spendScenario.Failed -= OnSpendResourceFailed;
                spendScenario.Succeed -= OnSpendResourceSucceded;
            }
        }
    }

    [Serializable]
    public sealed class OpponentSelectionControls
    {
        public UIButtonController FindOpponentButton;
        public UILabel OpponentLookupPrice;
        public UILabel CurrentRating;
        public UIMessageBoxController DiscardShieldMessageBox;
    }
}
