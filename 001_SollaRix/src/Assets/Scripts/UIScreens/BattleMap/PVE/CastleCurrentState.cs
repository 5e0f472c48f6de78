/*
 * Presents the castle for the next level to play. Selecting it swaps the inactive sprite for the
 * active one and shows an attack button, and a click on that button raises Attack with the stored
 * map name.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Maps;
using UnityEngine;

namespace Assets.Scripts.UIScreens.BattleMap.PVE
{
	public class CastleCurrentState : ICastleState
	{
		public CastleCurrentStateControls Controls;

		public event Action<string> Attack;

		public void Select()
		{
			Controls.Active.gameObject.SetActive(true);
			Controls.Inactive.gameObject.SetActive(false);
			Controls.AttackButton.gameObject.SetActive(true);
			// Deselect removes this handler, so Select and Deselect must alternate or one click
			// raises Attack more than once.
			Controls.AttackButton.Click += OnAttackButtonClick;
		}

		public void Deselect()
		{
			Controls.Active.gameObject.SetActive(false);
			Controls.Inactive.gameObject.SetActive(true);
			Controls.AttackButton.gameObject.SetActive(false);
			Controls.AttackButton.Click -= OnAttackButtonClick;
		}

		private MapGeneralInfoContainer _mapInfo;

		public void Initialize(MapGeneralInfoContainer mapInfo)
		{
			_mapInfo = mapInfo;
			Deselect();
			// Enlarges the active sprite to 1.2 in x and y so it is already larger when selection
			// shows it.
			Controls.Active.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
		}

		public void Disable()
		{
			Controls.Active.gameObject.SetActive(false);
			Controls.Inactive.gameObject.SetActive(false);
		}

		private void OnAttackButtonClick(UIButtonController obj)
		{
			Attack.SafeInvoke(_mapInfo.MapName);
		}
	}

	[Serializable]
	public sealed class CastleCurrentStateControls
	{
		public UISprite Active;
		public UISprite Inactive;
		public UIButtonController AttackButton;
	}
}
