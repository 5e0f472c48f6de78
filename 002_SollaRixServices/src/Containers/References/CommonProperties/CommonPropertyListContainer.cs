/*
 * Wraps a List of common property entries with the status pair. DesignDataContainer carries the
 * same entry type as an array, under the same property name CommonPropertEntryContainersList.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Enums.Network;


namespace SollaRix.Services.Containers.References.CommonProperties
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class CommonPropertyListContainer : IContainer
	{
		public CommonPropertyListContainer ()
		{

		}

		/// <summary>
		/// Null until assigned, because the constructor does not create the list; callers must set
		/// it before they add entries.
		/// </summary>
		List<CommonPropertEntryContainer> _commonPropertEntryContainers;
		public List<CommonPropertEntryContainer> CommonPropertEntryContainersList 
		{
			get { return _commonPropertEntryContainers; }
			set { _commonPropertEntryContainers = value; }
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
