using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.CityBuilder
{
    /// <summary>
    /// Scene object of the main level that draws the castle grid as a line mesh and whose game
    /// object holds the city builder (CityBuilderController.MapGameObject). Cell (x, z) is centred
    /// on GameMath.RealPosition(x, z), so lines run half a tile off the cell centres.
    /// </summary>
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(MeshRenderer))]
    public sealed class GridLinesMeshGenerator : MonoBehaviour
    {
        public static GridLinesMeshGenerator Instance { get; private set; }

        /// <summary>
        /// Renderer of the grid lines, null while no generator exists.
        /// </summary>
        public static Renderer Renderer
        {
            get { return Instance != null ? Instance.GetComponent<Renderer>() : null; }
        }

        private IntVector2 _generatedSize;

        /// <summary>
        /// Size of the map being shown, or of the last grid drawn when no map is set.
        /// </summary>
        public IntVector2 GridSize
        {
            get
            {
                var map = MapManager.Instance.Map;
                return map != null ? map.Size : _generatedSize;
            }
        }

        public Vector3 GridCenter
        {
            get
            {
                var size = GridSize;
                var tileSize = SingletonResourcesAsset<GameConst>.Instance.SizeTile;
                return new Vector3((size.X - 1) * tileSize.X / 2f, 0f, (size.Z - 1) * tileSize.Z / 2f);
            }
        }

        private void Awake()
        {
            Instance = this;
            PlayerMapLoader.Instance.OnMapLoaded += OnMapLoaded;
        }

        private void OnDestroy()
        {
            PlayerMapLoader.Instance.OnMapLoaded -= OnMapLoaded;
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private void OnMapLoaded()
        {
            var container = PlayerMapLoader.Instance.MapContainer;
            if (container != null)
            {
                Generate(container.Size);
            }
        }

        /// <summary>
        /// One line per cell border along each axis, slightly above the ground.
        /// </summary>
        private void Generate(IntVector2 size)
        {
            if (size == _generatedSize)
            {
                return;
            }
            _generatedSize = size;
            var tileSize = SingletonResourcesAsset<GameConst>.Instance.SizeTile;
            var lineCount = size.X + 1 + size.Z + 1;
            var vertices = new Vector3[lineCount * 2];
            var indices = new int[lineCount * 2];
            var minX = -tileSize.X / 2f;
            var minZ = -tileSize.Z / 2f;
            var maxX = minX + size.X * tileSize.X;
            var maxZ = minZ + size.Z * tileSize.Z;
            const float height = 0.01f;
            var v = 0;
            for (var x = 0; x <= size.X; x++)
            {
                var lineX = minX + x * tileSize.X;
                vertices[v++] = new Vector3(lineX, height, minZ);
                vertices[v++] = new Vector3(lineX, height, maxZ);
            }
            for (var z = 0; z <= size.Z; z++)
            {
                var lineZ = minZ + z * tileSize.Z;
                vertices[v++] = new Vector3(minX, height, lineZ);
                vertices[v++] = new Vector3(maxX, height, lineZ);
            }
            for (var i = 0; i < indices.Length; i++)
            {
                indices[i] = i;
            }
            var mesh = new Mesh { name = "GridLines", vertices = vertices };
            mesh.SetIndices(indices, MeshTopology.Lines, 0);
            GetComponent<MeshFilter>().mesh = mesh;
        }
    }
}
