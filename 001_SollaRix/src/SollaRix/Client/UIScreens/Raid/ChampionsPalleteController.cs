/*
 * Drives the raid's row of champion buttons: it fills them from the prepared champions, highlights
 * the selected one and turns the current champion's death, ultimate, wall bounce and electroshock
 * events into state changes on the items. Subscriptions to the raid controller are made in Awake
 * and removed in OnDestroy, while the current character's events are hooked again on each switch
 * or renewal. Three blocking reasons are tracked in a Disablings value so that the buttons unblock
 * only after every reason has cleared. Clicks come back from the items and are raised as either a
 * change or a press of the selection.
 */
using System;
using SollaRix.Client.Character;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.Champions;
using UnityEngine;

namespace SollaRix.Client.UIScreens.Raid
{
	public sealed class ChampionsPalleteController : MonoBehaviour
	{
		[SerializeField]
		private ChampionsPalleteItemController[] Items;

		private Disablings _disablings;

		private ChampionsPalleteItemController selected;

		public event Action<string> SelectedItemChanged = delegate
		{
		};

		public event Action<string> SelectedItemPressed = delegate
		{
		};

		public void OnItemClicked(ChampionsPalleteItemController champ)
		{
            // A click on the already selected item counts as a press; any other item raises a
            // change and leaves selected unchanged here, since it only moves in SwitchedCharacter.
            if (champ == selected)
            {
                SelectedItemPressed.SafeInvoke(champ.Champion);
            }
            else
            {
                SelectedItemChanged.SafeInvoke(champ.Champion);
            }
		}

		public void SetCurrentChampHpValue(float val)
		{
			foreach (var p in Items)
			{
				// Unity appends "(Clone)" to instantiated object names, so it is stripped to
				// compare with the class name stored on the item.
				if (p.Champion == CharacterManager.Character.name.Replace("(Clone)",string.Empty))
				{
					p.SetHealthNormalizedValue(val);
				}
			}
		}

		private void Awake()
		{
			RaidController.Instance.NextCharacterSelection += SwitchedCharacter;
			RaidController.Instance.ChampionChanged += SwitchedCharacter;
			RaidController.Instance.OnChampionsCollectionRenewed += Initialize;
			Initialize();
		}

		private void OnDestroy()
		{
			RaidController.Instance.NextCharacterSelection -= SwitchedCharacter;
			RaidController.Instance.ChampionChanged -= SwitchedCharacter;
			RaidController.Instance.OnChampionsCollectionRenewed -= Initialize;
		}

		/// <summary>
		/// The dying champion's button goes dead and every other button is blocked until the death
		/// animation ends.
		/// </summary>
		private void CurrentUnitDead()
		{
			_disablings.DeadAnimation = true;
			foreach (var a in Items)
			{
				if (a.Champion == CharacterManager.Character.name.Replace("(Clone)",string.Empty))
				{
					a.Dead();
				}
				else
				{
                    a.BlockButton(true);
				}
			}
		}

		private void DeadAnimationEnd()
		{
			_disablings.DeadAnimation = false;
			AttemptChangeButtonBlock(false);
		}

		private void UltStarted()
		{
			foreach (var p in Items)
			{
				if (p.Champion == CharacterManager.Character.name.Replace("(Clone)",string.Empty))
				{
					p.UltStarted();
				}
			}
		}

		private void UltEnded()
		{
			foreach (var p in Items)
			{
				if (p.Champion == CharacterManager.Character.name.Replace("(Clone)", string.Empty))
				{
					p.UltEnded();
				}
			}
		}

		private void SwitchedCharacter(RaidChampionDescription desc)
		{
			ReSubscribeToCurrentUnit();
			// With no description every highlight is cleared and selected keeps its previous item.
			if (desc == null)
			{
				Debug.LogError("Error Null refference");
				foreach (var a in Items)
				{
					a.SetToggleEnabled(false);
				}

				return;
			}
			foreach (var m in Items)
			{
				if (m.Champion == desc.Class)
				{
					m.SetToggleEnabled(true);
					selected = m;
				}
				else
				{
					m.SetToggleEnabled(false);
				}
			}
		}

		private void BlockedByBounce()
		{
			_disablings.WallBouncing = true;
			AttemptChangeButtonBlock(true);
		}

		private void UnBlockedafterBounce()
		{
			_disablings.WallBouncing = false;
			AttemptChangeButtonBlock(false);
		}

		/// <summary>
		/// Blocking always applies; unblocking is skipped while any reason is still set. Example: a
		/// wall bounce and an electroshock overlap, the bounce ends and the buttons stay blocked,
		/// then the shock ends and all are unblocked.
		/// </summary>
		private void AttemptChangeButtonBlock(bool toBlock)
		{
			if (!_disablings.Avaliability && !toBlock)
			{
				return;
			}
			foreach (var p in Items)
			{
				p.BlockButton(toBlock);
			}
		}

		private void ElectroShockStunStart()
		{
			_disablings.ElectroShockStun = true;
			AttemptChangeButtonBlock(true);
		}

		private void ElectroShockStunEnd()
		{
			_disablings.ElectroShockStun = false;
			AttemptChangeButtonBlock(false);
		}

		private void Initialize()
		{
			_disablings.SetDefaultValues();
			foreach (var p in Items)
			{
				p.SetToggleEnabled(false);
				p.BlockButton(false);
				p.SetHealthNormalizedValue(1f);
			}
			Items[0].SetToggleEnabled(true);
			selected = Items[0];
			// Only as many buttons as prepared characters are shown and filled; Init puts each one
			// in the normal state.
			int count = TavernsManager.Instance.GetPreparedCharactersCollection().Count;
			for (int i = 0; i < Items.Length; i++)
			{
				Items[i].gameObject.SetActive(i < count);
				Items[i].Init();
			}
			RaidChampionsCollection champions = RaidController.Instance.Champions;
			for (int j = 0; j < count; j++)
			{
				Items[j].Champion = champions.GetClass(j);
				RaidChampionDescription championDescription = champions[j];
			    if (championDescription != null) Items[j].SetChampionIcon(championDescription.ChampionCatalogId);   
			}
			ReSubscribeToCurrentUnit();
		}

		private void ReSubscribeToCurrentUnit()
		{
			var current = CharacterManager.Character;
			// Without a character or its death component nothing is hooked, so the buttons get no
			// state events for it.
			if (current == null || current.Death == null)
			{
				return;
			}
			current.Death.DeathStart += CurrentUnitDead;
			current.Death.DeathEnd += DeadAnimationEnd;
			current.ChampionUltimate.UltEffectStarted += UltStarted;
			current.ChampionUltimate.UltEffectEnded += UltEnded;
			current.WallBounce.StartBouncing += BlockedByBounce;
			current.WallBounce.EndBouncing += UnBlockedafterBounce;
			current.TrapElectroshock.StartedEffect += ElectroShockStunStart;
			current.TrapElectroshock.EndedEffect += ElectroShockStunEnd;
		}

		/// <summary>
		/// Private getters mean the three flags are read only through Avaliability.
		/// </summary>
		public struct Disablings
		{
			public bool WallBouncing { private get; set; }

			public bool DeadAnimation { private get; set; }

			public bool ElectroShockStun { private get; set; }

			public bool Avaliability
			{
				get
				{
					// False when any of the three flags is set.
					return !(WallBouncing || DeadAnimation || ElectroShockStun);
				}
			}

			public void SetDefaultValues()
			{
				WallBouncing = false;
				DeadAnimation = false;
				ElectroShockStun = false;
			}
		}
	}
}
