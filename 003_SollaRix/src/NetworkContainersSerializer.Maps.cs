/*
 * Converts map-related containers to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter, as part of a serializer derived from TypeModel. Each Read loops
 * over field headers until ReadFieldHeader returns zero, switches on the field number, and fills
 * an object that it creates on demand and passes to NoteObject. Each Write emits only non-null and
 * non-zero members under fixed field numbers, and the matching Read must use the same numbers.
 * Nested containers are framed with StartSubItem and EndSubItem and handled by other Read and
 * Write overloads of this class. Repeated fields are appended to any array already on the object,
 * and OperationResult travels as the integers 0 to 3 in every method here.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class NetworkContainersSerializer : TypeModel
{
  /// <summary>
  /// Fills a CommonMapContainer from fields 1 to 10 and returns it, creating one when obj is null.
  /// The result is never null. When the caller passes an existing instance, scalar and string
  /// fields are overwritten, but the three array fields grow by appending. The enum local s is
  /// declared outside the loop; each field-7 read assigns it before it is stored, or throws first.
  /// </summary>
  private static global::SollaRix.Services.Containers.Maps.CommonMapContainer Read(global::SollaRix.Services.Containers.Maps.CommonMapContainer obj, ProtoBuf.ProtoReader reader)
  {
    global::SollaRix.Services.Enums.Network.OperationResult s = default(global::SollaRix.Services.Enums.Network.OperationResult);
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      // The object is created on the first field, before the switch, so every case below can use
      // obj without its own null check. NoteObject gives the new instance to the reader before any
      // member is read into it.
      if (obj == null)
      {
        global::SollaRix.Services.Containers.Maps.CommonMapContainer cmcA1 = new global::SollaRix.Services.Containers.Maps.CommonMapContainer();
        global::ProtoBuf.ProtoReader.NoteObject(cmcA1, reader);
        obj = cmcA1;
      }
      switch (num)
      {
        case 1:
          {
            // The current array is captured so that decoded items are appended after the existing
            // ones instead of replacing them.
            global::SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer[] bcA2 = obj.BuiltBuildings;
            List<global::SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer> bcL3 = new List<global::SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer>();
            // Capturing the number lets TryReadFieldHeader take only the headers for field 1 that
            // immediately follow. If field 1 appears again later, after other fields, the stream
            // re-enters this case and appends again.
            int fieldNumber = reader.FieldNumber;
            do
            {
              // Each building is a length-delimited sub-message. StartSubItem and EndSubItem
              // confine the nested Read to that length, and passing null makes the nested Read
              // build a fresh TbBuiltContainer.
              global::ProtoBuf.SubItemToken st = ProtoBuf.ProtoReader.StartSubItem(reader);
              global::SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer tbbR4 = Read((global::SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer)null, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(st, reader);
              bcL3.Add(tbbR4);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            // The new array is sized as existing plus decoded items. For example, 2 existing
            // buildings and 3 decoded ones give a 5-element array, with the old 2 at indexes 0 to
            // 1 and the new 3 at indexes 2 to 4.
            int count = ((bcA2 != null) ? bcA2.Length : 0);
            global::SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer[] bcVA6 = new global::SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer[count + bcL3.Count];
            if (count != 0)
            {
              bcA2.CopyTo(bcVA6, 0);
            }
            bcL3.CopyTo(bcVA6, count);
            if (bcVA6 != null)
            {
              obj.BuiltBuildings = bcVA6;
            }
            break;
          }
        case 2:
          {
            // Field 2 follows the same append pattern as field 1, but for champion grave
            // locations.
            global::SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer[] clcA8 = obj.ChampionGraves;
            List<global::SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer> cgL9 = new List<global::SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer>();
            // Only consecutive field-2 headers are consumed here. Other fields end this loop and
            // return control to the outer switch.
            int num2 = reader.FieldNumber;
            do
            {
              global::ProtoBuf.SubItemToken st2 = ProtoBuf.ProtoReader.StartSubItem(reader);
              global::SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer clcR10 = Read((global::SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer)null, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(st2, reader);
              cgL9.Add(clcR10);
            }
            while (reader.TryReadFieldHeader(num2));
            // The size is the existing grave count plus the decoded count. A null existing array
            // counts as zero, so nothing is copied from it.
            int count2 = ((clcA8 != null) ? clcA8.Length : 0);
            global::SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer[] cgCa12 = new global::SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer[count2 + cgL9.Count];
            if (count2 != 0)
            {
              clcA8.CopyTo(cgCa12, 0);
            }
            cgL9.CopyTo(cgCa12, count2);
            if (cgCa12 != null)
            {
              obj.ChampionGraves = cgCa12;
            }
            break;
          }
        case 3:
          {
            // The existing ids are kept so that the decoded ids are appended after them.
            int[] iA13 = obj.DamagedBuildingsClientIds;
            List<int> iL14 = new List<int>();
            // Field 3 is read in both encodings. A varint wire type carries one int per header,
            // while WireType.String carries a packed, length-delimited block of varints. For
            // example, a packed block holding 7, 8 and 9 adds three ids under one header.
            if (reader.WireType != WireType.String)
            {
              int num3 = reader.FieldNumber;
              do
              {
                iL14.Add(reader.ReadInt32());
              }
              while (reader.TryReadFieldHeader(num3));
            }
            else
            {
              global::ProtoBuf.SubItemToken st3 = ProtoBuf.ProtoReader.StartSubItem(reader);
              // HasSubValue reports whether unread varint bytes remain inside the packed block.
              // The loop therefore stops at the block's end, and EndSubItem then checks that the
              // block was fully consumed.
              while (ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
              {
                iL14.Add(reader.ReadInt32());
              }
              global::ProtoBuf.ProtoReader.EndSubItem(st3, reader);
            }
            // Example: existing ids [4] plus decoded ids [7, 8] give [4, 7, 8].
            int count3 = ((iA13 != null) ? iA13.Length : 0);
            int[] iA15 = new int[count3 + iL14.Count];
            if (count3 != 0)
            {
              iA13.CopyTo(iA15, 0);
            }
            iL14.CopyTo(iA15, count3);
            if (iA15 != null)
            {
              obj.DamagedBuildingsClientIds = iA15;
            }
            break;
          }
        case 4:
          {
            // A null string leaves the current DebugMessage in place. A later occurrence of field
            // 4 overwrites an earlier one.
            string text = reader.ReadString();
            if (text != null)
            {
              obj.DebugMessage = text;
            }
            break;
          }
        case 5:
          {
            // Field 5 uses the same append pattern, for TBDevContainer items decoded through their
            // own Read overload.
            global::SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer[] tbdcA17 = obj.DevBuildings;
            List<global::SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer> tbdcL18 = new List<global::SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer>();
            int num4 = reader.FieldNumber;
            do
            {
              global::ProtoBuf.SubItemToken st4 = ProtoBuf.ProtoReader.StartSubItem(reader);
              global::SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer tbdcR19 = Read((global::SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer)null, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(st4, reader);
              tbdcL18.Add(tbdcR19);
            }
            while (reader.TryReadFieldHeader(num4));
            // The existing development buildings come first in the combined array, followed by the
            // newly decoded ones.
            int count4 = ((tbdcA17 != null) ? tbdcA17.Length : 0);
            global::SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer[] tbdcA20 = new global::SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer[count4 + tbdcL18.Count];
            if (count4 != 0)
            {
              tbdcA17.CopyTo(tbdcA20, 0);
            }
            tbdcL18.CopyTo(tbdcA20, count4);
            if (tbdcA20 != null)
            {
              obj.DevBuildings = tbdcA20;
            }
            break;
          }
        case 6:
          {
            // The map name is replaced only by a non-null string. Repeated field-6 occurrences
            // leave the last value.
            string text2 = reader.ReadString();
            if (text2 != null)
            {
              obj.MapName = text2;
            }
            break;
          }
        case 7:
          {
            // Codes 0 to 3 map to Nop, Ok, Error and Warning. Any other number makes
            // ThrowEnumException fail the whole read. This mapping must match the one in the Write
            // methods.
            int num5 = reader.ReadInt32();
            switch (num5)
            {
              case 0:
                s = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
                break;
              case 1:
                s = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
                break;
              case 2:
                s = global::SollaRix.Services.Enums.Network.OperationResult.Error;
                break;
              case 3:
                s = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
                break;
              default:
                reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), num5);
                break;
            }
            // The decoded result is assigned on every field-7 occurrence, so the last occurrence
            // in the stream wins.
            obj.OpResult = s;
            break;
          }
        case 8:
          {
            // Plain int32 field; each occurrence overwrites the player id.
            int pvePlayerId = reader.ReadInt32();
            obj.PvePlayerId = pvePlayerId;
            break;
          }
        case 9:
          {
            // The current Size is handed to the nested Read so it can fill that value. The nested
            // result is stored without a null check.
            global::SollaRix.Services.IntVector2 val2 = obj.Size;
            global::ProtoBuf.SubItemToken st5 = ProtoBuf.ProtoReader.StartSubItem(reader);
            global::SollaRix.Services.IntVector2 intVector2R21 = Read(val2, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(st5, reader);
            obj.Size = intVector2R21;
            break;
          }
        case 10:
          {
            string text3 = reader.ReadString();
            if (text3 != null)
            {
              obj.SkyboxType = text3;
            }
            break;
          }
        default:
          {
            // Fields numbered outside 1 to 10 are skipped rather than rejected, so streams that
            // carry extra fields still load.
            reader.SkipField();
            break;
          }
      }
    }

    // An empty stream never enters the loop. If the caller passed null, a default instance is
    // created here, so the method never returns null.
    if (obj == null)
    {
      global::SollaRix.Services.Containers.Maps.CommonMapContainer cmcA2 = new global::SollaRix.Services.Containers.Maps.CommonMapContainer();
      global::ProtoBuf.ProtoReader.NoteObject(cmcA2, reader);
      obj = cmcA2;
    }

    return obj;
  }

  /// <summary>
  /// Writes a MapContainer as fields 1 to 6 in ascending order, using the same numbers that the
  /// MapContainer Read decodes. Null strings, a null Map and zero ints are omitted, so on read
  /// those members keep whatever the target object already holds.
  /// </summary>
  private static void Write(global::SollaRix.Services.Containers.Maps.MapContainer obj, ProtoBuf.ProtoWriter writer)
  {
    // Only exact MapContainer instances are accepted. A subclass makes ThrowUnexpectedSubtype fail
    // the write, because only the base members would be serialized here.
    if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Maps.MapContainer))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Maps.MapContainer), obj.GetType());
    }
    string debugMessage = obj.DebugMessage;
    if (debugMessage != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(debugMessage, writer);
    }
    int freeTilesQuantity = obj.FreeTilesQuantity;
    // A zero count is not written. The Read side then leaves FreeTilesQuantity at the value of the
    // new or supplied object.
    if (freeTilesQuantity != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(freeTilesQuantity, writer);
    }
    global::SollaRix.Services.MapFormats.v4.Map map = obj.Map;
    if (map != null)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
      // The Map is written as a length-prefixed sub-message. StartSubItem receives the object, and
      // Write(map, writer) resolves to this class's Map overload.
      global::ProtoBuf.SubItemToken st = ProtoWriter.StartSubItem(map, writer);
      global::NetworkContainersSerializer.Write(map, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(st, writer);
    }
    string mapName = obj.MapName;
    if (mapName != null)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
      ProtoWriter.WriteString(mapName, writer);
    }
    global::SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
    // A zero-valued result is not written at all. Other values are mapped to 0 to 3, mirroring the
    // Read switch, and any unlisted value makes ThrowEnumException abort the write.
    if (opResult != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      switch (opResult)
      {
        case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
          ProtoWriter.WriteInt32(0, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
          ProtoWriter.WriteInt32(1, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Error:
          ProtoWriter.WriteInt32(2, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
          ProtoWriter.WriteInt32(3, writer);
          break;
        default:
          ProtoWriter.ThrowEnumException(writer, opResult);
          break;
      }
    }
    // Zero player ids are omitted, like the other ints in this method.
    int pvePlayerId = obj.PvePlayerId;
    if (pvePlayerId != 0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt32(pvePlayerId, writer);
    }
  }

  /// <summary>
  /// Decodes the six fields written by the MapContainer Write. Unlike the CommonMapContainer Read,
  /// each case creates the object itself before use, with the same outcome: the first field that
  /// arrives creates it. Scalars and strings overwrite, and Map is merged through its own Read.
  /// </summary>
  private static global::SollaRix.Services.Containers.Maps.MapContainer Read(global::SollaRix.Services.Containers.Maps.MapContainer obj, ProtoBuf.ProtoReader reader)
  {
    global::SollaRix.Services.Enums.Network.OperationResult operationResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      global::SollaRix.Services.MapFormats.v4.Map map;
      global::ProtoBuf.SubItemToken st;
      switch (num)
      {
        case 1:
          {
            // This lazy creation is repeated in every case, so whichever field arrives first
            // creates the instance.
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapContainer mapContainerA12 = new global::SollaRix.Services.Containers.Maps.MapContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mapContainerA12, reader);
              obj = mapContainerA12;
            }
            string text = reader.ReadString();
            if (text != null)
            {
              obj.DebugMessage = text;
            }
            break;
          }
        case 2:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapContainer mapContainerA13 = new global::SollaRix.Services.Containers.Maps.MapContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mapContainerA13, reader);
              obj = mapContainerA13;
            }
            int freeTilesQuantity = reader.ReadInt32();
            obj.FreeTilesQuantity = freeTilesQuantity;
            break;
          }
        case 3:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapContainer mapContainerA14 = new global::SollaRix.Services.Containers.Maps.MapContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mapContainerA14, reader);
              obj = mapContainerA14;
            }
            // The existing Map is passed to the nested Read so it can fill that object. A null
            // result does not clear obj.Map.
            map = obj.Map;
            st = ProtoBuf.ProtoReader.StartSubItem(reader);
            global::SollaRix.Services.MapFormats.v4.Map mapR15 = Read(map, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(st, reader);
            if (mapR15 != null)
            {
              obj.Map = mapR15;
            }
            break;
          }
        case 4:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapContainer mapContainerA16 = new global::SollaRix.Services.Containers.Maps.MapContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mapContainerA16, reader);
              obj = mapContainerA16;
            }
            string text2 = reader.ReadString();
            if (text2 != null)
            {
              obj.MapName = text2;
            }
            break;
          }
        case 5:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapContainer mapContainerA17 = new global::SollaRix.Services.Containers.Maps.MapContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mapContainerA17, reader);
              obj = mapContainerA17;
            }
            // The integer is mapped to OperationResult by the same 0 to 3 table used in every
            // Write here. Other integers make ThrowEnumException fail the read.
            int num2 = reader.ReadInt32();
            switch (num2)
            {
              case 0:
                operationResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
                break;
              case 1:
                operationResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
                break;
              case 2:
                operationResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
                break;
              case 3:
                operationResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
                break;
              default:
                reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), num2);
                break;
            }
            obj.OpResult = operationResult;
            break;
          }
        case 6:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapContainer mapContainerA18 = new global::SollaRix.Services.Containers.Maps.MapContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mapContainerA18, reader);
              obj = mapContainerA18;
            }
            // Int32 field 6; the last occurrence wins.
            int num3 = reader.ReadInt32();
            obj.PvePlayerId = num3;
            break;
          }
        default:
          {
            // An unknown field still creates the object, so a stream made only of unknown fields
            // returns a new instance rather than null.
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapContainer mapContainerA19 = new global::SollaRix.Services.Containers.Maps.MapContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mapContainerA19, reader);
              obj = mapContainerA19;
            }
            // The field is skipped, letting streams with extra field numbers still be read.
            reader.SkipField();
            break;
          }
      }
    }
    // Reached with obj still null only when the stream held no fields and the caller passed null.
    // A default MapContainer is returned in that case.
    if (obj == null)
    {
      global::SollaRix.Services.Containers.Maps.MapContainer mapContainerA20 = new global::SollaRix.Services.Containers.Maps.MapContainer();
      global::ProtoBuf.ProtoReader.NoteObject(mapContainerA20, reader);
      obj = mapContainerA20;
    }
    return obj;
  }

  /// <summary>
  /// Writes a MapGeneralInfoContainer as fields 1 to 8, all ints, strings and the OperationResult.
  /// No subtype check is made here, unlike the MapContainer and MapListContainer writers. Zero ints
  /// and null strings are omitted, so they are absent from the stream.
  /// </summary>
  private static void Write(global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer obj, ProtoBuf.ProtoWriter writer)
  {
    // Field 1 carries CompaignOrder as a varint, and only when non-zero.
    int compaignOrder = obj.CompaignOrder;
    if (compaignOrder != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(compaignOrder, writer);
    }
    string debugMessage = obj.DebugMessage;
    if (debugMessage != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(debugMessage, writer);
    }
    int gold = obj.Gold;
    if (gold != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gold, writer);
    }
    int mana = obj.Mana;
    if (mana != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(mana, writer);
    }
    int mapId = obj.MapId;
    if (mapId != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(mapId, writer);
    }
    string mapName = obj.MapName;
    if (mapName != null)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
      ProtoWriter.WriteString(mapName, writer);
    }
    // This uses the same OperationResult mapping as the other writers: zero is skipped, known
    // values are written as 0 to 3, and any other value throws.
    global::SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
    if (opResult != 0)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      switch (opResult)
      {
        case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
          ProtoWriter.WriteInt32(0, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
          ProtoWriter.WriteInt32(1, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Error:
          ProtoWriter.WriteInt32(2, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
          ProtoWriter.WriteInt32(3, writer);
          break;
        default:
          ProtoWriter.ThrowEnumException(writer, opResult);
          break;
      }
    }
    int starsAmount = obj.StarsAmount;
    if (starsAmount != 0)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt32(starsAmount, writer);
    }
  }

  /// <summary>
  /// Decodes the eight fields written by the MapGeneralInfoContainer Write, in any order. Every
  /// case lazily creates the object, so the first field present determines when it is made. Later
  /// duplicates of a field overwrite earlier ones, and unknown fields are skipped.
  /// </summary>
  private static global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer Read(global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer obj, ProtoBuf.ProtoReader reader)
  {
    global::SollaRix.Services.Enums.Network.OperationResult operationResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA3 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA3, reader);
              obj = mgiA3;
            }
            int compaignOrder = reader.ReadInt32();
            obj.CompaignOrder = compaignOrder;
            break;
          }
        case 2:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA4 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA4, reader);
              obj = mgiA4;
            }
            string text = reader.ReadString();
            if (text != null)
            {
              obj.DebugMessage = text;
            }
            break;
          }
        case 3:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA5 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA5, reader);
              obj = mgiA5;
            }
            int gold = reader.ReadInt32();
            obj.Gold = gold;
            break;
          }
        case 4:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA6 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA6, reader);
              obj = mgiA6;
            }
            int mana = reader.ReadInt32();
            obj.Mana = mana;
            break;
          }
        case 5:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA7 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA7, reader);
              obj = mgiA7;
            }
            int mapId = reader.ReadInt32();
            obj.MapId = mapId;
            break;
          }
        case 6:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA8 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA8, reader);
              obj = mgiA8;
            }
            string mapName = reader.ReadString();
            if (mapName != null)
            {
              obj.MapName = mapName;
            }
            break;
          }
        case 7:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA9 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA9, reader);
              obj = mgiA9;
            }
            // The same 0 to 3 table as the writer maps the value back. An out-of-range integer
            // throws before OpResult is assigned.
            int num2 = reader.ReadInt32();
            switch (num2)
            {
              case 0:
                operationResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
                break;
              case 1:
                operationResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
                break;
              case 2:
                operationResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
                break;
              case 3:
                operationResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
                break;
              default:
                reader.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), num2);
                break;
            }
            obj.OpResult = operationResult;
            break;
          }
        case 8:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA10 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA10, reader);
              obj = mgiA10;
            }
            int starsAmount = reader.ReadInt32();
            obj.StarsAmount = starsAmount;
            break;
          }
        // Unknown field numbers are skipped after making sure an object exists.
        default:
          {
            if (obj == null)
            {
              global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA11 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
              global::ProtoBuf.ProtoReader.NoteObject(mgiA11, reader);
              obj = mgiA11;
            }
            reader.SkipField();
            break;
          }
      }
    }
    // When the stream is empty and the caller passed null, a default instance is returned, so the
    // result is never null.
    if (obj == null)
    {
      global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer mgiA12 = new global::SollaRix.Services.Containers.Maps.MapGeneralInfoContainer();
      global::ProtoBuf.ProtoReader.NoteObject(mgiA12, reader);
      obj = mgiA12;
    }
    return obj;
  }

  /// <summary>
  /// Writes a MapListContainer as DebugMessage (field 1), each map (field 2) and OpResult (field
  /// 3). Subclasses are rejected with ThrowUnexpectedSubtype, so only exact MapListContainer
  /// instances are serialized.
  /// </summary>
  private static void Write(global::SollaRix.Services.Containers.Maps.MapListContainer obj, ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(global::SollaRix.Services.Containers.Maps.MapListContainer))
    {
      TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Maps.MapListContainer), obj.GetType());
    }
    string debugMessage = obj.DebugMessage;
    if (debugMessage != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(debugMessage, writer);
    }
    global::SollaRix.Services.Containers.Maps.MapContainer[] maps = obj.Maps;
    // Each map is written under its own field-2 header, the unpacked repeated form for
    // sub-messages. A null Maps array writes no field-2 entries.
    if (maps != null)
    {
      foreach (global::SollaRix.Services.Containers.Maps.MapContainer val in maps)
      {
        // Null elements are skipped and leave no placeholder. For example, [a, null, b] is written
        // as two maps, so a reader sees two entries.
        if (val != null)
        {
          ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
          global::ProtoBuf.SubItemToken st = ProtoWriter.StartSubItem(val, writer);
          // This calls the MapContainer Write above, which throws for any element whose runtime
          // type is a MapContainer subclass. Every element must therefore be exactly MapContainer.
          global::NetworkContainersSerializer.Write(val, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(st, writer);
        }
      }
    }
    // OpResult is written last as field 3, using the same 0 to 3 mapping. A zero-valued result is
    // omitted.
    global::SollaRix.Services.Enums.Network.OperationResult opResult = obj.OpResult;
    if (opResult != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      switch (opResult)
      {
        case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
          ProtoWriter.WriteInt32(0, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
          ProtoWriter.WriteInt32(1, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Error:
          ProtoWriter.WriteInt32(2, writer);
          break;
        case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
          ProtoWriter.WriteInt32(3, writer);
          break;
        default:
          ProtoWriter.ThrowEnumException(writer, opResult);
          break;
      }
    }
  }
}
