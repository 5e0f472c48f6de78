using SollaRix.Services;

namespace SollaRix.Client.CityBuilder.Layouts
{
    /// <summary>
    /// A footprint in the layouts catalogue (AssetsCatalogObject.Layouts), found by Name, which is
    /// the piece type it belongs to. It is the same component as TileGridLayout, so a catalogue
    /// layout can stand as a TileComponent.Layout.
    /// </summary>
    public sealed class GridLayout : TileGridLayout
    {
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Bounds of the unrotated footprint at position: element 0 is the max, element 1 the min.
        /// </summary>
        public IntVector2[] GetMinMax(IntVector2 position)
        {
            return GetMinMax(position, 0);
        }
    }
}
