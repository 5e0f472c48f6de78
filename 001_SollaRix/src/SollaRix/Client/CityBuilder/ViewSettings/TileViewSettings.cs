/*
 * Plain tiles have no extra settings. GetView reuses the tile's TileViewComponent or adds one, so
 * repeated calls return the same component.
 */
using SollaRix.Client.CityBuilder.TileView;

namespace SollaRix.Client.CityBuilder.ViewSettings
{
    public sealed class TileViewSettings : ViewSettingsBase
    {
        public override ITileViewComponent GetView(TileComponent tileComponent)
        {
            return tileComponent.GetComponent<TileViewComponent>()
                   ?? tileComponent.gameObject.AddComponent<TileViewComponent>();
        }
    }
}
