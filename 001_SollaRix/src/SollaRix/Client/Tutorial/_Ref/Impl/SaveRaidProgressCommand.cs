/*
 * Records a completed PvE raid on the server for a chosen campaign level. It picks the map whose
 * campaign order matches the configured level, marks it with three stars, and sends a
 * raid-complete request through NetworkLogic. If there are no PvE maps, the command fails.
 */
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SaveRaidProgressCommand : TutorialCommandBase
	{
		[SerializeField] int _levelPassed;
		NetworkLogic _networkLogic;
		PveMapsScenario _pveMapsScenario;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_networkLogic = links.NetworkLogic;
			_pveMapsScenario = links.PveMapsScenario;
		}

		protected override void OnStart()
		{
			base.OnStart();

			MapGeneralInfoContainer[] maps = _pveMapsScenario.PveMapsInfo;
			// An empty map list ends in Fail before any indexing happens.
			if ( !maps.Any() )
			{
				Debug.LogError( "Cant find PvE Map" );
				Status = TutorialCommandStatus.Fail;
				return;
			}

			// The first map is the fallback when no map matches. If several maps share the same
			// campaign order, the last match in the array wins.
			MapGeneralInfoContainer targetMap = maps[0];
			foreach ( MapGeneralInfoContainer map in maps )
			{
				if ( map.CompaignOrder == _levelPassed )
				{
					targetMap = map;
				}
			}
			// This also changes the locally cached map info, so the client shows three stars
			// without waiting for a server refresh.
			targetMap.StarsAmount = 3;

			TotalRaidContainer raid = new TotalRaidContainer() {
				PlayerId = targetMap.MapId,
				StarsAmount = 3,
				UsedChampions = new[] { 1 },
				LootedBuildings = new List<RobberryContainer>(),
				ChampionGraves = new List<ChampionGraveContainer>(),
			};

			_networkLogic.Raid.RaidComplete( raid );
			Status = TutorialCommandStatus.Done;
		}
	}
}
