/*
 * Every interface method here is empty, so calls routed to this sender have no effect. The one
 * method with a body logs a message and then calls FB.ActivateApp.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.Analytics
{
	public sealed class FbStatistics : IStatistics
	{
		public FbStatistics()
		{
            
		}

		void IStatistics.StartSession()
		{
            
		}

		void IStatistics.SetUserId(string id)
		{
            
		}

		void IStatistics.SendEvent(string name)
		{
            
		}

		void IStatistics.SendEvent(string name, Dictionary<string, string> dic)
		{
		}

		void IStatistics.SendBusinessEvent(string product, string price, string currency, int amount)
		{
            
		}

		void IStatistics.SendMainHallLevelEvent(int level)
		{
        }

		/// <summary>
		/// Logs that initialisation is done, then activates the app through the Facebook SDK.
		/// </summary>
		private void OnFacebookInitComplete()
		{
			Debug.Log("FB init complete. Activating App.");
			FB.ActivateApp();
		}
	}
}
