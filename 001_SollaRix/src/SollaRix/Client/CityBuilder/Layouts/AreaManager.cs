using System.Collections.Generic;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.GameMap.MapLoaders.Raid;
using SollaRix.Client.Mechanics.TrapControllers;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.Layouts
{
    /// <summary>
    /// Keeps the objects of a raid map per cell and shows only the part of the map around the
    /// runner: cells are grouped into square areas of AreaSize cells, and the area holding the
    /// runner plus the eight around it stay active.
    /// </summary>
    public sealed class AreaManager
    {
        public const int AreaSize = 10;

        /// <summary>
        /// The objects placed on one cell.
        /// </summary>
        public sealed class ObjectPool
        {
            public readonly List<GameObject> Instances = new List<GameObject>();

            public void AddInstance(GameObject instance)
            {
                if (instance != null)
                {
                    Instances.Add(instance);
                }
            }

            public void SetActive(bool active)
            {
                for (int i = 0, count = Instances.Count; i < count; i++)
                {
                    if (Instances[i] != null)
                    {
                        Instances[i].SetActive(active);
                    }
                }
            }
        }

        private readonly Dictionary<IntVector2, ObjectPool> _pools = new Dictionary<IntVector2, ObjectPool>();
        private IntVector2 _activeArea;
        private bool _haveActiveArea;

        public bool PosContains(IntVector2 position)
        {
            return _pools.ContainsKey(position);
        }

        public void AddPos(IntVector2 position)
        {
            if (!_pools.ContainsKey(position))
            {
                _pools.Add(position, new ObjectPool());
            }
        }

        public ObjectPool GetObjectPool(IntVector2 position)
        {
            ObjectPool pool;
            _pools.TryGetValue(position, out pool);
            return pool;
        }

        /// <summary>
        /// Instantiates the prefab where the structure stands (layout offset and straight-tile
        /// folding as in RaidMapLoader) under the map's object and keeps it in the pool of position.
        /// </summary>
        public GameObject Create(GameObject prefab, Structure structure, IntVector2 position)
        {
            var rotation = structure.Rotation;
            if (structure.Type != null && structure.Type.IsStraightTile())
            {
                rotation = (byte)(rotation % 2);
            }
            var realPosition = GameMath.RealPosition(structure.Position);
            var layouts = SyncAssetCollections.Layouts;
            if (layouts != null && structure.Type != null && layouts.Contains(structure.Type))
            {
                realPosition += GameMath.RealPosition(layouts.GetItem(structure.Type).GetOffset(rotation));
            }
            var instance = (GameObject)Object.Instantiate(prefab, realPosition, GameMath.RealRotation(rotation));
            instance.transform.parent = RaidMapLoader.Instance.Transform;
            instance.SetActive(true);
            Add(instance, position);
            return instance;
        }

        public void Add(GameObject instance, IntVector2 position)
        {
            AddPos(position);
            _pools[position].AddInstance(instance);
            if (_haveActiveArea)
            {
                instance.SetActive(IsInActiveArea(position));
            }
        }

        /// <summary>
        /// Arms every trap again, e.g. before a raid or a replay starts.
        /// </summary>
        public void RearmTraps()
        {
            foreach (var pool in _pools.Values)
            {
                for (int i = 0, count = pool.Instances.Count; i < count; i++)
                {
                    var instance = pool.Instances[i];
                    var trap = instance != null ? instance.GetComponent<TrapControllerBase>() : null;
                    if (trap != null)
                    {
                        trap.ArmTrap();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while position stays in the current area.
        /// </summary>
        public void ActiveArea(IntVector2 position)
        {
            if (_haveActiveArea && AreaOf(position) == _activeArea)
            {
                return;
            }
            ForceActiveArea(position);
        }

        public void ForceActiveArea(IntVector2 position)
        {
            _activeArea = AreaOf(position);
            _haveActiveArea = true;
            foreach (var pair in _pools)
            {
                pair.Value.SetActive(IsInActiveArea(pair.Key));
            }
        }

        /// <summary>
        /// The objects themselves go with the map game object.
        /// </summary>
        public void Clear()
        {
            _pools.Clear();
            _haveActiveArea = false;
        }

        private bool IsInActiveArea(IntVector2 position)
        {
            var area = AreaOf(position);
            return System.Math.Abs(area.X - _activeArea.X) <= 1 && System.Math.Abs(area.Z - _activeArea.Z) <= 1;
        }

        private static IntVector2 AreaOf(IntVector2 position)
        {
            return new IntVector2(FloorDiv(position.X), FloorDiv(position.Z));
        }

        private static int FloorDiv(int value)
        {
            return value >= 0 ? value / AreaSize : (value - AreaSize + 1) / AreaSize;
        }
    }
}
