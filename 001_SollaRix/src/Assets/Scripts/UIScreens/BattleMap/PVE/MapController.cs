/*
 * Builds and lays out the scrollable PvE level map, with one CastleController per map entry placed
 * at design-space positions scaled to the map container width. OnEnable fills the map from
 * PveMapsScenario when nothing is selected; it reuses castle objects from earlier fills and clones
 * the template only for empty slots. Layout and centring on the selected castle run at end of
 * frame. Castles read and write Selected and CurrentLevelFound during SetMapInfo, so both are
 * reset before each fill.
 */
using System;
using System.Collections;
using SollaRix;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Maps;
using UnityEngine;
using SollaRix.Client.Network.Scenarios;

namespace Assets.Scripts.UIScreens.BattleMap.PVE
{
	public sealed class MapController : MonoBehaviour
	{
		public MapControllerControls Controls;

		[SerializeField]
		private Vector2[] _castlePositions;

		/// <summary>
		/// Design size of the map art; only its width is used, to scale castle positions and sizes.
		/// </summary>
		private readonly Vector2 _mapSize = new Vector2(1024.0f, 4613.0f);
		private readonly Vector2 _mapOffset = new Vector2(0.0f, 0.0f);

		private CastleController[] _castleControllers;
		private int _levelsCount;
		private EnemyCastleController _currentSelected;

		[NonSerialized]
		public CastleController Selected;

		[NonSerialized] 
		public bool CurrentLevelFound;

		public event Action<string> PreviewPvEMapRequest;

		/// <summary>
		/// Setter clears IsSelected on the old value and sets it on the new one; assigning the same
		/// value does nothing.
		/// </summary>
		public EnemyCastleController CurrentSelected
		{
			get
			{
				return _currentSelected;
			}
			set
			{
				if (_currentSelected != value)
				{
					if (_currentSelected != null)
					{
						_currentSelected.IsSelected = false;
					}

					_currentSelected = value;

					if (_currentSelected != null)
					{
						_currentSelected.IsSelected = true;
					}
				}
			}
		}

		private void Start()
		{
			GameLogic.Instance.StartCoroutine(StartCoroutine());
		}

		private void OnEnable()
		{
			if (Selected == null)
			{
				Initialize();
			}
			// Deferred to end of frame so centring uses that frame's layout.
			GameLogic.Instance.EndOfFrame(CenterOnSelected);
		}

		private void OnDisable()
		{
			Selected = null;
		}

		public void Initialize()
		{
			OnPveMapNamesAvailable(PveMapsScenario.Instance.PveMapsInfo);
		}

		public GameObject GetCastleObjectByIndex(int index)
		{
			if (_castleControllers == null) return null;
			return _castleControllers.Length > index ? _castleControllers[index].gameObject : null;
		}

		private void OnPveMapNamesAvailable(MapGeneralInfoContainer[] maps)
		{
		    Selected = null;
            CurrentLevelFound = false;
            int starsAmount = 0;

			_levelsCount = maps.Length;

			// Allocated on the first fill only; later fills reuse the same castles by index.
			if (_castleControllers == null)
			{
				_castleControllers = new CastleController[_levelsCount];
			}

			for (int i = 0; i < _levelsCount; i++)
			{
				CastleController castle = _castleControllers[i];

				if(castle == null)
				{
					castle = Instantiate(Controls.CastleTemplate);
					castle.transform.parent = Controls.CastleTemplate.transform.parent;
					castle.Initialize(this);
					_castleControllers[i] = castle;
				}

				castle.SetMapInfo(maps[i]);

				starsAmount += maps[i].StarsAmount;
				// Removing before adding keeps exactly one subscription when a castle is refilled.
				castle.Attack -= CastleControllerOnAttack;
				castle.Attack += CastleControllerOnAttack;
			}

			// The denominator counts 3 stars per level; for example, 5 maps with 7 stars earned
			// shows 7/15.
			Controls.TotalStarsAmount.text = string.Format("{0}/{1}", starsAmount.ToUIString(), (3 * _levelsCount).ToUIString());
			// Re-lays out castles whenever the container widget reports a change.
			Controls.MapContainer.onChange = OnMapChanged;

			GameLogic.Instance.EndOfFrame(() =>
				{
					CalculateCastlePositions();
					CenterOnSelected();
				});
		}

		private void CastleControllerOnAttack(string mapName)
		{
			PreviewPvEMapRequest.SafeInvoke(mapName);
		}

		public void OnClick()
		{
			if (Selected != null)
			{
				Selected.Deselect();
			}
			Selected = null;
		}

		private IEnumerator StartCoroutine()
		{
			UIScrollView scrollView = Controls.ScrollView;
			var selected = Selected;
			// Turns the scroll view off until end of frame, then re-enables and resets it.
			// Selected is saved and restored around this, and centring waits one more frame.
			scrollView.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			scrollView.gameObject.SetActive(true);
			scrollView.ResetPosition();
			Selected = selected;
			yield return null;
			CenterOnSelected();
		}

		private void OnMapChanged()
		{
			CalculateCastlePositions();
		}

		private void CenterOnSelected()
		{
			if (Selected != null)
			{
				CenterOnCastle(Selected.transform);
			}
		}

		private void CalculateCastlePositions()
		{
			// Positions are authored against a 1024-wide map; a 512-wide container gives scale
			// 0.5, so a castle at (200, 800) lands at (100, 400) at half size.
			float scale = Controls.MapContainer.width / _mapSize.x;

			for (int i = 0; i < _levelsCount; i++)
			{
				if (_castleControllers[i] != null)
				{
					GameObject castle = _castleControllers[i].gameObject;
					castle.SetActive(true);
					castle.transform.localScale = Vector3.one * scale;
					castle.transform.localPosition = scale * (_castlePositions[i] + _mapOffset);
					_castleControllers[i] = castle.GetComponent<CastleController>();
				}
			}
		}

		private void CenterOnCastle(Transform castleTransform)
		{
			UIScrollView scrollView = Controls.ScrollView;

			Vector3[] corners = scrollView.panel.worldCorners;
			// The midpoint of the bottom-left and top-right panel corners is the visible centre.
			Vector3 worldCenter = (corners[2] + corners[0]) * 0.5f;
			Vector3 viewWorldCenter = castleTransform.position;
			Transform panelTrans = scrollView.panel.cachedTransform;
			Vector3 pickedPos = panelTrans.InverseTransformPoint(viewWorldCenter);
			Vector3 center = panelTrans.InverseTransformPoint(worldCenter);
			// Moving the content by centre minus castle position brings the castle to the panel
			// centre. Axes the view cannot scroll are zeroed, and RestrictWithinBounds then clamps
			// at the map edges.
			Vector3 offset = center - pickedPos;
			if (!scrollView.canMoveHorizontally) offset.x = 0;
			if (!scrollView.canMoveVertically) offset.y = 0;
			offset.z = 0;
			scrollView.MoveRelative(offset);
			scrollView.RestrictWithinBounds(true);
		}
	}

	[Serializable]
	public sealed class MapControllerControls
	{
		public UIWidget MapContainer;
		public UIScrollView ScrollView;
		public CastleController CastleTemplate;
		public UILabel TotalStarsAmount;
		public UILabel AvailableGold;
		public UILabel AvailableElixir;
		public UIWidget BackgroundWidget;
	}
}
