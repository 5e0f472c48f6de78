// The host (not the engine): the objects of jobs J26 (tutorial), J2 (registration) and J31 (debug and developer tools)
// as the scenes hold them: the tutorial screen's hero, balloon, input blocker and arrows, the registration screen of the
// loading scene, the persistent debug tools and the city editor screen.
using Assets.Scripts.Contexts.Input;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIScreens;
using Assets.Scripts.UIScreens.ApplicationLoad;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Tutorial.UI;
using SollaRix.Client.UI;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        /// <summary>
        /// The loading scene's registration screen (its own object is the panel it shows and hides; the input shows what
        /// is typed on the nickname label) and the debug tools, kept across scenes by DebugToolsController: the log
        /// viewer, the FPS overlay with its three-finger switch and the kill-all button.
        /// </summary>
        static partial void BuildTutorialLoadingObjects(GameObject uiRoot)
        {
            GameObject registration = Child(uiRoot, "RegistrationScreen");
            var screen = registration.AddComponent<RegistrationScreen>();
            var input = Child(registration, "NicknameInput").AddComponent<UIInput>();
            input.label = Child(input.gameObject, "NicknameLabel").AddComponent<UILabel>();
            screen.Controls = new RegistrationScreen.RegistrationControls
            {
                Panel = registration,
                NicknameInput = input,
                NicknameLabel = input.label,
                DoneButton = Button(registration, "DoneButton", "Done")
            };
            SetField(uiRoot.GetComponentInChildren<ApplicationLoadScreenController>(), "_registrationScreen", screen);

            var debugTools = new GameObject("DebugTools");
            debugTools.AddComponent<DebugToolsController>();
            GameObject reporter = Child(debugTools, "Reporter");
            reporter.AddComponent<Reporter>();
            reporter.AddComponent<ReporterGUI>();
            Child(debugTools, "FPS").AddComponent<FPSController>();
            GameObject analyzer = Child(debugTools, "PerformanceAnalyzer");
            analyzer.AddComponent<FPSGraphC>().enabled = false;
            analyzer.AddComponent<PerformanceAnalyzerController>();
            Button(debugTools, "KillemAllButton", "Kill 'em all").gameObject.AddComponent<UIKillemAllButtonController>();
        }

        /// <summary>
        /// GameUI's registration screen is the prefab it sets the layer of (a scene can't hold the loading scene's
        /// screen, which is the one shown); the tutorial screen's parts; the debug button that drops the first champion
        /// on the map; the city editor screen, whose list element (a button with its label) is cloned for each item
        /// under the grid, and for the editor's start the camera over its field and the city's input.
        /// </summary>
        static partial void BuildTutorialObjects(GameObject uiRoot)
        {
            SetField(uiRoot.GetComponent<GameUI>(), "_registration", Resources.Load<RegistrationScreen>("RegistrationScreen"));

            var tutorial = uiRoot.GetComponentInChildren<TutorialScreenController>();
            foreach (string side in new[] { "Left", "Right" })
            {
                GameObject hero = Child(tutorial.gameObject, side + "Hero");
                Tween<TweenPosition>(Child(hero, "Portrait")).gameObject.AddComponent<UISprite>().enabled = false;
                GameObject balloon = Child(hero, "Balloon");
                balloon.SetActive(false);
                SetField(tutorial, side + "HeroWidget", hero);
                SetField(tutorial, side + "HeroTextLabel", balloon.AddComponent<UILabel>());
            }
            GameObject blocker = Child(tutorial.gameObject, "BlockInput");
            blocker.SetActive(false);
            SetField(tutorial, "BlockInputGameObject", blocker);
            SetField(tutorial, "BlockInputButton", blocker.AddComponent<UIButton>());
            GameObject arrow = Child(tutorial.gameObject, "Arrow");
            arrow.SetActive(false);
            Tween<TweenPosition>(Child(arrow, "Sprite"));
            SetField(tutorial, "ArrowWidget", arrow.AddComponent<UIWidget>());
            GameObject swipeArrow = Child(tutorial.gameObject, "SwipeArrow");
            swipeArrow.SetActive(false);
            Tween<TweenPosition>(swipeArrow);
            SetField(tutorial, "swipeArrow", swipeArrow);

            Button(uiRoot, "DebugLoadChampionButton", "Load champion").gameObject.AddComponent<UIDebugLoadChampionButton>();

            GameObject cityEditor = Child(uiRoot, "CityEditor");
            GameObject panel = Child(cityEditor, "Panel");
            panel.SetActive(false);
            GameObject items = Child(panel, "ItemsSection");
            var grid = Child(items, "Grid").AddComponent<UIGrid>();
            cityEditor.AddComponent<CityEditor>().Controls = new CityEditor.CityEditorControls
            {
                Panel = panel,
                RunCastleButtonController = Button(panel, "RunCastleButton", "Run castle"),
                ShowTilesListButtonController = Button(panel, "ShowTilesListButton", "Tiles"),
                ShowTrapsListButtonController = Button(panel, "ShowTrapsListButton", "Traps"),
                ShowBuildingsListButtonController = Button(panel, "ShowBuildingsListButton", "Buildings"),
                CloseItemsListButtonController = Button(items, "CloseItemsListButton", "Close"),
                DisplayShopButtonController = Button(panel, "DisplayShopButton", "Shop"),
                SectionTitleLabel = Child(items, "SectionTitle").AddComponent<UILabel>(),
                ItemsSection = new CityEditor.CityEditorSectionControls
                {
                    Panel = items,
                    Grid = grid,
                    GridElement = Button(grid.gameObject, "GridElement", string.Empty).gameObject
                }
            };

            // The editor's start has no loading scene, so no context (the normal game's PlayerMapContext) starts the city's
            // input handler, and nothing frames the camera over the field: CityEditorComponent's field is empty, and the
            // camera's shift to its castle centre (CameraController on OnMapLoaded) finds no piece to centre on and sends
            // the camera far off the grid. The frame after the field loads, the camera is brought back over the grid as
            // CityEditor.ReOpenScreen does (RestoreCameraOverGrid: "so that it knows the field's size"), the cell under it
            // is taken again and the input starts.
            if (EditorStart)
            {
                PlayerMapLoader.Instance.OnMapLoaded += () => GameLogic.Instance.NextFrame(() =>
                {
                    CameraController.Instance.RestoreCameraOverGrid();
                    CityBuilderController.Instance.UpdateCameraCell();
                    GameLogic.Instance.StartActivity(new CityBuilderInputHandler(CityBuilderController.Instance));
                });
            }
        }

        /// <summary>A button as NGUI's prefab holds it: the UIButton on the button's object, its text on a child label.</summary>
        private static UIButtonController Button(GameObject parent, string name, string text)
        {
            GameObject go = Child(parent, name);
            var button = go.AddComponent<UIButtonController>();
            button.Button = go.AddComponent<UIButton>();
            button.Label = Child(go, "Label").AddComponent<UILabel>();
            button.Label.text = text;
            return button;
        }

        /// <summary>A tween as a scene holds it: off until the code plays it.</summary>
        private static T Tween<T>(GameObject go) where T : UITweener
        {
            var tween = go.AddComponent<T>();
            tween.duration = 0.5f;
            tween.enabled = false;
            return tween;
        }
    }
}
