/*
 * Trap kinds, numbered from one, so a default zero value matches no named trap.
 */
namespace SollaRix.Services.Containers.Traps
{
	public enum TrapType
	{
		Ballista = 1,

		BallistaMissle = 2,

		Coals = 3,

		DiscthrowerMissle = 4,

		Discthrower = 5,

		Electroshockers = 6,

		Flametower = 7,

		Floormines = 8,

		Hiddenarrows = 9,

		Hiddenspikes = 10,

		Threadmill = 11,

		Wallmines = 12
	}
}
