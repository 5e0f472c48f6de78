/*
 * Pairs a Level number with the Experience amount for it, held as a long, in one protobuf message.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.LevelsExperience
{
	/// <summary>
	/// ImplicitFields.AllPublic numbers the public members in alphabetical order of their names, so
	/// renaming or adding one can shift the wire tags of the others.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class LevelsExperienceEntryContainer : IContainer
	{
		public int Level { get; set; }
		public long Experience { get; set; }
		#region IContainer members

		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }

		#endregion
	}
}
