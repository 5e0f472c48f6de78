using System;
using System.Collections.Generic;
using Assets.Scripts.Client.Network.Chat;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.Controllers.Edit.Tracing;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.GameStart;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Network;
using SollaRix.Services;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using UnityEngine;
using Xunit;

namespace SollaRix.Tests.Client
{
	/// <summary>
	/// The city rules of the castle editor (placement, recorded edits) and of the mines
	/// (production over time), through EditController and the production manager's activity.
	/// </summary>
	public class CityRulesTests
	{
		/// <summary>
		/// Starts only the mines' activity, as CityBuilderController does among its managers.
		/// </summary>
		private sealed class MinesStart : GameStartBehaviourBase
		{
			/// <summary>
			/// Only the production manager's activity is started, so the frames in the mine test
			/// run production alone.
			/// </summary>
			public override void StartGame(GameLogic gameLogic, NetworkLogic networkLogic, ChatLogic chatLogic)
			{
				gameLogic.StartActivity(ResourceProductionManager.Instance);
			}

			public override void StartGameUI()
			{
			}
		}

		private static IntVector2 Cell(int x, int z)
		{
			return new IntVector2(x, z);
		}

		/// <summary>
		/// A one-cell piece; the layout is attached while the object is inactive so it wakes with
		/// its marker set.
		/// </summary>
		private static TileComponent Piece(string type, int x, int z)
		{
			var gameObject = new GameObject(type);
			gameObject.SetActive(false);
			var tile = gameObject.AddComponent<TileComponent>();
			tile.Type = type;
			tile.Position = Cell(x, z);
			tile.Layout = TileGridLayout.AttachTrapLayout(gameObject);
			gameObject.SetActive(true);
			return tile;
		}

		/// <summary>
		/// Each test starts and ends with an empty engine and no edit session.
		/// </summary>
		private static void Begin()
		{
			// Begin runs in each finally block, so a failed assert still leaves no engine objects
			// or open session for the next test.
			EngineHost.Reset();
			EditController.Instance.Clear();
		}

		private static MapContainer Map(params TileComponent[] pieces)
		{
			// The map is 10 by 10 cells, and each piece is added at its own Position.
			var map = new MapContainer(Cell(10, 10));
			foreach (var piece in pieces)
			{
				map.Add(piece);
			}
			return map;
		}

		[Fact]
		public void BuildingsStandAloneAndATrapNeedsARoad()
		{
			Begin();
			var road = Piece("RoadTier1TileB", 5, 5);
			var map = Map(Piece("HutTier1Building", 2, 2), road);
			var edit = EditController.Instance;
			var valid = new List<bool>();
			// The delegate is kept in a local so that the same instance can be unsubscribed in the
			// finally block.
			Action<bool> onValidate = valid.Add;
			edit.ValidateChanges += onValidate;
			try
			{
				edit.Activate(map);
				var hut = Piece("HutTier1Building", 2, 2);
				edit.New(hut);
				Assert.True(edit.HaveConflicts(hut));
				Assert.Same(hut, edit.ConflictedComponent);

				// A building on the road's cell still conflicts. Only the empty cell (7,7) clears
				// it.
				edit.Move(hut, hut.Position, road.Position);
				Assert.True(edit.HaveConflicts(hut));
				edit.Move(hut, hut.Position, Cell(7, 7));
				Assert.True(edit.NoProblems(hut));
				Assert.Null(edit.ConflictedComponent);

				// The trap starts on the road's cell (5,5) with no problems. At (6,5) there is no
				// road, which gives issues rather than a conflict.
				var trap = Piece("SpikesTier1Trap", 5, 5);
				edit.New(trap);
				Assert.True(edit.NoProblems(trap));
				edit.Move(trap, trap.Position, Cell(6, 5));
				Assert.True(edit.HaveIssues(trap));
				// Six calls give one value each: Activate true, the new hut on (2,2) false, the
				// move onto the road false, the move to (7,7) true, the new trap on the road true,
				// and the trap off the road false.
				Assert.Equal(new[] { true, false, false, true, true, false }, valid);
			}
			finally
			{
				edit.ValidateChanges -= onValidate;
				Begin();
			}
		}

		[Fact]
		public void MovesFoldIntoOneActionAndApplyingSendsThemInOrder()
		{
			Begin();
			var hut = Piece("HutTier1Building", 1, 1);
			var map = Map(hut);
			var edit = EditController.Instance;
			var sent = new List<object>();
			Action<EditActionBase> onProcess = sent.Add;
			// The reverted flag goes into the same list as the actions, so its place after them is
			// checked too.
			Action<EditController, bool> onDeactivated = (controller, reverted) => sent.Add(reverted);
			edit.ProcessEditAction += onProcess;
			edit.Deactivated += onDeactivated;
			try
			{
				edit.Activate(map);
				edit.Move(hut, hut.Position, Cell(2, 1));
				edit.Move(hut, hut.Position, Cell(3, 1));
				var road = Piece("RoadTier1TileB", 8, 8);
				edit.New(road);
				edit.Move(road, road.Position, Cell(8, 9));

				// Four edits make two actions. Both hut moves fold into one MoveObject that keeps
				// the starting cell (1,1), and the road's later move folds into its NewObject.
				Assert.Equal(2, edit.EditActions.Count);
				var move = Assert.IsType<MoveObject>(edit.EditActions[0]);
				Assert.Same(hut, move.TileComponent);
				Assert.Equal(Cell(1, 1), move.Position);
				Assert.True(move.IsSignificant);
				var added = Assert.IsType<NewObject>(edit.EditActions[1]);
				Assert.Same(road, added.TileComponent);

				edit.Deactivate(false);
				// Applying sends the actions in recorded order, then Deactivated with false, and
				// empties the list. The pieces stay where they were moved.
				Assert.Equal(new object[] { move, added, false }, sent);
				Assert.Empty(edit.EditActions);
				Assert.Equal(Cell(3, 1), hut.Position);
				Assert.Same(road, map.Cell(8, 9).GetTile());

				sent.Clear();
				edit.Activate(map);
				edit.Move(hut, hut.Position, Cell(4, 4));
				edit.Move(hut, hut.Position, Cell(5, 5));
				edit.Deactivate(true);
				// Reverting sends no actions, only the flag. The hut goes back to (3,1) and cell
				// (5,5) is left empty.
				Assert.Equal(new object[] { true }, sent);
				Assert.Equal(Cell(3, 1), hut.Position);
				Assert.Same(hut, map.Cell(3, 1).GetBuilding());
				Assert.Equal(0, map.Cell(5, 5).Count);
			}
			finally
			{
				edit.ProcessEditAction -= onProcess;
				edit.Deactivated -= onDeactivated;
				Begin();
			}
		}

		[Fact]
		public void AMineProducesByTheHourUpToCapacityAndPausesWhileUpgraded()
		{
			Begin();
			var gameLogic = new GameObject("GameLogic").AddComponent<GameLogic>();
			// Outside the castle screen a mine keeps its own figures instead of the catalog's.
			gameLogic.GameScreen = SollaRix.Services.Screen.None;
			gameLogic.GameStartBehaviour = ScriptableObject.CreateInstance<MinesStart>();
			var tile = Piece("GoldMineTier1Building", 3, 3);
			// Id 7 links this tile to the built container's TowerBuildingClientId and, later, to
			// the development container's ClientId.
			tile.Id = 7;
			var mine = tile.gameObject.AddComponent<ResourceProductionBuildingComponent>();
			mine.ResourceCapacity = 100;
			// 360 per hour is 0.1 per second. After 5 s the mine holds 0.5, which shows as 0.
			// After 60 s in all it holds 6, and the built container mirrors this.
			mine.ResourceProductionRate = 360;
			var built = new TbBuiltContainer { TowerBuildingClientId = 7 };
			var buildings = BuildingsManager.Instance;
			buildings.Finished.Add(built);
			try
			{
				EngineHost.RunFrame(5f);
				Assert.Equal(0, mine.ResourceAmount);
				EngineHost.RunFrame(55f);
				Assert.Equal(6, mine.ResourceAmount);
				Assert.Equal(6, built.Amount);

				// A development container with the same id marks the mine as upgrading, and the
				// following hour adds nothing.
				buildings.Progress.Add(new TBDevContainer { ClientId = 7 });
				EngineHost.RunFrame(3600f);
				Assert.Equal(6, mine.ResourceAmount);
				buildings.Progress.Clear();

				// 100 hours would give 36000, but capacity stops the amount at 100.
				EngineHost.RunFrame(100 * 3600f);
				Assert.Equal(100, mine.ResourceAmount);
				mine.Harvest(30);
				Assert.Equal(70, mine.ResourceAmount);
				Assert.Equal(70, built.Amount);
			}
			finally
			{
				// BuildingsManager.Instance outlives the test, so its lists are cleared here even
				// when an assert fails.
				buildings.Finished.Clear();
				buildings.Progress.Clear();
				Begin();
			}
		}
	}
}
