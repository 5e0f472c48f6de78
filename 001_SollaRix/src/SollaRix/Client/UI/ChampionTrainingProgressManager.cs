/*
 * Keeps one training progress widget per tavern or magic forge on the player map, anchored above
 * its tile and shown while that building is preparing or upgrading a character. The first player
 * map load switches the manager on. From then on, tavern and forge list updates and later map
 * reloads refresh every building, and ShowProgress and HideProgress let callers turn a forge's
 * widget on or off. Each refresh reinitializes the widget with its building, which recomputes its
 * total time.
 */
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.MagicForges;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using UnityEngine;
using Object = UnityEngine.Object;
using EqualityComparers = SollaRix.Client.Extensions.EqualityComparers;
 
namespace SollaRix.Client.UI
{
    public class ChampionTrainingProgressManager : MonoBehaviour
    {
        /// <summary>
        /// Template copied for each new key; it must carry a UIWidget for anchoring.
        /// </summary>
        public ChampionTrainingProgressController InstanceChampionTrainingProgressController;
        /// <summary>
        /// Widgets keyed by the id passed to OnChampionTrainingStarted. They are reused across
        /// refreshes and only dropped from the dictionary on destroy.
        /// </summary>
        private readonly Dictionary<int, ChampionTrainingProgressController> _championTrainingProgressControllers 
            = new Dictionary<int, ChampionTrainingProgressController>(EqualityComparers.Int32EqualityComparer.Instance);
        
        /// <summary>
        /// Expects the forge's tile to be on the loaded player map, because the tile is used
        /// straight away.
        /// </summary>
        public void ShowProgress(MagicForgeAvatar magicForge)
        {
            TileComponent tileComponent = PlayerMapLoader.Instance.MapContainer.TileComponent(magicForge.ClientId);
            OnChampionTrainingStarted(tileComponent, tileComponent.Id, true, magicForge);
        }

        public void HideProgress(MagicForgeAvatar magicForge)
        {
            TileComponent tileComponent = PlayerMapLoader.Instance.MapContainer.TileComponent(magicForge.ClientId);
            OnChampionTrainingStarted(tileComponent, tileComponent.Id, false, magicForge);
        }
        
        private void Awake()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
        }
        
        private void OnDestroy()
        {
            // Detaches both load handlers, because which one is attached depends on whether the
            // first map load has happened.
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            TavernsManager.Instance.TavernsListUpdated -= OnTavernsUpdated;
            MagicForgesManager.Instance.MagicForgesListUpdated -= OnMagicForgesUpdated;
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapReloadComplete;
            
            _championTrainingProgressControllers.Clear();
        }
        
        /// <summary>
        /// One-shot: swaps itself for the list update handlers, refreshes once, then attaches the
        /// reload handler for later loads.
        /// </summary>
        private void OnPlayerMapLoadComplete()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            TavernsManager.Instance.TavernsListUpdated += OnTavernsUpdated;
            MagicForgesManager.Instance.MagicForgesListUpdated += OnMagicForgesUpdated;

            OnPlayerMapReloadComplete();
            
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapReloadComplete;
        }
        
        private void OnPlayerMapReloadComplete()
        {
            OnTavernsUpdated();
            OnMagicForgesUpdated();
        }
         
        /// <summary>
        /// Shows a tavern's widget while it is preparing a character that is not yet finished, and
        /// hides it otherwise; taverns whose tile is not on the map are skipped.
        /// </summary>
        private void OnTavernsUpdated()
        {
            var mapContainer = PlayerMapLoader.Instance.MapContainer;
            if (mapContainer == null)
            {
                return;
            }
            
            var taverns = TavernsManager.Instance.Taverns;
             foreach (TavernAvatar tavernAvatar in taverns)
             {
                 int clientId = tavernAvatar.ClientId;
                 TileComponent tileComponent = mapContainer.TileComponent(clientId);
                 
                 if (tileComponent != null)
                 {
                     OnChampionTrainingStarted(tileComponent, tavernAvatar.ClientId,tavernAvatar.IsPreparingCharacter
                        && !tavernAvatar.PreparationFinished, tavernAvatar);
                 }
             }
        }

        /// <summary>
        /// Same for forges, based on upgrading a character that is not yet finished.
        /// </summary>
        private void OnMagicForgesUpdated()
        {
            if (PlayerMapLoader.Instance.MapContainer == null)
            {
                return;
            }
            
            var magicForges = MagicForgesManager.Instance.MagicForges;
            foreach (MagicForgeAvatar magicForgeAvatar in magicForges)
            {
                int clientId = magicForgeAvatar.ClientId;
                TileComponent tileComponent = PlayerMapLoader.Instance.MapContainer.TileComponent(clientId);
                if (tileComponent != null)
                {
                    OnChampionTrainingStarted(tileComponent, magicForgeAvatar.ClientId,magicForgeAvatar.IsUpgradingCharacter
                        && !magicForgeAvatar.IsCharacterUpgradeFinished, magicForgeAvatar);
                }
            }
        }
 
        /// <summary>
        /// Handles showing and hiding alike, since isActive goes to Initialize, which sets the
        /// widget's active state. A widget is created under this manager the first time a key is
        /// used, and every call reanchors it to the tile's top anchor, even when hiding.
        /// </summary>
        private void OnChampionTrainingStarted(TileComponent tileComponent, 
            int clientId, bool isActive, object building)
        {
            ChampionTrainingProgressController progressController;
            
            if (!_championTrainingProgressControllers.ContainsKey(clientId))
            {
                progressController = Object.Instantiate(InstanceChampionTrainingProgressController);
                progressController.transform.parent = transform;
                progressController.transform.localPosition = Vector3.zero;
                progressController.transform.localRotation = Quaternion.identity;
                progressController.transform.localScale = Vector3.one;

                _championTrainingProgressControllers[clientId] = progressController;
            }
            else
            {
                progressController = _championTrainingProgressControllers[clientId];
            }
            
            progressController.Initialize(isActive, building);
            
            UIAnchorsController uiAnchorsController = UIAnchorsController.GetOrAttach(tileComponent);
            SetAnchorsToTransform(progressController, uiAnchorsController.TopAnchor);
        }
 
        /// <summary>
        /// Points all four widget anchors at target and reapplies them; the controller must carry a
        /// UIWidget.
        /// </summary>
        private void SetAnchorsToTransform(ChampionTrainingProgressController championTrainingProgressController, Transform target)
        {
            UIWidget widget = championTrainingProgressController.GetComponent<UIWidget>();
            widget.topAnchor.target = target;
            widget.bottomAnchor.target = target;
            widget.leftAnchor.target = target;
            widget.rightAnchor.target = target;
            
            widget.ResetAnchors();
        }
    }
}
