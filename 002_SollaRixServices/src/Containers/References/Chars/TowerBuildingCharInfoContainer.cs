/*
 * Holds an array of tower building characteristic items as one message. Each member is a private
 * field behind a public property. protobuf-net serializes only the public properties, while
 * [Serializable] formatters read the private fields.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.Chars
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class TowerBuildingCharInfoContainer:IContainer
	{
		/// <summary>
		/// Starts null; the class never creates the array, so the sender must assign it.
		/// </summary>
		TowerBuildingCharItemContainer[] _towerBuildingCharItemContainers;
		public TowerBuildingCharItemContainer[] TowerBuildingCharItemContainers {
			get { return _towerBuildingCharItemContainers; }
			set { _towerBuildingCharItemContainers = value; }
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
