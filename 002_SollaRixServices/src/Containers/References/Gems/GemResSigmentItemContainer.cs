/*
 * One gem price segment pairs a resource amount, held as a long, with a gem count and an Id.
 * Entries fill the list in GemResSigmentsInfoContainer and the array in DesignDataContainer.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Containers.References.Gems
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class GemResSigmentItemContainer : IContainer
	{
		public GemResSigmentItemContainer ()
		{
		}

		int _id;
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// A long holds resource amounts above int.MaxValue (2,147,483,647), while the gem count
		/// stays an int.
		/// </summary>
		long _resourses;
		public long Resourses
		{
			get { return _resourses; }
			set { _resourses = value; }
		}

		int _gems;
		public int Gems
		{
			get { return _gems; }
			set { _gems = value; }
		}

		#region IContainer implementation
		string _debugMessage;
		public string DebugMessage {
			get{ return _debugMessage; }
			set { _debugMessage = value; }
		}

		OperationResult _opResult;
		public OperationResult OpResult {
			get { return _opResult; }
			set { _opResult = value; }
		}
		#endregion
	}
}
