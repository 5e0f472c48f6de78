/*
 * Converts a champions catalog and its champion entries to and from the protobuf wire format,
 * using protobuf-net's ProtoWriter and ProtoReader. Each Write emits its fields in ascending
 * number order and leaves out values equal to their defaults: null strings, zero numbers and
 * TimeSpan.Zero. Nested messages are framed by StartSubItem and EndSubItem around a call to the
 * Write overload for that type. Each Read loops over field headers until its message ends, creates
 * its target lazily with NoteObject, and hands nested messages to the Read overload for their
 * type. Repeated fields are appended to any array already on the target, and unknown field numbers
 * are skipped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SollaRix.Services;
using SollaRix.Services.Containers;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Ultimates;
using SollaRix.Services.Enums.Network;

public sealed partial class NetworkContainersSerializer : TypeModel
{
  /// <summary>
  /// Writes DebugMessage as field 1, each entry as field 2, OpResult as field 3 and each ultimate
  /// entry as field 4. A null array and an empty array both write nothing, so a reader cannot tell
  /// them apart.
  /// </summary>
  private static void Write(ChampionsCatalogContainer obj, ProtoWriter writer)
  {
    var debugMessage = obj.DebugMessage;
    if (debugMessage != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(debugMessage, writer);
    }

    var entries = obj.Entries;
    if (entries != null)
    {
      // Each element gets its own field-2 record, with no packing. Null elements are dropped, so
      // [a, null, b] reads back as [a, b] and later indexes shift down by one.
      for (var num = 0; num < entries.Length; ++num)
      {
        var childObject = entries[num];
        if (childObject != null)
        {
          ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
          // The token must be handed back to EndSubItem after the nested Write so the writer can
          // close this entry's length-prefixed frame.
          var token = ProtoWriter.StartSubItem(childObject, writer);
          Write(childObject, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    var opResult = obj.OpResult;
    // Zero is omitted, so Nop never reaches the wire and the reader leaves OpResult untouched.
    if (opResult != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      // Each named OperationResult is mapped to its wire integer explicitly. Any other value, such
      // as an integer outside 0..3 cast to the enum, reaches ThrowEnumException.
      switch (opResult)
      {
        case OperationResult.Nop:
          ProtoWriter.WriteInt32(0, writer);
          break;
        case OperationResult.Ok:
          ProtoWriter.WriteInt32(1, writer);
          break;
        case OperationResult.Error:
          ProtoWriter.WriteInt32(2, writer);
          break;
        case OperationResult.Warning:
          ProtoWriter.WriteInt32(3, writer);
          break;
        default:
          ProtoWriter.ThrowEnumException(writer, opResult);
          break;
      }
    }

    var ultimateEntries = obj.UltimateEntries;
    if (ultimateEntries != null)
    {
      // Uses the same per-element framing as Entries, under field 4; null elements are likewise
      // dropped.
      for (var num = 0; num < ultimateEntries.Length; ++num)
      {
        var childObject = ultimateEntries[num];
        if (childObject != null)
        {
          ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
          var token = ProtoWriter.StartSubItem(childObject, writer);
          Write(childObject, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
  }

  /// <summary>
  /// Fills obj, or a new container if obj is null, until ReadFieldHeader returns 0 at the end of
  /// the current message. The result is never null, even for a message with no fields.
  /// </summary>
  private static ChampionsCatalogContainer Read(
    ChampionsCatalogContainer obj,
    ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      switch (reader.FieldNumber)
      {
        case 1:
          // Creation waits for the first field so that a caller-supplied instance is filled in
          // place; NoteObject registers the new instance with the reader.
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogContainer(), reader);
          var debugMessage = reader.ReadString();
          // Only a non-null string overwrites DebugMessage; a zero-length field sets it to the
          // empty string.
          if (debugMessage != null)
          {
            obj.DebugMessage = debugMessage;
          }
          break;
        case 2:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogContainer(), reader);
          // The current array is captured before the run so the newly read items can be placed
          // after it.
          var entries = obj.Entries;
          var list = new List<ChampionsCatalogEntryContainer>();
          // The field number is saved so the do-while can keep taking back-to-back field-2 records
          // with TryReadFieldHeader. That call consumes the next header only when it matches, and
          // otherwise leaves it for the outer loop.
          var entriesFieldNumber = reader.FieldNumber;
          do
          {
            var token = ProtoReader.StartSubItem(reader);
            // default(ChampionsCatalogEntryContainer) is null, so each record is read into a fresh
            // entry.
            var catalogEntryContainer = Read(default(ChampionsCatalogEntryContainer), reader);
            ProtoReader.EndSubItem(token, reader);
            list.Add(catalogEntryContainer);
          }
          while (reader.TryReadFieldHeader(entriesFieldNumber));
          int entriesCount;
          if (entries != null)
            entriesCount = entries.Length;
          else
            entriesCount = 0;
          // Appends this run to the existing array. With 2 entries already on obj and 3
          // consecutive field-2 records read, newEntries has length 5, with the old items at 0-1
          // and the new ones at 2-4. Field-2 records separated by other fields form separate runs,
          // and each run is appended in turn.
          var newEntries = new ChampionsCatalogEntryContainer[entriesCount + list.Count];
          // Skipping the copy when entriesCount is 0 also covers a null Entries, on which CopyTo
          // could not be called.
          if (entriesCount != 0)
            entries.CopyTo(newEntries, 0);
          list.CopyTo(newEntries, entriesCount);
          obj.Entries = newEntries;
          break;
        case 3:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogContainer(), reader);
          var opResultValue = reader.ReadInt32();
          OperationResult opResult;
          // Wire values 0 to 3 map to the four named results. An explicit 0 on the wire yields Nop
          // here, even though Write never sends it.
          switch (opResultValue)
          {
            case 0:
              opResult = OperationResult.Nop;
              break;
            case 1:
              opResult = OperationResult.Ok;
              break;
            case 2:
              opResult = OperationResult.Error;
              break;
            case 3:
              opResult = OperationResult.Warning;
              break;
            default:
              // ThrowEnumException raises for values outside 0..3. The assignment after it only
              // satisfies C#'s definite-assignment rule for opResult.
              reader.ThrowEnumException(typeof (OperationResult), opResultValue);
              opResult = default(OperationResult);
              break;
          }
          obj.OpResult = opResult;
          break;
        case 4:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogContainer(), reader);
          // Field 4 repeats the run-and-append merge used for field 2, this time into
          // UltimateEntries.
          var ultimateEntries = obj.UltimateEntries;
          var list1 = new List<UltimatesDataCatalogEntryContainer>();
          var ultimateFieldNumber = reader.FieldNumber;
          do
          {
            var token = ProtoReader.StartSubItem(reader);
            var dataCatalogEntryContainer = Read(default(UltimatesDataCatalogEntryContainer), reader);
            ProtoReader.EndSubItem(token, reader);
            list1.Add(dataCatalogEntryContainer);
          }
          while (reader.TryReadFieldHeader(ultimateFieldNumber));
          int ultimateCount;
          if (ultimateEntries != null)
            ultimateCount = ultimateEntries.Length;
          else
            ultimateCount = 0;
          // Example: with UltimateEntries null and 4 records in the run, ultimateCount is 0 and
          // the new array holds just those 4.
          var newUltimateEntries = new UltimatesDataCatalogEntryContainer[ultimateCount + list1.Count];
          if (ultimateCount != 0)
            ultimateEntries.CopyTo(newUltimateEntries, 0);
          list1.CopyTo(newUltimateEntries, ultimateCount);
          obj.UltimateEntries = newUltimateEntries;
          break;
        default:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogContainer(), reader);
          // Fields this method does not handle are passed over by their wire type, leaving obj
          // unchanged apart from being created.
          reader.SkipField();
          break;
      }
    }

    // obj is still null here only when the message had no fields, so an empty message yields a new
    // container rather than null.
    if (obj == null)
      ProtoReader.NoteObject(obj = new ChampionsCatalogContainer(), reader);
    return obj;
  }

  /// <summary>
  /// Writes entry fields 1 through 25 in ascending order. Strings are skipped when null, floats and
  /// ints when zero, and TimeSpans when TimeSpan.Zero, so each such value reads back as whatever a
  /// new entry starts with.
  /// </summary>
  private static void Write(ChampionsCatalogEntryContainer obj, ProtoWriter writer)
  {
    var bigIcon = obj.BigIcon;
    if (bigIcon != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(bigIcon, writer);
    }

    var @class = obj.Class;
    if (@class != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(@class, writer);
    }

    var debugMessage = obj.DebugMessage;
    if (debugMessage != null)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
      ProtoWriter.WriteString(debugMessage, writer);
    }

    var description = obj.Description;
    if (description != null)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
      ProtoWriter.WriteString(description, writer);
    }

    var energy = obj.Energy;
    // Floats go out as Fixed32, four bytes each. Because -0.0f compares equal to 0.0, a negative
    // zero is omitted too, while NaN compares unequal and is written.
    if (energy != 0.0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(energy, writer);
    }

    var energyBurnSpeed = obj.EnergyBurnSpeed;
    if (energyBurnSpeed != 0.0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(energyBurnSpeed, writer);
    }

    var energyRestoreSpeed = obj.EnergyRestoreSpeed;
    if (energyRestoreSpeed != 0.0)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(energyRestoreSpeed, writer);
    }

    var graveLoot = obj.GraveLoot;
    // GraveLoot is the only field written with no default check, so every entry carries a field-8
    // sub-message.
    ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
    var token = ProtoWriter.StartSubItem(null, writer);
    Write(graveLoot, writer);
    ProtoWriter.EndSubItem(token, writer);
    var health = obj.Health;
    if (health != 0.0)
    {
      ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(health, writer);
    }

    var icon = obj.Icon;
    if (icon != null)
    {
      ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
      ProtoWriter.WriteString(icon, writer);
    }

    var id = obj.Id;
    // Int32 fields use Variant encoding. A negative value such as -1 takes ten bytes, because
    // protobuf sign-extends int32 varints to 64 bits.
    if (id != 0)
    {
      ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
      ProtoWriter.WriteInt32(id, writer);
    }

    var level = obj.Level;
    if (level != 0)
    {
      ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
      ProtoWriter.WriteInt32(level, writer);
    }

    var magicForgePortrait = obj.MagicForgePortrait;
    if (magicForgePortrait != null)
    {
      ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
      ProtoWriter.WriteString(magicForgePortrait, writer);
    }

    var minEnergyToRaid = obj.MinEnergyToRaid;
    if (minEnergyToRaid != 0.0)
    {
      ProtoWriter.WriteFieldHeader(14, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(minEnergyToRaid, writer);
    }

    var name = obj.Name;
    if (name != null)
    {
      ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }

    var nextId = obj.NextId;
    if (nextId != 0)
    {
      ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
      ProtoWriter.WriteInt32(nextId, writer);
    }

    var opResult = obj.OpResult;
    // Uses the same enum mapping as field 3 of the catalog, here under field 17, and zero is
    // likewise omitted.
    if (opResult != 0)
    {
      ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
      switch (opResult)
      {
        case OperationResult.Nop:
          ProtoWriter.WriteInt32(0, writer);
          break;
        case OperationResult.Ok:
          ProtoWriter.WriteInt32(1, writer);
          break;
        case OperationResult.Error:
          ProtoWriter.WriteInt32(2, writer);
          break;
        case OperationResult.Warning:
          ProtoWriter.WriteInt32(3, writer);
          break;
        default:
          ProtoWriter.ThrowEnumException(writer, opResult);
          break;
      }
    }

    var preparationPrice = obj.PreparationPrice;
    if (preparationPrice != 0.0)
    {
      ProtoWriter.WriteFieldHeader(18, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(preparationPrice, writer);
    }

    var preparationTime = obj.PreparationTime;
    // A TimeSpan is framed as length-delimited because BclHelpers.WriteTimeSpan writes it as its
    // own nested message.
    if (preparationTime != TimeSpan.Zero)
    {
      ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
      BclHelpers.WriteTimeSpan(preparationTime, writer);
    }

    var smallIcon = obj.SmallIcon;
    if (smallIcon != null)
    {
      ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
      ProtoWriter.WriteString(smallIcon, writer);
    }

    var tavernPortrait = obj.TavernPortrait;
    if (tavernPortrait != null)
    {
      ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
      ProtoWriter.WriteString(tavernPortrait, writer);
    }

    var type = obj.Type;
    if (type != null)
    {
      ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
      ProtoWriter.WriteString(type, writer);
    }

    var ultimateId = obj.UltimateId;
    if (ultimateId != 0)
    {
      ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
      ProtoWriter.WriteInt32(ultimateId, writer);
    }

    var upgradePrice = obj.UpgradePrice;
    if (upgradePrice != 0.0)
    {
      ProtoWriter.WriteFieldHeader(24, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(upgradePrice, writer);
    }

    var upgradeTime = obj.UpgradeTime;
    if (upgradeTime != TimeSpan.Zero)
    {
      ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
      BclHelpers.WriteTimeSpan(upgradeTime, writer);
    }
  }

  /// <summary>
  /// Reads an entry the same way as the catalog: the entry is created lazily on the first field,
  /// there is one case per field number from 1 to 25, and an empty message still yields a new
  /// entry. Scalar fields are overwritten on each occurrence, so if a field repeats, the last value
  /// wins.
  /// </summary>
  private static ChampionsCatalogEntryContainer Read(
    ChampionsCatalogEntryContainer obj,
    ProtoReader reader)
  {
    while (reader.ReadFieldHeader() > 0)
    {
      switch (reader.FieldNumber)
      {
        case 1:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var bigIcon = reader.ReadString();
          if (bigIcon != null)
          {
            obj.BigIcon = bigIcon;
          }

          // continue resumes the outer while loop; here it has the same effect as break in the
          // catalog's Read.
          continue;
        case 2:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var className = reader.ReadString();
          if (className != null)
          {
            obj.Class = className;
          }

          continue;
        case 3:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var debugMessage = reader.ReadString();
          if (debugMessage != null)
          {
            obj.DebugMessage = debugMessage;
          }

          continue;
        case 4:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var description = reader.ReadString();
          if (description != null)
          {
            obj.Description = description;
          }

          continue;
        case 5:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          // The Fixed32 payload is read back as a float. A missing field 5 leaves Energy at the
          // value the entry already had.
          var energy = reader.ReadSingle();
          obj.Energy = energy;
          continue;
        case 6:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var energyBurnSpeed = reader.ReadSingle();
          obj.EnergyBurnSpeed = energyBurnSpeed;
          continue;
        case 7:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var energyRestoreSpeed = reader.ReadSingle();
          obj.EnergyRestoreSpeed = energyRestoreSpeed;
          continue;
        case 8:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          // The current GraveLoot is passed to the nested Read and replaced by what it returns, so
          // a second field-8 record is read against the instance produced by the first.
          var graveLoot = obj.GraveLoot;
          var token = ProtoReader.StartSubItem(reader);
          var gameResources = Read(graveLoot, reader);
          ProtoReader.EndSubItem(token, reader);
          obj.GraveLoot = gameResources;
          continue;
        case 9:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var health = reader.ReadSingle();
          obj.Health = health;
          continue;
        case 10:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var icon = reader.ReadString();
          if (icon != null)
          {
            obj.Icon = icon;
          }

          continue;
        case 11:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          // Read as a varint Int32, matching the Variant header that Write uses for Id.
          var id = reader.ReadInt32();
          obj.Id = id;
          continue;
        case 12:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var level = reader.ReadInt32();
          obj.Level = level;
          continue;
        case 13:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var magicForgePortrait = reader.ReadString();
          if (magicForgePortrait != null)
          {
            obj.MagicForgePortrait = magicForgePortrait;
          }

          continue;
        case 14:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var minEnergyToRaid = reader.ReadSingle();
          obj.MinEnergyToRaid = minEnergyToRaid;
          continue;
        case 15:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var name = reader.ReadString();
          if (name != null)
          {
            obj.Name = name;
          }

          continue;
        case 16:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var nextId = reader.ReadInt32();
          obj.NextId = nextId;
          continue;
        case 17:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var opResultValue = reader.ReadInt32();
          OperationResult opResult;
          // Uses the same 0..3 mapping and enum exception as the catalog's Read.
          switch (opResultValue)
          {
            case 0:
              opResult = OperationResult.Nop;
              break;
            case 1:
              opResult = OperationResult.Ok;
              break;
            case 2:
              opResult = OperationResult.Error;
              break;
            case 3:
              opResult = OperationResult.Warning;
              break;
            default:
              reader.ThrowEnumException(typeof (OperationResult), opResultValue);
              opResult = default(OperationResult);
              break;
          }
          obj.OpResult = opResult;
          continue;
        case 18:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var preparationPrice = reader.ReadSingle();
          obj.PreparationPrice = preparationPrice;
          continue;
        case 19:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          // Reads the nested TimeSpan message written by WriteTimeSpan. A missing field 19 leaves
          // PreparationTime at the value the entry already had.
          TimeSpan preparationTime = BclHelpers.ReadTimeSpan(reader);
          obj.PreparationTime = preparationTime;
          continue;
        case 20:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var smallIcon = reader.ReadString();
          if (smallIcon != null)
          {
            obj.SmallIcon = smallIcon;
          }

          continue;
        case 21:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var tavernPortrait = reader.ReadString();
          if (tavernPortrait != null)
          {
            obj.TavernPortrait = tavernPortrait;
          }

          continue;
        case 22:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var type = reader.ReadString();
          if (type != null)
          {
            obj.Type = type;
          }

          continue;
        case 23:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var ultimateId = reader.ReadInt32();
          obj.UltimateId = ultimateId;
          continue;
        case 24:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          var upgradePrice = reader.ReadSingle();
          obj.UpgradePrice = upgradePrice;
          continue;
        case 25:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          TimeSpan upgradeTime = BclHelpers.ReadTimeSpan(reader);
          obj.UpgradeTime = upgradeTime;
          continue;
        default:
          if (obj == null)
            ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
          // Unhandled field numbers are skipped by their wire type and leave the entry's fields
          // unchanged.
          reader.SkipField();
          continue;
      }
    }

    // Gives the same guarantee as the catalog's Read: a message with no fields still returns a new
    // entry rather than null.
    if (obj == null)
      ProtoReader.NoteObject(obj = new ChampionsCatalogEntryContainer(), reader);
    return obj;
  }
}
