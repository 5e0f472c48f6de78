/*
 * Opens and closes the battle map screen. Opening hides the player castle panel, shows the screen,
 * initializes the PvE map and subscribes to the close button; closing hides the screen and removes
 * that subscription.
 */
using System;
using Assets.Scripts.Contexts;
using Assets.Scripts.UIScreens.BattleMap.PVE;
using SollaRix.Client.UI;
using UnityEngine;

namespace Assets.Scripts.UIScreens.BattleMap
{
    [Serializable]
    public sealed class BattleMapControls
    {
        public MapController PvEMapController;
        public UIButtonController CloseButton;
    }

    public class BattleMapController : MonoBehaviour
    {
        public BattleMapControls Controls;

        public void OpenScreeen()
        {
            GameUI.PlayerCastle.SetPanelActive(false);
            GameUI.BattleMapScreen.gameObject.SetActive(true);
            Controls.PvEMapController.Initialize();

            // Each open adds one handler and each close removes one, so opens and closes must pair
            // or a single click runs the handler more than once.
            Controls.CloseButton.Click += OnCloseButtonClick;
        }

        public void CloseScreen()
        {
            GameUI.BattleMapScreen.gameObject.SetActive(false);
            Controls.CloseButton.Click -= OnCloseButtonClick;
        }

        private void OnCloseButtonClick(UIButtonController obj)
        {
            // Only in the city builder player map context does the close button reopen the castle
            // and close this screen; otherwise the error is logged and the screen stays open.
            if (ContextManager.Instance.IsCityBuilderPlayerMapContextActive())
            {
                GameUI.PlayerCastle.OpenScreen();
                CloseScreen();
            }
            else
            {
                Debug.LogError("Somehow player is in the wrong context! Check the order of calls!");
            }
        }
    }   
}
