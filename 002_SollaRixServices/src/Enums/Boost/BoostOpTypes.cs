/*
 * Byte-backed boost operation codes; zero is TbCheckBoost, so a default value selects it.
 */
namespace SollaRix.Services.Enums.Boost
{
	public enum BoostOpTypes : byte
	{
		TbCheckBoost = 0,

		TbBoost = 1,

		TbBoostFinished = 2,

		GetBoostInfo = 3,

		BoostHasBeenCanceled = 4
	}
}
