/*
 * Serializes network containers to and from protobuf wire data: champion building lists, champion
 * lists, single chat messages, chat message lists, cooldown items and encryption settings. Each
 * Write sends a container's non-default members to a ProtoWriter as numbered fields. Each Read
 * loops over field headers from a ProtoReader, creates the target object when the first field
 * arrives, and fills it one member at a time. Nested containers are written and read as
 * length-delimited sub-items, with the element type's own overload called between a paired
 * StartSubItem and EndSubItem. Every method that carries OperationResult repeats the same fixed
 * value mapping, so the copies have to stay in step.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using SollaRix.Services.Containers.Chat;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums.Network;



public sealed partial class NetworkContainersSerializer : global::ProtoBuf.Meta.TypeModel {

		/// <summary>
		/// Writes DebugMessage as field 1, OpResult as field 2 and each building in TbChars as a
		/// repeated field 3. The exact-type check runs before any byte is written, so a derived
		/// instance throws instead of being sent with only the base members.
		/// </summary>
		private static void Write(global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer obj, global::ProtoBuf.ProtoWriter writer) {
			if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer))
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer), obj.GetType());
			string debugMessage = obj.DebugMessage;
			// A null string writes nothing at all, so the reader leaves the property as the new
			// instance has it. An empty string is still written, as tag 0x0A ((1 << 3) | 2)
			// followed by length 0.
			if (debugMessage != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			global::SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			// Nop is never sent. A missing field 2 still reads back as Nop, because the
			// reader's local starts at the enum default. Example: Ok goes out as tag byte
			// 0x10 ((2 << 3) | 0) followed by 0x01.
			if (opResult != global::SollaRix.Services.Enums.Network.OperationResult.Nop) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				// Each member maps to a fixed wire number, equal to its underlying value. A member
				// added to OperationResult throws here until it gets a case. Its number must also
				// go into every Read switch.
				switch (opResult) {
					case global::SollaRix.Services.Enums.Network.OperationResult.Nop: 
						global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Ok: 
						global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Error: 
						global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Warning: 
						global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					default: 
						global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
			// Order on the wire follows the array order, and Read rebuilds the array in that same
			// order.
			global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer[] buildings = obj.TbChars;
			// A null array writes no field 3 entries. On read it comes back as whatever the new
			// instance holds, not as an empty array.
			if (buildings != null)
			for (int index = 0; index < buildings.Length; index++) {
				global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer building = buildings[index];
				// Null slots are skipped and leave no placeholder. For example, [a, null, b] is
				// written as two field 3 entries and reads back as an array of length 2 holding a
				// and b.
				if (building != null) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
					// The token from StartSubItem must reach the matching EndSubItem once the
					// nested Write has finished, because that call closes the element's
					// length-delimited block. Writing between the two calls for any other field
					// would corrupt the block.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(building, writer);
					// Overload resolution picks the Write for PlayerChampionBuildingContainer, so
					// the element's fields are numbered by that method and not by this one.
					Write(building, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Reads fields until the current message or sub-item ends. It fills obj when a caller
		/// passes one in, and otherwise creates an instance when the first field arrives. The
		/// result is never null: an empty message still yields a fresh instance.
		/// </summary>
		private static global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer Read(global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer obj, global::ProtoBuf.ProtoReader reader) {
			// The local is copied to obj only inside the field 2 case. If field 2 never arrives,
			// obj.OpResult is not assigned here at all.
			global::SollaRix.Services.Enums.Network.OperationResult opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the
			// loop. Fields may arrive in any order and may repeat, and each case handles them as
			// they come.
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber) {
				case 1: {
					// Every case repeats this lazy creation because any field may come first.
					// NoteObject registers the new instance with the reader before its members are
					// filled.
					if (obj == null) {
						global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer created = new global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					string debugMessage = reader.ReadString();
					// A repeated field 1 overwrites the earlier value, so the last one on the wire
					// wins.
					if (debugMessage != null) obj.DebugMessage = debugMessage;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer created = new global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					int resultValue = reader.ReadInt32();
					// These numbers are the ones Write sends. Wire 0 maps back to Nop even though
					// Write never sends it, so data that carries an explicit 0 still reads
					// correctly.
					switch (resultValue) {
						case 0:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							// An unknown value throws instead of being skipped. For example, wire
							// value 7 aborts the whole read.
							reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), resultValue);
							break;
					}
					obj.OpResult = opResult;
					continue;
				}
				case 3: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer created = new global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Entries are appended to any array already on obj, not put in its place.
					// Reading into an existing container therefore adds to it.
					global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer[] existing = obj.TbChars;
					global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer> items = new global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer>();
					// The field number is captured so that the loop below keeps reading only
					// entries with this same number.
					int repeatedField = reader.FieldNumber;
					// TryReadFieldHeader consumes the next header only when it matches
					// repeatedField, so consecutive entries are read in one pass. If field 3 shows
					// up again after other fields, this case runs again and appends a second
					// batch.
					do {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing null makes each element a new instance built by the element
						// type's Read, instead of a merge into an earlier one.
						global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer item = Read((global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer) null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						items.Add(item);
					} while (reader.TryReadFieldHeader(repeatedField));
					int existingLength = existing == null ? 0 : existing.Length;
					// The new array holds the old entries first and the new batch after them. For
					// example, 2 existing and 3 read gives length 5, with the old entries at 0–1
					// and the new ones at 2–4.
					global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer[] merged = new global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer[existingLength + items.Count];
					if (existingLength != 0) existing.CopyTo(merged, 0);
					items.CopyTo(merged, existingLength);
					if (merged != null) obj.TbChars = merged;
					continue;
				}
				default: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer created = new global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Unknown field numbers are skipped, so data with extra fields from another
					// schema still reads. The object is still created first, so a message holding
					// only unknown fields also returns an instance.
					reader.SkipField();
					continue;
				}
			}
			// This covers a message with no fields at all, for example a zero-length sub-item. The
			// caller still gets an instance and not null.
			if (obj == null) {
				global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer container = new global::SollaRix.Services.Containers.Champions.PlayerChampionsBuildingsContainer();
				global::ProtoBuf.ProtoReader.NoteObject(container, reader);
				obj = container;
			}
			return obj;
		}
		/// <summary>
		/// The field order differs from the buildings container: Champions is field 1, DebugMessage
		/// is field 2 and OpResult is field 3. There is no exact-type check here, so a derived
		/// instance is written using only these three members.
		/// </summary>
		private static void Write(global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer obj, global::ProtoBuf.ProtoWriter writer) {
			global::SollaRix.Services.Containers.Champions.PlayerChampionContainer[] champions = obj.Champions;
			if (champions != null)
			for (int index = 0; index < champions.Length; index++) {
				global::SollaRix.Services.Containers.Champions.PlayerChampionContainer champion = champions[index];
				// As with buildings, null entries are dropped. The array read back can be shorter
				// than the one written.
				if (champion != null) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(champion, writer);
					// Overload resolution picks the PlayerChampionContainer Write, so each
					// champion's fields are nested inside this field 1 block.
					Write(champion, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			string debugMessage = obj.DebugMessage;
			if (debugMessage != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			global::SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			// Nop is omitted, just as in the other containers. The reader defaults it back to
			// Nop.
			if (opResult != global::SollaRix.Services.Enums.Network.OperationResult.Nop) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				switch (opResult) {
					case global::SollaRix.Services.Enums.Network.OperationResult.Nop: 
						global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Ok: 
						global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Error: 
						global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Warning: 
						global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					default: 
						global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
		}
		/// <summary>
		/// Mirrors the buildings Read, but the champion array sits on field 1 and the result on
		/// field 3. Any change to the numbers in Write must be made here too.
		/// </summary>
		private static global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer Read(global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer obj, global::ProtoBuf.ProtoReader reader) {
			global::SollaRix.Services.Enums.Network.OperationResult opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer created = new global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Each run of field 1 entries is appended after the existing Champions array,
					// using the same merge-into-a-new-array steps as for buildings.
					global::SollaRix.Services.Containers.Champions.PlayerChampionContainer[] existing = obj.Champions;
					global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Champions.PlayerChampionContainer> items = new global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Champions.PlayerChampionContainer>();
					int repeatedField = reader.FieldNumber;
					do {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::SollaRix.Services.Containers.Champions.PlayerChampionContainer item = Read((global::SollaRix.Services.Containers.Champions.PlayerChampionContainer) null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						items.Add(item);
					} while (reader.TryReadFieldHeader(repeatedField));
					int existingLength = existing == null ? 0 : existing.Length;
					global::SollaRix.Services.Containers.Champions.PlayerChampionContainer[] merged = new global::SollaRix.Services.Containers.Champions.PlayerChampionContainer[existingLength + items.Count];
					if (existingLength != 0) existing.CopyTo(merged, 0);
					items.CopyTo(merged, existingLength);
					if (merged != null) obj.Champions = merged;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer created = new global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					string debugMessage = reader.ReadString();
					if (debugMessage != null) obj.DebugMessage = debugMessage;
					continue;
				}
				case 3: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer created = new global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// The mapping matches Write: 0 Nop, 1 Ok, 2 Error, 3 Warning. Any other value
					// throws.
					int resultValue = reader.ReadInt32();
					switch (resultValue) {
						case 0:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), resultValue);
							break;
					}
					obj.OpResult = opResult;
					continue;
				}
				default: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer created = new global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
					continue;
				}
			}
			if (obj == null) {
				global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer container = new global::SollaRix.Services.Containers.Champions.PlayerChampionsContainer();
				global::ProtoBuf.ProtoReader.NoteObject(container, reader);
				obj = container;
			}
			return obj;
		}
		/// <summary>
		/// Writes ChatMessage (1), DebugMessage (2), DropDateTime (3), OpResult (4) and
		/// PlayerNickname (5). Only an exact ChatMessageContainer is accepted.
		/// </summary>
		private static void Write(global::SollaRix.Services.Containers.Chat.ChatMessageContainer obj, global::ProtoBuf.ProtoWriter writer) {
			if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Chat.ChatMessageContainer))
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Chat.ChatMessageContainer), obj.GetType());
			string chatMessage = obj.ChatMessage;
			if (chatMessage != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(chatMessage, writer);
			}
			string debugMessage = obj.DebugMessage;
			if (debugMessage != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			global::System.DateTime dropDateTime = obj.DropDateTime;
			// Unlike the other members, DropDateTime is written every time, even when it holds its
			// default value, so field 3 is always present in the output.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			// BclHelpers encodes the DateTime as its own nested message, which is why the header
			// uses WireType.String and not Variant.
			global::ProtoBuf.BclHelpers.WriteDateTime(dropDateTime, writer);
			global::SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			if (opResult != global::SollaRix.Services.Enums.Network.OperationResult.Nop) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				switch (opResult) {
					case global::SollaRix.Services.Enums.Network.OperationResult.Nop: 
						global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Ok: 
						global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Error: 
						global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Warning: 
						global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					default: 
						global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
			// A null nickname is omitted and read back as whatever the new instance holds.
			string playerNickname = obj.PlayerNickname;
			if (playerNickname != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(playerNickname, writer);
			}
		}
		/// <summary>
		/// Fills a ChatMessageContainer from fields 1 to 5, in whatever order they arrive. Each
		/// string field is set only when the value read is not null, and an unknown field is
		/// skipped.
		/// </summary>
		private static global::SollaRix.Services.Containers.Chat.ChatMessageContainer Read(global::SollaRix.Services.Containers.Chat.ChatMessageContainer obj, global::ProtoBuf.ProtoReader reader) {
			global::SollaRix.Services.Enums.Network.OperationResult opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessageContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessageContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					string chatMessage = reader.ReadString();
					if (chatMessage != null) obj.ChatMessage = chatMessage;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessageContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessageContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					string debugMessage = reader.ReadString();
					if (debugMessage != null) obj.DebugMessage = debugMessage;
					continue;
				}
				case 3: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessageContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessageContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// ReadDateTime reads the nested message that WriteDateTime produced. The two
					// must be used as a pair on both sides, or the field fails to decode.
					global::System.DateTime dropDateTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
					obj.DropDateTime = dropDateTime;
					continue;
				}
				case 4: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessageContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessageContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					int resultValue = reader.ReadInt32();
					switch (resultValue) {
						case 0:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							// An out-of-range result value throws here, and the message is not
							// read any further.
							reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), resultValue);
							break;
					}
					obj.OpResult = opResult;
					continue;
				}
				case 5: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessageContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessageContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					string playerNickname = reader.ReadString();
					if (playerNickname != null) obj.PlayerNickname = playerNickname;
					continue;
				}
				default: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessageContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessageContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
					continue;
				}
			}
			if (obj == null) {
				global::SollaRix.Services.Containers.Chat.ChatMessageContainer container = new global::SollaRix.Services.Containers.Chat.ChatMessageContainer();
				global::ProtoBuf.ProtoReader.NoteObject(container, reader);
				obj = container;
			}
			return obj;
		}
		/// <summary>
		/// Writes every message in ChatMessageContainerList as field 1 sub-items, then DebugMessage
		/// as field 2 and OpResult as field 3. The list is walked with its own enumerator, so
		/// changing the list while it is being written throws.
		/// </summary>
		private static void Write(global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer obj, global::ProtoBuf.ProtoWriter writer) {
			if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer))
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer), obj.GetType());
			global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Chat.ChatMessageContainer> messages = obj.ChatMessageContainerList;
			if (messages != null) {
				global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Chat.ChatMessageContainer>.Enumerator enumerator = messages.GetEnumerator();
				while (enumerator.MoveNext()) {
					global::SollaRix.Services.Containers.Chat.ChatMessageContainer message = enumerator.Current;
					// Unlike the array containers, the list entries are not filtered for null
					// before the header is written.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(message, writer);
					// Each message goes through the ChatMessageContainer Write, including its
					// exact-type check, so a derived message throws partway through the list.
					Write(message, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			string debugMessage = obj.DebugMessage;
			if (debugMessage != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			global::SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			if (opResult != global::SollaRix.Services.Enums.Network.OperationResult.Nop) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				switch (opResult) {
					case global::SollaRix.Services.Enums.Network.OperationResult.Nop: 
						global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Ok: 
						global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Error: 
						global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Warning: 
						global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					default: 
						global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
		}
		/// <summary>
		/// Reads a message list along with DebugMessage and OpResult. The list is filled in place
		/// when obj already has one, rather than through a merge into a new array.
		/// </summary>
		private static global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer Read(global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer obj, global::ProtoBuf.ProtoReader reader) {
			global::SollaRix.Services.Enums.Network.OperationResult opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Keeping the original reference lets the code tell later whether the property
					// setter must be called.
					global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Chat.ChatMessageContainer> list = obj.ChatMessageContainerList;
					global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Chat.ChatMessageContainer> listToAssign = list;
					// A new list is made only when the property was null. In that case
					// listToAssign stays null and the two references differ.
					if (list == null) {
						list = new global::System.Collections.Generic.List<global::SollaRix.Services.Containers.Chat.ChatMessageContainer>();
					}
					int repeatedField = reader.FieldNumber;
					do {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::SollaRix.Services.Containers.Chat.ChatMessageContainer item = Read((global::SollaRix.Services.Containers.Chat.ChatMessageContainer) null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						// Items are added to the existing list in place, so anyone already holding
						// that list sees the new messages.
						list.Add(item);
					} while (reader.TryReadFieldHeader(repeatedField));
					// The setter runs only when a new list was created. For example, an existing
					// list with 2 messages plus 3 read gives the same list with 5 messages, and no
					// set is made. A null list plus 3 read gets a new list of 3 assigned.
					listToAssign = (listToAssign == list ? null : list);
					if (listToAssign != null) obj.ChatMessageContainerList = listToAssign;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					string debugMessage = reader.ReadString();
					if (debugMessage != null) obj.DebugMessage = debugMessage;
					continue;
				}
				// The OperationResult field here is 3, the same as in PlayerChampionsContainer but
				// different from the buildings container and the chat message.
				case 3: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					int resultValue = reader.ReadInt32();
					switch (resultValue) {
						case 0:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
							break;
						case 1:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
							break;
						case 2:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
							break;
						case 3:
							opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
							break;
						default:
							reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), resultValue);
							break;
					}
					obj.OpResult = opResult;
					continue;
				}
				default: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer created = new global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
					continue;
				}
			}
			if (obj == null) {
				global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer container = new global::SollaRix.Services.Containers.Chat.ChatMessagesListContainer();
				global::ProtoBuf.ProtoReader.NoteObject(container, reader);
				obj = container;
			}
			return obj;
		}
		/// <summary>
		/// Writes CooldownTimeSpan as field 1 and ShieldId as field 2. Each is left out when it
		/// holds its zero value. CoolDownItem has no DebugMessage or OperationResult fields.
		/// </summary>
		private static void Write(global::SollaRix.Services.Containers.Credentials.CoolDownItem obj, global::ProtoBuf.ProtoWriter writer) {
			if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Credentials.CoolDownItem))
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Credentials.CoolDownItem), obj.GetType());
			global::System.TimeSpan cooldown = obj.CooldownTimeSpan;
			// TimeSpan.Zero is not written. The reader then never touches CooldownTimeSpan, so it
			// keeps the value from the constructor.
			if (cooldown != global::System.TimeSpan.Zero) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				// WriteTimeSpan emits a nested message, so the header uses WireType.String.
				// ReadTimeSpan must decode it on the other side.
				global::ProtoBuf.BclHelpers.WriteTimeSpan(cooldown, writer);
			}
			int shieldId = obj.ShieldId;
			// A ShieldId of 0 is left out. A negative id is still written as an int32 varint,
			// which protobuf sign-extends to ten bytes.
			if (shieldId != default(int)) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(shieldId, writer);
			}
		}
		/// <summary>
		/// Reads a CoolDownItem from fields 1 and 2. Absent fields leave the new instance's values
		/// in place.
		/// </summary>
		private static global::SollaRix.Services.Containers.Credentials.CoolDownItem Read(global::SollaRix.Services.Containers.Credentials.CoolDownItem obj, global::ProtoBuf.ProtoReader reader) {
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Credentials.CoolDownItem created = new global::SollaRix.Services.Containers.Credentials.CoolDownItem();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// The value replaces any cooldown already on obj. A repeated field 1 means the
					// last one wins.
					global::System.TimeSpan cooldown = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
					obj.CooldownTimeSpan = cooldown;
					continue;
				}
				case 2: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Credentials.CoolDownItem created = new global::SollaRix.Services.Containers.Credentials.CoolDownItem();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					int shieldId = reader.ReadInt32();
					obj.ShieldId = shieldId;
					continue;
				}
				default: {
					if (obj == null) {
						global::SollaRix.Services.Containers.Credentials.CoolDownItem created = new global::SollaRix.Services.Containers.Credentials.CoolDownItem();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
					continue;
				}
			}
			if (obj == null) {
				global::SollaRix.Services.Containers.Credentials.CoolDownItem container = new global::SollaRix.Services.Containers.Credentials.CoolDownItem();
				global::ProtoBuf.ProtoReader.NoteObject(container, reader);
				obj = container;
			}
			return obj;
		}
		/// <summary>
		/// Writes DebugMessage (1), EncryptSecretKey (2), OpResult (3) and UseEncryption (4), with
		/// each member left out when it is null, Nop or false. Only an exact
		/// EncryptionConfigContainer is accepted.
		/// </summary>
		private static void Write(global::SollaRix.Services.Containers.Credentials.EncryptionConfigContainer obj, global::ProtoBuf.ProtoWriter writer) {
			if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Credentials.EncryptionConfigContainer))
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Credentials.EncryptionConfigContainer), obj.GetType());
			string debugMessage = obj.DebugMessage;
			if (debugMessage != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
			}
			string encryptSecretKey = obj.EncryptSecretKey;
			// A null key is omitted, so the reader cannot tell a null key from an absent one.
			if (encryptSecretKey != null) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(encryptSecretKey, writer);
			}
			global::SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
			// The same OperationResult mapping as the other containers, here on field 3.
			if (opResult != global::SollaRix.Services.Enums.Network.OperationResult.Nop) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				switch (opResult) {
					case global::SollaRix.Services.Enums.Network.OperationResult.Nop: 
						global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Ok: 
						global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Error: 
						global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
						break;
					case global::SollaRix.Services.Enums.Network.OperationResult.Warning: 
						global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
						break;
					default: 
						global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
						break;
				}
			}
			bool useEncryption = obj.UseEncryption;
			// False is never written. A true value goes out as tag byte 0x20 ((4 << 3) | 0)
			// followed by 0x01. A reader that defaults the flag to false gets back the value that
			// was sent.
			if (useEncryption) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteBoolean(useEncryption, writer);
			}
		}
}
