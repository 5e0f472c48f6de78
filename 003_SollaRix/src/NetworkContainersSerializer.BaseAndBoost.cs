public sealed partial class NetworkContainersSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Writes the reward response as protobuf fields 1 to 3 in ascending order, each only when it
	/// differs from its default, so a reader that finds a field absent keeps whatever value its
	/// instance already holds.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer instance, ProtoBuf.ProtoWriter dest) {
		// Only the exact type is accepted; a subclass instance goes to ThrowUnexpectedSubtype,
		// because this method writes just these three fields and would drop any that a subtype
		// adds.
		if(instance.GetType() != typeof(SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer)) ThrowUnexpectedSubtype(typeof (SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer), instance.GetType());
		{
			string val = instance.DebugMessage;
			// A null DebugMessage produces no bytes; a non-null one, even an empty string, is
			// written after header byte 0x0A (field 1 shifted left three bits, ORed with
			// length-delimited wire type 2).
			if(val != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(val, dest);
			}
		}
		{
			SollaRix.Services.Enums.Network.OperationResult val = instance.OpResult;
			// Nop is treated as the default and omitted, so a response whose OpResult is Nop
			// carries no field 2 at all.
			if(val != SollaRix.Services.Enums.Network.OperationResult.Nop) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				// Members map to fixed wire numbers through this switch rather than by casting, so
				// the bytes depend only on these cases; for example Error goes out as header 0x10
				// followed by varint 2.
				switch (val)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						// A value outside the four named members, such as one cast from an
						// arbitrary integer, raises here instead of writing an unknown number.
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
						break;
				}
			}
		}
		{
			SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult val = instance.Result;
			// Result follows the same omission rule with None as its default, and its six members
			// map to wire numbers 0 through 5 under field 3, header byte 0x18.
			if(val != SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.None) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				switch (val)
				{
					case SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.None:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.Success:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.ErrorAchievementNotFound:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.ErrorAchievementNotCompleted:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					case SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.ErrorRewardAlreadyTaken:
						ProtoBuf.ProtoWriter.WriteInt32(4, dest);
						break;
					case SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.ErrorUnknown:
						ProtoBuf.ProtoWriter.WriteInt32(5, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
						break;
				}
			}
		}
	}
	/// <summary>
	/// Reads fields until ReadFieldHeader returns zero or less, which marks the end of the current
	/// message or sub-message; a caller may pass an existing instance to merge into, or null to
	/// have one built.
	/// </summary>
	private static SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer Read(SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer instance, ProtoBuf.ProtoReader source) {
		int num;
		// Enum values are decoded into these locals and copied to the instance only after the
		// switch, so a wire number that reaches the throwing default branch leaves the property
		// unchanged.
		SollaRix.Services.Enums.Network.OperationResult val_OpResult = default (SollaRix.Services.Enums.Network.OperationResult);
		SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult val_Result = default (SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult);
		while((num = source.ReadFieldHeader()) > 0) switch (num)
		{
			case 1:
				// The instance is created on the first field seen, and NoteObject registers it
				// with the reader at once so reference tracking within the stream can resolve it.
				if(instance == null) { instance = new SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					string val = source.ReadString();
					// The string is assigned only when ReadString gives a non-null value, so a
					// DebugMessage already set on a supplied instance is not overwritten with
					// null.
					if(val != null) instance.DebugMessage = val;
				}
				continue;
			case 2:
				if(instance == null) { instance = new SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					// The wire value is read as a 32-bit integer and matched against the same
					// numbers the writer uses; 0 still maps back to Nop, so an explicit zero from
					// another writer is accepted.
					int val = source.ReadInt32();
					switch (val)
					{
						case 0:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							// Wire numbers 4 and above, and negative ones, make the reader raise
							// an enum exception.
							source.ThrowEnumException(typeof (SollaRix.Services.Enums.Network.OperationResult), val);
							break;
					}
					instance.OpResult = val_OpResult;
				}
				continue;
			case 3:
				if(instance == null) { instance = new SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					// For example a varint 4 becomes ErrorRewardAlreadyTaken, while anything above
					// 5 or below 0 throws.
					int val = source.ReadInt32();
					switch (val)
					{
						case 0:
							val_Result = SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.None;
							break;
						case 1:
							val_Result = SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.Success;
							break;
						case 2:
							val_Result = SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.ErrorAchievementNotFound;
							break;
						case 3:
							val_Result = SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.ErrorAchievementNotCompleted;
							break;
						case 4:
							val_Result = SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.ErrorRewardAlreadyTaken;
							break;
						case 5:
							val_Result = SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult.ErrorUnknown;
							break;
						default:
							source.ThrowEnumException(typeof (SollaRix.Services.Containers.Achievement.TakeAchievementRewardResult), val);
							break;
					}
					instance.Result = val_Result;
				}
				continue;
			default:
				// Unknown field numbers are skipped by SkipField according to their wire type, so
				// a message carrying extra fields still reads; the instance is created first so it
				// exists even then.
				if(instance == null) { instance = new SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				source.SkipField();
				continue;
		}
		// A message with no fields at all still yields a fresh instance with constructor defaults
		// rather than null.
		if(instance == null) { instance = new SollaRix.Services.Containers.Achievement.TakeAchievementRewardResponseContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
		return instance;
	}
	/// <summary>
	/// Writes only the two shared fields, DebugMessage as field 1 and OpResult as field 2, with the
	/// same default omission and enum numbering as the containers around it.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.BaseContainer instance, ProtoBuf.ProtoWriter dest) {
		// Because of this exact-type check, a derived container cannot be written through this
		// overload; the derived types in this class each have their own Write.
		if(instance.GetType() != typeof(SollaRix.Services.Containers.BaseContainer)) ThrowUnexpectedSubtype(typeof (SollaRix.Services.Containers.BaseContainer), instance.GetType());
		{
			string val = instance.DebugMessage;
			if(val != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(val, dest);
			}
		}
		{
			SollaRix.Services.Enums.Network.OperationResult val = instance.OpResult;
			if(val != SollaRix.Services.Enums.Network.OperationResult.Nop) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				switch (val)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
						break;
				}
			}
		}
	}
	/// <summary>
	/// Unlike the other readers here, this one never constructs a BaseContainer: the caller must
	/// supply the instance, and a null one throws on the first field or, for input with no fields,
	/// at the end.
	/// </summary>
	private static SollaRix.Services.Containers.BaseContainer Read(SollaRix.Services.Containers.BaseContainer instance, ProtoBuf.ProtoReader source) {
		int num;
		SollaRix.Services.Enums.Network.OperationResult val_OpResult = default (SollaRix.Services.Enums.Network.OperationResult);
		while((num = source.ReadFieldHeader()) > 0) switch (num)
		{
			case 1:
				if(instance == null) ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof (SollaRix.Services.Containers.BaseContainer));
				{
					string val = source.ReadString();
					if(val != null) instance.DebugMessage = val;
				}
				continue;
			case 2:
				if(instance == null) ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof (SollaRix.Services.Containers.BaseContainer));
				{
					int val = source.ReadInt32();
					switch (val)
					{
						case 0:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							source.ThrowEnumException(typeof (SollaRix.Services.Enums.Network.OperationResult), val);
							break;
					}
					instance.OpResult = val_OpResult;
				}
				continue;
			default:
				if(instance == null) ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof (SollaRix.Services.Containers.BaseContainer));
				// Unknown fields, including those a derived container would add, are skipped, so
				// reading a derived message into a plain BaseContainer keeps only fields 1 and 2.
				source.SkipField();
				continue;
		}
		if(instance == null) ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof (SollaRix.Services.Containers.BaseContainer));
		return instance;
	}
	/// <summary>
	/// Writes a boost change as DebugMessage (1), OpResult (2), TbCatalogId (3) and TbClientId (4);
	/// all but the string are varints.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.Boost.TbBoostChangeContainer instance, ProtoBuf.ProtoWriter dest) {
		if(instance.GetType() != typeof(SollaRix.Services.Containers.Boost.TbBoostChangeContainer)) ThrowUnexpectedSubtype(typeof (SollaRix.Services.Containers.Boost.TbBoostChangeContainer), instance.GetType());
		{
			string val = instance.DebugMessage;
			if(val != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(val, dest);
			}
		}
		{
			SollaRix.Services.Enums.Network.OperationResult val = instance.OpResult;
			if(val != SollaRix.Services.Enums.Network.OperationResult.Nop) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				switch (val)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
						break;
				}
			}
		}
		{
			int val = instance.TbCatalogId;
			// Zero is the omitted default for both ids, so an id of 0 is never sent; when reading
			// into an existing instance, an absent field leaves the old id, so a merge cannot
			// reset an id to 0.
			if(val != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				// WriteInt32 sign-extends negative ids, so in protobuf each one takes ten varint
				// bytes, whereas 300 for example takes two, 0xAC 0x02.
				ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			int val = instance.TbClientId;
			if(val != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			}
		}
	}
	/// <summary>
	/// Follows the same create-on-first-field, merge and skip pattern as the reward reader, with
	/// the two ids read straight into their properties.
	/// </summary>
	private static SollaRix.Services.Containers.Boost.TbBoostChangeContainer Read(SollaRix.Services.Containers.Boost.TbBoostChangeContainer instance, ProtoBuf.ProtoReader source) {
		int num;
		SollaRix.Services.Enums.Network.OperationResult val_OpResult = default (SollaRix.Services.Enums.Network.OperationResult);
		while((num = source.ReadFieldHeader()) > 0) switch (num)
		{
			case 1:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostChangeContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					string val = source.ReadString();
					if(val != null) instance.DebugMessage = val;
				}
				continue;
			case 2:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostChangeContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					int val = source.ReadInt32();
					switch (val)
					{
						case 0:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							source.ThrowEnumException(typeof (SollaRix.Services.Enums.Network.OperationResult), val);
							break;
					}
					instance.OpResult = val_OpResult;
				}
				continue;
			case 3:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostChangeContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				// The id is assigned with no range check; any 32-bit value the writer sent,
				// negatives included, is accepted.
				instance.TbCatalogId = source.ReadInt32();
				continue;
			case 4:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostChangeContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				instance.TbClientId = source.ReadInt32();
				continue;
			default:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostChangeContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				source.SkipField();
				continue;
		}
		if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostChangeContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
		return instance;
	}
	/// <summary>
	/// Writes the two shared fields and then each entry of TbBoostInfoItems as its own field 3
	/// sub-message.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.Boost.TbBoostInfoContainer instance, ProtoBuf.ProtoWriter dest) {
		if(instance.GetType() != typeof(SollaRix.Services.Containers.Boost.TbBoostInfoContainer)) ThrowUnexpectedSubtype(typeof (SollaRix.Services.Containers.Boost.TbBoostInfoContainer), instance.GetType());
		{
			string val = instance.DebugMessage;
			if(val != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(val, dest);
			}
		}
		{
			SollaRix.Services.Enums.Network.OperationResult val = instance.OpResult;
			if(val != SollaRix.Services.Enums.Network.OperationResult.Nop) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				switch (val)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
						break;
				}
			}
		}
		{
			System.Collections.Generic.List<SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer> val = instance.TbBoostInfoItems;
			// A null list and an empty list both write nothing, so the reader cannot tell them
			// apart, and after reading either the property keeps whatever the instance already
			// held.
			if(val != null) {
				foreach(SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer item in val) {
					// Each item repeats header 0x1A (field 3, length-delimited) instead of being
					// packed, and StartSubItem and EndSubItem frame the nested bytes written
					// between them with their length prefix.
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
					// This goes to the TbBoostInfoItemContainer overload below, which also rejects
					// subtypes.
					Write(item, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}
	private static SollaRix.Services.Containers.Boost.TbBoostInfoContainer Read(SollaRix.Services.Containers.Boost.TbBoostInfoContainer instance, ProtoBuf.ProtoReader source) {
		int num;
		SollaRix.Services.Enums.Network.OperationResult val_OpResult = default (SollaRix.Services.Enums.Network.OperationResult);
		while((num = source.ReadFieldHeader()) > 0) switch (num)
		{
			case 1:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					string val = source.ReadString();
					if(val != null) instance.DebugMessage = val;
				}
				continue;
			case 2:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					int val = source.ReadInt32();
					switch (val)
					{
						case 0:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							source.ThrowEnumException(typeof (SollaRix.Services.Enums.Network.OperationResult), val);
							break;
					}
					instance.OpResult = val_OpResult;
				}
				continue;
			case 3:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					// Items are appended to any list the instance already has, so reading into a
					// populated instance merges rather than replaces.
					System.Collections.Generic.List<SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer> original = instance.TbBoostInfoItems;
					System.Collections.Generic.List<SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer> list = original;
					if(list == null) list = new System.Collections.Generic.List<SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer>();
					// The field number is kept so the loop below continues only over consecutive
					// field 3 entries.
					int fieldNumber = source.FieldNumber;
					do
					{
						// StartSubItem bounds the reader to the item's length prefix, so the
						// nested Read's ReadFieldHeader stops at that boundary instead of running
						// into the parent's fields.
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						// Passing null makes the item reader build a new TbBoostInfoItemContainer
						// for every entry, so no two list items share an instance.
						SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer item = Read((SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						list.Add(item);
					}
					while(source.TryReadFieldHeader(fieldNumber));
					// The property is set only when a new list was made, since items added to an
					// existing list are already visible through it.
					if(!object.ReferenceEquals(original, list)) {
						instance.TbBoostInfoItems = list;
					}
				}
				continue;
			default:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				source.SkipField();
				continue;
		}
		if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
		return instance;
	}
	/// <summary>
	/// Writes one boost entry with six fields whose numbers differ from the change container's,
	/// e.g. OpResult is field 3 and TbCatalogId field 5 here, so each type's numbering must match
	/// its own reader.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer instance, ProtoBuf.ProtoWriter dest) {
		if(instance.GetType() != typeof(SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer)) ThrowUnexpectedSubtype(typeof (SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer), instance.GetType());
		{
			string val = instance.DebugMessage;
			if(val != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(val, dest);
			}
		}
		{
			System.TimeSpan val = instance.ElpasedTime;
			// TimeSpan.Zero is the omitted default; any other duration goes through
			// BclHelpers.WriteTimeSpan as a nested message under field 2, which is why the wire
			// type is String rather than Variant.
			if(val != System.TimeSpan.Zero) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				ProtoBuf.BclHelpers.WriteTimeSpan(val, dest);
			}
		}
		{
			SollaRix.Services.Enums.Network.OperationResult val = instance.OpResult;
			if(val != SollaRix.Services.Enums.Network.OperationResult.Nop) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				switch (val)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
						break;
				}
			}
		}
		{
			// Same encoding and zero omission as ElpasedTime, under field 4.
			System.TimeSpan val = instance.RamainsTime;
			if(val != System.TimeSpan.Zero) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				ProtoBuf.BclHelpers.WriteTimeSpan(val, dest);
			}
		}
		{
			int val = instance.TbCatalogId;
			if(val != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			}
		}
		{
			int val = instance.TbClientId;
			if(val != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			}
		}
	}
	/// <summary>
	/// Reads one entry, usually within the sub-item bounds set by the TbBoostInfoContainer reader,
	/// creating a fresh instance when passed null.
	/// </summary>
	private static SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer Read(SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer instance, ProtoBuf.ProtoReader source) {
		int num;
		SollaRix.Services.Enums.Network.OperationResult val_OpResult = default (SollaRix.Services.Enums.Network.OperationResult);
		while((num = source.ReadFieldHeader()) > 0) switch (num)
		{
			case 1:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					string val = source.ReadString();
					if(val != null) instance.DebugMessage = val;
				}
				continue;
			case 2:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				// ReadTimeSpan decodes the nested message written by WriteTimeSpan, and the result
				// replaces any previous duration on the instance.
				instance.ElpasedTime = ProtoBuf.BclHelpers.ReadTimeSpan(source);
				continue;
			case 3:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				{
					int val = source.ReadInt32();
					switch (val)
					{
						case 0:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							val_OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							source.ThrowEnumException(typeof (SollaRix.Services.Enums.Network.OperationResult), val);
							break;
					}
					instance.OpResult = val_OpResult;
				}
				continue;
			case 4:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				instance.RamainsTime = ProtoBuf.BclHelpers.ReadTimeSpan(source);
				continue;
			case 5:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				instance.TbCatalogId = source.ReadInt32();
				continue;
			case 6:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				instance.TbClientId = source.ReadInt32();
				continue;
			default:
				if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
				source.SkipField();
				continue;
		}
		// An entry whose sub-message is empty still returns a new instance here, which keeps every
		// list item non-null.
		if(instance == null) { instance = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
		return instance;
	}

}
