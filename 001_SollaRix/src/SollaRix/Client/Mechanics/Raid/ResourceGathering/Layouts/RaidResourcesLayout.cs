/*
 * Serializable placeholder transforms that CreateInstance uses as spawn positions.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Raid.ResourceGathering.Layouts
{
	[Serializable]
	public sealed class RaidResourcesLayout
	{
		public Transform[] Placeholders;
	}
}
