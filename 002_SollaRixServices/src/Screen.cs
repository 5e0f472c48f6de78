/*
 * Screen identifiers; None has no explicit value, so it is 6.
 */
namespace SollaRix.Services
{
	public enum Screen
	{
		PlayerСastle = 0,
		LevelsSelect = 1,
		Raid = 2,
		PreviewPveCastle = 3,
		PreviewPvpCastle = 4,
		Tutorial = 5,
		None,
		CityEditor = 7
	}
}
