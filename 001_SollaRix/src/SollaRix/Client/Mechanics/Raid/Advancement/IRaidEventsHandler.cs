/*
 * Exposes a Stars count and takes building visits by client id.
 */
using System;

namespace SollaRix.Client.Mechanics.Raid.Advancement
{
	public interface IRaidEventsHandler
	{
		int Stars { get; }
		void VisitBuilding(Int32 clientId);
	}
}
