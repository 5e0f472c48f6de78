/*
 * Acts as a resource building whose capacity is set to int.MaxValue when reference data loads, and
 * which calls its Activated and Deactivated handlers as Unity enables or disables it. The base
 * class's Manage returns early for sacks, so they are never registered with the storage or
 * production managers. When destroyed, a sack removes itself from
 * ResourceProductionManager.ResourceSacks.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Production
{
    public sealed class ResourceSackComponent : ResourceBuildingComponent
    {
        private readonly List<Action<ResourceSackComponent>> _activatedHandlers = new List<Action<ResourceSackComponent>>();
        private readonly List<Action<ResourceSackComponent>> _deactivatedHandlers = new List<Action<ResourceSackComponent>>();

        public ResourceProductionBuildingComponent Owner;
        public SollaRix.Services.IntVector2 Position;
        public byte Rotation;

        public event Action<ResourceSackComponent> Activated
        {
            // Handlers are kept in a list, so the same delegate can be added twice and is then
            // called twice; remove drops one occurrence.
            add { _activatedHandlers.Add(value); }
            remove { _activatedHandlers.Remove(value); }
        }

        public event Action<ResourceSackComponent> Deactivated
        {
            add { _deactivatedHandlers.Add(value); }
            remove { _deactivatedHandlers.Remove(value); }
        }

        public ResourceSackComponent()
        {

        }

        private void OnEnable()
        {
            _activatedHandlers.Invoke(this);
        }

        private void OnDisable()
        {
            _deactivatedHandlers.Invoke(this);
        }

        private void OnDestroy()
        {
            ResourceProductionManager.ResourceSacks.Remove(this);
        }

        protected sealed override void LoadReferenceData()
        {
            ResourceCapacity = int.MaxValue;
        }

        public sealed override void LoadActualState() {}
    }
}
