/*
 * Test verifier that ignores the receipt, signature and data and picks a random outcome on each
 * call. Half the time it replaces the product id with InvalidProductId. It then raises
 * VerificationSucceed, raises VerificationFailed, or raises neither.
 */
using System;

using UnityEngine;
using SollaRix.Purchases;
namespace SollaRix.Tests
{
	public sealed class TestInAppsPurchaseVerificator : IInAppPurchaseVerificator
	{
		private bool verificationSuccess;

		private readonly string InvalidProductId = string.Empty;

		private readonly System.Random rnd = new System.Random();

		public event Action<string> VerificationSucceed;
		public event Action<string> VerificationFailed;

		public void Verify(string productId, string receipt, string signature, string data)
		{
			verificationSuccess = !verificationSuccess;
			// Next(0, 2) returns 0 or 1, so the id is kept in about half of the calls.
			productId = rnd.Next(0, 2) > 0 ? productId : InvalidProductId;
			// Next(0, 3) returns 0, 1 or 2, so each branch is taken in about one call in three.
			switch (rnd.Next(0, 3))
			{
				case 0:
					VerificationSucceed.Invoke(productId);
					break;
				case 1:
					VerificationFailed.Invoke(productId);
					break;
				default:
					break;
			}
		}
	}
}
