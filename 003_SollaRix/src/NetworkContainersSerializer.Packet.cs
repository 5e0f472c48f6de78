	public sealed partial class NetworkContainersSerializer :  ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Writes a Packet as protobuf fields 1 to 3. A field is emitted only when it differs from
		/// its default: a non-null DebugMessage, an OpResult other than Nop, and each non-null
		/// command item. A Packet whose fields all hold defaults therefore produces no bytes inside
		/// its enclosing message.
		/// </summary>
		private static void Write(SollaRix.Services.Containers.Packet obj, ProtoBuf.ProtoWriter writer)
		{
			 // The check demands the exact runtime type, so a subclass of Packet throws here
			 // rather than being written with only the base fields.
			 if (obj.GetType() != typeof(SollaRix.Services.Containers.Packet)){ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Packet), obj.GetType());}
			string debugMessage = obj.DebugMessage;
			// A null message is omitted. An empty string is not null, so it is still written as
			// field 1 with zero length.
			if (debugMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			// Nop is the default and is never put on the wire. A reader that sees no field 2
			// leaves OpResult as the object already has it.
			if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				// Each enum member is translated to a fixed wire integer, not cast from its
				// underlying value. Renumbering the C# enum therefore does not change the wire
				// format, but a new member must be added here and in every matching read switch.
				switch (opResult)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					// A value outside the four named members, such as an integer cast to the enum,
					// throws instead of writing an unknown number.
					default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
			// Each command item is written as its own field-3 entry, so the array becomes a
			// repeated field and not a single block.
			SollaRix.Services.Containers.PacketCmdItem[] cmdItems = obj.PacketCmdItems;
			if (cmdItems != null)
			{
				// Null slots are skipped. An array like [a, null, b] round-trips as [a, b], so
				// indices after a null shift down by one.
				for (int index=0;index<cmdItems.Length;index++)
                if (cmdItems[index] != null)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
					// StartSubItem opens a length-prefixed nested message. The matching EndSubItem
					// must follow the nested Write, or the length prefix and the stream go out of
					// step.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(cmdItems[index], writer);
					NetworkContainersSerializer.Write(cmdItems[index], writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Reads Packet fields until the reader reports no further header inside the current
		/// message. Fields are applied one at a time, so if a field repeats, a later scalar value
		/// overwrites an earlier one, while field 3 appends. When obj is passed in, it is updated
		/// in place and returned; when it is null, a new Packet is created on the first field, or
		/// at the end if there are none.
		/// </summary>
		private static SollaRix.Services.Containers.Packet Read(SollaRix.Services.Containers.Packet obj, ProtoBuf.ProtoReader reader)
		{
			// The local starts at default and is overwritten from the wire before each use. It
			// only exists so the switch below has somewhere to put the mapped value.
			SollaRix.Services.Enums.Network.OperationResult opResult = default(SollaRix.Services.Enums.Network.OperationResult);
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						// The object is created lazily inside each case and registered with
						// NoteObject, so that the reader can track this instance for any reference
						// handling it performs.
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Packet(), reader);}
						string debugMessage = reader.ReadString();
						// Because ReadString is guarded against null, an existing DebugMessage is
						// only replaced by a value that was actually read.
						if (debugMessage != null){obj.DebugMessage = debugMessage;}
						break;
					}
					case 2:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Packet(), reader);}
						int enumValue = reader.ReadInt32();
						// This is the inverse of the write mapping: wire 0 to 3 become Nop, Ok,
						// Error and Warning. Any other number throws, so a peer sending a newer
						// result code makes the whole read fail.
						switch (enumValue)
						{
							case 0: opResult=SollaRix.Services.Enums.Network.OperationResult.Nop;
								break;
							case 1: opResult=SollaRix.Services.Enums.Network.OperationResult.Ok;
								break;
							case 2: opResult=SollaRix.Services.Enums.Network.OperationResult.Error;
								break;
							case 3: opResult=SollaRix.Services.Enums.Network.OperationResult.Warning;
								break;
							default: reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), enumValue);
								break;
						}
						obj.OpResult = opResult;
						break;
					}
					case 3:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Packet(), reader);}
						// Existing items are kept and the newly read ones are appended. Reading
						// into an already populated Packet therefore merges the two arrays rather
						// than replacing one with the other.
						SollaRix.Services.Containers.PacketCmdItem[] oldItems = obj.PacketCmdItems;
						SollaRix.Services.Containers.PacketCmdItem[] newItems;
						System.Collections.Generic.List<SollaRix.Services.Containers.PacketCmdItem> itemList = new System.Collections.Generic.List<SollaRix.Services.Containers.PacketCmdItem>();
                    	// This captures the current field number, 3, so that TryReadFieldHeader
                    	// below only consumes headers that repeat this same field.
                    	field=reader.FieldNumber;
						// Each pass opens the nested message, reads one PacketCmdItem from a null
						// start (so every pass yields a new instance), closes it, and adds it to
						// the list. The loop continues while the next header is again field 3, so
						// consecutive entries are gathered in one batch.
						do{ System.Collections.Generic.List<SollaRix.Services.Containers.PacketCmdItem> list = itemList;ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);SollaRix.Services.Containers.PacketCmdItem item = NetworkContainersSerializer.Read((SollaRix.Services.Containers.PacketCmdItem)null, reader);ProtoBuf.ProtoReader.EndSubItem(token, reader);list.Add(item);}
						while (reader.TryReadFieldHeader(field));
						int oldLength;
						if (oldItems==null) oldLength=0;
						else oldLength=oldItems.Length;
						// The variable field is reused here to hold the old array length. Its
						// value as a field number is no longer needed, because the outer loop
						// assigns it again from ReadFieldHeader.
						field=oldLength;
						// Example: with 2 old items and 3 newly read ones, the new array has
						// length 5. The old items go to indices 0 and 1, and the new ones to 2, 3
						// and 4.
						newItems = new SollaRix.Services.Containers.PacketCmdItem[oldLength + itemList.Count];
						if (field!=0)oldItems.CopyTo(newItems, 0);
						// The list is copied starting at the old length, directly after the
						// preserved items. When there were no old items, it starts at 0.
						itemList.CopyTo(newItems,field);
						if (newItems != null){obj.PacketCmdItems = newItems;}
						break;
					}
					default:
						// An unknown field number is skipped and not treated as an error, so a
						// message carrying extra fields still reads.
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Packet(), reader);}
						reader.SkipField();
						break;
				}
			}
			// Even an empty message yields a Packet instance, so callers never receive null from
			// this method.
			if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Packet(), reader);}
			return obj;
		}
		/// <summary>
		/// Writes one PacketCmdItem as fields 1 to 5: the nested container, control byte, debug
		/// text, result and operation type. Each one is omitted when it holds its default.
		/// </summary>
		private static void Write(SollaRix.Services.Containers.PacketCmdItem obj, ProtoBuf.ProtoWriter writer)
		{
			 // As with Packet, only the exact type is accepted, and a derived item type throws.
			 if (obj.GetType() != typeof(SollaRix.Services.Containers.PacketCmdItem)){ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.PacketCmdItem), obj.GetType());}
			SollaRix.Services.Interfaces.IContainer container = obj.Container;
			// The container is declared as the IContainer interface and is passed to the Write
			// overload for that type inside a length-prefixed sub-message. A null container emits
			// nothing.
			if (container != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(container, writer);
				NetworkContainersSerializer.Write(container, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			byte controlByte = obj.ControlByte;
			// A zero byte is omitted. The byte is written as a varint, so values from 128 to 255
			// take two bytes on the wire.
			if (controlByte != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteByte(controlByte, writer);
			}
			string debugMessage = obj.DebugMessage;
			if (debugMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			// OpResult follows the same rule as in Packet: Nop is omitted, and the same four wire
			// numbers are used, here under field 4.
			if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				switch (opResult)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
			SollaRix.Services.Enums.Network.OperationTypes operationType = obj.OperationType;
			// Ping is the default that is left out, so an item whose operation is Ping writes no
			// field 5.
			if (operationType != SollaRix.Services.Enums.Network.OperationTypes.Ping)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
				// Wire numbers 0 to 19 follow the member order shown, and Debug is written as 255.
				switch (operationType)
				{
					case SollaRix.Services.Enums.Network.OperationTypes.Ping: ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Identity: ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Map: ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.OpponentElection: ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Chat: ProtoBuf.ProtoWriter.WriteInt32(4, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Environment: ProtoBuf.ProtoWriter.WriteInt32(5, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.GetMinesTable: ProtoBuf.ProtoWriter.WriteInt32(6, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.BuildProcess: ProtoBuf.ProtoWriter.WriteInt32(7, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Sequences: ProtoBuf.ProtoWriter.WriteInt32(8, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Champions: ProtoBuf.ProtoWriter.WriteInt32(9, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Raid: ProtoBuf.ProtoWriter.WriteInt32(10, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.BoostProcess: ProtoBuf.ProtoWriter.WriteInt32(11, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.References: ProtoBuf.ProtoWriter.WriteInt32(12, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Gems: ProtoBuf.ProtoWriter.WriteInt32(13, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Shield: ProtoBuf.ProtoWriter.WriteInt32(14, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.LeaderBoards: ProtoBuf.ProtoWriter.WriteInt32(15, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Events: ProtoBuf.ProtoWriter.WriteInt32(16, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Inapp: ProtoBuf.ProtoWriter.WriteInt32(17, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.GetEncryptionConfig: ProtoBuf.ProtoWriter.WriteInt32(18, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.GetRepository: ProtoBuf.ProtoWriter.WriteInt32(19, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationTypes.Debug: ProtoBuf.ProtoWriter.WriteInt32(255, writer);
						break;
					// An undefined operation value throws, so only the listed members can be
					// serialized.
					default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, operationType);
						break;
				}
			}
		}
		/// <summary>
		/// Reads a PacketCmdItem and follows the same pattern as the Packet reader: a lazy
		/// instance, fields applied in stream order, and unknown fields skipped. Nothing is
		/// appended here, because each field is a single value.
		/// </summary>
		private static SollaRix.Services.Containers.PacketCmdItem Read(SollaRix.Services.Containers.PacketCmdItem obj, ProtoBuf.ProtoReader reader)
		{
			SollaRix.Services.Enums.Network.OperationResult opResult = default(SollaRix.Services.Enums.Network.OperationResult);
			// Neither enum local is read before it is assigned from the wire, so its starting
			// value does not matter.
			SollaRix.Services.Enums.Network.OperationTypes operationType = default(SollaRix.Services.Enums.Network.OperationTypes);
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.PacketCmdItem(), reader);}
						// The existing container is passed into the read, so that the IContainer
						// Read overload can fill or replace it.
						SollaRix.Services.Interfaces.IContainer oldContainer = obj.Container;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						SollaRix.Services.Interfaces.IContainer readContainer = NetworkContainersSerializer.Read(oldContainer, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						// A null result leaves the previous Container in place instead of clearing
						// it.
						if (readContainer != null){obj.Container = readContainer;}
						break;
					}
					case 2:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.PacketCmdItem(), reader);}
						// ReadByte is used for a field that was written as a varint byte.
						byte controlByte = reader.ReadByte();
						obj.ControlByte = controlByte;
						break;
					}
					case 3:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.PacketCmdItem(), reader);}
						string debugMessage = reader.ReadString();
						if (debugMessage != null){obj.DebugMessage = debugMessage;}
						break;
					}
					case 4:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.PacketCmdItem(), reader);}
						int enumValue = reader.ReadInt32();
						switch (enumValue)
						{
							case 0: opResult=SollaRix.Services.Enums.Network.OperationResult.Nop;
								break;
							case 1: opResult=SollaRix.Services.Enums.Network.OperationResult.Ok;
								break;
							case 2: opResult=SollaRix.Services.Enums.Network.OperationResult.Error;
								break;
							case 3: opResult=SollaRix.Services.Enums.Network.OperationResult.Warning;
								break;
							default: reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), enumValue);
								break;
						}
						obj.OpResult = opResult;
						break;
					}
					case 5:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.PacketCmdItem(), reader);}
						int enumValue = reader.ReadInt32();
						// This mirrors the write table: 0 to 19 map in order and 255 maps to
						// Debug. Any other number, including the unused 20 to 254, throws.
						switch (enumValue)
						{
							case 0: operationType=SollaRix.Services.Enums.Network.OperationTypes.Ping;
								break;
							case 1: operationType=SollaRix.Services.Enums.Network.OperationTypes.Identity;
								break;
							case 2: operationType=SollaRix.Services.Enums.Network.OperationTypes.Map;
								break;
							case 3: operationType=SollaRix.Services.Enums.Network.OperationTypes.OpponentElection;
								break;
							case 4: operationType=SollaRix.Services.Enums.Network.OperationTypes.Chat;
								break;
							case 5: operationType=SollaRix.Services.Enums.Network.OperationTypes.Environment;
								break;
							case 6: operationType=SollaRix.Services.Enums.Network.OperationTypes.GetMinesTable;
								break;
							case 7: operationType=SollaRix.Services.Enums.Network.OperationTypes.BuildProcess;
								break;
							case 8: operationType=SollaRix.Services.Enums.Network.OperationTypes.Sequences;
								break;
							case 9: operationType=SollaRix.Services.Enums.Network.OperationTypes.Champions;
								break;
							case 10: operationType=SollaRix.Services.Enums.Network.OperationTypes.Raid;
								break;
							case 11: operationType=SollaRix.Services.Enums.Network.OperationTypes.BoostProcess;
								break;
							case 12: operationType=SollaRix.Services.Enums.Network.OperationTypes.References;
								break;
							case 13: operationType=SollaRix.Services.Enums.Network.OperationTypes.Gems;
								break;
							case 14: operationType=SollaRix.Services.Enums.Network.OperationTypes.Shield;
								break;
							case 15: operationType=SollaRix.Services.Enums.Network.OperationTypes.LeaderBoards;
								break;
							case 16: operationType=SollaRix.Services.Enums.Network.OperationTypes.Events;
								break;
							case 17: operationType=SollaRix.Services.Enums.Network.OperationTypes.Inapp;
								break;
							case 18: operationType=SollaRix.Services.Enums.Network.OperationTypes.GetEncryptionConfig;
								break;
							case 19: operationType=SollaRix.Services.Enums.Network.OperationTypes.GetRepository;
								break;
							case 255: operationType=SollaRix.Services.Enums.Network.OperationTypes.Debug;
								break;
							default: reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationTypes), enumValue);
								break;
						}
						// When field 5 never appears, as happens for Ping, this assignment is not
						// reached, and OperationType keeps whatever value the object already held.
						obj.OperationType = operationType;
						break;
					}
					default:
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.PacketCmdItem(), reader);}
						reader.SkipField();
						break;
				}
			}
			if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.PacketCmdItem(), reader);}
			return obj;
		}
		/// <summary>
		/// Writes a ChampionGraveContainer as fields 1 to 6. There is no exact-type check here, and
		/// Position is written on every call, while the other fields are skipped when they hold
		/// their defaults.
		/// </summary>
		private static void Write(SollaRix.Services.Containers.Raid.ChampionGraveContainer obj, ProtoBuf.ProtoWriter writer)
		{
			int catalogId = obj.ChampionsCatalogId;
			// A zero catalog id is omitted, so zero and "not sent" look the same to the reader.
			if (catalogId != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(catalogId, writer);
			}
			string debugMessage = obj.DebugMessage;
			if (debugMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			int id = obj.Id;
			// WriteInt32 as a varint sign-extends negative values, so a negative id takes ten
			// bytes on the wire.
			if (id != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(id, writer);
			}
			SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			// OpResult uses the shared mapping under field 4.
			if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				switch (opResult)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
			SollaRix.Services.IntVector2 position = obj.Position;
			// Position has no default check and is always written as a nested message. The reader
			// therefore always sees field 5.
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			// No instance is passed to StartSubItem for Position. The nested block is still
			// length-prefixed and has to be closed by the EndSubItem that follows.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			NetworkContainersSerializer.Write(position, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			byte rotation = obj.Rotation;
			// A zero rotation is omitted, as with the other byte fields.
			if (rotation != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteByte(rotation, writer);
			}
		}
		/// <summary>
		/// Reads a ChampionGraveContainer. It uses the same lazy creation, the same enum checks and
		/// the same skipping of unknown fields as the other readers, and it returns a non-null
		/// instance.
		/// </summary>
		private static SollaRix.Services.Containers.Raid.ChampionGraveContainer Read(SollaRix.Services.Containers.Raid.ChampionGraveContainer obj, ProtoBuf.ProtoReader reader)
		{
			SollaRix.Services.Enums.Network.OperationResult opResult = default(SollaRix.Services.Enums.Network.OperationResult);
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
					case 1:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Raid.ChampionGraveContainer(), reader);}
						int catalogId = reader.ReadInt32();
						// The value is assigned even when it is zero. Only an absent field leaves
						// the property unchanged.
						obj.ChampionsCatalogId = catalogId;
						break;
					}
					case 2:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Raid.ChampionGraveContainer(), reader);}
						string debugMessage = reader.ReadString();
						if (debugMessage != null){obj.DebugMessage = debugMessage;}
						break;
					}
					case 3:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Raid.ChampionGraveContainer(), reader);}
						int id = reader.ReadInt32();
						obj.Id = id;
						break;
					}
					case 4:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Raid.ChampionGraveContainer(), reader);}
						int enumValue = reader.ReadInt32();
						switch (enumValue)
						{
							case 0: opResult=SollaRix.Services.Enums.Network.OperationResult.Nop;
								break;
							case 1: opResult=SollaRix.Services.Enums.Network.OperationResult.Ok;
								break;
							case 2: opResult=SollaRix.Services.Enums.Network.OperationResult.Error;
								break;
							case 3: opResult=SollaRix.Services.Enums.Network.OperationResult.Warning;
								break;
							default: reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), enumValue);
								break;
						}
						obj.OpResult = opResult;
						break;
					}
					case 5:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Raid.ChampionGraveContainer(), reader);}
						// The current Position is passed in as the starting value for the nested
						// read, and the result is assigned back unconditionally.
						SollaRix.Services.IntVector2 oldPosition = obj.Position;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						SollaRix.Services.IntVector2 readPosition = NetworkContainersSerializer.Read(oldPosition, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						obj.Position = readPosition;
						break;
					}
					case 6:
					{
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Raid.ChampionGraveContainer(), reader);}
						byte rotation = reader.ReadByte();
						obj.Rotation = rotation;
						break;
					}
					default:
						if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Raid.ChampionGraveContainer(), reader);}
						reader.SkipField();
						break;
				}
			}
			if (obj == null){ProtoBuf.ProtoReader.NoteObject(obj=new SollaRix.Services.Containers.Raid.ChampionGraveContainer(), reader);}
			return obj;
		}
		/// <summary>
		/// Writes an InstantEnergyRestoreContainer as fields 1 to 4. Each field is omitted when it
		/// is null, zero or Nop.
		/// </summary>
		private static void Write(SollaRix.Services.Containers.Raid.InstantEnergyRestoreContainer obj, ProtoBuf.ProtoWriter writer)
		{
			string debugMessage = obj.DebugMessage;
			if (debugMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			float energy = obj.Energy;
			// The float is compared with zero, so both 0 and -0 are omitted. NaN is not equal to
			// zero, so a NaN value is written.
			if (energy != 0)
			{
				// A float uses the Fixed32 wire type and always takes four bytes, unlike the
				// varint integers.
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
				ProtoBuf.ProtoWriter.WriteSingle(energy, writer);
			}
			int gems = obj.Gems;
			// A zero gem count is not written.
			if (gems != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(gems, writer);
			}
			SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			// OpResult is written under field 4 with the same 0 to 3 mapping. Nop is omitted and
			// undefined values throw.
			if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				switch (opResult)
				{
					case SollaRix.Services.Enums.Network.OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case SollaRix.Services.Enums.Network.OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
		}
	}
