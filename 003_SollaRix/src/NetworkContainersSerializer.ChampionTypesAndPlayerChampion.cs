/*
 * Converts four champion container types to and from protocol buffer fields using protobuf-net's
 * ProtoWriter and ProtoReader, with one static Write and one static Read per type. Each Write
 * emits the non-default properties under fixed field numbers. Each Read loops over field headers,
 * creates its instance when the first field arrives, sets the matching property and skips unknown
 * numbers. The list container nests ChampionTypeContainer messages by calling that type's Write
 * and Read inside sub-item tokens. The same OperationResult-to-number mapping is repeated in every
 * pair, so the Write and Read of a type must change together.
 */
using SollaRix.Services.Containers.Champions;
using Containers = SollaRix.Services.Containers;
using Enums = SollaRix.Services.Enums;
using Services = SollaRix.Services;

    public sealed partial class NetworkContainersSerializer : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes a ChampionTypeContainer as fields 1 to 4. A property holding its default (null
        /// string, zero int, zero-valued OperationResult) is left out. The reader then keeps
        /// whatever value its own instance already has for that property. The exact runtime type
        /// must be ChampionTypeContainer: a derived instance makes ThrowUnexpectedSubtype throw
        /// before anything reaches dest.
        /// </summary>
        private static void Write(ChampionTypeContainer instance, ProtoBuf.ProtoWriter dest)
		{
						if (instance.GetType() != typeof(ChampionTypeContainer))
						{
							ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ChampionTypeContainer), instance.GetType());
						}
			string debugMessage = instance.DebugMessage;
			if (debugMessage != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
			};
			Enums.Network.OperationResult opResult = instance.OpResult;
			// Whichever OperationResult member equals the enum's zero value is never written. A
			// reader seeing no field 2 leaves its OpResult as it was.
			if (opResult != default(Enums.Network.OperationResult)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				// Wire numbers 0 to 3 are the enum's own numeric values, as protobuf-net writes
				// them. A new enum member needs a case here and in Read, otherwise writing it
				// throws.
				switch (opResult)
				{
					case Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, instance.OpResult);
						break;
				}
			};
			string title = instance.Title;
			if (title != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(title, dest);
			};
			int typeId = instance.TypeId;
			// A TypeId of 0 is not sent. A negative id is sent as a ten-byte varint, as WriteInt32
			// does for any negative int.
			if (typeId != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.TypeId, dest);
			}
		}
		/// <summary>
		/// Reads fields until ReadFieldHeader returns 0, which marks the end of the current message
		/// or sub-item. When called with null, as the list reader does for each element, a new
		/// container is created at the first field and registered with NoteObject. When called with
		/// an existing instance, fields missing from the stream leave its properties unchanged, so
		/// reading merges into that instance.
		/// </summary>
		private static Containers.Champions.ChampionTypeContainer Read(Containers.Champions.ChampionTypeContainer instance, ProtoBuf.ProtoReader source)
		{
			// Declared outside the loop and stored into OpResult as each field 2 arrives. If the
			// field appears twice, the last value wins.
			Enums.Network.OperationResult opResult = default(Enums.Network.OperationResult);
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						{
							// Every case repeats this creation step because any field may come
							// first and must find an instance to set. NoteObject registers the new
							// object with the reader before any property is assigned.
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypeContainer(), source);
							}
							string debugMessage;
							if ((debugMessage = source.ReadString()) != null) {
								instance.DebugMessage = debugMessage;
							}
						}
						break;
					case 2:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypeContainer(), source);
							}
							// Wire numbers 0 to 3 map back to the four members. Any other value,
							// such as 4, throws through ThrowEnumException instead of being
							// stored.
							int value = source.ReadInt32();
							switch (value) {
								case 0 :
									opResult = Services.Enums.Network.OperationResult.Nop;
									break;
								case 1 :
									opResult = Services.Enums.Network.OperationResult.Ok;
									break;
								case 2 :
									opResult = Services.Enums.Network.OperationResult.Error;
									break;
								case 3 :
									opResult = Services.Enums.Network.OperationResult.Warning;
									break;
								default:
									source.ThrowEnumException(typeof(Enums.Network.OperationResult), value);
									break;
							};
							instance.OpResult = opResult;
						}
						break;
					case 3:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypeContainer(), source);
							}
							string title;
							if ((title = source.ReadString()) != null) {
								instance.Title = title;
							}
						}
						break;
					case 4:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypeContainer(), source);
							}
							int typeId = source.ReadInt32();
							instance.TypeId = typeId;
						}
						break;
					// Unknown field numbers are consumed by SkipField whatever their wire type.
					// This keeps the reader aligned on the next header, so a message with extra
					// fields still reads.
					default:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypeContainer(), source);
							}
							source.SkipField();
						}
						break;
				}
			}
			// Reached only when the caller passed null and the message had no fields. Read
			// therefore never returns null, and an empty message yields a container with
			// constructor defaults.
			if (instance == null) {
				ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypeContainer(), source);
			}
			return instance;
		}
		/// <summary>
		/// Writes each non-null element of ChampionTypes as its own field 1 entry holding a nested
		/// message, then writes DebugMessage as field 2 and OpResult as field 3. Null elements are
		/// dropped, so an array [a, null, b] reads back as the two-element array [a, b]. A null or
		/// empty array writes no field 1, and the reader then leaves its ChampionTypes untouched.
		/// </summary>
		private static void Write(ChampionTypesListContainer instance, ProtoBuf.ProtoWriter dest)
		{
						if (instance.GetType() != typeof(ChampionTypesListContainer))
						{
							ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ChampionTypesListContainer), instance.GetType());
						}
			Containers.Champions.ChampionTypeContainer[] championTypes = instance.ChampionTypes;
			if (championTypes != null) {
				foreach (Services.Containers.Champions.ChampionTypeContainer subItem in championTypes) {
					if (subItem == null) {
						continue ;
					}
					// WireType.String marks a length-delimited payload. StartSubItem opens the
					// nested message and EndSubItem closes it once the nested Write has run, so
					// the token must be ended before the next field header is written.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, dest);
					// Uses the ChampionTypeContainer overload, so its exact-type check applies to
					// every element.
					Write(subItem, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
			string debugMessage = instance.DebugMessage;
			if (debugMessage != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
			};
			Enums.Network.OperationResult opResult = instance.OpResult;
			// The mapping and the zero-value omission are the same as in the single-type writer,
			// but under field 3, because field 1 here holds the array.
			if (opResult != default(Enums.Network.OperationResult)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				switch (opResult)
				{
					case Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, instance.OpResult);
						break;
				}
			}
		}
		/// <summary>
		/// Reads a ChampionTypesListContainer with the same loop, lazy creation and skipping as the
		/// single-type reader. Field 1 is handled as a run of nested ChampionTypeContainer
		/// messages. The elements are appended to any array the instance already holds instead of
		/// replacing it.
		/// </summary>
		private static Containers.Champions.ChampionTypesListContainer Read(Containers.Champions.ChampionTypesListContainer instance, ProtoBuf.ProtoReader source)
		{
			Enums.Network.OperationResult opResult = default(Enums.Network.OperationResult);
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					// By the time this case runs, the first field 1 header has already been
					// consumed. The do-while reads one nested element per header and continues
					// while the very next header is field 1 again.
					case 1:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypesListContainer(), source);
							}
							Containers.Champions.ChampionTypeContainer[] currentItems;
							Containers.Champions.ChampionTypeContainer[] newValue = currentItems = instance.ChampionTypes;
							System.Collections.Generic.List<Containers.Champions.ChampionTypeContainer> items;
							items = new global::System.Collections.Generic.List<Services.Containers.Champions.ChampionTypeContainer>();
							// Holds the repeated field's number for TryReadFieldHeader. After the
							// loop, it is reused to hold the old array length.
							int lastFieldNumber = source.FieldNumber;
							do {
								ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
								// Passing null gives each element a freshly created container.
								// Since Read never returns null, the list gains no null entries.
								Containers.Champions.ChampionTypeContainer item = Read((Containers.Champions.ChampionTypeContainer)null, source);
								ProtoBuf.ProtoReader.EndSubItem(token, source);
								items.Add(item);
							}
							while (source.TryReadFieldHeader(lastFieldNumber));
							Containers.Champions.ChampionTypeContainer[] existing;
							// Merge example: an instance already holding 2 types, with 3 read now,
							// gives oldLength 2 and a new array of 5. Array.Copy puts the old two
							// in slots 0 and 1, and items.CopyTo fills slots 2 to 4. With no
							// existing array, oldLength is 0 and only the read items are copied.
							Containers.Champions.ChampionTypeContainer[]  oldValue = existing = newValue;
							int oldLength;
							if (newValue != null) {
								oldLength = oldValue.Length;
							} else {
								oldLength = 0;
							}
							lastFieldNumber = oldLength;
							newValue = new Services.Containers.Champions.ChampionTypeContainer[oldLength + items.Count];
							if (lastFieldNumber != 0) {
								System.Array.Copy(existing, 0, newValue, 0, lastFieldNumber);
							}
							items.CopyTo(newValue, lastFieldNumber);
							Containers.Champions.ChampionTypeContainer[] merged;
							Containers.Champions.ChampionTypeContainer[] mergedValue = merged = newValue;
							if (mergedValue != null) {
								// The property receives a new array object. A caller still holding
								// the previous array keeps seeing only its old contents.
								instance.ChampionTypes = merged;
							}
						}
						break;
					case 2:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypesListContainer(), source);
							}
							string debugMessage;
							if ((debugMessage = source.ReadString()) != null) {
								instance.DebugMessage = debugMessage;
							}
						}
						break;
					case 3:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypesListContainer(), source);
							}
							// Same 0 to 3 mapping as the single-type reader, here under field 3.
							int value = source.ReadInt32();
							switch (value) {
								case 0 :
									opResult = Services.Enums.Network.OperationResult.Nop;
									break;
								case 1 :
									opResult = Services.Enums.Network.OperationResult.Ok;
									break;
								case 2 :
									opResult = Services.Enums.Network.OperationResult.Error;
									break;
								case 3 :
									opResult = Services.Enums.Network.OperationResult.Warning;
									break;
								default:
									source.ThrowEnumException(typeof(Enums.Network.OperationResult), value);
									break;
							};
							instance.OpResult = opResult;
						}
						break;
					default:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypesListContainer(), source);
							}
							source.SkipField();
						}
						break;
				}
			}
			if (instance == null) {
				ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.ChampionTypesListContainer(), source);
			}
			return instance;
		}
		/// <summary>
		/// Writes a PlayerChampionBuildingContainer as six fields: CharId, DebugMessage, OpResult
		/// and three int ids. The exact-type check rejects subclasses before any output. Each int
		/// is left out when it is zero, so a zero id and an absent id look the same to the reader.
		/// </summary>
		private static void Write(PlayerChampionBuildingContainer instance, ProtoBuf.ProtoWriter dest)
		{
						if (instance.GetType() != typeof(global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer))
						{
							ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer), instance.GetType());
						}
			int charId = instance.CharId;
			// As with every int field here, a reader only sees 0 when its own instance already
			// held 0 or was newly created.
			if (charId != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.CharId, dest);
			};
			string debugMessage = instance.DebugMessage;
			if (debugMessage != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
			};
			Enums.Network.OperationResult opResult = instance.OpResult;
			if (opResult != default(Enums.Network.OperationResult)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				switch (opResult)
				{
					case Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, instance.OpResult);
						break;
				}
			};
			// PlayerTbClientId and PlayerTbId are separate fields 4 and 5. Swapping their numbers
			// on one side only would silently exchange the two values on the other.
			int playerTbClientId = instance.PlayerTbClientId;
			if (playerTbClientId != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.PlayerTbClientId, dest);
			};
			int playerTbId = instance.PlayerTbId;
			if (playerTbId != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.PlayerTbId, dest);
			};
			int tbCatalogId = instance.TbCatalogId;
			if (tbCatalogId != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.TbCatalogId, dest);
			}
		}
		/// <summary>
		/// Reads the building container field by field into instance, creating it at the first
		/// field when null. Each int is assigned straight from ReadInt32. An OperationResult value
		/// outside 0 to 3 throws.
		/// </summary>
		private static Containers.Champions.PlayerChampionBuildingContainer Read(Containers.Champions.PlayerChampionBuildingContainer instance, ProtoBuf.ProtoReader source)
		{
			Enums.Network.OperationResult opResult = default(Enums.Network.OperationResult);
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionBuildingContainer(), source);
							}
							int charId = source.ReadInt32();
							instance.CharId = charId;
						}
						break;
					case 2:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionBuildingContainer(), source);
							}
							string debugMessage;
							if ((debugMessage = source.ReadString()) != null) {
								instance.DebugMessage = debugMessage;
							}
						}
						break;
					case 3:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionBuildingContainer(), source);
							}
							int value = source.ReadInt32();
							switch (value) {
								case 0 :
									opResult = Services.Enums.Network.OperationResult.Nop;
									break;
								case 1 :
									opResult = Services.Enums.Network.OperationResult.Ok;
									break;
								case 2 :
									opResult = Services.Enums.Network.OperationResult.Error;
									break;
								case 3 :
									opResult = Services.Enums.Network.OperationResult.Warning;
									break;
								default:
									source.ThrowEnumException(typeof(Enums.Network.OperationResult), value);
									break;
							};
							instance.OpResult = opResult;
						}
						break;
					case 4:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionBuildingContainer(), source);
							}
							int playerTbClientId = source.ReadInt32();
							instance.PlayerTbClientId = playerTbClientId;
						}
						break;
					case 5:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionBuildingContainer(), source);
							}
							int playerTbId = source.ReadInt32();
							instance.PlayerTbId = playerTbId;
						}
						break;
					case 6:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionBuildingContainer(), source);
							}
							int tbCatalogId = source.ReadInt32();
							instance.TbCatalogId = tbCatalogId;
						}
						break;
					default:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionBuildingContainer(), source);
							}
							source.SkipField();
						}
						break;
				}
			}
			if (instance == null) {
				ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionBuildingContainer(), source);
			}
			return instance;
		}
		/// <summary>
		/// Writes a PlayerChampionContainer as fields 1 to 14. Unlike the three writers above, it
		/// has no exact-type check, so a derived instance is written with these fourteen fields
		/// only. Ints, booleans, TimeSpans, the Guid and OperationResult are left out at their
		/// defaults. PreparationStart is the exception and is always written.
		/// </summary>
		private static void Write(PlayerChampionContainer instance, ProtoBuf.ProtoWriter dest)
		{
			int catalogId = instance.CatalogId;
			if (catalogId != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.CatalogId, dest);
			};
			string debugMessage = instance.DebugMessage;
			if (debugMessage != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
			};
			int id = instance.Id;
			if (id != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.Id, dest);
			};
			bool instantlyReady = instance.InstantlyReady;
			// Booleans are written only when true, so false is the absent state. For example, an
			// instance reused across reads with InstantlyReady already true stays true when the
			// new message carries false.
			if (instantlyReady)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteBoolean(instantlyReady, dest);
			};
			Enums.Network.OperationResult opResult = instance.OpResult;
			if (opResult != default(Enums.Network.OperationResult)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
				switch (opResult)
				{
					case Services.Enums.Network.OperationResult.Nop:
						ProtoBuf.ProtoWriter.WriteInt32(0, dest);
						break;
					case Services.Enums.Network.OperationResult.Ok:
						ProtoBuf.ProtoWriter.WriteInt32(1, dest);
						break;
					case Services.Enums.Network.OperationResult.Error:
						ProtoBuf.ProtoWriter.WriteInt32(2, dest);
						break;
					case Services.Enums.Network.OperationResult.Warning:
						ProtoBuf.ProtoWriter.WriteInt32(3, dest);
						break;
					default:
						ProtoBuf.ProtoWriter.ThrowEnumException(dest, instance.OpResult);
						break;
				}
			};
			int playerTowerBuildingId = instance.PlayerTowerBuildingId;
			if (playerTowerBuildingId != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.PlayerTowerBuildingId, dest);
			};
			bool preparationFinished = instance.PreparationFinished;
			if (preparationFinished)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteBoolean(preparationFinished, dest);
			};
			// With no default check, field 8 is written on every call, even for default(DateTime).
			// A reader therefore always overwrites PreparationStart when the message comes from
			// this writer.
			System.DateTime preparationStart = instance.PreparationStart;
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
				// BclHelpers encodes the DateTime as a nested length-delimited value, which is why
				// the header uses WireType.String rather than Variant.
				ProtoBuf.BclHelpers.WriteDateTime(preparationStart, dest);
			};
			int preparationTavern = instance.PreparationTavern;
			if (preparationTavern != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.PreparationTavern, dest);
			};
			System.TimeSpan preparationTimeElapsed = instance.PreparationTimeElapsed;
			// A zero duration is left out for both TimeSpan fields. A preparation with
			// TimeSpan.Zero remaining therefore leaves the reader's PreparationTimeRemains at its
			// previous value.
			if (preparationTimeElapsed != default(global::System.TimeSpan)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
				ProtoBuf.BclHelpers.WriteTimeSpan(preparationTimeElapsed, dest);
			};
			System.TimeSpan preparationTimeRemains = instance.PreparationTimeRemains;
			if (preparationTimeRemains != default(global::System.TimeSpan)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
				ProtoBuf.BclHelpers.WriteTimeSpan(preparationTimeRemains, dest);
			};
			bool topUpMissingResources = instance.TopUpMissingResources;
			// Same true-only rule as the other booleans.
			if (topUpMissingResources)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteBoolean(topUpMissingResources, dest);
			};
			int towerBuildingId = instance.TowerBuildingId;
			if (towerBuildingId != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(instance.TowerBuildingId, dest);
			};
			System.Guid transactionId = instance.TransactionId;
			// Guid.Empty is not sent. Any other Guid goes through BclHelpers as a nested
			// length-delimited value under field 14.
			if (transactionId != default(global::System.Guid)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
				ProtoBuf.BclHelpers.WriteGuid(transactionId, dest);
			}
		}
		/// <summary>
		/// Reads the fourteen PlayerChampionContainer fields back with the same loop and lazy
		/// creation as the other readers. The field numbers must match the Write above one for one,
		/// because a mismatch would assign values to the wrong properties without any error.
		/// </summary>
		private static Containers.Champions.PlayerChampionContainer Read(Containers.Champions.PlayerChampionContainer instance, ProtoBuf.ProtoReader source)
		{
			Enums.Network.OperationResult opResult = default(Enums.Network.OperationResult);
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							int catalogId = source.ReadInt32();
							instance.CatalogId = catalogId;
						}
						break;
					case 2:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							string debugMessage;
							if ((debugMessage = source.ReadString()) != null) {
								instance.DebugMessage = debugMessage;
							}
						}
						break;
					case 3:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							int id = source.ReadInt32();
							instance.Id = id;
						}
						break;
					case 4:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							// ReadBoolean consumes the varint written by WriteBoolean. Since only
							// true is ever written, this normally stores true.
							bool instantlyReady = source.ReadBoolean();
							instance.InstantlyReady = instantlyReady;
						}
						break;
					case 5:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							// Same 0 to 3 mapping as the other readers, here under field 5.
							// Unknown values throw.
							int value = source.ReadInt32();
							switch (value) {
								case 0 :
									opResult = Services.Enums.Network.OperationResult.Nop;
									break;
								case 1 :
									opResult = Services.Enums.Network.OperationResult.Ok;
									break;
								case 2 :
									opResult = Services.Enums.Network.OperationResult.Error;
									break;
								case 3 :
									opResult = Services.Enums.Network.OperationResult.Warning;
									break;
								default:
									source.ThrowEnumException(typeof(Enums.Network.OperationResult), value);
									break;
							};
							instance.OpResult = opResult;
						}
						break;
					case 6:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							int playerTowerBuildingId = source.ReadInt32();
							instance.PlayerTowerBuildingId = playerTowerBuildingId;
						}
						break;
					case 7:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							bool preparationFinished = source.ReadBoolean();
							instance.PreparationFinished = preparationFinished;
						}
						break;
					case 8:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							// Field 8 is decoded by BclHelpers, matching WriteDateTime on the
							// writing side.
							System.DateTime preparationStart = ProtoBuf.BclHelpers.ReadDateTime(source);
							instance.PreparationStart = preparationStart;
						}
						break;
					case 9:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							int preparationTavern = source.ReadInt32();
							instance.PreparationTavern = preparationTavern;
						}
						break;
					case 10:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							// Fields 10 and 11 are both TimeSpans and differ only by number, so
							// their order matters.
							System.TimeSpan preparationTimeElapsed = ProtoBuf.BclHelpers.ReadTimeSpan(source);
							instance.PreparationTimeElapsed = preparationTimeElapsed;
						}
						break;
					case 11:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							System.TimeSpan preparationTimeRemains = ProtoBuf.BclHelpers.ReadTimeSpan(source);
							instance.PreparationTimeRemains = preparationTimeRemains;
						}
						break;
					case 12:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							bool topUpMissingResources = source.ReadBoolean();
							instance.TopUpMissingResources = topUpMissingResources;
						}
						break;
					case 13:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							int towerBuildingId = source.ReadInt32();
							instance.TowerBuildingId = towerBuildingId;
						}
						break;
					case 14:
						{
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							// Field 14 is decoded by BclHelpers, matching WriteGuid on the writing
							// side.
							System.Guid transactionId = ProtoBuf.BclHelpers.ReadGuid(source);
							instance.TransactionId = transactionId;
						}
						break;
					default:
						{
							// Unknown numbers, such as a field 15 from a sender with more
							// properties, are skipped. The fourteen known fields still read
							// normally.
							if (instance == null) {
								ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
							}
							source.SkipField();
						}
						break;
				}
			}
			// Guarantees a non-null result for an empty message when null was passed in.
			if (instance == null) {
				ProtoBuf.ProtoReader.NoteObject(instance = new Containers.Champions.PlayerChampionContainer(), source);
			}
			return instance;
		}
    }
