/*
 * Shows a locked icon for a level not yet reached, enlarging it to 1.2 times on selection and
 * restoring normal size on deselection; it offers no attack action.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.UIScreens.BattleMap.PVE
{
	public class CastleUnvisitedState : ICastleState
	{
		public CastleUnvisitedStateControls Controls;

		public void Select()
		{
			Controls.LockedIcon.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
		}

		public void Deselect()
		{
			Controls.LockedIcon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}

		public void Initialize(SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mapInfo)
		{
			Controls.LockedIcon.gameObject.SetActive(true);
		}

		public void Disable()
		{
			// Hides the icon when another state takes over.
			Controls.LockedIcon.gameObject.SetActive(false);
		}
	}

	[Serializable]
	public sealed class CastleUnvisitedStateControls
	{
		public UISprite LockedIcon;
	}
}
