public sealed partial class NetworkContainersSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes a PlayerMapRequestContainer as up to three protobuf fields in ascending order: 1
	/// DebugMessage, 2 OpResult, 3 PlayerId. Each field is left out when it holds its default
	/// (null, Nop or 0), so an all-default instance produces an empty message. Unlike the Robbery
	/// and SpentEnergy writers below, it writes the properties of whatever runtime type it is given
	/// without checking that type first.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer value, ProtoBuf.ProtoWriter writer)
	{
		// A null message is skipped, but an empty string is not null and is still written. With
		// field 1 and wire type String, the header is written as the single byte (1 << 3) | 2 =
		// 10, followed by a length prefix.
		string debugMessage = value.DebugMessage;
		if (debugMessage != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
		}
		SollaRix.Services.Enums.Network.OperationResult opResult = value.OpResult;
		// Nop is never written, so a reader that sees no field 2 keeps the default, which is Nop at
		// wire value 0. The Nop case inside the switch is therefore never reached.
		if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			// The enum goes through an explicit mapping to wire numbers (Ok 1, Error 2, Warning
			// 3), so the bytes do not depend on the enum's underlying values. Any member outside
			// this switch reaches ThrowEnumException after the field header has already been
			// written.
			switch (opResult)
			{
			case SollaRix.Services.Enums.Network.OperationResult.Nop:
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Ok:
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Error:
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Warning:
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			default:
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
				break;
			}
		}
		// PlayerId goes out as a varint. Under the protobuf standard, a negative int32 takes ten
		// bytes, while 0 is not written at all.
		int playerId = value.PlayerId;
		if (playerId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
		}
	}

	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0, which marks the end of the message. Fields may
	/// arrive in any order, and a repeated field number simply overwrites the earlier value. When a
	/// non-null value is passed in, only the fields present on the wire are assigned, so its other
	/// properties keep what they held.
	/// </summary>
	private static SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer Read(SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer value, ProtoBuf.ProtoReader reader)
	{
		// This local is assigned in each path of the field-2 case before it is used. An unknown
		// raw value goes to ThrowEnumException, which throws, so the assignment below is not
		// reached with a stale value.
		SollaRix.Services.Enums.Network.OperationResult opResult = default(SollaRix.Services.Enums.Network.OperationResult);
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			// Each case creates the instance on its first field and registers it through
			// NoteObject before assigning anything. This keeps the library's object tracking
			// pointed at the same instance that is returned.
			case 1:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer created = new SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				var debugMessage = reader.ReadString();
				// Assigns only a non-null string, so a DebugMessage already on a passed-in
				// instance is kept unless the wire carries a replacement.
				if (debugMessage != null) value.DebugMessage = debugMessage;
				break;
			case 2:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer created = new SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Reverses the writer's mapping: wire 0 to 3 become Nop, Ok, Error and Warning. A
				// value such as 7 makes ThrowEnumException throw.
				int rawOpResult = reader.ReadInt32();
				switch (rawOpResult)
				{
				case 0:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
					break;
				case 1:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
					break;
				case 2:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
					break;
				case 3:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
					break;
				default:
					reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawOpResult);
					break;
				}
				value.OpResult = opResult;
				break;
			case 3:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer created = new SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int playerId = reader.ReadInt32();
				value.PlayerId = playerId;
				break;
			// An unknown field number is skipped by wire type rather than rejected. This lets a
			// message that carries extra fields still be read.
			default:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer created = new SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		// Covers an empty message or an empty stream, where the loop never runs. The method
		// therefore never returns null; it returns a fresh instance that keeps its initial
		// property values.
		if (value == null)
		{
			SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer created = new SollaRix.Services.Containers.Raid.Revenge.PlayerMapRequestContainer();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes a RobberryContainer as fields 1 to 6: DebugMessage, Loot, OpResult, OppnonentId,
	/// ResourceType and RobberryTbClientId. Each one is left out when it holds its default.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.Raid.RobberryContainer value, ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted. A subclass instance makes ThrowUnexpectedSubtype throw
		// before any byte is written, because this writer would emit only the base fields and lose
		// the subclass's data.
		if (value.GetType() != typeof(SollaRix.Services.Containers.Raid.RobberryContainer))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Raid.RobberryContainer), value.GetType());
		}
		string debugMessage = value.DebugMessage;
		if (debugMessage != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
		}
		// A Loot of 0 is not written, so a reader cannot tell zero loot apart from a field that
		// was absent. Both leave the default.
		int loot = value.Loot;
		if (loot != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(loot, writer);
		}
		SollaRix.Services.Enums.Network.OperationResult opResult = value.OpResult;
		if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			switch (opResult)
			{
			case SollaRix.Services.Enums.Network.OperationResult.Nop:
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Ok:
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Error:
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Warning:
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			default:
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
				break;
			}
		}
		int opponentId = value.OppnonentId;
		if (opponentId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(opponentId, writer);
		}
		// The field is skipped only when the value equals default(ResourceTypes). The switch maps
		// Gold, Mana, Gems and Unknown to 1, 2, 3 and 4. For example, Gems is written as header
		// byte (5 << 3) | 0 = 40 followed by the value 3.
		SollaRix.Services.Enums.ResourceTypes resourceType = value.ResourceType;
		if (resourceType != default(SollaRix.Services.Enums.ResourceTypes))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			switch (resourceType)
			{
			case SollaRix.Services.Enums.ResourceTypes.Gold:
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case SollaRix.Services.Enums.ResourceTypes.Mana:
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			case SollaRix.Services.Enums.ResourceTypes.Gems:
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			case SollaRix.Services.Enums.ResourceTypes.Unknown:
				ProtoBuf.ProtoWriter.WriteInt32(4, writer);
				break;
			// A ResourceTypes value that is not default and not one of the four mapped members
			// reaches this branch. It throws after the header for field 5 has been written.
			default:
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, resourceType);
				break;
			}
		}
		// RobberryTbClientId is field 6, the last one. A value of 0 is omitted, in the same way as
		// Loot and OppnonentId.
		int robberyClientId = value.RobberryTbClientId;
		if (robberyClientId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(robberyClientId, writer);
		}
	}

	/// <summary>
	/// Mirrors the writer's field numbers 1 to 6. The opResult and resourceType locals carry the
	/// decoded enums into the property setters, and the instance is created lazily on its first
	/// field, as in the other readers.
	/// </summary>
	private static SollaRix.Services.Containers.Raid.RobberryContainer Read(SollaRix.Services.Containers.Raid.RobberryContainer value, ProtoBuf.ProtoReader reader)
	{
		SollaRix.Services.Enums.Network.OperationResult opResult = default(SollaRix.Services.Enums.Network.OperationResult);
		// The default declared here only acts as a placeholder. Each path of the field-5 case
		// either sets this local or throws, before the value is stored.
		SollaRix.Services.Enums.ResourceTypes resourceType = default(SollaRix.Services.Enums.ResourceTypes);
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.RobberryContainer created = new SollaRix.Services.Containers.Raid.RobberryContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				var debugMessage = reader.ReadString();
				if (debugMessage != null) value.DebugMessage = debugMessage;
				break;
			case 2:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.RobberryContainer created = new SollaRix.Services.Containers.Raid.RobberryContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int loot = reader.ReadInt32();
				value.Loot = loot;
				break;
			case 3:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.RobberryContainer created = new SollaRix.Services.Containers.Raid.RobberryContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int rawOpResult = reader.ReadInt32();
				switch (rawOpResult)
				{
				case 0:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
					break;
				case 1:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
					break;
				case 2:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
					break;
				case 3:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
					break;
				default:
					reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawOpResult);
					break;
				}
				value.OpResult = opResult;
				break;
			case 4:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.RobberryContainer created = new SollaRix.Services.Containers.Raid.RobberryContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int opponentId = reader.ReadInt32();
				value.OppnonentId = opponentId;
				break;
			case 5:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.RobberryContainer created = new SollaRix.Services.Containers.Raid.RobberryContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int rawResourceType = reader.ReadInt32();
				// The wire numbers accepted here are 1 to 4, and there is no case for 0. A field 5
				// that explicitly carries 0 therefore throws, while an absent field 5 leaves
				// ResourceType untouched.
				switch (rawResourceType)
				{
				case 1:
					resourceType = SollaRix.Services.Enums.ResourceTypes.Gold;
					break;
				case 2:
					resourceType = SollaRix.Services.Enums.ResourceTypes.Mana;
					break;
				case 3:
					resourceType = SollaRix.Services.Enums.ResourceTypes.Gems;
					break;
				case 4:
					resourceType = SollaRix.Services.Enums.ResourceTypes.Unknown;
					break;
				default:
					reader.ThrowEnumException(typeof(SollaRix.Services.Enums.ResourceTypes), rawResourceType);
					break;
				}
				// The decoded enum is stored only after the switch. An unknown raw value throws
				// before this point, so the property never receives an unmapped number.
				value.ResourceType = resourceType;
				break;
			case 6:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.RobberryContainer created = new SollaRix.Services.Containers.Raid.RobberryContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int robberyClientId = reader.ReadInt32();
				value.RobberryTbClientId = robberyClientId;
				break;
			default:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.RobberryContainer created = new SollaRix.Services.Containers.Raid.RobberryContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			SollaRix.Services.Containers.Raid.RobberryContainer created = new SollaRix.Services.Containers.Raid.RobberryContainer();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes a SpentEnergyContainer as DebugMessage, Energy and OpResult in fields 1 to 3. It
	/// rejects subclasses in the same way as the Robbery writer.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.Raid.SpentEnergyContainer value, ProtoBuf.ProtoWriter writer)
	{
		if (value.GetType() != typeof(SollaRix.Services.Containers.Raid.SpentEnergyContainer))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Raid.SpentEnergyContainer), value.GetType());
		}
		string debugMessage = value.DebugMessage;
		if (debugMessage != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
		}
		float energy = value.Energy;
		// The float test follows IEEE comparison. Because -0f equals 0f, a negative zero is
		// dropped, while NaN compares unequal to 0f and is written.
		if (energy != 0f)
		{
			// Energy is written as Fixed32, a raw four-byte float. The header byte is (2 << 3) | 5
			// = 21. The reader must use ReadSingle on this field for the bytes to decode
			// correctly.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(energy, writer);
		}
		SollaRix.Services.Enums.Network.OperationResult opResult = value.OpResult;
		if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			switch (opResult)
			{
			case SollaRix.Services.Enums.Network.OperationResult.Nop:
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Ok:
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Error:
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Warning:
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			default:
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
				break;
			}
		}
	}

	/// <summary>
	/// Reads up to three fields, handling DebugMessage and OpResult the same way as the other
	/// readers. Energy is taken as a Fixed32 float, and unknown fields are skipped.
	/// </summary>
	private static SollaRix.Services.Containers.Raid.SpentEnergyContainer Read(SollaRix.Services.Containers.Raid.SpentEnergyContainer value, ProtoBuf.ProtoReader reader)
	{
		SollaRix.Services.Enums.Network.OperationResult opResult = default(SollaRix.Services.Enums.Network.OperationResult);
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.SpentEnergyContainer created = new SollaRix.Services.Containers.Raid.SpentEnergyContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				var debugMessage = reader.ReadString();
				if (debugMessage != null) value.DebugMessage = debugMessage;
				break;
			case 2:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.SpentEnergyContainer created = new SollaRix.Services.Containers.Raid.SpentEnergyContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// The value is assigned exactly as decoded, with no range check. A negative or NaN
				// energy on the wire therefore reaches the property unchanged.
				float energy = reader.ReadSingle();
				value.Energy = energy;
				break;
			case 3:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.SpentEnergyContainer created = new SollaRix.Services.Containers.Raid.SpentEnergyContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int rawOpResult = reader.ReadInt32();
				switch (rawOpResult)
				{
				case 0:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
					break;
				case 1:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
					break;
				case 2:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
					break;
				case 3:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
					break;
				default:
					reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawOpResult);
					break;
				}
				value.OpResult = opResult;
				break;
			default:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.SpentEnergyContainer created = new SollaRix.Services.Containers.Raid.SpentEnergyContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			SollaRix.Services.Containers.Raid.SpentEnergyContainer created = new SollaRix.Services.Containers.Raid.SpentEnergyContainer();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// This type numbers its fields differently: ClientId is field 1, DebugMessage is field 2,
	/// IsDamaged is field 3 and OpResult is field 4. The field-number convention of the other
	/// containers does not apply here, so Write and Read must be kept in step when fields change.
	/// Like the PlayerMapRequest writer, it does not check the runtime type.
	/// </summary>
	private static void Write(SollaRix.Services.Containers.Raid.StructureDamageContainer value, ProtoBuf.ProtoWriter writer)
	{
		int clientId = value.ClientId;
		if (clientId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(clientId, writer);
		}
		string debugMessage = value.DebugMessage;
		if (debugMessage != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
		}
		// Only true is written, as a varint 1. A false value is omitted, so a reader on a fresh
		// instance sees the bool default.
		bool isDamaged = value.IsDamaged;
		if (isDamaged)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isDamaged, writer);
		}
		SollaRix.Services.Enums.Network.OperationResult opResult = value.OpResult;
		if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			switch (opResult)
			{
			case SollaRix.Services.Enums.Network.OperationResult.Nop:
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Ok:
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Error:
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			case SollaRix.Services.Enums.Network.OperationResult.Warning:
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			default:
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
				break;
			}
		}
	}

	/// <summary>
	/// Decodes the four fields of StructureDamageContainer using this type's own numbering. It
	/// follows the same lazy-creation, merge and skip rules as the other readers.
	/// </summary>
	private static SollaRix.Services.Containers.Raid.StructureDamageContainer Read(SollaRix.Services.Containers.Raid.StructureDamageContainer value, ProtoBuf.ProtoReader reader)
	{
		SollaRix.Services.Enums.Network.OperationResult opResult = default(SollaRix.Services.Enums.Network.OperationResult);
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.StructureDamageContainer created = new SollaRix.Services.Containers.Raid.StructureDamageContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// ClientId is read from field 1 here, whereas field 1 holds DebugMessage in the
				// other containers. Decoding this message with another container's reader would
				// therefore misread the fields or reject them.
				int clientId = reader.ReadInt32();
				value.ClientId = clientId;
				break;
			case 2:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.StructureDamageContainer created = new SollaRix.Services.Containers.Raid.StructureDamageContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				var debugMessage = reader.ReadString();
				if (debugMessage != null) value.DebugMessage = debugMessage;
				break;
			case 3:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.StructureDamageContainer created = new SollaRix.Services.Containers.Raid.StructureDamageContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Field 3 is assigned whatever boolean the wire holds. An explicit false therefore
				// clears an IsDamaged that was set on a passed-in instance.
				bool isDamaged = reader.ReadBoolean();
				value.IsDamaged = isDamaged;
				break;
			case 4:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.StructureDamageContainer created = new SollaRix.Services.Containers.Raid.StructureDamageContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int rawOpResult = reader.ReadInt32();
				switch (rawOpResult)
				{
				case 0:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
					break;
				case 1:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
					break;
				case 2:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
					break;
				case 3:
					opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
					break;
				default:
					reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawOpResult);
					break;
				}
				value.OpResult = opResult;
				break;
			default:
				if (value == null)
				{
					SollaRix.Services.Containers.Raid.StructureDamageContainer created = new SollaRix.Services.Containers.Raid.StructureDamageContainer();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		// As in the other readers, a message with no fields still yields a newly created instance
		// that is registered with NoteObject, never null.
		if (value == null)
		{
			SollaRix.Services.Containers.Raid.StructureDamageContainer created = new SollaRix.Services.Containers.Raid.StructureDamageContainer();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}
}
