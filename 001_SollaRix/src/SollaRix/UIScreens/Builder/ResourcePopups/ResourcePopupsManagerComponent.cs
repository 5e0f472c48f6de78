/*
 * Shows a popup with the amount of each resource collected from a champion grave, anchored over
 * the grave. The template is hidden on enable and cloned once for each resource with a positive
 * amount, so amounts of 50 and 0 give a single popup reading 50. Each clone also gets the grave's
 * object in its ObjectsToDestroy list.
 */
using System.Collections.Generic;
using SollaRix.Client.Mechanics.ChampionGraves;
using SollaRix.Services.Enums;
using SollaRix.UIScreens.Builder.Buildings.Mines;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.ResourcePopups
{
	public sealed class ResourcePopupsManagerComponent : MonoBehaviour
	{
		public ResourcePopupControl ChampionGravePopupTemplate;

		private void OnEnable()
		{
			if (ChampionGravePopupTemplate != null)
			{
				ChampionGravePopupTemplate.gameObject.SetActive(false);
			}

			ChampionGravesManager.Instance.Collected += OnChampionGraveCollected;
		}

		private void OnChampionGraveCollected(ChampionGraveComponent championGraveComponent, IDictionary<ResourceTypes, int> resources)
		{
			foreach (var amount in resources)
			{

				if (amount.Value > 0)
				{
					var clone = GameObject.Instantiate(ChampionGravePopupTemplate);
					clone.gameObject.SetActive(true);

					clone.Text = amount.Value.ToString();
					clone.AnchorTo(championGraveComponent.transform);
					clone.ObjectsToDestroy.Add(championGraveComponent.gameObject);
				}
			}
		}

		private void OnDisable()
		{
			ChampionGravesManager.Instance.Collected -= OnChampionGraveCollected;
		}
	}
}
