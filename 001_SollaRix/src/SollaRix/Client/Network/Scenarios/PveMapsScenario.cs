/*
 * Keeps the PvE map list that arrives with the loaded repositories and sorts it by campaign order.
 * It looks entries up by map id or by position, and it loads one map by name from the server.
 * Results go out through two events.
 */
using System;
using JetBrains.Annotations;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Handlers;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.Startup;
using UnityEngine;

namespace SollaRix.Client.Network.Scenarios
{
	public sealed class PveMapsScenario : INetworkScenario
	{
		public static readonly PveMapsScenario Instance = new PveMapsScenario();

		public event Action<MapGeneralInfoContainer[]> PveMapNamesAvailable;
		public event Action<PveRaidMapContainer> PveMapLoadComplete;

		/// <summary>
		/// Start only subscribes; the list arrives when the repositories finish loading.
		/// </summary>
		void INetworkScenario.Start()
		{
			LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
		}

		void INetworkScenario.Stop()
		{
			LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
					
			PveMapNamesAvailable = null;
			PveMapLoadComplete = null;
		}

		public MapGeneralInfoContainer[] PveMapsInfo { get; private set; }
		public bool PveMapsAvailable { get { return PveMapsInfo != null && PveMapsInfo.Length > 0; } }

		void OnLoadRepositoriesFinished([NotNull] DesignDataRepositoryContainer design, [NotNull] InstanceDataRepositoryContainer instance)
		{
			// The repository array is sorted in place by ascending CompaignOrder, so orders 3, 1,
			// 2 become 1, 2, 3 and index 0 is the first campaign map.
			PveMapsInfo = instance.PveMaps;
			Array.Sort(PveMapsInfo, CompaignOrderComparison);

			PveMapNamesAvailable.SafeInvoke(PveMapsInfo);
		}

		/// <summary>
		/// A linear scan that logs and skips null entries and returns null when no id matches.
		/// </summary>
		public MapGeneralInfoContainer GetPveMap(int mapId)
		{
			for(int i = 0, len = PveMapsInfo.Length; i < len; i++)
			{
				var pveMapNames = PveMapsInfo[i];

				if (pveMapNames == null)
				{
					Debug.LogError("NullReferenceException in PveMapScenario at GetPvEMap");
					continue;
				}
				if (pveMapNames.MapId == mapId)
				{
					return pveMapNames;
				}
			}

			return null;
		}

		/// <summary>
		/// The index is a position in the sorted array; a missing list or an out-of-range index
		/// logs an error and returns null.
		/// </summary>
		public MapGeneralInfoContainer GetMapByIndex(int index)
		{
			if (PveMapsInfo == null)
			{
				Debug.LogError("PZDC");
				return null;
			}

			if (index < PveMapsInfo.Length && index >= 0)
			{
				return PveMapsInfo[index];
			}

			Debug.LogError("Cant find map");
			return null;
		}

		public void LoadMap(string mapName)
		{
			// Subscribes for each call; the handler removes itself on the first response.
			NetworkLogic.Instance.Map.GetPveMapByNameResponse += OnGetPveMapComplete;
			NetworkLogic.Instance.Map.GetPveMapByName(mapName);
		}

		/// <summary>
		/// Raises the event again with the current array and does not reload it.
		/// </summary>
		public void UpdateMapsData()
		{
			PveMapNamesAvailable.SafeInvoke(PveMapsInfo);
		}

		void OnGetPveMapComplete(PveRaidMapContainer mapContainer)
		{
			NetworkLogic.Instance.Map.GetPveMapByNameResponse -= OnGetPveMapComplete;
			PveMapLoadComplete.SafeInvoke(mapContainer);
		}

		static int CompaignOrderComparison(MapGeneralInfoContainer x, MapGeneralInfoContainer y)
		{
			return x.CompaignOrder.CompareTo(y.CompaignOrder);
		}
	}
}
