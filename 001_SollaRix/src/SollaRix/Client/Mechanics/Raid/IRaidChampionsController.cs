/*
 * Changes a raid's champion or starts its ultimate by champion name, offers a separate forced
 * change path, and exposes the champion collection and the ultimate cooldown controller.
 */
using SollaRix.Client.Character.Ultimates;
using SollaRix.Client.Mechanics.Raid.Champions;

namespace SollaRix.Client.Mechanics.Raid
{
	public interface IRaidChampionsController
	{
		// GameLogic
		void TryChangeChampion(string champ);
		// GameLogic
		void TryStartUltimateOfCurrentChampion(string cham);
		// Replaying
		void ChangeChampionForced(string champ);

		// Public properties
		RaidChampionsCollection ChampionsCollection
		{
			get;
		}
		UltimatesCooldownController UltimatesCooldownController
		{
			get;
		}
	}
}
