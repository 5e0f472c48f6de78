/*
 * Trap settings extend the building settings with a ruined type string. GetView attaches
 * TrapViewComponent instead, reusing one already on the tile before adding a new one.
 */
using SollaRix.Client.CityBuilder.TileView;
using SollaRix.Client.CityBuilder.TileView.Controllers;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.ViewSettings
{
    public sealed class TrapViewSettings : BuildingViewSettings
    {
        #region Inspector

        [SerializeField]
        private string _ruinedType;

        #endregion

        #region Properties

        public string RuinedType
        {
            get { return _ruinedType; }
            set { _ruinedType = value; }
        }

        #endregion
        #region IViewSettings implementation

        public override ITileViewComponent GetView(TileComponent tileComponent)
        {
            return tileComponent.GetComponent<TrapViewComponent>()
                ?? tileComponent.gameObject.AddComponent<TrapViewComponent>();
        }

        #endregion
    }
}
