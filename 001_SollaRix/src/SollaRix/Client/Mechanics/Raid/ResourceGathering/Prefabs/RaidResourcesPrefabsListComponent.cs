/*
 * Loads the prefab list component from Resources on first access and exposes its prefabs.
 * OnEraseRunnerLinks clears the cache and unsubscribes, so the next access reloads and subscribes
 * again, and only one subscription exists at a time.
 */
using SollaRix.Client.Collections;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.ResourceGathering.Prefabs
{
	public sealed class RaidResourcesPrefabsListComponent : MonoBehaviour
	{
		public RaidResourcesPrefabs Prefabs;

		private static RaidResourcesPrefabsListComponent _instance;

		public static RaidResourcesPrefabs Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = Resources.Load<RaidResourcesPrefabsListComponent>("ResourceSacks/RaidResourcesPrefabsList");
					AssetsManager.EraseRunnerLinks += OnEraseRunnerLinks;
				}

				return _instance.Prefabs;
			}
		}

		private static void OnEraseRunnerLinks()
		{
			_instance = null;
			AssetsManager.EraseRunnerLinks -= OnEraseRunnerLinks;
		}
	}
}
