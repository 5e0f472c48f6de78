/*
 * A small label panel that floats at a tile's top anchor and shows a building's name, level and a
 * context line built from serialized format strings. The manager drives it through Show, Hide and
 * Attach. Show activates the GameObject and fills whichever labels are assigned, while Hide
 * deactivates it and the context label. Awake only reports missing references, falling back to a
 * UIWidget on the same object for Container.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Buildings.BuildingInfo
{
    public sealed class BuildingInfoViewComponent : MonoBehaviour
    {
        public const string AnchorGameObjectName = "BuildingInfoAnchor";

        public UIWidget Container;

        public UILabel NameLabel;
        public UILabel LevelLabel;
        public UILabel ContextLabel;

        /// <summary>
        /// Composite format string that receives the level as argument 0.
        /// </summary>
        [SerializeField]
        private string _levelFormat;

        /// <summary>
        /// Composite format string that receives the name as argument 0 and the level as argument
        /// 1.
        /// </summary>
        [SerializeField]
        private string _contextFormat;

        private void Awake()
        {
            if (Container == null)
            {
                Container = GetComponent<UIWidget>();
                if (Container == null)
                {
                    Debug.LogError("Container reference missing!", this);
                }
            }

            if (NameLabel == null)
            {
                Debug.LogError("NameLabel reference missing!", this);
            }

            if (LevelLabel == null)
            {
                Debug.LogError("LevelLabel reference missing!", this);
            }

            if (ContextLabel == null)
            {
                Debug.LogError("ContextLabel reference missing!", this);
            }
        }

        public void Attach(TileComponent tileComponent)
        {
            // A null controller leaves the current anchoring unchanged.
            UIAnchorsController a = UIAnchorsController.GetOrAttach(tileComponent);
            if (a != null)
            {
                Attach(a.TopAnchor);
            }
        }

        public void Attach(Transform t)
        {
            Container.topAnchor.target = t;
            Container.leftAnchor.target = t;
            Container.rightAnchor.target = t;
            Container.bottomAnchor.target = t;
            // All four edges target the same transform, and ResetAnchors applies the new targets.
            Container.ResetAnchors();
        }

        public void Show(string buildingName, int level)
        {
            gameObject.SetActive(true);

            if (NameLabel != null)
            {
                NameLabel.text = buildingName;
            }

            if (LevelLabel != null)
            {
                LevelLabel.text = string.Format(_levelFormat, level);
            }

            if (ContextLabel != null)
            {
                ContextLabel.gameObject.SetActive(true);
                ContextLabel.text = string.Format(_contextFormat, buildingName, level);
            }
        }

        public void Show(string buildingName)
        {
            gameObject.SetActive(true);

            if (NameLabel != null)
            {
                NameLabel.text = buildingName;
            }

            if (LevelLabel != null)
            {
                // Cleared so a level from an earlier Show is not displayed.
                LevelLabel.text = string.Empty;
            }

            if (ContextLabel != null)
            {
                ContextLabel.gameObject.SetActive(true);
                // Without a level, the context line is just the name rather than _contextFormat.
                ContextLabel.text = buildingName;
            }
        }

        public void Hide()
        {
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }

            if (ContextLabel != null)
            {
                // The context label is hidden separately because Show re-enables it on its own.
                ContextLabel.gameObject.SetActive(false);
            }
        }
    }
}
