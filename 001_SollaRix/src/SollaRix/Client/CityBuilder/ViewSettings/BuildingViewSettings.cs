/*
 * Inspector settings for buildings: two rigger type strings, one for building and one for
 * upgrading, both with setters. GetView returns the tile's BuildingViewComponent and adds one to
 * the tile's GameObject only when none exists. TrapViewSettings derives from this class and
 * replaces the view type.
 */
using UnityEngine;
using SollaRix.Client.CityBuilder.TileView;
using SollaRix.Client.CityBuilder.TileView.Controllers;

namespace SollaRix.Client.CityBuilder.ViewSettings
{
	public class BuildingViewSettings : ViewSettingsBase
	{
        #region Inspector

        [SerializeField]
	    private string _buildingRiggerType;

        [SerializeField]
        private string _upgradingRiggerType;

        #endregion

        #region Properties

	    public string BuildingRiggerType
	    {
	        get { return _buildingRiggerType; }
            set { _buildingRiggerType = value; }
	    }

        public string UpgradingRiggerType
        {
            get { return _upgradingRiggerType; }
            set { _upgradingRiggerType = value; }
        }

        #endregion
        #region IViewSettings implementation

        public override ITileViewComponent GetView(TileComponent tileComponent)
        {
            return tileComponent.GetComponent<BuildingViewComponent>()
                ?? tileComponent.gameObject.AddComponent<BuildingViewComponent>();
        }

	    #endregion
	}
}
