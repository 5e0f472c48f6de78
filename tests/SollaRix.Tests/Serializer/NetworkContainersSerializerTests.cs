/*
 * Checks that NetworkContainersSerializer, used as a protobuf-net TypeModel, writes the same bytes
 * as a fresh RuntimeTypeModel built over the same container classes, and that it reads those bytes
 * back into equal values. Families maps each name to a factory that builds one filled sample
 * container per call. The theory serializes a sample with both models, compares the bytes,
 * deserializes through the serializer, and serializes the result again with the runtime model. A
 * second test uses reflection on the serializer's private knownTypes table and its private static
 * Write and Read methods. It requires a pair of methods for each type and a round trip of a
 * default instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf.Meta;
using SollaRix.Services;
using SollaRix.Services.Chat;
using SollaRix.Services.Chat.Containers;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Inapps;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Containers.Raid.Replay.Commands;
using SollaRix.Services.Containers.References.Shield;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Containers.Ultimates;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using Xunit;

namespace SollaRix.Tests.Serializer
{
	/// <summary>
	/// Job L2: the precompiled NetworkContainersSerializer, through the public Serialize and Deserialize
	/// the client's NetworkTransport calls, against protobuf-net's own RuntimeTypeModel over the same 002 classes.
	/// </summary>
	public class NetworkContainersSerializerTests
	{
		/// <summary>
		/// Shared by every case, and passed wherever a TypeModel is expected.
		/// </summary>
		private static readonly NetworkContainersSerializer Serializer = new NetworkContainersSerializer();

		/// <summary>
		/// A fixed UTC instant, so date fields give the same bytes on every run whatever the
		/// machine's time zone.
		/// </summary>
		private static readonly DateTime Noon = new DateTime(2016, 3, 1, 12, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Factories rather than values, so each call gets a fresh object and no case sees
		/// another's changes. Every key must match one InlineData row of the theory.
		/// </summary>
		private static readonly Dictionary<string, Func<object>> Families = new Dictionary<string, Func<object>>
		{
			["credentials"] = () => new PlayerContainer
			{
				Id = 7, Login = "hero", ClanId = 3, Crystals = 250, Energy = 4.5f, LastEntryDate = Noon,
				SilenceTo = Noon.AddDays(1), Map = new byte[] { 1, 2, 3 }, ShieldRemains = TimeSpan.FromHours(2), OpResult = OperationResult.Ok
			},
			["maps"] = () => new SollaRix.Services.MapFormats.v4.Map
			{
				Name = "isle", Size = new IntVector2(40, 30), StartPosition = new IntVector2(2, 3),
				Buildings = new[] { new Structure { Id = 4, Position = new IntVector2(5, 6), Rotation = 1, Type = "mine" } },
				Tiles = new[] { new Structure { Id = 9, Type = "road" } },
				WayPoints = new[] { new SollaRix.Services.Pointer { ID = 1, Nabers = new ushort[] { 2, 3 }, Position = new IntVector2(1, 1) } }
			},
			["raid"] = () => new RaidStartContainer { OpponentId = 12, RaidId = 99, OpResult = OperationResult.Warning },
			["replay"] = () => new ReplayCommandFramesListContainer
			{
				Items = new[]
				{
					new ReplayCommandsFrameContainer
					{
						// The frame's commands mix three derived command types with a plain base
						// instance. Reading back must therefore rebuild each element as its own
						// type, or the second serialization would differ from the expected bytes.
						Frame = 30,
						Commands = new ReplayRaidCommandContainerBase[]
						{
							new ReplayRaidChangeChampionCommandContainer { ChampionType = "Knight", StartRun = true },
							new ReplayRaidInputCommandContainer { CommandType = 2, DebugMessage = "tap" },
							new ReplayRaidExitCommandContainer(),
							new ReplayRaidCommandContainerBase { OpResult = OperationResult.Error }
						}
					}
				}
			},
			["references"] = () => new ShieldListContainer
			{
				ShieldEntryContainers = new[] { new ShieldEntryContainer { Id = 1, Title = "day", PriceInGems = 100, DurationSpan = TimeSpan.FromDays(1) } }
			},
			["chat"] = () => new ChatNewMessageContainer { ChatMessageType = ChatMessageType.Private, Message = "hi", PlayerId = 5, RoomId = 2, UtcTime = Noon },
			["achievements"] = () => new PlayerAchievementsContainer
			{
				PlayerAchievements = new[] { new PlayerAchievementEntryContainer { Id = 1, AchievementId = 8, Completed = true, CompletedDatetime = Noon, RemainTime = TimeSpan.FromMinutes(5) } },
				PlayerAchievementRewards = new[] { new PlayerAchievementRewardEntryContainer { Id = 2, AchievementId = 8 } }
			},
			["inapp-android"] = () => new VerifyInappContainer { InappData = new AndroidInappDataContainer { Item = "gems", Receipt = "r", Signature = "s" } },
			["inapp-dev"] = () => new VerifyInappContainer { InappData = new DevInappDataContainer { Item = "gems" }, OpResult = OperationResult.Ok },
			["inapp-ios"] = () => new IosInappDataContainer { Item = "gems", Transaction = "t", Receipt = "r" },
			["tower buildings"] = () => new TBDevListContainer
			{
				TbDevContainers = new List<TBDevContainer>
				{
					new TBDevContainer { ClientId = 3, TowerBuildingId = 17, Position = new IntVector2(4, 8), TbOperation = TbOperations.Upgrade, BuildTimeRemains = TimeSpan.FromSeconds(90) }
				}
			},
			["traps"] = () => new TrapsDataCatalogEntryContainer { TowerBuildingId = 21, TrapContainer = new BallistaTrapContainer { LauncherDamage = 12.5f, MissileSpeed = 3f } },
			["ultimates"] = () => new UltimatesDataCatalogEntryContainer { Id = 4, Name = "Bomb", Icon = "bomb", UltimateContainer = new BombContainer { CoolDownTime = 30f } },
		};

		/// <summary>
		/// ToArray copies only the written length of the stream, so two arrays are equal exactly
		/// when the models wrote the same bytes.
		/// </summary>
		private static byte[] Bytes(TypeModel model, object value)
		{
			var stream = new MemoryStream();
			model.Serialize(stream, value);
			return stream.ToArray();
		}

		[Theory]
		[InlineData("credentials")]
		[InlineData("maps")]
		[InlineData("raid")]
		[InlineData("replay")]
		[InlineData("references")]
		[InlineData("chat")]
		[InlineData("achievements")]
		[InlineData("inapp-android")]
		[InlineData("inapp-dev")]
		[InlineData("inapp-ios")]
		[InlineData("tower buildings")]
		[InlineData("traps")]
		[InlineData("ultimates")]
		public void WritesTheBytesOfRuntimeTypeModelAndReadsTheValuesBack(string family)
		{
			object container = Families[family]();
			// A new RuntimeTypeModel per call builds its metadata from the classes' attributes, so
			// the reference carries nothing configured by an earlier case.
			byte[] expected = Bytes(RuntimeTypeModel.Create(), container);

			byte[] bytes = Bytes(Serializer, container);
			Assert.Equal(expected, bytes);

			// Written again by protobuf-net itself, what came back must give the same bytes, so every
			// value returned.
			object back = Serializer.Deserialize(new MemoryStream(bytes), null, container.GetType());
			// IsType requires the exact runtime type, so a base or derived type read back fails
			// here, before the bytes are compared.
			Assert.IsType(container.GetType(), back);
			Assert.Equal(expected, Bytes(RuntimeTypeModel.Create(), back));
		}

		[Fact]
		public void EveryKnownTypeHasItsOwnWriteAndReadAndANewInstanceRoundTrips()
		{
			// Both the table and the methods are private statics of the serializer, so they are
			// reached only through reflection.
			const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
			var knownTypes = (IDictionary)typeof(NetworkContainersSerializer).GetField("knownTypes", Private).GetValue(null);
			MethodInfo[] methods = typeof(NetworkContainersSerializer).GetMethods(Private);
			var failures = new List<string>();

			foreach (Type type in knownTypes.Keys)
			{
				foreach (string name in new[] { "Write", "Read" })
				{
					// A method counts only if its first parameter is exactly this type, so one
					// that takes a base class doesn't cover its subclasses.
					if (!methods.Any(m => m.Name == name && m.GetParameters()[0].ParameterType == type))
						failures.Add(type.Name + ": no " + name + " of its own");
				}
				// Types that Activator.CreateInstance can't build are skipped: enums, abstract
				// classes, and reference types without a parameterless constructor. They are still
				// checked for Write and Read above.
				if (type.IsEnum || type.IsAbstract || (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null))
					continue;
				// Exceptions are collected instead of thrown, so a single run lists every broken
				// type.
				try
				{
					byte[] bytes = Bytes(Serializer, Activator.CreateInstance(type));
					Assert.IsType(type, Serializer.Deserialize(new MemoryStream(bytes), null, type));
				}
				catch (Exception e)
				{
					failures.Add(type.Name + ": " + e.Message);
				}
			}
			// Pins the size of the table: a container type added or dropped changes it and fails
			// here, so this number must change along with the table.
			Assert.Equal(197, knownTypes.Count);
			// The message joins all failures, one per line.
			Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
		}
	}
}
