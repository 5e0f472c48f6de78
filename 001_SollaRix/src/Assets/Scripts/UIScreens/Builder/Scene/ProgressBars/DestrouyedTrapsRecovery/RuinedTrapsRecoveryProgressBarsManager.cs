/*
 * Keeps one progress bar over each damaged structure on the player's map while it is being
 * restored. OnUpdate runs on enable and on restore, map-load and building-data events. It creates
 * a bar for each damaged structure from a hidden template, refreshes it, and removes bars of
 * structures that are no longer damaged. Update then refreshes every tracked bar each frame. Bars
 * are keyed by the structure's ClientId, and all of them are destroyed when the player map
 * unloads.
 */
using System.Collections.Generic;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.RuinedBuildings;
using SollaRix.Client.Network;
using SollaRix.UIScreens.Builder.Scene.ProgressBars;
using UnityEngine;
using EqualityComparers = SollaRix.Client.Extensions.EqualityComparers;
using GameMap = SollaRix.Client.GameMap;

namespace Assets.Scripts.UIScreens.Builder.Scene.ProgressBars.DestrouyedTrapsRecovery
{
	public sealed class RuinedTrapsRecoveryProgressBarsManager : MonoBehaviour
	{
		[SerializeField]
		private UIProgressView _itemTemplate;
		/// <summary>
		/// Bars by structure ClientId; an entry exists only while its structure was last seen
		/// damaged, and the whole set is cleared on map unload.
		/// </summary>
		private readonly Dictionary<int, UIProgressView> _views = new Dictionary<int, UIProgressView>(EqualityComparers.Int32EqualityComparer.Instance);

		private void Awake()
		{
			if (_itemTemplate == null)
			{
				Debug.LogError("ItemTemplate reference missing!", this);
			}
		}

		private void Start()
		{
			if (_itemTemplate != null)
			{
				_itemTemplate.gameObject.SetActive(false);
			}
		}

		private void OnEnable()
		{
			RuinedBuildingsRestoreController.Instance.Update += OnUpdate;
			CityBuilderController.Instance.PlayerMapLoadComplete += OnUpdate;
			CityBuilderController.Instance.PlayerMapUnload += OnUnload;
			GameMap.BuildingsManager.Instance.DataUpdated += OnUpdate;

			// Runs once right away so structures already damaged before these subscriptions get
			// bars without waiting for an event.
			OnUpdate();
		}

		private void Update()
		{
			if (_views.Count <= 0)
			{
				return;
			}

			foreach (var item in _views)
			{
				var progress = RuinedBuildingsRestoreController.Instance.GetProgress(item.Key);
				var progressBar = item.Value;
				if (progress != null && progressBar != null)
				{
					// Fraction of the restore time already spent; for example, 30 s elapsed of 120
					// s required gives 0.25.
					progressBar.ProgressValue = (float) (progress.Elapsed.TotalSeconds / progress.Required.TotalSeconds);
					progressBar.ProgressText = progress.Remains.ToUIString();
				}
			}
		}

		private void OnDisable()
		{
			RuinedBuildingsRestoreController.Instance.Update -= OnUpdate;
			CityBuilderController.Instance.PlayerMapLoadComplete -= OnUpdate;
			CityBuilderController.Instance.PlayerMapUnload -= OnUnload;
			GameMap.BuildingsManager.Instance.DataUpdated -= OnUpdate;
		}

		private void OnUpdate()
		{
			var map = PlayerMapLoader.Instance.MapContainer;
			// With no map loaded there is nothing to anchor to, so existing bars are left as they
			// are until the load-complete event runs this again.
			if (map == null)
			{
				return;
			}
			var damagedStructures = GameMap.BuildingsManager.Instance.Damaged;
			foreach (var structure in damagedStructures)
			{
				if (structure.IsDamaged)
				{
					var tileComponent = map.TileComponent(structure.ClientId);
					if (tileComponent == null)
					{
						Debug.LogErrorFormat("TileComponent not found for client id {0}", structure.ClientId);
						continue;
					}
					UIProgressView view;
					if (!_views.TryGetValue(structure.ClientId, out view))
					{
						if (_itemTemplate != null)
						{
							// Instantiate copies the active state, so the template is switched on
							// briefly to make the clone active and switched back off afterwards.
							_itemTemplate.gameObject.SetActive(true);
							view = GameObject.Instantiate(_itemTemplate);
							view.transform.parent = _itemTemplate.transform.parent;
							view.transform.rotation = Quaternion.identity;
							view.transform.localScale = Vector3.one;
							view.AnchorTo(tileComponent);
							_views[structure.ClientId] = view;
							_itemTemplate.gameObject.SetActive(false);
						}
					}
					var progress = RuinedBuildingsRestoreController.Instance.GetProgress(structure.ClientId);
					if (progress != null && view != null)
					{
						view.ProgressValue = (float) (progress.Remains.TotalSeconds / progress.Required.TotalSeconds);
						view.ProgressText = progress.Remains.ToUIStringTrunkZero();
						// Re-anchors only when the tile's transform differs from the current
						// anchor, such as a new tile object after the map was reloaded.
						if (view.Anchor != tileComponent.transform)
						{
							view.AnchorTo(tileComponent);
						}
					}
				}
				else if (_views.ContainsKey(structure.ClientId))
				{
					_views[structure.ClientId].gameObject.Destroy();
					_views.Remove(structure.ClientId);
					// Fires only on the removal that empties the dictionary, not when the
					// dictionary was already empty.
					if (_views.Count == 0)
					{
						NetworkLogic.Instance.Buildings.NotifyDamagedBuildingsReceived();
					}
				}
			}
		}

		private void OnUnload()
		{
			// Views are destroyed here, but the event subscriptions stay; they are removed only in
			// OnDisable.
			foreach (var view in _views)
			{
				view.Value.gameObject.Destroy();
			}
			_views.Clear();
		}
	}
}
