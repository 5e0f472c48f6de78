/*
 * Ties one characteristic id to a tower building through the building id, its level and its
 * TbType, and adds the status pair. Items of this type fill the arrays in
 * TowerBuildingCharInfoContainer and DesignDataContainer.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.Chars
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class TowerBuildingCharItemContainer:IContainer
	{
		int _charId;
		public int CharId {
			get { return _charId; }
			set { _charId = value; }
		}

		/// <summary>
		/// protobuf-net gives tags in alphabetical order of member name, so renaming this property
		/// changes the wire numbering of the members after it.
		/// </summary>
		int _towerBuilingId;
		public int TowerBuilingId {
			get { return _towerBuilingId; }
			set { _towerBuilingId = value; }
		}

		int _tbLevel;
		public int TbLevel {
			get { return _tbLevel; }
			set { _tbLevel = value; }
		}

		TbTypes _tbType;
		public TbTypes TbType {
			get { return _tbType; }
			set { _tbType = value; }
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
