/*
 * Shows a "Full!" status icon above storage buildings in the player's city while any tracked
 * resource is at capacity, and hides the icons when no tracked resource is full. Enabling
 * subscribes to map load and unload, edit mode, selection and player updates. A map load also
 * subscribes to storage and building data changes. A map unload or a disable drops those
 * subscriptions and returns every icon to the pool. Every trigger ends in OnStoragesUpdated, which
 * decides for each storage whether to pull, update or push its icon; map loads and building data
 * changes are first delayed to the end of the frame through AfterFrame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Contexts;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.Resources.Storage;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Buildings.StatusIcons.StatusControllers
{
    public sealed class UIStoragesStatusController : UIBuildingStatusIconsControllerBase
    {
        /// <summary>
        /// Text written on every full-storage icon, including the town hall's icon.
        /// </summary>
        public string FullText = "Full!";

        /// <summary>
        /// Resource types watched for fullness. Storages of any other type get their icon pushed,
        /// and the town hall shows sprites only for these types.
        /// </summary>
        [SerializeField] private ResourceTypes[] resourceTypes = new[]
                                                                 {
                                                                     ResourceTypes.Gold
                                                                 ,   ResourceTypes.Mana
                                                                 };

        /// <summary>
        /// Read once from the PlayerModel singleton when the component is constructed, then used
        /// for every IsFull check.
        /// </summary>
        private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

        private void OnEnable()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload += OnPlayerMapUnload;

            EditController.Instance.Activated += EditOnActivated;
            EditController.Instance.Deactivated += EditOnDeactivated;

            ObjectsDragController.Instance.SelectedContainerChanged += OnSelectedContainerChanged;

            PlayerIdentityScenario.Instance.PlayerUpdate += InstanceOnPlayerUpdate;

            // Covers enabling after the player map has already loaded, when the load event has
            // already fired. The null check keeps this from running before a context manager
            // exists.
            if ( ContextManager.Instance != null && ContextManager.Instance.IsCityBuilderPlayerMapContextActive() )
            {
                OnPlayerMapLoadComplete();
            }
        }

        private void OnDisable()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload -= OnPlayerMapUnload;

            EditController.Instance.Activated -= EditOnActivated;
            EditController.Instance.Deactivated -= EditOnDeactivated;

            ObjectsDragController.Instance.SelectedContainerChanged -= OnSelectedContainerChanged;

            PlayerIdentityScenario.Instance.PlayerUpdate -= InstanceOnPlayerUpdate;
            // Drops the handlers that OnPlayerMapLoadComplete adds, so a disabled controller stops
            // reacting to storage and building changes.
            BuildingsManager.Instance.DataUpdated -= OnDataUpdated;
            ResourceStorageManager.Instance.StoragesUpdated -= OnStoragesUpdated;

            PushAll();
        }

        private void EditOnDeactivated(EditController editController, bool b)
        {
            // Leaving edit mode rebuilds the icons that EditOnActivated pushed back to the pool.
            OnStoragesUpdated(ResourceStorageManager.Instance.Storages);
        }

        private void EditOnActivated(EditController editController, MapContainer mapContainer)
        {
            // All icons are hidden while editing and come back in EditOnDeactivated.
            PushAll();
        }

        private void OnSelectedContainerChanged(
                                                    ObjectsDragController objectsDragController
                                                ,   TileComponent tileComponent
                                                )
        {
            // Selection changes during edit mode are ignored, so icons stay hidden until editing
            // ends.
            if ( EditController.Instance.Active ) return;

            OnStoragesUpdated(ResourceStorageManager.Instance.Storages);
        }

        private void OnDataUpdated()
        {
            if ( !ContextManager.Instance.IsCityBuilderPlayerMapContextActive() ) return;

            // The refresh is deferred through AfterFrame instead of running inside the data-update
            // callback.
            StartCoroutine(AfterFrame(ResourceStorageManager.Instance.Storages));
        }

        private void OnPlayerMapLoadComplete()
        {
            // Removing each handler before adding it keeps a repeated load from subscribing the
            // same handler twice.
            ResourceStorageManager.Instance.StoragesUpdated -= OnStoragesUpdated;
            ResourceStorageManager.Instance.StoragesUpdated += OnStoragesUpdated;
            BuildingsManager.Instance.DataUpdated -= OnDataUpdated;
            BuildingsManager.Instance.DataUpdated += OnDataUpdated;

            StartCoroutine(AfterFrame(ResourceStorageManager.Instance.Storages));
        }

        private void OnPlayerMapUnload()
        {
            ResourceStorageManager.Instance.StoragesUpdated -= OnStoragesUpdated;
            BuildingsManager.Instance.DataUpdated -= OnDataUpdated;

            PushAll();
        }

        private void InstanceOnPlayerUpdate(PlayerContainer playerContainer)
        {
            OnStoragesUpdated(ResourceStorageManager.Instance.Storages);
        }

        private void OnStoragesUpdated(IEnumerable<ResourceStorageBuildingComponent> storages)
        {
            if ( !ContextManager.Instance.IsCityBuilderPlayerMapContextActive() ) return;

            // When no tracked type is full, every icon held for these storages goes back to the
            // pool and the per-storage loop is skipped. Example: with Gold and Mana both below
            // capacity, all Full icons are removed at once.
            if ( resourceTypes.All(resourceType => !resources.IsFull(resourceType)) )
            {
                RemoveStorageIcons(storages);

                return;
            }

            foreach ( var storage in storages )
            {
                var tileComponent = storage.TileComponent;
                var process = BuildingsManager.Instance.GetProcess(storage.ClientId);
                var selected = tileComponent == ObjectsDragController.Instance.SelectedComponent;

                // A selected storage, or one with a running building process, shows no full icon,
                // so any icon it already has is pushed back.
                if ( selected || process != null )
                {
                    Push(tileComponent);
                }
                else if ( storage is TownHallStorageComponent )
                {
                    // The town hall stores several resource types, so its icon is built from all
                    // tracked types rather than from one ResourceType.
                    UpdateTHIcon(storage);
                }
                else
                {
                    var resourceType = (ResourceTypes) storage.ResourceType;

                    // Example with Gold full and Mana not full: a gold storage gets Full! with no
                    // resource sprite, while a mana storage has its icon pushed.
                    if ( resourceTypes.Contains(resourceType)
                      && resources.IsFull(resourceType) )
                    {
                        var control = GetIconForTile(storage);
                        control.Text = FullText;
                        control.HideResourceIcon();
                    }
                    else
                    {
                        Push(tileComponent);
                    }
                }
            }
        }

        /// <summary>
        /// Sets Full! and calls ShowResourceIcon for each full tracked type. Each call activates
        /// only the matching sprite, so the last full type in resourceTypes is the one left
        /// visible. If every tracked type is full, the sprite is hidden and only the text remains.
        /// Example: Gold full and Mana not full shows the gold sprite; both full shows plain Full!.
        /// </summary>
        [Obsolete("use storage.ResourceTypes for all buildings, also TownHall")]
        private void UpdateTHIcon(ResourceStorageBuildingComponent townHall)
        {
            var control = GetIconForTile(townHall);

            control.Text = FullText;

            var allFull = true;

            foreach ( var resourceType in resourceTypes )
            {
                if ( resources.IsFull(resourceType) )
                {
                    control.ShowResourceIcon(resourceType);
                }
                else
                {
                    allFull = false;
                }
            }

            if ( allFull )
            {
                control.HideResourceIcon();
            }
        }

        private UIBuildingStatusIconControl GetIconForTile(ResourceStorageBuildingComponent storage)
        {
            // Reuses the control already stored under the storage's ClientId. Otherwise Pull takes
            // one from the pool, registers it under the tile's Id and anchors it above the tile.
            var containsTile = Icons.ContainsKey(storage.ClientId);

            return containsTile ? Icons[storage.ClientId] : Pull(storage.TileComponent);
        }

        private void RemoveStorageIcons(IEnumerable<ResourceStorageBuildingComponent> storages = null)
        {
            // A null argument clears every icon this controller holds.
            if ( storages == null )
            {
                // Iterates over a copy because entries are removed from Icons inside the loop.
                foreach ( var pair in Icons.ToList() )
                {
                    Icons.Remove(pair.Key);
                    Push(pair.Value);
                }

                return;
            }

            foreach ( var storage in storages )
            {
                UIBuildingStatusIconControl control;

                var containsValue = Icons.TryGetValue(storage.ClientId, out control);

                // Storages that hold no icon are skipped.
                if (!containsValue) continue;

                Icons.Remove(storage.ClientId);
                Push(control);
            }
        }

        private IEnumerator AfterFrame(IEnumerable<ResourceStorageBuildingComponent> storages)
        {
            // Waits until the current frame has finished rendering, so the refresh runs after
            // everything else that frame did.
            yield return new WaitForEndOfFrame();

            OnStoragesUpdated(storages);
        }
    }
}
