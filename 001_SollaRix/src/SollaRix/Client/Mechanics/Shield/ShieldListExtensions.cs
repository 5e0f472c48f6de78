/*
 * Linear search returning the first cooldown item with the given shield id, or null when the list
 * is null or has no match.
 */
using System.Collections.Generic;
using SollaRix.Services.Containers.Credentials;

namespace SollaRix.Client.Mechanics.Shield
{
	public static class ShieldListExtensions
	{
		public static CoolDownItem GetCooldownItem(this IList<CoolDownItem> items, int shieldId)
		{
			if (items == null)
			{
				return null;
			}

			for (int i = 0, length = items.Count; i < length; i++)
			{
				CoolDownItem item = items[i];

				if (item.ShieldId == shieldId)
				{
					return item;
				}
			}

			return null;
		}
	}
}
