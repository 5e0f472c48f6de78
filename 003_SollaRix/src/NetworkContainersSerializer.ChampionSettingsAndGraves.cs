/*
 * Converts four champion-related containers to and from the protocol buffer wire format by hand,
 * with one static Write and one static Read per container. Write emits each property under a fixed
 * field number in ascending order and leaves out values equal to zero, null or
 * OperationResult.Nop, so a reader sees those as absent. Read loops over field headers until the
 * end of the message, creates the target object on first need and registers it with the reader via
 * NoteObject, then assigns or appends each field. Nested catalog entries, grave locations and
 * positions are written as length-delimited sub-messages by calling the Write and Read overloads
 * for those types inside StartSubItem and EndSubItem pairs. Repeated fields on read are appended
 * to whatever the object already holds, not replaced.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SollaRix.Services;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums.Network;

public sealed partial class NetworkContainersSerializer : TypeModel {
	/// <summary>
	/// Writes fields 1 to 11 of the settings container. The float checks use !=, so negative zero
	/// compares equal to 0F and is dropped, while NaN compares unequal and is written.
	/// </summary>
	static void Write(ChampionControllerSettingsContainer instance, ProtoWriter dest) {
		{
			float tmp = instance.Acceleration;
			if (tmp != 0F) {
				// Fixed32 is the four-byte IEEE single encoding that ReadSingle expects on the
				// read side.
				ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(tmp, dest);
			}
		}
		{
			float tmp = instance.BaseLevelOffset;
			if (tmp != 0F) {
				ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(tmp, dest);
			}
		}
		{
			float tmp = instance.CommonSpeed;
			if (tmp != 0F) {
				ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(tmp, dest);
			}
		}
		{
			String tmp = instance.DebugMessage;
			if (tmp != null) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}
		{
			// Each non-null entry becomes its own field-5 block; null slots are skipped, so an
			// array [a, null, b] reads back as two entries.
			ChampionsCatalogEntryContainer[] tmp = instance.Entries;
			if (tmp != null) {
				ChampionsCatalogEntryContainer loc = default(ChampionsCatalogEntryContainer);
				for (var index = 0; index < tmp.Length; index++) {
					loc = tmp[index];
					if (loc == null) continue;
					ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
					// The token returned here must be handed to EndSubItem after the nested Write,
					// which closes the length-delimited block for this entry.
					SubItemToken token = ProtoWriter.StartSubItem(loc, dest);
					Write(loc, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		{
			int tmp = instance.HealthChunkCapacity;
			if (tmp != 0) {
				// Variant int32 values use the standard varint encoding, so a negative capacity is
				// sign-extended and takes ten bytes.
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}
		{
			int tmp = instance.HealthChunks;
			if (tmp != 0) {
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}
		{
			float tmp = instance.InvincibilityDuration;
			if (tmp != 0F) {
				ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(tmp, dest);
			}
		}
		{
			float tmp = instance.MaxSpeed;
			if (tmp != 0F) {
				ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(tmp, dest);
			}
		}
		{
			OperationResult tmp = instance.OpResult;
			// Nop is never written, which makes the Nop case below unreachable. A value outside
			// the four known members throws instead of being sent as a raw number.
			if (tmp != OperationResult.Nop) {
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
				switch (tmp) {
				case OperationResult.Nop: ProtoWriter.WriteInt32(0, dest); break;
				case OperationResult.Ok: ProtoWriter.WriteInt32(1, dest); break;
				case OperationResult.Error: ProtoWriter.WriteInt32(2, dest); break;
				case OperationResult.Warning: ProtoWriter.WriteInt32(3, dest); break;
				default: ProtoWriter.ThrowEnumException(dest, tmp); break;
				}
			}
		}
		{
			String tmp = instance.UltimateId;
			if (tmp != null) {
				ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}
	}
	/// <summary>
	/// Fields may arrive in any order; a scalar that appears twice keeps the last value read.
	/// ReadFieldHeader returning zero marks the end of the message or sub-message.
	/// </summary>
	static ChampionControllerSettingsContainer Read(ChampionControllerSettingsContainer instance, ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				// Every case repeats this lazy creation so that a null instance passed in is only
				// materialised once a field is actually read.
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				float val = source.ReadSingle();
				instance.Acceleration = val;
				break;
			}
			case 2: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				float val = source.ReadSingle();
				instance.BaseLevelOffset = val;
				break;
			}
			case 3: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				float val = source.ReadSingle();
				instance.CommonSpeed = val;
				break;
			}
			case 4: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				string val = source.ReadString();
				if (val != null) instance.DebugMessage = val;
				break;
			}
			case 5: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				// The first field-5 header has already been consumed; TryReadFieldHeader keeps
				// reading while the next header is also field 5, collecting consecutive entries in
				// one pass.
				ChampionsCatalogEntryContainer[] oldVal = instance.Entries;
				List<ChampionsCatalogEntryContainer> list = new List<ChampionsCatalogEntryContainer>();
				int arrayItemField = source.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Passing default makes the nested Read create a fresh entry rather than merge
					// into an existing one.
					ChampionsCatalogEntryContainer item = Read(default(ChampionsCatalogEntryContainer), source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				} while (source.TryReadFieldHeader(arrayItemField));
				// The batch is appended after the existing entries: with two entries already
				// present and three read, a new array of five is built, old ones first. A later,
				// non-consecutive run of field 5 triggers this case again and appends again.
				ChampionsCatalogEntryContainer[] arr = oldVal;
				int oldLen = arr == null ? 0 : arr.Length;
				ChampionsCatalogEntryContainer[] arr2 = new ChampionsCatalogEntryContainer[oldLen + list.Count];
				if (oldLen != 0) arr.CopyTo(arr2, 0);
				list.CopyTo(arr2, oldLen);
				arr = arr2;
				// arr2 is always a newly allocated array, so Entries is always replaced here, even
				// when the batch adds to an empty array.
				if (arr != null) instance.Entries = arr;
				break;
			}
			case 6: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				int val = source.ReadInt32();
				instance.HealthChunkCapacity = val;
				break;
			}
			case 7: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				int val = source.ReadInt32();
				instance.HealthChunks = val;
				break;
			}
			case 8: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				float val = source.ReadSingle();
				instance.InvincibilityDuration = val;
				break;
			}
			case 9: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				float val = source.ReadSingle();
				instance.MaxSpeed = val;
				break;
			}
			case 10: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				// Only wire values 0 to 3 are accepted. Any other number makes ThrowEnumException
				// throw; the assignment after it exists only to satisfy definite assignment. Value
				// 0 maps to Nop even though the writer never emits it.
				int tmp = source.ReadInt32();
				OperationResult obj;
				switch (tmp) {
				case 0: obj = OperationResult.Nop; break;
				case 1: obj = OperationResult.Ok; break;
				case 2: obj = OperationResult.Error; break;
				case 3: obj = OperationResult.Warning; break;
				default: source.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), tmp); obj = default(OperationResult); break;
				}
				instance.OpResult = obj;
				break;
			}
			case 11: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				string val = source.ReadString();
				if (val != null) instance.UltimateId = val;
				break;
			}
			// Unknown field numbers are skipped rather than rejected, so a message carrying extra
			// fields still deserialises.
			default:
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		// A message with no fields at all still yields a new object instead of null; an instance
		// passed in by the caller is returned with only the fields that were present overwritten.
		if (instance == null) {
			instance = new SollaRix.Services.Containers.Champions.ChampionControllerSettingsContainer();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes fields 1 to 6 of a single grave location, dropping zero ids, a null message, Nop and
	/// a zero rotation.
	/// </summary>
	static void Write(ChampionGraveLocationContainer instance, ProtoWriter dest) {
		{
			int tmp = instance.ChampionCatalogId;
			if (tmp != 0) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}
		{
			String tmp = instance.DebugMessage;
			if (tmp != null) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}
		{
			int tmp = instance.Id;
			if (tmp != 0) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(tmp, dest);
			}
		}
		{
			OperationResult tmp = instance.OpResult;
			if (tmp != OperationResult.Nop) {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				switch (tmp) {
				case OperationResult.Nop: ProtoWriter.WriteInt32(0, dest); break;
				case OperationResult.Ok: ProtoWriter.WriteInt32(1, dest); break;
				case OperationResult.Error: ProtoWriter.WriteInt32(2, dest); break;
				case OperationResult.Warning: ProtoWriter.WriteInt32(3, dest); break;
				default: ProtoWriter.ThrowEnumException(dest, tmp); break;
				}
			}
		}
		{
			// Position has no default check, so field 5 is written for every location, and
			// StartSubItem is given null instead of the value.
			IntVector2 tmp = instance.Position;
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(null, dest);
			Write(tmp, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		{
			// A byte travels as a varint, so rotations from 128 to 255 take two bytes on the wire.
			byte tmp = instance.Rotation;
			if (tmp != 0) {
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteByte(tmp, dest);
			}
		}
	}
	static ChampionGraveLocationContainer Read(ChampionGraveLocationContainer instance, ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer();
					ProtoReader.NoteObject(instance, source);
				}
				int val = source.ReadInt32();
				instance.ChampionCatalogId = val;
				break;
			}
			case 2: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer();
					ProtoReader.NoteObject(instance, source);
				}
				string val = source.ReadString();
				if (val != null) instance.DebugMessage = val;
				break;
			}
			case 3: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer();
					ProtoReader.NoteObject(instance, source);
				}
				int val = source.ReadInt32();
				instance.Id = val;
				break;
			}
			case 4: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer();
					ProtoReader.NoteObject(instance, source);
				}
				int tmp = source.ReadInt32();
				OperationResult obj;
				switch (tmp) {
				case 0: obj = OperationResult.Nop; break;
				case 1: obj = OperationResult.Ok; break;
				case 2: obj = OperationResult.Error; break;
				case 3: obj = OperationResult.Warning; break;
				default: source.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), tmp); obj = default(OperationResult); break;
				}
				instance.OpResult = obj;
				break;
			}
			case 5: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer();
					ProtoReader.NoteObject(instance, source);
				}
				// The current Position is handed to the nested Read and the returned value is
				// stored back, so a position sent in several field-5 blocks is merged instead of
				// being reset.
				SollaRix.Services.IntVector2 oldVal = instance.Position;
				SubItemToken token = ProtoReader.StartSubItem(source);
				SollaRix.Services.IntVector2 newVal = Read(oldVal, source);
				ProtoReader.EndSubItem(token, source);
				instance.Position = newVal;
				break;
			}
			case 6: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer();
					ProtoReader.NoteObject(instance, source);
				}
				byte val = source.ReadByte();
				instance.Rotation = val;
				break;
			}
			default:
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null) {
			instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes the optional message, then every item in list order as its own field-5-style block
	/// under field 2, then the result code.
	/// </summary>
	static void Write(ChampionGraveLocationsListContainer instance, ProtoWriter dest) {
		{
			String tmp = instance.DebugMessage;
			if (tmp != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}
		{
			List<ChampionGraveLocationContainer> tmp = instance.Items;
			if (tmp != null) {
				// Unlike the settings entries loop, items are passed to the nested Write without a
				// null check.
				foreach (ChampionGraveLocationContainer loc in tmp) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(loc, dest);
					Write(loc, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		{
			OperationResult tmp = instance.OpResult;
			if (tmp != OperationResult.Nop) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				switch (tmp) {
				case OperationResult.Nop: ProtoWriter.WriteInt32(0, dest); break;
				case OperationResult.Ok: ProtoWriter.WriteInt32(1, dest); break;
				case OperationResult.Error: ProtoWriter.WriteInt32(2, dest); break;
				case OperationResult.Warning: ProtoWriter.WriteInt32(3, dest); break;
				default: ProtoWriter.ThrowEnumException(dest, tmp); break;
				}
			}
		}
	}
	/// <summary>
	/// Reads the list container; field 2 may occur many times and each run of consecutive items is
	/// added to the same list.
	/// </summary>
	static ChampionGraveLocationsListContainer Read(ChampionGraveLocationsListContainer instance, ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationsListContainer();
					ProtoReader.NoteObject(instance, source);
				}
				string val = source.ReadString();
				if (val != null) instance.DebugMessage = val;
				break;
			}
			case 2: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationsListContainer();
					ProtoReader.NoteObject(instance, source);
				}
				List<ChampionGraveLocationContainer> oldVal = instance.Items;
				// __old remembers the list the object held before this run. If Items was null, a
				// new list is created and must be assigned; if a list already existed, items are
				// added to it in place.
				List<ChampionGraveLocationContainer> __old = oldVal;
				if (oldVal == null) oldVal = new List<ChampionGraveLocationContainer>();
				int arrayItemField = source.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem(source);
					ChampionGraveLocationContainer item = Read(default(ChampionGraveLocationContainer), source);
					ProtoReader.EndSubItem(token, source);
					oldVal.Add(item);
				} while (source.TryReadFieldHeader(arrayItemField));
				// ReferenceEquals is true only when the existing list was reused, so the property
				// setter is called only when a new list was created. For example, Items null plus
				// two items read assigns a new two-item list, while an existing list of three
				// simply grows to five.
				List<ChampionGraveLocationContainer> newVal = (ReferenceEquals(__old, oldVal)) ? null : oldVal;
				if (newVal != null) instance.Items = newVal;
				break;
			}
			case 3: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationsListContainer();
					ProtoReader.NoteObject(instance, source);
				}
				int tmp = source.ReadInt32();
				OperationResult obj;
				switch (tmp) {
				case 0: obj = OperationResult.Nop; break;
				case 1: obj = OperationResult.Ok; break;
				case 2: obj = OperationResult.Error; break;
				case 3: obj = OperationResult.Warning; break;
				default: source.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), tmp); obj = default(OperationResult); break;
				}
				instance.OpResult = obj;
				break;
			}
			default:
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationsListContainer();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null) {
			instance = new SollaRix.Services.Containers.Champions.ChampionGraveLocationsListContainer();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes each grave id as its own unpacked field-1 varint, including zeros, since the default
	/// check applies to the array reference and not to elements: [5, 0, 7] produces three field-1
	/// entries.
	/// </summary>
	static void Write(ChampionGravesHarvestContainer instance, ProtoWriter dest) {
		{
			int[] tmp = instance.CollectGravesIds;
			if (tmp != null) {
				foreach (int loc in tmp) {
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
					ProtoWriter.WriteInt32(loc, dest);
				}
			}
		}
		{
			String tmp = instance.DebugMessage;
			if (tmp != null) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(tmp, dest);
			}
		}
		{
			OperationResult tmp = instance.OpResult;
			if (tmp != OperationResult.Nop) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				switch (tmp) {
				case OperationResult.Nop: ProtoWriter.WriteInt32(0, dest); break;
				case OperationResult.Ok: ProtoWriter.WriteInt32(1, dest); break;
				case OperationResult.Error: ProtoWriter.WriteInt32(2, dest); break;
				case OperationResult.Warning: ProtoWriter.WriteInt32(3, dest); break;
				default: ProtoWriter.ThrowEnumException(dest, tmp); break;
				}
			}
		}
	}
	/// <summary>
	/// Reads the harvest container; ids in field 1 are appended to any array the object already
	/// holds.
	/// </summary>
	static ChampionGravesHarvestContainer Read(ChampionGravesHarvestContainer instance, ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGravesHarvestContainer();
					ProtoReader.NoteObject(instance, source);
				}
				int[] oldVal = instance.CollectGravesIds;
				List<int> list = new List<int>();
				// Both encodings of a repeated int are accepted. A Variant header means unpacked
				// form, one value per header, and consecutive field-1 headers are read in this
				// loop. A length-delimited header means packed form, where all values follow
				// inside one block.
				if (source.WireType != WireType.String) {
					int arrayItemField = source.FieldNumber;
					do {
						list.Add(source.ReadInt32());
					} while (source.TryReadFieldHeader(arrayItemField));
				} else {
					SubItemToken token = ProtoReader.StartSubItem(source);
					// HasSubValue keeps returning true until the packed block's length is used up,
					// so a block holding 5, 0 and 7 adds exactly three ids.
					while (ProtoReader.HasSubValue(WireType.Variant, source)) {
						list.Add(source.ReadInt32());
					}
					ProtoReader.EndSubItem(token, source);
				}
				// As with Entries, old ids come first and new ids follow in a freshly allocated
				// array: existing [1, 2] plus read [3] becomes [1, 2, 3].
				int[] arr = oldVal;
				int oldLen = arr == null ? 0 : arr.Length;
				int[] arr2 = new int[oldLen + list.Count];
				if (oldLen != 0) arr.CopyTo(arr2, 0);
				list.CopyTo(arr2, oldLen);
				arr = arr2;
				if (arr != null) instance.CollectGravesIds = arr;
				break;
			}
			case 2: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGravesHarvestContainer();
					ProtoReader.NoteObject(instance, source);
				}
				string val = source.ReadString();
				if (val != null) instance.DebugMessage = val;
				break;
			}
			// The same four-value mapping as the other containers; unknown numbers throw rather
			// than being stored.
			case 3: {
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGravesHarvestContainer();
					ProtoReader.NoteObject(instance, source);
				}
				int tmp = source.ReadInt32();
				OperationResult obj;
				switch (tmp) {
				case 0: obj = OperationResult.Nop; break;
				case 1: obj = OperationResult.Ok; break;
				case 2: obj = OperationResult.Error; break;
				case 3: obj = OperationResult.Warning; break;
				default: source.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), tmp); obj = default(OperationResult); break;
				}
				instance.OpResult = obj;
				break;
			}
			default:
				if (instance == null) {
					instance = new SollaRix.Services.Containers.Champions.ChampionGravesHarvestContainer();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		// An empty message still returns a new, default-valued harvest container.
		if (instance == null) {
			instance = new SollaRix.Services.Containers.Champions.ChampionGravesHarvestContainer();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
}
