/*
 * Counts down repair timers for damaged structures on the player map. When buildings data updates
 * in that context, each damaged structure whose catalog item is destructible with a positive
 * repair time gets a StructureRestoreProgress keyed by tile id. Each frame the timers shrink by
 * unscaled time. A finished timer clears IsDamaged on the matching damage state and fires the
 * Update event, while tile views switch between ruined and built. GetProgress lets callers read a
 * timer.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.RuinedStructures;
using SollaRix.Client.Mechanics.Buildings.Riggers;
using SollaRix.Client.Network.Scenarios;
using Assets.Scripts.Contexts;
using SollaRix.Client.Extensions;

namespace SollaRix.Client.Mechanics.Buildings.RuinedBuildings
{
    public sealed class RuinedBuildingsRestoreController: IGameLogicActivity
    {
        private static RuinedBuildingsRestoreController _instance;
        /// <summary>
        /// Entries are never removed here, so a finished timer stays and keeps being decremented;
        /// OnDataUpdated also skips tile ids that are already present.
        /// </summary>
        private readonly Dictionary<int, StructureRestoreProgress> _progress = new Dictionary<int, StructureRestoreProgress>();

        public event Action Update;

        void IGameLogicActivity.Start()
        {
            BuildingsManager.Instance.DataUpdated += OnDataUpdated;
        }

        void IGameLogicActivity.Update()
        {
            if (_progress.Count <= 0)
            {
                return;
            }

            // The unscaled delta keeps repairs running in real time even when Time.timeScale is
            // changed or zero.
            TimeSpan delta = TimeSpan.FromSeconds(UnityEngine.Time.unscaledDeltaTime);
            // Views are touched only while the player map context is active; timers still advance
            // otherwise.
            MapContainer map = ContextManager.Instance.IsCityBuilderPlayerMapContextActive()
                ? PlayerMapLoader.Instance.MapContainer : null;

            bool updated = false;
            foreach (StructureRestoreProgress progress in _progress.Values)
            {
                // Example: a 30 s repair reads 20 s after 10 s of frames, and counts as finished
                // once it reaches zero or below.
                progress.Remains -= delta;
                if (progress.IsFinished)
                {
                    StructureDamageState structureDamageState = BuildingsManager.Instance.Damaged.Find(
                        d => d.ClientId == progress.ClientId);
                    // Only a state still marked damaged flips, so the event fires once per
                    // structure even though finished timers are revisited every frame.
                    if (structureDamageState != null && structureDamageState.IsDamaged)
                    {
                        structureDamageState.IsDamaged = false;
                        updated = true;
                    }
                }
                if(map != null)
                {
                    var tileComponent = map.TileComponent(progress.ClientId);
                    if(tileComponent != null &&
                        tileComponent.View != null)
                    {
                        var view = tileComponent.View;
                        // Finished tiles get the built view again every frame; unfinished ones are
                        // redrawn as ruined.
                        if(progress.IsFinished)
                        {
                            view.DisplayBuild();
                        }
                        else
                        {
                            view.DisplayRuined();
                        }
                    }
                }
            }

            if (updated)
            {
                Update.SafeInvoke();
            }
        }

        void IGameLogicActivity.Stop()
        {
            Update = null;
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }

        public static RuinedBuildingsRestoreController Instance
        {
            get { return _instance ?? (_instance = new RuinedBuildingsRestoreController()); }
        }

        public StructureRestoreProgress GetProgress(int clientId)
        {
            StructureRestoreProgress progress;
            // Returns null when the tile has no timer.
            _progress.TryGetValue(clientId, out progress);

            return progress;
        }
        
        private void OnDataUpdated()
        {
            if (!ContextManager.Instance.IsCityBuilderPlayerMapContextActive())
            {
                return;
            }
            List<StructureDamageState> damaged = BuildingsManager.Instance.Damaged;
            ReferenceDataScenario referenceData = ReferenceDataScenario.Instance;

            foreach (StructureDamageState state in damaged)
            {
                if (_progress.ContainsKey(state.ClientId))
                {
                    continue;
                }
                var catItem = referenceData.GetCatalogItem(state.CatalogId);
                if (catItem == null)
                {
                    continue;
                }
                // A new timer starts full, with Remains and Required both equal to RepairTime.
                if (catItem.IsDestructable && catItem.RepairTime > TimeSpan.Zero && state.IsDamaged)
                {
                    _progress[state.ClientId] = new StructureRestoreProgress
                    {
                        ClientId = state.ClientId,
                        CatalogId = state.CatalogId,
                        Remains = catItem.RepairTime,
                        Required = catItem.RepairTime
                    };
                }
            }
        }
    }
}
