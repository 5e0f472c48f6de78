/*
 * Singleton game-logic activity that keeps the player's shield timers current and records shield
 * purchases. Each Update subtracts the unscaled frame time from the remaining shield time and from
 * every shield cooldown, clamping both at zero. It does nothing when there is no player.
 * PurchaseShield changes the same player container locally before reporting the purchase over the
 * network.
 */
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.References.Shield;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Shield
{
	public sealed class ShieldManager : IGameLogicActivity
	{
		private ShieldManager()
		{
		}

		public static readonly ShieldManager Instance = new ShieldManager();

		void IGameLogicActivity.Start()
		{
		}

		void IGameLogicActivity.Update()
		{
			// Unscaled delta keeps the countdown independent of Time.timeScale, so pausing or
			// slowing the game does not stall it.
			var time = System.TimeSpan.FromSeconds(Time.unscaledDeltaTime);

			//update cooldown for shields
			PlayerContainer playerContainer = PlayerIdentityScenario.Instance.Player;

			if (playerContainer == null)
			{
				return;
			}

			if (playerContainer.ShieldRemains > System.TimeSpan.Zero)
			{
				playerContainer.ShieldRemains -= time;

				if (playerContainer.ShieldRemains < System.TimeSpan.Zero)
				{
					playerContainer.ShieldRemains = System.TimeSpan.Zero;
				}
			}

			if (playerContainer.ShieldCooldownRemainsList == null)
			{
				return;
			}

			foreach (CoolDownItem item in playerContainer.ShieldCooldownRemainsList)
			{
				item.CooldownTimeSpan -= time;

				if (item.CooldownTimeSpan < System.TimeSpan.Zero)
				{
					item.CooldownTimeSpan = System.TimeSpan.Zero;
				}
			}
		}

		void IGameLogicActivity.Stop()
		{
		}

		void IGameLogicActivity.Destroy()
		{
		}

		public void PurchaseShield(ShieldEntryContainer shieldEntry)
		{
			PlayerContainer playerContainer = PlayerIdentityScenario.Instance.Player;

			if (playerContainer == null)
			{
				return;
			}

			// The duration is added to any remaining shield time, so purchases stack.
			playerContainer.ShieldRemains += shieldEntry.DurationSpan;

			if (playerContainer.ShieldCooldownRemainsList == null)
			{
				playerContainer.ShieldCooldownRemainsList = new System.Collections.Generic.List<CoolDownItem>();
			}

			CoolDownItem itemCoolDown = playerContainer.ShieldCooldownRemainsList.GetCooldownItem(shieldEntry.Id);

			if (itemCoolDown == null)
			{
				itemCoolDown = new CoolDownItem {ShieldId = shieldEntry.Id};
				playerContainer.ShieldCooldownRemainsList.Add(itemCoolDown);
			}

			// The cooldown for this shield id is reset to the full span, whether the item is new
			// or reused.
			itemCoolDown.CooldownTimeSpan = shieldEntry.CooldownSpan;

			PlayerIdentityScenario.Instance.UpdatePlayerBill();


			NetworkLogic.Instance.Shield.Purchase(shieldEntry.Id);
		}
	}
}
