/*
 * Attaches a RaidResourcesLayout to a GameObject as a serialized field.
 */
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.ResourceGathering.Layouts
{
	public sealed class RaidResourcesLayoutComponent : MonoBehaviour
	{
		public RaidResourcesLayout Layout;
	}
}
