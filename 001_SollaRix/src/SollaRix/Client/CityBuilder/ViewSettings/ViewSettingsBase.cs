/*
 * Abstract settings MonoBehaviour whose subclasses choose which ITileViewComponent to get or
 * attach for a given tile.
 */
using UnityEngine;
using SollaRix.Client.CityBuilder.TileView;

namespace SollaRix.Client.CityBuilder.ViewSettings
{
    public abstract class ViewSettingsBase : MonoBehaviour
    {
        #region IViewSettings

        public abstract ITileViewComponent GetView(TileComponent tileComponent);

        #endregion
    }
}
