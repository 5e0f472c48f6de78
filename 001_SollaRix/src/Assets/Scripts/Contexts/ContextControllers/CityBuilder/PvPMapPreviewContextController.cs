/*
 * Controller for the PvP opponent preview. It fills the PvP view with the opponent's name and
 * level, the rating the player could gain or lose, the available gold and mana, and the price of
 * looking up another opponent. The view's Next click is routed back to PvPMapPreviewContext, while
 * the base class handles the raid and back clicks.
 */
using Assets.Scripts.Contexts.CityBuilder;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.Models;
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Client;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Algorithms.Rating;
using SollaRix.Services.Enums;

namespace Assets.Scripts.Contexts.ContextControllers.CityBuilder
{
    public class PvPMapPreviewContextController : MapPreviewContextController, IContextController
    {
        private readonly PvPMapPreviewContext _context;
        private readonly PvpView _pvpView;

        public PvPMapPreviewContextController(PvPMapPreviewContext context,
            MapContainer mapContainer, int playerRating, MapPreviewModel model) 
            : base(context, GameUI.PvPView, mapContainer)
        {
            _context = context;
            _pvpView = GameUI.PvPView;
            var ratingFactors = SingletonResourcesAsset<GameConst>.Instance.RatingFactors;

            // The price of the next opponent lookup comes from reference data for the player's
            // current town hall level at construction time.
            var nextOpponentPrice = ReferenceDataScenario.Instance.GetOpponentLookupPrice(BuildingProcessScenario.Instance.TownHallLevel);

            _pvpView.MapName = model.Name;
            _pvpView.MapLevel = model.Level;
            // Both rating figures compare playerRating with the opponent model's rating, using the
            // same configured factors cast from the GameConst value to RatingFactors.
            _pvpView.MapRatingGain = RatingMath.AttackingPlayerAchievedRating(playerRating, model.Rating, 3, (RatingFactors)ratingFactors);
            _pvpView.MapRatingLoss = RatingMath.AttackingPlayerLostRating(playerRating, model.Rating, (RatingFactors)ratingFactors);
            _pvpView.MapGold = RaidController.CalculateAvailableLoot(ResourceTypes.Gold, SingletonResourcesAsset<GameConst>.Instance.MinesPvPLootMultiplier, true);
            _pvpView.MapMana = RaidController.CalculateAvailableLoot(ResourceTypes.Mana, SingletonResourcesAsset<GameConst>.Instance.MinesPvPLootMultiplier, true);
            _pvpView.NextOpponentPrice = nextOpponentPrice;
            // Subscribed here and removed in Dispose; the base class handles RaidClick and
            // BackClick on the same view separately.
            _pvpView.NextClick += OnNextClick;
        }

        void IContextController.Activate()
        {
            if (_pvpView != null)
                _pvpView.Activate();
        }

        void IContextController.Dispose()
        {
            base.Dispose();

            if (_pvpView != null)
            {
                _pvpView.NextClick -= OnNextClick;
                _pvpView.Deactivate();
            }
        }

        /// <summary>
        /// Asks the context for another PvP preview, passing on whether the view reported that
        /// conversion was used.
        /// </summary>
        private void OnNextClick(PvpView pvpView, bool isConversionUsed)
        {
            _context.FindNextOpponent(isConversionUsed);
        }
    }
}
