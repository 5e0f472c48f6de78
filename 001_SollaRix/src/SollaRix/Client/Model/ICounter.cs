/*
 * Anything that exposes a single read-only integer Count.
 */
namespace SollaRix.Client.Model
{
	public interface ICounter
	{
		#region Properties

		int Count { get; }

		#endregion
	}
}
