/*
 * A building view with sticker visibility and an upgrade check against player resources.
 */
using SollaRix.Client.Model;

namespace SollaRix.UIScreens.Builder.Stickers.BuildingsUpgrade
{
    public interface IUpgradeableBuildingViewModel
    {
        bool StickerVisible { get; set; }

        bool CanUpgrade(IPlayerResources resources);
    }
}
