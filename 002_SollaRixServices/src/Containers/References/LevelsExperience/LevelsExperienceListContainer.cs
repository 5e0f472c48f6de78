/*
 * Carries the level-to-experience table as a list of LevelsExperienceEntryContainer rows, along
 * with the IContainer status fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.LevelsExperience
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class LevelsExperienceListContainer : IContainer
	{
		/// <summary>
		/// Nothing here orders the rows by Level or rejects duplicate levels; readers get them in
		/// whatever order the sender added them.
		/// </summary>
		public List<LevelsExperienceEntryContainer> LevelsExperienceEntryContainers { get; set; } 

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}
