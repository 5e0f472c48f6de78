/*
 * Shows a status icon above each tavern on the player's map. The icon reads Train! when the tavern
 * is not preparing a character and Ready! when preparation has finished; no icon is shown while
 * preparation is still running. Map load, leaving edit mode, selection changes and tavern list
 * updates all rerun OnTavernsListUpdated, which rebuilds the icons from TavernsManager's current
 * list. Entering edit mode, unloading the map or disabling returns every icon to the pool.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.Taverns;

namespace SollaRix.UIScreens.Builder.Buildings.StatusIcons.StatusControllers
{
    public sealed class UITavernsStatusController : UIBuildingStatusIconsControllerBase
    {
        public string TrainText = "Train!";

        public string ReadyText = "Ready!";

        private void OnEnable()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload += OnPlayerMapUnload;

            EditController.Instance.Activated += EditOnActivated;
            EditController.Instance.Deactivated += EditOnDeactivated;

            ObjectsDragController.Instance.SelectedContainerChanged += OnSelectedContainerChanged;

            // Subscribes to tavern list changes only when a map is already loaded; otherwise
            // OnPlayerMapLoadComplete subscribes once the load finishes.
            if ( PlayerMapLoader.Instance.MapContainer != null )
            {
                TavernsManager.Instance.TavernsListUpdated += OnTavernsListUpdated;
            }

            // Without a map this returns at once, because OnTavernsListUpdated exits when
            // MapContainer is null.
            OnTavernsListUpdated();
        }

        private void OnDisable()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload -= OnPlayerMapUnload;

            EditController.Instance.Activated -= EditOnActivated;
            EditController.Instance.Deactivated -= EditOnDeactivated;

            ObjectsDragController.Instance.SelectedContainerChanged -= OnSelectedContainerChanged;

            TavernsManager.Instance.TavernsListUpdated -= OnTavernsListUpdated;

            PushAll();
        }

        private void OnPlayerMapLoadComplete()
        {
            TavernsManager.Instance.TavernsListUpdated += OnTavernsListUpdated;

            OnTavernsListUpdated();
        }

        private void OnPlayerMapUnload()
        {
            TavernsManager.Instance.TavernsListUpdated -= OnTavernsListUpdated;

            PushAll();
        }

        private void OnSelectedContainerChanged(
                                                  ObjectsDragController objectsDragController
                                                , TileComponent tileComponent
                                                )
        {
            // Selection changes during edit mode are ignored, so icons stay hidden until editing
            // ends.
            if ( EditController.Instance.Active ) return;

            OnTavernsListUpdated();
        }

        private void EditOnDeactivated(
                                         EditController editController
                                       , bool b
                                       )
        {
            OnTavernsListUpdated();
        }

        private void EditOnActivated(
                                       EditController editController
                                     , MapContainer mapContainer
                                     )
        {
            // All icons are hidden while editing and are rebuilt in EditOnDeactivated.
            PushAll();
        }

        private void OnTavernsListUpdated()
        {
            var taverns = TavernsManager.Instance.Taverns;

            if ( PlayerMapLoader.Instance.MapContainer == null ) return;

            foreach ( var tavern in taverns )
            {
                var tileComponent = PlayerMapLoader.Instance.MapContainer.TileComponent(tavern.ClientId);

                // A tavern with no tile in the loaded map gets no icon.
                if ( tileComponent == null ) continue;

                var process = BuildingsManager.Instance.GetProcess(tavern.ClientId);
                var selected = tileComponent == ObjectsDragController.Instance.SelectedComponent;

                // A selected tavern, or one with a running building process, shows no icon, so any
                // icon it has is pushed back.
                if ( selected || process != null )
                {
                    Push(tileComponent);
                }
                else
                {
                    // Checked before the branches so that a tavern still preparing is pushed only
                    // when it actually holds an icon.
                    var containsTile = Icons.ContainsKey((int) tileComponent.Id);

                    if ( !tavern.IsPreparingCharacter )
                    {
                        // Pull reuses the control already registered for this tile id, so repeated
                        // updates rewrite its text instead of taking new controls from the pool.
                        var control = Pull(tileComponent);

                        control.Text = TrainText;
                        control.HideResourceIcon();
                    }
                    else if ( tavern.PreparationFinished )
                    {
                        var control = Pull(tileComponent);
                        control.Text = ReadyText;
                        control.HideResourceIcon();
                    }
                    else if ( containsTile )
                    {
                        Push(tileComponent);
                    }
                }
            }
        }
    }
}
