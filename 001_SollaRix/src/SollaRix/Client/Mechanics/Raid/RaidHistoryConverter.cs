/*
 * Converts raid replay data in both directions between the in-memory form (frames of IRaidCommand
 * objects) and serializable containers. It also builds champion and resource-sack containers from
 * game data. Commands map one to one by type: InputCommand to an input container holding its enum
 * as an integer, InterruptRaid to an exit container, and ChangeChampion to a change-champion
 * container with its type and start flag. Frames keep the order the history collection stores them
 * in.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Client.Mechanics.Raid.Replay.History;
using Assets.Scripts.Client.Mechanics.Raid.Replay.History.Commands;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Mechanics.Raid.Champions;
using SollaRix.Client.Mechanics.Raid.Replay;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Containers.Raid.Replay.Commands;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid
{
	public static class RaidHistoryConverter
	{
		public static ReplayCommandFramesListContainer Convert(this RaidHistoryCollection history)
		{
			var frames = history.GetFrames();
			var framesContainers = new ReplayCommandsFrameContainer[frames.Length];

			for (var i = 0; i < frames.Length; i++)
			{
				var frame = frames[i];
				var container = new ReplayCommandsFrameContainer {Frame = frame.Index, Commands = Convert(frame.Commands)};
				framesContainers[i] = container;
			}

			return new ReplayCommandFramesListContainer {Items = framesContainers};
		}

		private static ReplayRaidCommandContainerBase[] Convert(this IList<IRaidCommand> commands)
		{
			var result = new List<ReplayRaidCommandContainerBase>(commands.Count);

			for (var i = 0; i < commands.Count; i++)
			{
				var command = commands[i];

				// The three type checks are separate ifs. A command of any other type adds nothing
				// and is not logged, so the returned array can be shorter than the input list.
				if (command is InputCommand)
				{
					var inputCommand = (InputCommand) command;
					// The enum travels as its integer value and is cast back on reading, so
					// reordering InputCommandType values would make stored replays decode to
					// different commands.
					result.Add(new ReplayRaidInputCommandContainer {CommandType = (Int32) inputCommand.CommandType});
				}

				if (command is InterruptRaid)
				{
					result.Add(new ReplayRaidExitCommandContainer());
				}

				if (command is ChangeChampion)
				{
					var changeChampion = (ChangeChampion) command;
					result.Add(new ReplayRaidChangeChampionCommandContainer
						           {
							           ChampionType = changeChampion.ChampionType,
							           StartRun = changeChampion.StartRunImmediately
						           });
				}
			}

			return result.ToArray();
		}


		/// <summary>
		/// Each catalog id is looked up in the reference catalog and its class resolved to a synced
		/// character asset. Starting health comes from the runner prefab's UnitController
		/// MaxHealth. Every champion starts alive and unused.
		/// </summary>
		public static RaidChampionsCollection GetChampionsCollection(this Int32[] champions)
		{
			var result = new RaidChampionsCollection();
			for (var i = 0; i < champions.Length; i++)
			{
				var championId = champions[i];
				ChampionsCatalogEntryContainer entry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(championId);

				SyncAsset syncAsset = SyncAssetCollections.Characters.GetItem(entry.Class);

				// A class with no synced asset is logged and skipped, so the collection can hold
				// fewer champions than ids given.
				if (syncAsset == null)
				{
					Debug.LogError(String.Format("Character {0} not found in characters collection!", entry.Class));
					continue;
				}

				UnitController unitControllerDesination = syncAsset.RunnerPrefab.GetComponent<UnitController>();
				var health = unitControllerDesination.Settings.MaxHealth;


				result.Add(new RaidChampionDescription
					           {
						           Class = entry.Class,
						           Type = entry.Type,
						           Dead = false,
						           Used = false,
						           ChampionCatalogId = entry.Id,
						           CurrentChampionHealth = health,
						           EnergyBurnSpeed = entry.EnergyBurnSpeed
					           });
			}

			return result;
		}

		/// <summary>
		/// Copies each sack field for field into a container, keeping array order and length.
		/// </summary>
		public static ReplayResourcesListContainer Convert(this RaidResourceSack[] resourceSacks)
		{
			var items = new ReplayResourcesItemContainer[resourceSacks.Length];
			
			for (int i = 0, length= resourceSacks.Length; i < length; i++)
			{
				RaidResourceSack sack = resourceSacks[i];

				items[i] = new ReplayResourcesItemContainer
					{
						Position = sack.Position,
						Rotation = sack.Rotation,
						ResourceType = sack.ResourceType,
						ResourceAmount = sack.ResourceAmount,
						LayoutType = sack.LayoutType,
						OwnerCatalogId = sack.OwnerCatalogId,
						OwnerClientId = sack.OwnerClientId						
					};
			}

			return new ReplayResourcesListContainer {Items = items};
		}

		/// <summary>
		/// Each frame container is converted and appended. AddFrame does not merge, so duplicate
		/// frame indices in the input stay as separate frames.
		/// </summary>
		public static RaidHistoryCollection GetHistory(this ReplayCommandFramesListContainer container)
		{
			var framesContainers = container.Items;
			var result = new RaidHistoryCollection();

			foreach (var frameContainer in framesContainers)
			{
				result.AddFrame(Convert(frameContainer));
			}

			return result;
		}

		private static RaidFrame Convert(this ReplayCommandsFrameContainer frameContainer)
		{
			var frame = new RaidFrame(frameContainer.Frame);

			foreach (var commandContainer in frameContainer.Commands)
			{
				var command = Convert(commandContainer);

				// A container that maps to no known command is logged and skipped, and the rest of
				// the frame is kept.
				if (command != null)
				{
					frame.Commands.Add(command);
				}
				else
				{
					Debug.LogError("Cannot convert comand: " + commandContainer);
				}
			}

			return frame;
		}

		/// <summary>
		/// Checks the three known container types in turn and returns null for anything else, which
		/// the frame overload reports.
		/// </summary>
		private static IRaidCommand Convert(this ReplayRaidCommandContainerBase commandContainer)
		{
			var changeChampionContainer = commandContainer as ReplayRaidChangeChampionCommandContainer;
			if (changeChampionContainer != null)
			{
				return new ChangeChampion(changeChampionContainer.ChampionType, changeChampionContainer.StartRun);
			}

			if (commandContainer is ReplayRaidExitCommandContainer)
			{
				return new InterruptRaid();
			}

			var inputContainer = commandContainer as ReplayRaidInputCommandContainer;
			if (inputContainer != null)
			{
				return new InputCommand((InputCommandType) inputContainer.CommandType);
			}

			return null;
		}
	}
}
