/*
 * Holds the serialized controls of the map preview screen, decides whether a raid may start, and
 * closes the screen. Closing saves the camera position, then hides the map object and every
 * preview panel. Unity adds the required EnergyUpdateComponent alongside this component.
 */
using SollaRix;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.UI;
using SollaRix.Services;
using UnityEngine;

namespace Assets.Scripts.UIScreens.MapPreview
{
    [RequireComponent(typeof (EnergyUpdateComponent))]
    public sealed class MapPreviewScreen : MonoBehaviour
    {
        [System.Serializable]
        public sealed class MapPreviewControls
        {
            public GameObject Panel;

            public GameObject PlayerInfoContainer;

            public PveView PveView;
            public PvpView PvpView;
            public VisitView VisitView;

            public UIButtonController BackToLevelSelectController;
        }

        public MapPreviewControls Controls;


        /// <summary>
        /// True only on the player castle screen with at least one prepared champion; a null array
        /// counts as none.
        /// </summary>
        public static bool CanStartRaid()
        {
            if (GameLogic.Instance.GameScreen == SollaRix.Services.Screen.PlayerСastle)
            {
                var preparedChampions = TavernsManager.Instance.GetPreparedChampionTypes();
                return preparedChampions != null && preparedChampions.Length > 0;
            }

            return false;
        }

        public void CloseScreen()
        {
            // Called before the map object is deactivated below.
            CameraController.Instance.SaveCameraOverGrid();

            //Hide all panels on the screen
            CityBuilderController.Instance.MapGameObject.SetActive(false);
            // Hides all three preview views, whichever one was shown.
            Controls.PvpView.gameObject.SetActive(false);
            Controls.PveView.gameObject.SetActive(false);
            Controls.VisitView.gameObject.SetActive(false);
            Controls.Panel.SetActive(false);
            Controls.PlayerInfoContainer.SetActive(false);
            Controls.BackToLevelSelectController.SetActive(false);
        }
    }
}
