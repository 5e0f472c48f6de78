/*
 * Shared base for the map preview controllers. It forwards the preview view's raid and back clicks
 * to the owning MapPreviewContext and prepares ResourceProductionManager for the previewed map.
 * Subclasses supply the view, handle activation themselves and must call this Dispose from their
 * own IContextController.Dispose.
 */
using Assets.Scripts.Contexts.CityBuilder;
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Client;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.UI;
using SollaRix.Services.Algorithms.Rating;
using SollaRix.Services.Enums;

namespace Assets.Scripts.Contexts.ContextControllers.CityBuilder
{
    public abstract class MapPreviewContextController
    {
        private readonly MapPreviewContext _context;
        private readonly PveView _view;

        protected MapPreviewContextController(MapPreviewContext context, PveView view, MapContainer mapContainer)
        {
            _context = context;
            _view = view;
            _view.RaidClick += OnRaidClick;
            _view.BackClick += OnBackClick;

            // Reloads the actual state, engages the previewed container's cells and then
            // discharges, in that order.
            ResourceProductionManager.Instance.LoadActualState();
            ResourceProductionManager.Instance.EngageCells(mapContainer, true, true, 1);
            ResourceProductionManager.Instance.Discharge();
        }

        private void OnRaidClick(PveView pveView)
        {
            _context.StartRaid();
        }

        private void OnBackClick(MapPreviewBase mapPreviewBase)
        {
            _context.Back();
        }

        /// <summary>
        /// Removes both click handlers and deactivates the view. It is not part of
        /// IContextController, so each subclass has to call it explicitly.
        /// </summary>
        protected virtual void Dispose()
        {
            if (_view != null)
            {
                _view.RaidClick -= OnRaidClick;
                _view.BackClick -= OnBackClick;
                _view.Deactivate();
            }
        }
    }
}
