/*
 * Building effect contract: it reports whether it is enabled, returns an initialized copy for a
 * TileComponent, and can be destroyed.
 */
using SollaRix.Client.CityBuilder;

namespace Assets.Scripts.Client.FX.Character
{
    public interface IBuildingFX
    {
        bool IsEnabled { get; }
        IBuildingFX GetInitializedCopy(TileComponent tileComponent);

        void Destroy();
    }
}
