/*
 * A lazily created singleton game-logic activity that places a grave object in the city for each
 * champion grave listed by BuildingsManager and relays collection results to subscribers.
 * LocateCityChampionGraves loads one prefab from the path in GameConst, builds a tile from it at
 * each grave's position and rotation under the map object, attaches a ChampionGraveComponent
 * carrying the grave's Id and champion catalog id, and adds colliders. ChampionGraveComponent
 * calls OnCollected, which raises Collected with the granted amounts.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace SollaRix.Client.Mechanics.ChampionGraves
{
    public sealed class ChampionGravesManager : IGameLogicActivity
    {
        #region Singleton

        private static ChampionGravesManager _instance;

        #endregion

        public event Action<ChampionGraveComponent, IDictionary<ResourceTypes, int>> Collected;

        void IGameLogicActivity.Start()
        { }

        void IGameLogicActivity.Update()
        {
        }

        void IGameLogicActivity.Stop()
        { }

        void IGameLogicActivity.Destroy()
        {
            // The next Instance access then creates a fresh manager, and handlers on the old
            // Collected event are not carried over.
            _instance = null;
        }

        public static ChampionGravesManager Instance
        {
            get
            {
                return _instance ?? (_instance = new ChampionGravesManager());
            }
        }

        public void LocateCityChampionGraves()
        {
            var championGraves = BuildingsManager.Instance.ChampionGraves;
            var prefab = Resources.Load<GameObject>(SingletonResourcesAsset<GameConst>.Instance.ChampionsGraveCityPrefabResourcesPath);
            if (prefab == null)
            {
                // A missing prefab skips placement of every grave without logging anything.
                return;
            }

            foreach (var newChampionGrave in championGraves)
            {
                var tileComponent = PlayerMapLoader.CreateTileComponent(new Tile { Position = newChampionGrave.Position, Rotation = newChampionGrave.Rotation, Type = prefab.name }, prefab);
                tileComponent.transform.parent = MapManager.Instance.MapGameObject.transform;
                tileComponent.Layout = tileComponent.View.ContentGameObject.GetComponent<TileGridLayout>();

                var championGrave = tileComponent.gameObject.AddComponent<ChampionGraveComponent>();
                championGrave.Id = newChampionGrave.Id;
                championGrave.ChampionCatalogId = newChampionGrave.ChampionCatalogId;

                TileCollidersController.CreateController(tileComponent);
            }
        }

        public void OnCollected(ChampionGraveComponent championGraveComponent, IDictionary<ResourceTypes, int> resources)
        {
            Collected.SafeInvoke(championGraveComponent, resources);
        }
    }
}
