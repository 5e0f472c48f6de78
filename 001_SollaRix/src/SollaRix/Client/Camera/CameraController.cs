/*
 * Drives the scene's single camera. Awake registers the one instance, detaches the camera
 * transform, initialises the city-builder and third-person modes, and re-centres on the castle
 * whenever the player map loads. Mode switches swap the delegates that Update and FixedUpdate
 * invoke, so only the chosen mode's update runs. Framing, zoom, damping and shifts run as
 * coroutines whose handles are kept so a new request of the same kind stops the running one.
 * Castle positions and sizes come from the bounding box of the loaded map's tiles, scaled by the
 * tile size.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Client.Camera.SuperCamera;
using SollaRix.Services;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using UnityEngine;

namespace SollaRix.Client.Camera
{
    /// <summary>
    /// Camera trasform mover and other utilities for camera
    /// </summary>
    [AddComponentMenu("SollaRix/CameraController")]
    public sealed class CameraController : MonoBehaviour
    {
        public CityBuilder CityBuilder;
        public ThirdPerson ThirdPerson;

        /// <summary>
        /// Each coroutine divides its curve by the last key's value and runs until the last key's
        /// time. The curve's shape sets the easing, its last key time is the duration in seconds,
        /// and its last value must not be 0.
        /// </summary>
        public AnimationCurve ZoomAnimationCurve;
        public AnimationCurve DampAnimationCurve;
        public AnimationCurve ShiftAnimationCurve;

        public float ZoomCloudDelay;

        /// <summary>
        /// Used in the divisor 2 - InscribeFactor of the framing height. With a 40 by 30 castle
        /// (diagonal 50), 0 gives a target height of 25 and 0.5 gives about 33.3, so larger values
        /// show more ground around the castle.
        /// </summary>
        public float InscribeFactor;

        public SuperCamera SuperCamera;
        public static Transform CamTransform;

        /// <summary>
        /// Set once in Awake; the static Camera and Instance accessors read it, so they only work
        /// after this component has awoken.
        /// </summary>
        private static CameraController _instance;

        /// <summary>
        /// Handles of the running zoom, damp and shift coroutines, kept so each new request of the
        /// same kind can stop the previous one first.
        /// </summary>
        private Coroutine _zooming;
        private Coroutine _damping;
        private Coroutine _shifting;

        public static SuperCamera Camera
        {
            get
            {
                return Instance.SuperCamera;
            }
        }

        public static CameraController Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Start as no-ops so Update and FixedUpdate have something to call before a camera mode is
        /// chosen.
        /// </summary>
        private Action _update = () => { };
        private Action _fixedUpdate = () => { };

        private void Awake()
        {
            // A second CameraController in the scene throws, since the static accessors can point
            // at only one instance.
            if (_instance != null) throw new Exception();
            _instance = this;

            SuperCamera = GetComponent<SuperCamera>();

            CamTransform = SuperCamera.transform;
            // Detaching the camera makes its world position independent of this object's
            // transform.
            CamTransform.parent = null;

            /* Init Cameras */
            CityBuilder.Init(SuperCamera);
            ThirdPerson.Init(SuperCamera);

            // Removing before adding keeps this handler subscribed once even if Awake runs its
            // subscription again on the same loader.
            SollaRix.Client.GameMap.MapLoaders.PlayerCastle.PlayerMapLoader.Instance.OnMapLoaded -= ShiftCameraToCastleCenter_Instant;
            SollaRix.Client.GameMap.MapLoaders.PlayerCastle.PlayerMapLoader.Instance.OnMapLoaded += ShiftCameraToCastleCenter_Instant;
        }

        private void Start()
        {
            /* Reset camera */
            ShiftCameraToCastleCenter_Instant();
            // Runs after the instant centring so the framing zoom starts over the castle centre;
            // without a loaded map it only sets the maximum height.
            Inscribe();
        }

        private void Update()
        {
            _update.SafeInvoke();
        }

        private void FixedUpdate()
        {
            _fixedUpdate.SafeInvoke();
        }

        /// <summary>
        /// Unsubscribing stops later map loads from calling into a destroyed component.
        /// </summary>
        private void OnDestroy()
        {
            _update = () => { };

            SollaRix.Client.GameMap.MapLoaders.PlayerCastle.PlayerMapLoader.Instance.OnMapLoaded -= ShiftCameraToCastleCenter_Instant;
        }

        /// <summary>
        /// Hands control to the third-person mode: ThirdPerson.Update runs from FixedUpdate, and
        /// the per-frame CityBuilder rotation update is removed, so the two modes do not drive the
        /// transform together.
        /// </summary>
        public void RequestThirdPersonCamera(Transform target)
        {
            ThirdPerson.Target = target;
            ThirdPerson.Activate();

            SuperCamera.SetPerspective();
            _update = null;
            _fixedUpdate = ThirdPerson.Update;
        }

        /// <summary>
        /// Returns to the grid view. CityBuilder.Activate turns on position limits, the projection
        /// becomes orthographic, and CityBuilder.Update, which re-applies the preset rotation, runs
        /// each frame.
        /// </summary>
        public void RequestCityBuilderCamera()
        {
            CityBuilder.Activate();

            CityBuilderController.Instance.UpdateCameraCell();

            SuperCamera.SetOrthographic();
            _update = CityBuilder.Update;
            _fixedUpdate = null;
        }

        /// <summary>
        /// Stops the per-frame CityBuilder rotation without touching the fixed-update delegate,
        /// leaving the transform to other code.
        /// </summary>
        public void CamFree()
        {
            _update = () => { };
        }

        public void SaveCameraOverGrid()
        {
            CityBuilder.SaveCameraOverGrid();
        }

        /// <summary>
        /// Re-applies the grid limits, then sets the same delegates as ActivateCityBuilder but
        /// leaves the projection as it is.
        /// </summary>
        public void RestoreCameraOverGrid()
        {
            CityBuilder.RestoreCameraOverGrid();
            _update = CityBuilder.Update;
            _fixedUpdate = null;
        }

        /// <summary>
        /// Both castle-centre shifts do nothing until the player map is loaded, because the centre
        /// comes from the map's tiles. The smooth one animates and the instant one jumps.
        /// </summary>
        public void ShiftCameraToCastleCenter_Smooth()
        {
            if (PlayerMapLoader.Instance.MapContainer != null)
            {
                ShiftCameraToTile(GetCastleCenterRealPos(), false);
            }
        }

        public void ShiftCameraToCastleCenter_Instant()
        {
            if (PlayerMapLoader.Instance.MapContainer != null)
            {
                ShiftCameraToTile(GetCastleCenterRealPos(), false, immediatelly: true);
            }
        }

        /// <summary>
        /// Converts the tile's grid position to world space and forwards it to the private
        /// overload; a null tile is only logged.
        /// </summary>
        public void ShiftCameraToTile(TileComponent tile, bool zoom, bool immediatelly = false)
        {
            if (tile == null)
            {
                Debug.Log("Tile is NULL");
                return;
            }
            Vector3 pos = tile.Position.RealPosition();
            ShiftCameraToTile(pos, zoom, immediatelly);
        }

        /// <summary>
        /// Same delegate and projection setup as RequestCityBuilderCamera, but without
        /// CityBuilder.Activate or the camera cell update.
        /// </summary>
        public void ActivateCityBuilder()
        {
            SuperCamera.SetOrthographic();
            _update = CityBuilder.Update;
            _fixedUpdate = null;
        }

        /// <summary>
        /// Zoom and damp both follow the same pattern: stop the running coroutine of that kind,
        /// then animate toward the SuperCamera height.
        /// </summary>
        public void ZoomCameraToBuilding()
        {
            if (_zooming != null) StopCoroutine(_zooming);
            _zooming = StartCoroutine(CameraZooming(SuperCamera.ZoomBuildingHeight));
        }

        public void DampCamera()
        {
            if (_damping != null) StopCoroutine(_damping);
            _damping = StartCoroutine(CameraDamping(SuperCamera.DampHeight));
        }

        /// <summary>
        /// Frames the castle at half its bounding diagonal, scaled through InscribeFactor. When a
        /// map is loaded the size is first reset to MaxHeight, so the zoom always starts from
        /// there.
        /// </summary>
        public void Inscribe()
        {
            if (_zooming != null) StopCoroutine(_zooming);
            if (PlayerMapLoader.Instance.MapContainer != null)
            {
                Vector3 size = GetCastleRealSize();
                float diag = Mathf.Sqrt(size.x * size.x + size.z * size.z);

                SuperCamera.OrthographicSize = SuperCamera.MaxHeight;
                _zooming = StartCoroutine(CameraZooming(diag / (2.0f - InscribeFactor)));
            }
            else
            {
                SuperCamera.OrthographicSize = SuperCamera.MaxHeight;
            }
        }

        /// <summary>
        /// Zooms out with the damping coroutine from the current height while smoothly re-centring.
        /// Unlike Inscribe it does not reset to MaxHeight first; without a map it jumps straight to
        /// MaxHeight.
        /// </summary>
        public void UnInscribe()
        {
            if (_damping != null) StopCoroutine(_damping);
            if (PlayerMapLoader.Instance.MapContainer != null)
            {
                Vector3 size = GetCastleRealSize();
                float diag = Mathf.Sqrt(size.x * size.x + size.z * size.z);

                ShiftCameraToCastleCenter_Smooth();
                _damping = StartCoroutine(CameraDamping(diag / (2.0f - InscribeFactor)));
            }
            else
            {
                SuperCamera.OrthographicSize = SuperCamera.MaxHeight;
            }
        }

        /// <summary>
        /// Applies one pinch frame. cameraSpeed moves the camera, then the size is multiplied by r
        /// = touchDistanceScreen / current finger distance; spreading the fingers from 100 to 200
        /// pixels gives r = 0.5 and halves the size.
        /// </summary>
        public void UpdatePosition(Vector2[] touchPositions, Vector3 cameraSpeed, float touchDistanceScreen, bool limitCameraPosition)
        {
            SuperCamera.transform.position += cameraSpeed;

            float toucDistanceGrid = GridController.Instance.GetDistanceBetweenScreenPoints(touchPositions[0], touchPositions[1], SuperCamera.ActiveCamera);

            SuperCamera sCamera = Instance.SuperCamera;

            // Below DampHeight the factor is eased toward 1 as the size nears MinHeight. With
            // MinHeight 5, DampHeight 15 and size 10, t = 0.5 and r = 0.5 becomes 0.5 + 0.5 × 0.5
            // = 0.75. At MinHeight t is 0 and the size stays unchanged.
            if (sCamera.OrthographicSize < sCamera.DampHeight)
            {
                float t = (sCamera.OrthographicSize - sCamera.MinHeight) / (sCamera.DampHeight - sCamera.MinHeight); // 0 ~ 1
                float damped = (touchDistanceScreen / toucDistanceGrid) + (1f - (touchDistanceScreen / toucDistanceGrid)) * (1f - t);
                Instance.SuperCamera.OrthographicSize = Instance.SuperCamera.OrthographicSize * damped;
            }
            else
            {
                Instance.SuperCamera.OrthographicSize = Instance.SuperCamera.OrthographicSize * (touchDistanceScreen / toucDistanceGrid);
            }

            // Clamping after both the move and the resize fits the new visible area to the grid
            // for this frame.
            if (limitCameraPosition)
            {
                CityBuilder.CameraLimitsController.LimitCameraPosition();
            }

            touchDistanceScreen = GridController.Instance.GetDistanceBetweenScreenPoints(touchPositions[0], touchPositions[1], SuperCamera.ActiveCamera);
        }

        /// <summary>
        /// Stops every coroutine on this component, including zoom, damp and shift; a pinch start
        /// calls it so animations do not fight the fingers.
        /// </summary>
        public void Reset()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Moves the camera from its start position by delta along the normalised shift curve.
        /// LerpUnclamped lets a curve that passes its last value overshoot the target and come
        /// back. After the last key the camera is clamped to the grid limits.
        /// </summary>
        IEnumerator CameraShifting(Vector3 delta, bool zoom)
        {
            Vector3 start = SuperCamera.transform.position;

            float lastValue = ShiftAnimationCurve.keys.Last().value;
            float currTime = 0;
            while (currTime < ShiftAnimationCurve.keys.Last().time)
            {
                currTime += Time.deltaTime;
                float currValue = ShiftAnimationCurve.Evaluate(currTime) / lastValue;

                SuperCamera.transform.position = Vector3.LerpUnclamped(start, start + delta, currValue);

                yield return new WaitForEndOfFrame();
            }
            CityBuilder.CameraLimitsController.LimitCameraPosition();
        }

        IEnumerator CameraZooming(float zoomHeight)
        {
            float startHeight = SuperCamera.OrthographicSize;
            // The signed gap ends the zoom on the target, whether it lies below or above the
            // start height.
            float deltaHeight = startHeight - zoomHeight;

            float lastValue = ZoomAnimationCurve.keys.Last().value;
            float currTime = 0;
            while (currTime < ZoomAnimationCurve.keys.Last().time)
            {
                currTime += Time.deltaTime;
                float currValue = ZoomAnimationCurve.Evaluate(currTime) / lastValue;
                // Worked numbers: from 75 toward 20 the gap is 55, a ratio of 0.5 gives 47.5, and
                // a ratio of 1 gives 20.
                float currHeight = currValue * deltaHeight;

                SuperCamera.OrthographicSize = startHeight - currHeight;

                yield return new WaitForEndOfFrame();
                // After every frame the zoom waits for, the loader's AllowCameraInscribe flag is
                // cleared.
                PlayerMapLoader.Instance.AllowCameraInscribe = false;
            }
        }

        IEnumerator CameraDamping(float zoomHeight)
        {
            float startHeight = SuperCamera.OrthographicSize;
            // Abs means the height only grows: size = start + ratio × |start - target|. From 10
            // toward a damp height of 15 it ends at 15.
            float deltaHeight = Mathf.Abs(startHeight - zoomHeight);

            float lastValue = DampAnimationCurve.keys.Last().value;
            float currTime = 0;
            while (currTime < DampAnimationCurve.keys.Last().time)
            {
                currTime += Time.deltaTime;
                float currValue = DampAnimationCurve.Evaluate(currTime) / lastValue;

                float currHeight = currValue * deltaHeight;

                SuperCamera.OrthographicSize = startHeight + currHeight;

                yield return new WaitForEndOfFrame();
            }
        }

        private void ShiftCameraToTile(Vector3 worldPos, bool zoom, bool immediatelly = false)
        {
            // The running shift is stopped through its stored handle.
            if (_shifting != null) StopCoroutine(_shifting);

            // The delta runs from the camera's grid projection to the target point, so shifting by
            // it brings the target to where that projection was.
            Vector3 deltaVector3 = worldPos - GridController.Instance.ProjectToGrid(SuperCamera.transform);

            // The instant jump keeps the camera's current height through CutY and skips the grid
            // clamping that the animated path does at its end.
            if (immediatelly == true)
            {
                Transform cameraTransform = SuperCamera.transform;
                cameraTransform.position = CutY(cameraTransform.position + deltaVector3, cameraTransform.position.y);
            }
            else
            {
                _shifting = StartCoroutine(CameraShifting(deltaVector3, zoom));
            }
        }

        /// <summary>
        /// Keeps x and z and replaces y with offsetY, which is 0 by default.
        /// </summary>
        private Vector3 CutY(Vector3 input, float offsetY = 0.0f)
        {
            return new Vector3(input.x, offsetY, input.z);
        }

        /// <summary>
        /// Bounding box of the tiles: GetBounds()[0] gives each tile's lower X and Z and [1] its
        /// upper ones, and the midpoint is scaled by the tile size. Tiles spanning X 2 to 10 and Z
        /// 4 to 8 with a tile size of 2 give (12, 0, 12). Callers check MapContainer first.
        /// </summary>
        private Vector3 GetCastleCenterRealPos()
        {
            IntVector2 tilesOffsetMin = IntVector2.MaxValue;
            IntVector2 tilesOffsetMax = IntVector2.MinValue;
            foreach (TileComponent tile in PlayerMapLoader.Instance.MapContainer.TileComponents)
            {
                if (tile.GetBounds()[0].X < tilesOffsetMin.X)
                {
                    tilesOffsetMin.X = tile.GetBounds()[0].X;
                }

                if (tile.GetBounds()[0].Z < tilesOffsetMin.Z)
                {
                    tilesOffsetMin.Z = tile.GetBounds()[0].Z;
                }

                if (tile.GetBounds()[1].X > tilesOffsetMax.X)
                {
                    tilesOffsetMax.X = tile.GetBounds()[1].X;
                }

                if (tile.GetBounds()[1].Z > tilesOffsetMax.Z)
                {
                    tilesOffsetMax.Z = tile.GetBounds()[1].Z;
                }
            }

            Vector3 castleCenter = new Vector3(tilesOffsetMin.X + (tilesOffsetMax.X - tilesOffsetMin.X) / 2, 0.0f, tilesOffsetMin.Z + (tilesOffsetMax.Z - tilesOffsetMin.Z) / 2);
            castleCenter.Scale(SingletonResourcesAsset<GameConst>.Instance.SizeTileVector);
            return castleCenter;
        }

        /// <summary>
        /// Same bounding box as GetCastleCenterRealPos, but it returns the extent instead. The same
        /// tiles give (8, 0, 4) before scaling and (16, 0, 8) after.
        /// </summary>
        private Vector3 GetCastleRealSize()
        {
            IntVector2 tilesOffsetMin = IntVector2.MaxValue;
            IntVector2 tilesOffsetMax = IntVector2.MinValue;
            foreach (TileComponent tile in PlayerMapLoader.Instance.MapContainer.TileComponents)
            {
                if (tile.GetBounds()[0].X < tilesOffsetMin.X)
                {
                    tilesOffsetMin.X = tile.GetBounds()[0].X;
                }

                if (tile.GetBounds()[0].Z < tilesOffsetMin.Z)
                {
                    tilesOffsetMin.Z = tile.GetBounds()[0].Z;
                }

                if (tile.GetBounds()[1].X > tilesOffsetMax.X)
                {
                    tilesOffsetMax.X = tile.GetBounds()[1].X;
                }

                if (tile.GetBounds()[1].Z > tilesOffsetMax.Z)
                {
                    tilesOffsetMax.Z = tile.GetBounds()[1].Z;
                }
            }

            Vector3 castleSize = new Vector3(tilesOffsetMax.X - tilesOffsetMin.X, 0.0f, tilesOffsetMax.Z - tilesOffsetMin.Z);
            castleSize.Scale(SingletonResourcesAsset<GameConst>.Instance.SizeTileVector);
            return castleSize;
        }
    }
}
