/*
 * Presents a completed level with its earned stars, plus the same active/inactive sprites and
 * attack button as the current state. Initialize must run before the first click, because the
 * click handler reads the map info it stores.
 */
using System;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace Assets.Scripts.UIScreens.BattleMap.PVE
{
	public class CastleVisitedState : ICastleState
	{
		public CastleVisitedStateControls Controls;

		public event Action<string> Attack;

		public void Select()
		{
			Controls.Active.gameObject.SetActive(true);
			Controls.Inactive.gameObject.SetActive(false);
			Controls.AttackButton.gameObject.SetActive(true);
			Controls.AttackButton.Click += OnAttackButtonClick;
		}

		public void Deselect()
		{
			Controls.Active.gameObject.SetActive(false);
			Controls.Inactive.gameObject.SetActive(true);
			Controls.AttackButton.gameObject.SetActive(false);
			Controls.AttackButton.Click -= OnAttackButtonClick;
		}

		private SollaRix.Services.Containers.Maps.MapGeneralInfoContainer _mapInfo;

		public void Initialize(SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mapInfo)
		{
			_mapInfo = mapInfo;

			Controls.StarsContainer.gameObject.SetActive(true);

			// Turns on the first StarsAmount children of the stars container and turns off the
			// rest; with 2 stars and 3 children, children 0 and 1 show and child 2 hides.
			for (int i = 0, n = mapInfo.StarsAmount; i < n; i++)
			{
				Controls.StarsContainer.transform.GetChild(i).gameObject.SetActive(true);
			}
			for (int i = mapInfo.StarsAmount, n = Controls.StarsContainer.transform.childCount; i < n; i++)
			{
				Controls.StarsContainer.transform.GetChild(i).gameObject.SetActive(false);
			}

			// Re-lays out the table after star visibility changes.
			Controls.TopTable.Reposition();

			Deselect();
			Controls.Active.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
		}

		public void Disable()
		{
			// Hides the stars as well as both sprites.
			Controls.StarsContainer.gameObject.SetActive(false);
			Controls.Active.gameObject.SetActive(false);
			Controls.Inactive.gameObject.SetActive(false);
		}

		private void OnAttackButtonClick(UIButtonController obj)
		{
			Attack.SafeInvoke(_mapInfo.MapName);
		}
	}

	[Serializable]
	public sealed class CastleVisitedStateControls
	{
		public UISprite Active;
		public UISprite Inactive;
		public UIButtonController AttackButton;
		public UITable TopTable;
		public UIWidget StarsContainer;
	}
}
