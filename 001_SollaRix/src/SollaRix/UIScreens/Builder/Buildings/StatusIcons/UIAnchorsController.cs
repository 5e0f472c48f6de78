/*
 * Attaches two empty child transforms to a building tile for UI widgets to anchor to. One sits at
 * the first bounds point plus half a tile size, the other at the second bounds point minus half a
 * tile size. Status icons reach the top one through GetOrAttach.
 */
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Buildings.StatusIcons
{
    public sealed class UIAnchorsController : MonoBehaviour
    {
        private const string TopAnchorName    = "TopUIAnchor";
        private const string BottomAnchorName = "BottomUIAnchor";

        public Transform TopAnchor    { get; private set; }
        public Transform BottomAnchor { get; private set; }

        public void Initialize(TileComponent tileComponent)
        {
            // bounds[0] and bounds[1] are turned into world positions with GameMath.RealPosition,
            // then shifted by half of SizeTileVector in opposite directions.
            var bounds = tileComponent.GetBounds();
            var sizeTile = SingletonResourcesAsset<GameConst>.Instance.SizeTileVector;

            var topPosition = GameMath.RealPosition(bounds[0]) + sizeTile / 2;
            var bottomPosition = GameMath.RealPosition(bounds[1]) - sizeTile / 2;

            // Only missing anchors are created, so calling Initialize again keeps existing anchor
            // objects and replaces only those that were destroyed.
            if ( TopAnchor == null )
            {
                TopAnchor = CreateAnchorTransform(tileComponent.transform, topPosition, TopAnchorName);
            }

            if ( BottomAnchor == null )
            {
                BottomAnchor = CreateAnchorTransform(tileComponent.transform, bottomPosition, BottomAnchorName);
            }
        }

        public static UIAnchorsController GetOrAttach(TileComponent tileComponent)
        {
            if ( tileComponent == null )
            {
                Debug.LogError("tileComponent is null!");

                return null;
            }

            // Reuses a controller already on the tile. A newly added one is initialized
            // immediately, and an existing one is reinitialized if either anchor is gone.
            var control = tileComponent.GetComponent<UIAnchorsController>();

            if ( control == null )
            {
                control = tileComponent.gameObject.AddComponent<UIAnchorsController>();

                control.Initialize(tileComponent);
            }
            else if ( control.TopAnchor == null || control.BottomAnchor == null )
            {
                control.Initialize(tileComponent);
            }

            return control;
        }

        private static Transform CreateAnchorTransform(Transform parentTransform, Vector3 position, string name)
        {
            var anchor = new GameObject(name).transform;
            // Parenting to the tile makes the anchor move with it. The position is set afterwards
            // in world space, so the anchor keeps the computed point.
            anchor.parent = parentTransform;
            anchor.position = position;

            anchor.rotation = Quaternion.identity;
            anchor.localScale = Vector3.one;

            return anchor;
        }
    }
}
