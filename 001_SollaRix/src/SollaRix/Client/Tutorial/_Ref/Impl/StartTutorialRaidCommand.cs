/*
 * Starts a tutorial raid with a single champion and a tutorial energy handler, then waits for the
 * raid character to appear and sets its health. The energy handler is swapped in OnStart and set
 * back to the common handler in OnStop. A coroutine on GameLogic polls once per frame until the
 * character exists, then marks the command Done.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Contexts;
using Assets.Scripts.Contexts.Transitions;
using SollaRix.Client.Character;
using SollaRix.Client.Mechanics.Energy.Raid;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.Champions;
using SollaRix.Client.Tutorial.Game;
using SollaRix.Services.Enums.Raid;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class StartTutorialRaidCommand : TutorialCommandBase
	{
		/// <summary>
		/// Class and type strings copied into the one champion description sent with the raid
		/// transition.
		/// </summary>
		[SerializeField] string _championClass;
		[SerializeField] string _championType;
		GameLogic _gameLogic;
		[SerializeField] int _health;
		/// <summary>
		/// Map index passed straight to the raid transition.
		/// </summary>
		[SerializeField] int _mapIndex;
		RaidController _raidController;
		[SerializeField] bool _receiveResources;
		IContextManager _contextManager;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_raidController = links.RaidController;
			_gameLogic = links.GameLogic;
			_contextManager = links.ContextManager;
		}

		protected override void OnStart()
		{
			base.OnStart();

			RaidChampionsCollection raidChampions = new RaidChampionsCollection {
				new RaidChampionDescription {
					Dead = false,
					Used = false,
					TavernId = -1,
					ChampionCatalogId = 12,
					Class = _championClass,
					Type = _championType
				}
			};
			// The energy handler must be replaced before the transition starts. OnStop puts back a
			// CommonRaidEnergyHandler instead of the handler that was there before.
			_raidController.EnergyHandler = new TutorialRaidEnergyHandler();
			// _receiveResources picks the raid class: Pve when true, Tutorial when false.
			_contextManager.StartTransition( new ToTutorialRaidTrainsition( _contextManager, RaidController.Instance, raidChampions, _receiveResources ? RaidClass.Pve : RaidClass.Tutorial, _mapIndex ) );
			_gameLogic.StartCoroutine( WaitForChampionsLoad( _health ) );
		}

		protected override void OnStop()
		{
			base.OnStop();
			_raidController.EnergyHandler = new CommonRaidEnergyHandler();
		}

		IEnumerator WaitForChampionsLoad( int healthToset )
		{
			// There is always at least one end-of-frame wait before the first check, so a
			// character left over from an earlier scene is not picked up at once.
			yield return new WaitForEndOfFrame();
			// This loop has no timeout. If no character is ever created, the command stays active.
			while ( CharacterManager.Character == null )
			{
				yield return new WaitForEndOfFrame();
			}
			// Maximum and current health are both set to the same configured value, so the
			// character starts at full health.
			CharacterManager.Character.MaxHealth = healthToset;
			CharacterManager.Character.CurrHealth = healthToset;
			Status = TutorialCommandStatus.Done;
		}
	}
}
