// The host (not the engine): the main level's objects of the raid jobs (J11, J12, J16) as the scene holds them -
// the raid screen's HUD, the victory/defeat panel and the PvE map's castle positions and stars; the engine stand-in
// fills the rest of their serialized references with placeholders.
using System.Reflection;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIScreens;
using Assets.Scripts.UIScreens.BattleMap.PVE;
using SollaRix.Client.UI;
using SollaRix.Client.UIScreens.Raid;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        /// <summary>The champion buttons of the raid screen's palette: one per champion a raid can take.</summary>
        private const int ChampionButtons = 3;

        static partial void BuildRaidObjects(GameObject uiRoot)
        {
            // The raid screen stays active; its HUD panel shows while a raid runs.
            GameObject raidScreen = Child(uiRoot, "RaidScreen");
            var screen = raidScreen.AddComponent<RaidScreen>();
            GameObject panel = Child(raidScreen, "Panel");
            panel.SetActive(false);
            screen.Controls = new RaidScreen.RaidСontrols
            {
                Panel = panel,
                HealthBarController = BuildHealthBar(Child(panel, "HealthBarController")),
                ChampionsPallete = BuildChampionsPallete(Child(panel, "ChampionsPallete")),
                RaidStars = Child(panel, "RaidStars").AddComponent<RaidStarsController>()
            };
            screen.Controls.RaidStars.StarIcons = new UISprite[3];
            for (int i = 0; i < 3; i++) screen.Controls.RaidStars.StarIcons[i] = Child(screen.Controls.RaidStars.gameObject, "Star" + (i + 1)).AddComponent<UISprite>();
            foreach (string name in new[] { "GoldLabel", "ManaLabel", "EnergyLabel", "NicknameLabel" })
                typeof(RaidScreen.RaidСontrols).GetField(name).SetValue(screen.Controls, Child(panel, name).AddComponent<UILabel>());
            screen.Controls.EndRaidButton = Child(panel, "EndRaidButton").AddComponent<UIButtonController>();

            // The panel after a raid is its own widget, so showing the panel shows the controller's object.
            GameObject result = Child(uiRoot, "VictoryDefeatPanel");
            result.SetActive(false);
            var victoryDefeat = result.AddComponent<VictoryDefeatPanelController>();
            victoryDefeat.Controls = new VictoryDefeatPanelController.VictoryDefeatPanelControls
            {
                Panel = result.AddComponent<UIWidget>(),
                VictoryLabel = Child(result, "VictoryLabel").AddComponent<UILabel>(),
                DefeatLabel = Child(result, "DefeatLabel").AddComponent<UILabel>(),
                Stars = new ToggleControl[3],
                // One icon a champion type, named as the type; "Empty" for none.
                ChampionIcons = new UIWidget[3],
                GoldLabel = Child(result, "GoldLabel").AddComponent<UILabel>(),
                ManaLabel = Child(result, "ManaLabel").AddComponent<UILabel>(),
                // The rating shows or hides with its container.
                RatingLabel = Child(Child(result, "Rating"), "RatingLabel").AddComponent<UILabel>(),
                ReturnButton = Child(result, "ReturnButton").AddComponent<UIButtonController>()
            };
            victoryDefeat.Controls.VictoryLabel.text = "Victory";
            victoryDefeat.Controls.DefeatLabel.text = "Defeat";
            for (int i = 0; i < 3; i++)
            {
                GameObject star = Child(result, "Star" + (i + 1));
                victoryDefeat.Controls.Stars[i] = new ToggleControl { Active = Child(star, "Active").AddComponent<UISprite>(), Passive = Child(star, "Passive").AddComponent<UISprite>() };
            }
            string[] icons = { "Knight", "Ranger", "Empty" };
            for (int i = 0; i < icons.Length; i++) victoryDefeat.Controls.ChampionIcons[i] = Child(result, icons[i]).AddComponent<UIWidget>();

            // The PvE map: a castle position (in the map art's pixels) for each campaign level, and a scroll view
            // that is an NGUI panel.
            GameObject pveMap = uiRoot.transform.FindChild("BattleMap/PveMap").gameObject;
            var mapController = pveMap.GetComponent<MapController>();
            var positions = new Vector2[10];
            for (int i = 0; i < positions.Length; i++) positions[i] = new Vector2(i % 2 == 0 ? 300f : 700f, 300f + 400f * i);
            typeof(MapController).GetField("_castlePositions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mapController, positions);
            GameObject scrollView = Child(pveMap, "ScrollView");
            scrollView.AddComponent<UIPanel>();
            mapController.Controls = mapController.Controls ?? new MapControllerControls();
            mapController.Controls.ScrollView = scrollView.AddComponent<UIScrollView>();
            // The castle template's stars, shown for a won map: one child a star, the first StarsAmount of them shown.
            CastleController castle = mapController.Controls.CastleTemplate;
            GameObject stars = Child(castle.gameObject, "StarsContainer");
            stars.SetActive(false);
            for (int i = 0; i < 3; i++) Child(stars, "Star" + (i + 1)).AddComponent<UISprite>();
            SetField(castle, "_visitedStateControls", new CastleVisitedStateControls { StarsContainer = stars.AddComponent<UIWidget>() });
        }

        /// <summary>
        /// The health bar is a widget; its grid's first child is its frame and the health items follow it.
        /// </summary>
        private static HealthBarController BuildHealthBar(GameObject go)
        {
            go.AddComponent<UIWidget>();
            var healthBar = go.AddComponent<HealthBarController>();
            healthBar.Grid = Child(go, "Grid").AddComponent<UIGrid>();
            Child(healthBar.Grid.gameObject, "Frame");
            healthBar.Background = Child(go, "Background").AddComponent<UISprite>();
            healthBar.Background.gameObject.AddComponent<TweenScale>().enabled = false;
            GameObject item = Child(go, "HealthItem");
            item.SetActive(false);
            healthBar.HealthItem = item.AddComponent<UIProgressBar>();
            return healthBar;
        }

        /// <summary>A button a champion: a collider to be clicked, and the palette it tells.</summary>
        private static ChampionsPalleteController BuildChampionsPallete(GameObject go)
        {
            var pallete = go.AddComponent<ChampionsPalleteController>();
            var items = new ChampionsPalleteItemController[ChampionButtons];
            for (int i = 0; i < items.Length; i++)
            {
                GameObject button = Child(go, "Champion" + (i + 1));
                button.AddComponent<BoxCollider>();
                items[i] = button.AddComponent<ChampionsPalleteItemController>();
                typeof(ChampionsPalleteItemController).GetField("Palette", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(items[i], pallete);
            }
            typeof(ChampionsPalleteController).GetField("Items", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pallete, items);
            return pallete;
        }
    }
}
