/*
 * Describes one common property entry as four strings: id, type, value and description. Because
 * all four are strings, PropValue stays text whatever PropType holds, and any parsing is left to
 * the consumer.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Containers.References.CommonProperties

{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class CommonPropertEntryContainer : IContainer
	{
		/// <summary>
		/// The empty public parameterless constructor lets serializers create an instance before
		/// they fill in its members.
		/// </summary>
		public CommonPropertEntryContainer ()
		{
		}
		string _id;
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		string _propType;
		public string PropType
		{
			get { return _propType; }
			set { _propType = value; }
		}

		string _propValue;
		public string PropValue
		{
			get { return _propValue; }
			set { _propValue = value; }
		}

		string _propDesc;
		public string PropDesc
		{
			get { return _propDesc; }
			set { _propDesc = value; }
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
