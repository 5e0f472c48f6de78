// The host (not the engine): the two scenes the client loads, built as the scene files would hold them - the root
// objects the code finds there; the engine stand-in fills the rest of their serialized references with placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Client.Camera.SuperCamera;
using Assets.Scripts.Client.Chat;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Achievements;
using Assets.Scripts.UIScreens;
using Assets.Scripts.UIScreens.ApplicationLoad;
using Assets.Scripts.UIScreens.BattleMap;
using Assets.Scripts.UIScreens.BattleMap.PVE;
using Assets.Scripts.UIScreens.BattleMap.PVP;
using Assets.Scripts.UIScreens.Builder.Buildings.BuildingInfo;
using SollaRix.Client;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.GameStart;
using SollaRix.Client.Tutorial;
using SollaRix.Client.Tutorial.UI;
using SollaRix.Client.UI;
using SollaRix.Client.UIScreens.Builder;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        /// <summary>Scene 0's name is nowhere in the code (it is loaded by index); the main level's comes from GameConst.</summary>
        public const string LoadingSceneName = "ApplicationLoading";

        /// <summary>The main level starts as the editor's scene sets it (GameLogic.GameStartBehaviour = EditorBehaviour).</summary>
        public static bool EditorStart;

        public static void Register()
        {
            EngineHost.RegisterScene(LoadingSceneName, 0, BuildLoadingScene);
            EngineHost.RegisterScene(SingletonResourcesAsset<GameConst>.Instance.MainLevelName, 1, BuildMainLevel);
            RegisterCharacterTestScene();
        }

        #region Scenes

        /// <summary>The loading scene: its objects start the program (ApplicationLoadingInitializer.Start).</summary>
        private static void BuildLoadingScene()
        {
            var uiRoot = new GameObject("UI Root (Loading)");
            Child(uiRoot, "ApplicationLoadScreen").AddComponent<ApplicationLoadScreenController>();
            new GameObject("ApplicationLoadingInitializer").AddComponent<ApplicationLoadingInitializer>();
            BuildServiceLoadingObjects(uiRoot);
            BuildTutorialLoadingObjects(uiRoot);
        }

        /// <summary>
        /// The main level, loaded additively: game logic, camera, grid and the game UI on the UI root (the tutorial
        /// library looks its markers up under GameUI's object by their path from "UI Root").
        /// </summary>
        private static void BuildMainLevel()
        {
            var gameLogic = new GameObject("GameLogic").AddComponent<GameLogic>();
            if (EditorStart) gameLogic.GameStartBehaviour = ScriptableObject.CreateInstance<EditorBehaviour>();
            // The controller finds its SuperCamera on its own object. The camera stands above the city looking down at
            // the SuperCamera's rotation (the controller moves it over the castle's centre); its children are the
            // orthographic camera of the city and the perspective one of the raid. The heights (the orthographic
            // size's range) are CityBuilderPreset's defaults.
            var camera = new GameObject("CameraController");
            var superCamera = camera.AddComponent<SuperCamera>();
            camera.transform.position = new Vector3(0f, 50f, 0f);
            camera.transform.rotation = Quaternion.Euler(superCamera.Rotation);
            superCamera.MinHeight = 5f;
            superCamera.MaxHeight = 75f;
            superCamera.DampHeight = 10f;
            superCamera.ZoomBuildingHeight = 15f;
            superCamera.Orthographic = Child(camera, "Orthographic").AddComponent<UnityEngine.Camera>();
            superCamera.Orthographic.orthographic = true;
            superCamera.Orthographic.orthographicSize = superCamera.MaxHeight;
            superCamera.Orthographic.farClipPlane = 500f;
            superCamera.Perspective = Child(camera, "Perspective").AddComponent<UnityEngine.Camera>();
            superCamera.Perspective.fieldOfView = 60f;
            superCamera.Perspective.farClipPlane = 500f;
            var cameraController = camera.AddComponent<CameraController>();
            cameraController.ZoomAnimationCurve = AnimationCurve.Linear(0f, 0f, 0.5f, 1f);
            cameraController.DampAnimationCurve = AnimationCurve.Linear(0f, 0f, 0.5f, 1f);
            cameraController.ShiftAnimationCurve = AnimationCurve.Linear(0f, 0f, 0.5f, 1f);
            new GameObject("GridLines").AddComponent<GridLinesMeshGenerator>();

            var uiRoot = new GameObject("UI Root");
            uiRoot.AddComponent<GameUI>();
            GameObject uiCamera = Child(uiRoot, "Camera");
            uiCamera.AddComponent<UnityEngine.Camera>().enabled = false;
            uiCamera.AddComponent<UICamera>();
            Child(uiRoot, "Chat").AddComponent<ChatController>();
            Child(uiRoot, "Achievements").AddComponent<AchievementsManager>();
            Child(uiRoot, "TileUI").AddComponent<TileUIController>();

            // The marker hash is what the editor stored: the object's path, the marker type and its index.
            GameObject tutorialScreen = Child(uiRoot, "TutorialScreen");
            tutorialScreen.AddComponent<TutorialScreenController>();
            typeof(TutorialMarkerComponentGeneric<TutorialMarkerComponent>).GetField("_hash", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(tutorialScreen.AddComponent<TutorialMarkerComponent>(), Path(tutorialScreen) + typeof(TutorialMarkerComponent) + "1");

            // Screens that show themselves by activating their own object start inactive.
            GameObject battleMap = Child(uiRoot, "BattleMap");
            battleMap.SetActive(false);
            battleMap.AddComponent<BattleMapController>();
            var pveMap = Child(battleMap, "PveMap").AddComponent<MapController>();
            Child(battleMap, "OpponentSelection").AddComponent<OpponentSelectionScreen>();
            GameObject inboxJournal = Child(uiRoot, "InboxJournal");
            inboxJournal.SetActive(false);
            inboxJournal.AddComponent<InboxJournalPanelController>();
            // The dialogs' shared background is a widget.
            GameObject windowBackground = Child(uiRoot, "WindowBackground");
            windowBackground.SetActive(false);
            windowBackground.AddComponent<UIWidget>();
            windowBackground.AddComponent<UIWindowBackgroundController>();

            // The info panel looks its labels and its Background child up in Awake.
            GameObject infoPanel = Child(uiRoot, "InfoPanel");
            Child(infoPanel, "Background");
            var info = infoPanel.AddComponent<InfoPanelController>();
            info.TitleObject = Child(infoPanel, "Title");
            info.LevelObject = Child(infoPanel, "Level");
            info.DescriptionObject = Child(infoPanel, "Description");
            foreach (GameObject label in new[] { info.TitleObject, info.LevelObject, info.DescriptionObject }) label.AddComponent<UILabel>();

            // Objects whose code finds a component on their own object: the castle screen's apply button holds its
            // UIButton; the progress-bar templates (inactive, cloned for each bar) their UIWidget; the campaign map's
            // castle template its selection UIPlayTween.
            var castleScreen = Child(uiRoot, "PlayerCastle").AddComponent<PlayerCastleScreen>();
            castleScreen.Controls = new PlayerCastleScreen.PlayerСastleСontrols();
            GameObject applyChanges = Child(castleScreen.gameObject, "ApplyChangesButton");
            applyChanges.AddComponent<UIButton>();
            castleScreen.Controls.ApplyChangesButton = applyChanges.AddComponent<UIButtonController>();
            castleScreen.Controls.ApplyChangesButton.Button = applyChanges.GetComponent<UIButton>();
            var buildingProgress = Child(uiRoot, "BuildingProgressManager").AddComponent<BuildingProgressManager>();
            GameObject buildingBar = Child(buildingProgress.gameObject, "BuildingProgress");
            buildingBar.SetActive(false);
            buildingBar.AddComponent<UIWidget>();
            buildingProgress.InstanceBuildingProgressController = buildingBar.AddComponent<BuildingProgressController>();
            var trainingProgress = Child(uiRoot, "ChampionTrainingProgressManager").AddComponent<ChampionTrainingProgressManager>();
            GameObject trainingBar = Child(trainingProgress.gameObject, "ChampionTrainingProgress");
            trainingBar.SetActive(false);
            trainingBar.AddComponent<UIWidget>();
            trainingProgress.InstanceChampionTrainingProgressController = trainingBar.AddComponent<ChampionTrainingProgressController>();
            GameObject castleTemplate = Child(pveMap.gameObject, "CastleTemplate");
            castleTemplate.SetActive(false);
            pveMap.Controls = new MapControllerControls { CastleTemplate = castleTemplate.AddComponent<CastleController>() };
            castleTemplate.AddComponent<UIPlayTween>();

            // The selected piece's info: its level shown through the view's formats.
            var buildingInfo = Child(uiRoot, "BuildingInfo").AddComponent<BuildingInfoManagerComponent>();
            buildingInfo.InfoView = Child(buildingInfo.gameObject, "InfoView").AddComponent<BuildingInfoViewComponent>();
            SetField(buildingInfo.InfoView, "_levelFormat", "Level {0}");
            SetField(buildingInfo.InfoView, "_contextFormat", "{0}, level {1}");

            // The one notice label of the scene (every field that shows a notice holds it), its formats in ErrorType order.
            GameObject notification = Child(uiRoot, "NotificationLabel");
            var notice = notification.AddComponent<NotificationLabelComponent>();
            GameObject noticeLabel = Child(notification, "Label");
            noticeLabel.SetActive(false);
            SetField(notice, "_label", noticeLabel.AddComponent<UILabel>());
            SetField(notice, "_duration", 3f);
            SetField(notice, "_formats", new List<string>
            {
                "This player is under a shield.",
                "This player is online now.",
                "This player is being raided now.",
                "You have no champions.",
                "Your {0} storages are full: upgrade them.",
                "All builders are busy.",
                "No opponent found.",
                "The map could not be loaded.",
                "This player can't be visited now.",
                "This raid can't be replayed."
            });

            // The objects each group of jobs finds in the main level (start/Scenes.*.cs).
            BuildCityObjects(uiRoot);
            BuildChampionObjects(uiRoot);
            BuildRaidObjects(uiRoot);
            BuildOtherPlayersObjects(uiRoot);
            BuildSocialObjects(uiRoot);
            BuildServiceObjects(uiRoot);
            BuildTutorialObjects(uiRoot);
        }

        static partial void BuildCityObjects(GameObject uiRoot);
        static partial void BuildChampionObjects(GameObject uiRoot);
        static partial void BuildRaidObjects(GameObject uiRoot);
        static partial void BuildOtherPlayersObjects(GameObject uiRoot);
        static partial void BuildSocialObjects(GameObject uiRoot);
        static partial void BuildServiceObjects(GameObject uiRoot);
        static partial void BuildTutorialObjects(GameObject uiRoot);
        static partial void BuildServiceLoadingObjects(GameObject uiRoot);
        static partial void BuildTutorialLoadingObjects(GameObject uiRoot);
        static partial void RegisterCharacterTestScene();

        /// <summary>Sets a serialized private field, as the scene file holds it.</summary>
        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        #endregion

        #region Input

        /// <summary>
        /// The live object with that name, or whose path ("UI Root/GameUI/...") is or ends with that text, or that holds a
        /// component of that type name (e.g. PlayerCastleScreen); NAME#N is the Nth of several (active ones first, then
        /// as they were made). Without #N the first is taken and all are listed.
        /// </summary>
        public static GameObject Find(string nameOrPath)
        {
            int number = 0;
            int hash = nameOrPath.LastIndexOf('#');
            if (hash > 0 && int.TryParse(nameOrPath.Substring(hash + 1), out number)) nameOrPath = nameOrPath.Substring(0, hash);
            GameObject[] found = Matches(nameOrPath);
            if (found.Length == 0 || number > found.Length) throw new ArgumentException("no object named " + nameOrPath + (number > 0 ? "#" + number : string.Empty));
            if (number == 0 && found.Length > 1)
            {
                Console.WriteLine("[host] " + found.Length + " objects named " + nameOrPath + ", took #1 (name one as NAME#N or by its path):");
                for (int i = 0; i < found.Length; i++) Console.WriteLine("  #" + (i + 1) + " " + Path(found[i]) + (found[i].activeInHierarchy ? string.Empty : " (inactive)"));
            }
            return found[Math.Max(number, 1) - 1];
        }

        private static GameObject[] Matches(string nameOrPath)
        {
            return EngineHost.AllGameObjects
                .Where(go => go.name == nameOrPath || Path(go) == nameOrPath || Path(go).EndsWith("/" + nameOrPath, StringComparison.Ordinal)
                             || go.GetComponents<Component>().Any(c => c.GetType().Name == nameOrPath))
                .OrderBy(go => go.activeInHierarchy ? 0 : 1)
                .ToArray();
        }

        /// <summary>
        /// What the screen under the object shows (the host's stand-in for looking at it): the path of each active
        /// object, with #N when several live objects share that path, the text of its label or input and the value of its
        /// progress bar or slider.
        /// </summary>
        public static void Show(GameObject root)
        {
            ILookup<string, GameObject> byPath = EngineHost.AllGameObjects.ToLookup(Path);
            Console.WriteLine("[host] show " + Path(root) + (root.activeInHierarchy ? ":" : " (inactive)"));
            foreach (Transform t in root.GetComponentsInChildren<Transform>())
            {
                GameObject go = t.gameObject;
                string path = Path(go);
                string line = "  " + path;
                if (byPath[path].Count() > 1) line += "#" + (Array.IndexOf(Matches(path), go) + 1);
                var label = go.GetComponent<UILabel>();
                var input = go.GetComponent<UIInput>();
                if (label != null) line += " \"" + label.text + "\"";
                if (input != null) line += " input \"" + input.value + "\"";
                var bar = go.GetComponent<UIProgressBar>();
                if (bar != null) line += " value " + bar.value.ToString(CultureInfo.InvariantCulture);
                var tile = go.GetComponent<TileComponent>();
                if (tile != null) line += " cell " + tile.Position.X + "," + tile.Position.Z + " at " + Point(ScreenPoint(go.transform.position));
                Console.WriteLine(line);
            }
        }

        /// <summary>The screen point (pixels from the bottom left) where the city's camera shows a world point: the inverse of its ScreenPointToRay.</summary>
        public static Vector2 ScreenPoint(Vector3 world)
        {
            if (CameraController.Instance == null) throw new ArgumentException("the main level has no camera yet");
            UnityEngine.Camera camera = CameraController.Camera.ActiveCamera;
            Vector3 local = Quaternion.Inverse(camera.transform.rotation) * (world - camera.transform.position);
            float x, y;
            if (camera.orthographic)
            {
                x = local.x / (camera.orthographicSize * camera.aspect);
                y = local.y / camera.orthographicSize;
            }
            else
            {
                float tan = Mathf.Sin(camera.fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
                x = local.x / (local.z * tan * camera.aspect);
                y = local.y / (local.z * tan);
            }
            return new Vector2((float)Math.Round((x + 1f) * 0.5f * Screen.width), (float)Math.Round((y + 1f) * 0.5f * Screen.height));
        }

        /// <summary>A screen point as `tap` takes it: "X Y".</summary>
        public static string Point(Vector2 point)
        {
            return point.x.ToString(CultureInfo.InvariantCulture) + " " + point.y.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Types the text into the object's input and presses the submit key (or sets its label's text).</summary>
        public static void Submit(GameObject go, string text)
        {
            var input = go.GetComponent<UIInput>();
            var label = go.GetComponent<UILabel>();
            if (input == null && label == null) throw new ArgumentException(go.name + " has no UIInput or UILabel");
            if (label != null) label.text = text;
            if (input == null) return;
            input.value = text;
            input.Submit();
        }

        private static HashSet<GameObject> s_Roots = new HashSet<GameObject>();
        private static HashSet<GameObject> s_OpenScreens = new HashSet<GameObject>();

        /// <summary>
        /// Logs one line when one of a UI root's screens opens: a child of the root, or a part a screen shows (a child
        /// of an open screen), becomes active or comes active.
        /// </summary>
        public static void LogOpenedScreens()
        {
            var roots = new HashSet<GameObject>();
            var open = new HashSet<GameObject>();
            foreach (GameObject root in EngineHost.AllGameObjects.Where(go => go.transform.parent == null && go.name.StartsWith("UI Root", StringComparison.Ordinal)))
            {
                roots.Add(root);
                foreach (Transform screen in root.transform)
                {
                    if (!screen.gameObject.activeInHierarchy) continue;
                    open.Add(screen.gameObject);
                    if (s_Roots.Contains(root) && !s_OpenScreens.Contains(screen.gameObject)) Console.WriteLine("[host] screen opened: " + Path(screen.gameObject));
                    foreach (Transform part in screen)
                    {
                        if (!part.gameObject.activeInHierarchy) continue;
                        open.Add(part.gameObject);
                        if (s_OpenScreens.Contains(screen.gameObject) && !s_OpenScreens.Contains(part.gameObject)) Console.WriteLine("[host] screen opened: " + Path(part.gameObject));
                    }
                }
            }
            s_Roots = roots;
            s_OpenScreens = open;
        }

        private static string Path(GameObject go)
        {
            Transform parent = go.transform.parent;
            return parent == null ? go.name : Path(parent.gameObject) + "/" + go.name;
        }

        #endregion
    }
}
