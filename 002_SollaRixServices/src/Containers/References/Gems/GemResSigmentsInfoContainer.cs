/*
 * Wraps a List of gem resource segments with the status pair, so the segment table can travel on
 * its own instead of inside DesignDataContainer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Enums.Network;


namespace SollaRix.Services.Containers.References.Gems
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class GemResSigmentsInfoContainer : IContainer
	{
		public GemResSigmentsInfoContainer ()
		{

		}

		/// <summary>
		/// Null until assigned, because neither a field initializer nor the empty constructor
		/// creates the list.
		/// </summary>
		List<GemResSigmentItemContainer> _gemResSigmentItemContainers;
		public List<GemResSigmentItemContainer> GemResSigmentItemContainers 
		{
			get { return _gemResSigmentItemContainers; }
			set { _gemResSigmentItemContainers = value; }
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
