/*
 * Supplies an array of SyncAsset entries for callers to read.
 */
namespace SollaRix.Client.Collections.Syncronized.Providers.Assets
{
    public interface IAssetsProvider
    {
        SyncAsset[] Assets { get; }
    }
}
