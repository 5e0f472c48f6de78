/*
 * Runs a champion through the raid's fixed frames on a small waypoint graph and checks its
 * movement, a chain trap's damage and an ultimate's cooldown. xUnit builds a new instance for each
 * test, so the constructor gives each test a reset engine. It also clears the raid champions,
 * loads the catalogs and spawns the first catalog class at (0,0), then starts a raid component.
 * Dispose destroys that character afterwards. Time advances by EngineHost.RunFrames or RunUntil in
 * steps of Time.fixedDeltaTime, and the tests assert that RunUntil returns true when its condition
 * holds within the frame limit.
 */
using System;
using SollaRix.Client;
using SollaRix.Client.Character;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Mechanics.Raid.Modes;
using SollaRix.Client.Mechanics.TrapControllers.ChainTrap;
using SollaRix.Client.Mechanics.TrapEffects.Specific;
using SollaRix.Services;
using SollaRix.Services.Containers.Ultimates;
using UnityEngine;
using Xunit;

namespace SollaRix.Tests.Client
{
	/// <summary>
	/// Job J12, the raid core: a champion from the characters catalog runs on the raid's fixed frames
	/// (RaidControllerComponent -> RaidProcessPolicy -> RaidCommandsMarshall.ApplyCommands -> UpdateMovement),
	/// commands reach it through CharacterManager.SetCommand as a raid command does.
	/// </summary>
	public class RaidRulesTests : IDisposable
	{
		// (0,0) - (0,1) - (0,2) - (0,3) runs north; at (0,2) a branch goes east to the dead end (1,2).
		private static readonly Pointer[] WayPoints =
		{
			new Pointer { ID = 1, Position = new IntVector2(0, 0), Nabers = new ushort[] { 2 } },
			new Pointer { ID = 2, Position = new IntVector2(0, 1), Nabers = new ushort[] { 1, 3 } },
			new Pointer { ID = 3, Position = new IntVector2(0, 2), Nabers = new ushort[] { 2, 4, 5 } },
			new Pointer { ID = 4, Position = new IntVector2(1, 2), Nabers = new ushort[] { 3 } },
			new Pointer { ID = 5, Position = new IntVector2(0, 3), Nabers = new ushort[] { 3 } }
		};

		private readonly UnitController _unit;
		private readonly string _class;
		private readonly float _dt;

		public RaidRulesTests()
		{
			EngineHost.Reset();
			// A raid run by an earlier test leaves its champions in the raid controller.
			typeof(RaidController).GetProperty("Champions").SetValue(RaidController.Instance, null);
			SyncAssetCollections.LoadFromAssets();
			// The class name also keys the ultimate cooldown checks in the last test.
			_class = SyncAssetCollections.Characters.First.Type;
			CharacterManager.Instance.CharInstantiate(WayPoints, new IntVector2(0, 0), _class);
			_unit = CharacterManager.Character;

			new GameObject("Raid").AddComponent<RaidControllerComponent>()
				.StartRaid(new RaidProcessPolicy(RaidController.Instance.RaidCommandsMarshall));
			// Every frame count below is multiplied by this step, so 95 frames stand for 1.9 s.
			_dt = Time.fixedDeltaTime;
		}

		/// <summary>
		/// xUnit calls Dispose after each test, so the next constructor spawns a fresh character.
		/// </summary>
		public void Dispose()
		{
			CharacterManager.Instance.DestroyCharacter();
		}

		/// <summary>
		/// Turns a grid cell into its world position, so the asserts compare with what the
		/// character's transform holds.
		/// </summary>
		private static Vector3 Cell(int x, int z)
		{
			return new IntVector2(x, z).RealPosition();
		}

		[Fact]
		public void ChampionAcceleratesFollowsTheCellsTakesAQueuedTurnAndBouncesAtADeadEnd()
		{
			CharacterManager.Instance.SetCommand(InputCommandType.StartRun);
			EngineHost.RunFrames(5, _dt);
			// After 5 frames the champion is still accelerating. Its z equals the start plus
			// DistanceTraveled, so the distance is measured along the path.
			Assert.InRange(_unit.CurrSpeed, 0.01f, _unit.Speed - 0.01f);
			Assert.Equal(Cell(0, 0).z + _unit.DistanceTraveled, _unit.transform.position.z, 3);

			Assert.True(EngineHost.RunUntil(() => _unit.CurrSpeed >= _unit.Speed, 200, _dt));
			EngineHost.RunFrames(5, _dt);
			Assert.Equal(_unit.Speed, _unit.CurrSpeed);
			Assert.Equal(Cell(0, 0).x, _unit.transform.position.x, 3);

			// The right turn waits for the branch at (0,2) instead of running on to (0,3).
			CharacterManager.Instance.SetCommand(InputCommandType.RightTurn);
			Assert.True(EngineHost.RunUntil(() => _unit.Turn.IsActive, 200, _dt));
			Assert.Equal(Cell(0, 2).z, _unit.transform.position.z, 3);

			Assert.True(EngineHost.RunUntil(() => _unit.WallBounce.IsActive, 200, _dt));
			Assert.Equal(Cell(1, 2), _unit.transform.position);
			// The distance at the bounce is the path length: north from (0,0) to (0,2), then one
			// cell east.
			Assert.Equal(Cell(0, 2).z + Cell(1, 0).x, _unit.DistanceTraveled, 3);
			Assert.Equal(0f, _unit.CurrSpeed);

			// After the bounce it runs back towards the branch.
			Assert.True(EngineHost.RunUntil(() => _unit.transform.position.x < Cell(1, 2).x - 0.1f, 200, _dt));
			Assert.Equal(Cell(1, 2).z, _unit.transform.position.z, 3);
		}

		[Fact]
		public void ChainTrapHurtsAndChainsTheFirstTouchOnlyUntilRearmed()
		{
			CharacterManager.Instance.SetCommand(InputCommandType.StartRun);
			EngineHost.RunFrames(10, _dt);

			var trapObject = new GameObject("ChainTrap");
			var collider = trapObject.AddComponent<BoxCollider>();
			var trap = trapObject.AddComponent<ChainTrapTrapController>();
			trap.Damage = 30;
			trap.ChainLength = 2;
			var health = _unit.CurrHealth;

			// SendMessage stands in for the physics contact with the trap's collider. The first
			// touch takes 30 health and adds a ChainTrapEffect.
			_unit.gameObject.SendMessage("OnTriggerEnter", collider);
			Assert.Equal(health - 30, _unit.CurrHealth);
			Assert.NotNull(_unit.Effects.Find<ChainTrapEffect>());

			// A second touch before rearming takes no health.
			_unit.gameObject.SendMessage("OnTriggerEnter", collider);
			Assert.Equal(health - 30, _unit.CurrHealth);

			// After ArmTrap the next touch hurts again, for a total loss of 60.
			trap.ArmTrap();
			_unit.gameObject.SendMessage("OnTriggerEnter", collider);
			Assert.Equal(health - 60, _unit.CurrHealth);
		}

		[Fact]
		public void UltimateCoolsDownForTheContainersTimeAfterItEnds()
		{
			var raid = (IRaidChampionsController)RaidController.Instance;
			var queue = RaidController.Instance.RaidCommandsMarshall.Commands;
			var ultimate = _unit.ChampionUltimate;
			// The cooldown is 2 s, counted from the moment the ultimate ends.
			ultimate.Container = new ShieldBlockContainer { CoolDownTime = 2 };

			CharacterManager.Instance.SetCommand(InputCommandType.UltStart);
			Assert.True(ultimate.IsEnabled);
			// A second start while the ultimate is active is expected to queue no command.
			raid.TryStartUltimateOfCurrentChampion(_class);
			Assert.Empty(queue);

			Assert.True(EngineHost.RunUntil(() => !ultimate.IsEnabled, 500, _dt));
			var cooldowns = RaidController.Instance.UltimatesCooldownController;
			Assert.False(cooldowns.CheckUltimateCooledOut(_class));

			// 95 frames are 1.9 s, still under the 2 s cooldown, so another start queues nothing.
			EngineHost.RunFrames(95, _dt); // 1.9 s
			Assert.False(cooldowns.CheckUltimateCooledOut(_class));
			raid.TryStartUltimateOfCurrentChampion(_class);
			Assert.Empty(queue);

			// Ten more frames make 2.1 s, past the 2 s cooldown.
			EngineHost.RunFrames(10, _dt);
			Assert.True(cooldowns.CheckUltimateCooledOut(_class));
		}
	}
}
