/*
 * Controller for the PvE map preview. It fills the shared PvE view with the map name and the
 * available gold and mana loot, activates the view, and on disposal runs the base cleanup before
 * deactivating the view.
 */
using Assets.Scripts.Contexts.CityBuilder;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using SollaRix.Client;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.UI;
using SollaRix.Services.Enums;

namespace Assets.Scripts.Contexts.ContextControllers.CityBuilder
{
    public class PvEMapPreviewContextController : MapPreviewContextController, IContextController
    {
        private readonly PveView _pveView;

        /// <summary>
        /// GameUI.PvEView is passed to the base and also stored here, so both fields refer to the
        /// same view.
        /// </summary>
        public PvEMapPreviewContextController(PvEMapPreviewContext context,
            MapContainer mapContainer, string mapName) : base(context, GameUI.PvEView, mapContainer)
        {
            _pveView = GameUI.PvEView;
            _pveView.MapName = mapName;
            // Loot is computed with the PvE mines multiplier and false as the last argument; the
            // PvP controller passes true with the PvP multiplier.
            _pveView.MapGold = RaidController.CalculateAvailableLoot(
                ResourceTypes.Gold,
                SingletonResourcesAsset<GameConst>.Instance.MinesPvELootMultiplier,
                false
            );
            _pveView.MapMana = RaidController.CalculateAvailableLoot(
                ResourceTypes.Mana,
                SingletonResourcesAsset<GameConst>.Instance.MinesPvELootMultiplier,
                false
            );
        }

        void IContextController.Activate()
        {
            if (_pveView != null)
                _pveView.Activate();
        }

        void IContextController.Dispose()
        {
            base.Dispose();

            if (_pveView != null)
                _pveView.Deactivate();
        }
    }
}
