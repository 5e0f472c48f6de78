/*
 * Fills the revenge preview view from a MapPreviewModel and the attacker's rating, then shows and
 * hides that view as the context is activated and disposed. Rating gain and loss come from
 * RatingMath with the GameConst rating factors. Gold and mana loot come from RaidController with
 * the revenge mine loot multiplier.
 */
using Assets.Scripts.Contexts.CityBuilder;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.Models;
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Client;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.UI;
using SollaRix.Services.Algorithms.Rating;
using SollaRix.Services.Enums;

namespace Assets.Scripts.Contexts.ContextControllers.CityBuilder
{
    public class RevengeMapPreviewContextController : MapPreviewContextController, IContextController
    {
        private readonly RevengeView _revengeView;

        /// <summary>
        /// The same GameUI.RevengeView is passed to the base constructor and also kept here, so the
        /// base class and this class drive one view object.
        /// </summary>
        public RevengeMapPreviewContextController(RevengeMapPreviewContext context, MapContainer mapContainer, int playerRating, MapPreviewModel model)
            : base(context, GameUI.RevengeView, mapContainer)
        {
            _revengeView = GameUI.RevengeView;

            var ratingFactors = SingletonResourcesAsset<GameConst>.Instance.RatingFactors;

            _revengeView.MapName = model.Name;
            _revengeView.MapLevel = model.Level;
            // Gain and loss both compare playerRating with the map owner's model.Rating, so the
            // view shows both outcomes before the raid starts.
            _revengeView.MapRatingGain = RatingMath.AttackingPlayerAchievedRating(playerRating, model.Rating, 3, ratingFactors);
            _revengeView.MapRatingLoss = RatingMath.AttackingPlayerLostRating(playerRating, model.Rating, ratingFactors);
            _revengeView.MapGold = RaidController.CalculateAvailableLoot(ResourceTypes.Gold, SingletonResourcesAsset<GameConst>.Instance.MinesRevengeLootMultiplier, true);
            _revengeView.MapMana = RaidController.CalculateAvailableLoot(ResourceTypes.Mana, SingletonResourcesAsset<GameConst>.Instance.MinesRevengeLootMultiplier, true);
        }

        void IContextController.Activate()
        {
            if (_revengeView != null)
            {
                _revengeView.Activate();
            }
        }

        /// <summary>
        /// Because the class lists IContextController again, this explicit member is what interface
        /// callers reach. Calling base.Dispose() first keeps the base controller's cleanup before
        /// the view is deactivated.
        /// </summary>
        void IContextController.Dispose()
        {
            base.Dispose();

            if (_revengeView != null)
            {
                _revengeView.Deactivate();
            }
        }
    }
}
