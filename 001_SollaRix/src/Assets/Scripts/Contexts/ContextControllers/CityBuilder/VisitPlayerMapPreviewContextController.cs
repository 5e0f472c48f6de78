/*
 * Shows another player's castle preview by copying name, owner level and owner rating from the
 * MapPreviewModel into GameUI.VisitView. The view's back click becomes a call to the context's
 * Back.
 */
using Assets.Scripts.Contexts.CityBuilder;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.Models;
using Assets.Scripts.UIScreens.MapPreview;
using SollaRix.Client;
using SollaRix.Client.UI;

namespace Assets.Scripts.Contexts.ContextControllers.CityBuilder
{
	public class VisitPlayerMapPreviewContextController : IContextController
    {
        private readonly VisitPlayerMapPreviewContext _context;
        private readonly VisitView _visitView;

        public VisitPlayerMapPreviewContextController(VisitPlayerMapPreviewContext context, MapPreviewModel model)
        {
            _context = context;
            _visitView = GameUI.VisitView;

            _visitView.MapName = model.Name;
            _visitView.CastleOwnerLevel = model.Level;
            _visitView.CastleOwnerRating = model.Rating;
            // Hooked in the constructor and unhooked in Dispose, so each controller instance adds
            // one handler to the shared view.
            _visitView.BackClick += OnBackClick;
        }

        void IContextController.Activate()
        {
            if (_visitView != null)
            {
                _visitView.Activate();
            }
        }

        void IContextController.Dispose()
        {
            if (_visitView != null)
            {
                _visitView.BackClick -= OnBackClick;
                _visitView.Deactivate();
            }
        }

        /// <summary>
        /// The preview argument is not used; any back click leaves through the context.
        /// </summary>
        private void OnBackClick(MapPreviewBase preview)
        {
            _context.Back();
        }
    }
}
