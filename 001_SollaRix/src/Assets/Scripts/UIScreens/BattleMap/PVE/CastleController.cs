/*
 * Drives one castle marker on the PvE map through three interchangeable display states and relays
 * their attack requests upward. MapController calls Initialize once after creating the marker,
 * then calls SetMapInfo with that map's data. SetMapInfo picks the state from the star count and
 * from the shared CurrentLevelFound flag, so the first starless map in call order becomes the
 * current level and later ones stay unvisited. Select swaps the shared MapController.Selected
 * field, so at most one castle shows its selected look.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Maps;
using UnityEngine;

namespace Assets.Scripts.UIScreens.BattleMap.PVE
{
	public class CastleController : MonoBehaviour
	{
		public CastleControls Controls;

		[SerializeField] private CastleVisitedStateControls _visitedStateControls;
		[SerializeField] private CastleUnvisitedStateControls _unvisitedStateControls;
		[SerializeField] private CastleCurrentStateControls _currentStateControls;

		private ICastleState _state;
		private MapController _mapManager;
		private MapGeneralInfoContainer _mapInfo;

		private readonly CastleCurrentState _current = new CastleCurrentState();
		private readonly CastleVisitedState _visited = new CastleVisitedState();
		private readonly CastleUnvisitedState _unvisited = new CastleUnvisitedState();

		public event Action<string> Attack;

		private void Awake()
		{
			// Only these two states raise Attack; the unvisited state has no attack button.
			_current.Attack += OnAttack;
			_visited.Attack += OnAttack;
		}

		private void OnDisable()
		{
			_state.Deselect();
		}

		private void OnDestroy()
		{
			_current.Attack -= OnAttack;
			_visited.Attack -= OnAttack;
		}

		public void Initialize(MapController mapManager)
		{
			_mapManager = mapManager;

			_current.Controls = _currentStateControls;
			_visited.Controls = _visitedStateControls;
			_unvisited.Controls = _unvisitedStateControls;

			// Gives _state a value before SetMapInfo, whose SetState call disables the previous
			// state.
			SetState(_unvisited);
		}

		private void OnAttack(string mapName)
		{
			Attack.SafeInvoke(mapName);
		}

		public void Deselect()
		{
			_state.Deselect();
		}

		public void SetMapInfo(MapGeneralInfoContainer mapInfo)
		{
			_mapInfo = mapInfo;

			if (mapInfo.StarsAmount > 0)
			{
				SetState(_visited);
			}
			else if (_mapManager.CurrentLevelFound)
			{
				SetState(_unvisited);
			}
			else
			{
				_mapManager.CurrentLevelFound = true;
				SetState(_current);
			}

			Controls.LevelName.text = mapInfo.MapName;
			Controls.TopContentTable.Reposition();

			_state.Initialize(mapInfo);

			// The castle that set CurrentLevelFound selects itself when nothing is selected yet.
			if (_mapManager.CurrentLevelFound && _mapManager.Selected == null)
			{
				Select();
			}
		}

		private void SetState(ICastleState state)
		{
			if (_state != null)
			{
				_state.Disable();
			}

			_state = state;
		}

		public void OnClick()
		{
			Select();
		}

		private void Select()
		{
			if (_mapManager.Selected != this)
			{
				if (_mapManager.Selected != null)
				{
					_mapManager.Selected.Deselect();
				}

				_mapManager.Selected = this;
				UICamera.selectedObject = gameObject;

				_state.Select();
				
				GetComponent<UIPlayTween>().Play(true);
			}
		}

		public void TweenPlayed()
		{
			_mapManager.Controls.AvailableElixir.text = _mapInfo.Mana.ToUIString();
			_mapManager.Controls.AvailableGold.text = _mapInfo.Gold.ToUIString();
		}
	}

	[Serializable]
	public sealed class CastleControls
	{
		public UITable TopContentTable;
		public UILabel LevelName;
	}
}
