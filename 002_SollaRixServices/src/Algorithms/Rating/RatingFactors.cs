/*
 * Mutable value struct bundling three public int fields, all zero by default.
 */
namespace SollaRix.Services.Algorithms.Rating
{
	public struct RatingFactors
	{
		public int K1;
		public int K2;
		public int M1;
	}
}
