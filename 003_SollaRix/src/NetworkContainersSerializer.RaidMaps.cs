/*
 * Converts raid-related containers to and from the protobuf wire format with protobuf-net's
 * ProtoReader and ProtoWriter. It reads InstantEnergyRestoreContainer, reads and writes
 * PlayerRaidMapContainer and PveRaidMapContainer, and writes ReplayRaidMapContainer. Each Write
 * emits its fields in ascending field-number order and leaves out null references, zero integers
 * and the default OperationResult. Each Read loops over field headers, creates the target object
 * the first time it needs one, and dispatches on the field number. Nested containers are framed
 * with StartSubItem/EndSubItem, and their contents are handed to the Write or Read overload for
 * that type. OperationResult values are mapped through explicit switches that throw on any integer
 * matching none of the four known members.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using SollaRix.Services;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.MapFormats.v4;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;

public sealed partial class NetworkContainersSerializer : TypeModel
{
#pragma warning disable 1591 // Disable missing doc comments warning
    /// <summary>
    /// Fills obj from the reader and returns it. obj may be null, in which case a new instance is
    /// created, or an existing instance that incoming fields overwrite one by one. Field 1 is
    /// DebugMessage, 2 is Energy as a 32-bit float, 3 is Gems and 4 is OpResult.
    /// </summary>
    private static InstantEnergyRestoreContainer Read(InstantEnergyRestoreContainer obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, or a value of zero or less once the
        // current message or sub-message is exhausted, which ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // Field numbers this method does not know still create the object. SkipField then
                // consumes that field's payload so the reader stays aligned; without it, the next
                // header read would start inside the skipped field's bytes.
                default:
                    // The new instance is registered with the reader through NoteObject as soon as
                    // it is created, before any field is assigned to it.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new InstantEnergyRestoreContainer(), reader);
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new InstantEnergyRestoreContainer(), reader);
                    string tmp1 = reader.ReadString();
                    // A null string leaves any existing DebugMessage in place rather than clearing
                    // it.
                    if (tmp1 != null) obj.DebugMessage = tmp1;
                    break;
                case 2:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new InstantEnergyRestoreContainer(), reader);
                    // Energy is read as a 32-bit float; the other numeric fields here are read as
                    // Int32.
                    obj.Energy = reader.ReadSingle();
                    break;
                case 3:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new InstantEnergyRestoreContainer(), reader);
                    obj.Gems = reader.ReadInt32();
                    break;
                case 4:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new InstantEnergyRestoreContainer(), reader);
                    OperationResult opResult;
                    int opResultValue = reader.ReadInt32();
                    // Only the four OperationResult members are accepted. Any other integer
                    // reaches ThrowEnumException, so the default assignment just before it only
                    // satisfies definite assignment and is never stored.
                    switch (opResultValue)
                    {
                        default:
                            opResult = default(OperationResult);
                            reader.ThrowEnumException(typeof(OperationResult), opResultValue);
                            break;
                        case (int)OperationResult.Ok:
                            opResult = OperationResult.Ok;
                            break;
                        case (int)OperationResult.Nop:
                            opResult = OperationResult.Nop;
                            break;
                        case (int)OperationResult.Warning:
                            opResult = OperationResult.Warning;
                            break;
                        case (int)OperationResult.Error:
                            opResult = OperationResult.Error;
                            break;
                    }
                    obj.OpResult = opResult;
                    break;
            }
        }
        // A message with no fields at all still returns a fresh non-null instance instead of null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new InstantEnergyRestoreContainer(), reader);
        return obj;
    }
    /// <summary>
    /// Writes fields 1 to 10 in number order. A property holding null, zero or the default
    /// OperationResult is left out of the output. A Read into a new object then leaves it at its
    /// default, but a Read into an existing object keeps that object's earlier value.
    /// </summary>
    private static void Write(PlayerRaidMapContainer obj, ProtoBuf.ProtoWriter writer)
    {
        CommonMapContainer tmp0 = obj.CommonMap;
        if (tmp0 != null)
        {
            // WireType.String marks the field as length-delimited. StartSubItem reserves room for
            // the length prefix, and EndSubItem fills it in once the nested Write has finished.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp0, writer);
            // Overload resolution on the CommonMapContainer argument selects that type's Write,
            // which emits the nested message body.
            Write(tmp0, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        string tmp1 = obj.DebugMessage;
        if (tmp1 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp1, writer);
        }
        int tmp2 = obj.MapGold;
        if (tmp2 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer);
        }
        int tmp3 = obj.MapMana;
        if (tmp3 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
        }
        OperationResult tmp4 = obj.OpResult;
        // The OperationResult member whose value is zero is never written, so a reader gets it
        // only as the property's default.
        if (tmp4 != default(OperationResult))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            // Each known member is written as its Int32 value. Any other value, such as an integer
            // cast to the enum, makes ThrowEnumException raise an error.
            switch(tmp4)
            {
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, tmp4);
                    break;
                case OperationResult.Ok:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Ok, writer);
                    break;
                case OperationResult.Nop:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Nop, writer);
                    break;
                case OperationResult.Warning:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Warning, writer);
                    break;
                case OperationResult.Error:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Error, writer);
                    break;
            }
        }
        // Only a null PlayerClanId is omitted. A clan id of 0 with HasValue set is still written
        // as field 6 with value 0, so it reads back as 0 rather than null.
        int? tmp5 = obj.PlayerClanId;
        if (tmp5.HasValue)
        {
            int tmp6 = tmp5.GetValueOrDefault();
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp6, writer);
        }
        int tmp7 = obj.PlayerId;
        if (tmp7 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp7, writer);
        }
        int tmp8 = obj.PlayerLevel;
        if (tmp8 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp8, writer);
        }
        string tmp9 = obj.PlayerLogin;
        if (tmp9 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp9, writer);
        }
        int tmp10 = obj.PlayerRating;
        if (tmp10 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp10, writer);
        }
    }
    /// <summary>
    /// Mirrors the Write above, field for field, and follows the same create-on-demand,
    /// skip-unknown and null-string-keeps-old-value rules as the first Read.
    /// </summary>
    private static PlayerRaidMapContainer Read(PlayerRaidMapContainer obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes. Inside the nested Read, ReadFieldHeader therefore stops at the
                    // sub-message boundary, and EndSubItem moves the reader past it.
                    ProtoBuf.SubItemToken tmp11 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The current CommonMap is passed in, so a second field 1 in the same stream
                    // merges into the existing nested object instead of replacing it.
                    CommonMapContainer tmp12 = Read(obj.CommonMap, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tmp11, reader);
                    // The nested Read returns the instance it filled, so storing a non-null result
                    // covers both a newly created object and one it merged into.
                    if (tmp12 != null) obj.CommonMap = tmp12;
                    break;
                case 2:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    string tmp13 = reader.ReadString();
                    if (tmp13 != null) obj.DebugMessage = tmp13;
                    break;
                case 3:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    obj.MapGold = reader.ReadInt32();
                    break;
                case 4:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    obj.MapMana = reader.ReadInt32();
                    break;
                case 5:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    OperationResult opResult;
                    int opResultValue = reader.ReadInt32();
                    switch (opResultValue)
                    {
                        default:
                            opResult = default(OperationResult);
                            reader.ThrowEnumException(typeof(OperationResult), opResultValue);
                            break;
                        case (int)OperationResult.Ok:
                            opResult = OperationResult.Ok;
                            break;
                        case (int)OperationResult.Nop:
                            opResult = OperationResult.Nop;
                            break;
                        case (int)OperationResult.Warning:
                            opResult = OperationResult.Warning;
                            break;
                        case (int)OperationResult.Error:
                            opResult = OperationResult.Error;
                            break;
                    }
                    obj.OpResult = opResult;
                    break;
                case 6:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    // Wrapping the read value in a nullable means that whenever field 6 is
                    // present, PlayerClanId ends up with HasValue set, even if the value is 0.
                    System.Nullable<int> playerClanId = reader.ReadInt32();
                    obj.PlayerClanId = playerClanId;
                    break;
                case 7:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    obj.PlayerId = reader.ReadInt32();
                    break;
                case 8:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    obj.PlayerLevel = reader.ReadInt32();
                    break;
                case 9:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    string tmp14 = reader.ReadString();
                    if (tmp14 != null) obj.PlayerLogin = tmp14;
                    break;
                case 10:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
                    obj.PlayerRating = reader.ReadInt32();
                    break;
            }
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PlayerRaidMapContainer(), reader);
        // An empty message still yields a new PlayerRaidMapContainer rather than null.
        return obj;
    }
    /// <summary>
    /// Emits nine fields. BuiltList, DevList and Map are written as length-delimited sub-messages,
    /// and the rest follow the same null and zero omission rules as PlayerRaidMapContainer.
    /// </summary>
    private static void Write(PveRaidMapContainer obj, ProtoBuf.ProtoWriter writer)
    {
        TBBuiltListContainer tmp0 = obj.BuiltList;
        if (tmp0 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp0, writer);
            Write(tmp0, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        string tmp1 = obj.DebugMessage;
        if (tmp1 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp1, writer);
        }
        TBDevListContainer tmp13 = obj.DevList;
        if (tmp13 != null)
        {
            // Each nested block declares its own token inside its own braces, so the name is
            // reused without conflict.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp13, writer);
            Write(tmp13, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Map tmp14 = obj.Map;
        if (tmp14 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp14, writer);
            // The Map overload writes the nested body; field 4 carries it as one length-delimited
            // payload.
            Write(tmp14, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        int tmp15 = obj.MapGold;
        if (tmp15 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp15, writer);
        }
        int tmp16 = obj.MapId;
        if (tmp16 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp16, writer);
        }
        int tmp17 = obj.MapMana;
        if (tmp17 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp17, writer);
        }
        string tmp18 = obj.MapName;
        if (tmp18 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp18, writer);
        }
        OperationResult tmp19 = obj.OpResult;
        if (tmp19 != default(OperationResult))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            switch(tmp19)
            {
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, tmp19);
                    break;
                case OperationResult.Ok:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Ok, writer);
                    break;
                case OperationResult.Nop:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Nop, writer);
                    break;
                case OperationResult.Warning:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Warning, writer);
                    break;
                case OperationResult.Error:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Error, writer);
                    break;
            }
        }
    }
    /// <summary>
    /// Reads what the PveRaidMapContainer Write produces. The three nested containers are merged
    /// into the instances already on obj, and a non-null result is stored back.
    /// </summary>
    private static PveRaidMapContainer Read(PveRaidMapContainer obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    ProtoBuf.SubItemToken tmp25 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The existing BuiltList is passed so that repeated field 1 entries merge into
                    // it.
                    TBBuiltListContainer tmp26 = Read(obj.BuiltList, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tmp25, reader);
                    if (tmp26 != null) obj.BuiltList = tmp26;
                    break;
                case 2:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    string tmp27 = reader.ReadString();
                    if (tmp27 != null) obj.DebugMessage = tmp27;
                    break;
                case 3:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    ProtoBuf.SubItemToken tmp28 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    TBDevListContainer tmp29 = Read(obj.DevList, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tmp28, reader);
                    if (tmp29 != null) obj.DevList = tmp29;
                    break;
                case 4:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    ProtoBuf.SubItemToken tmp30 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The existing Map is merged into in the same way as the other nested
                    // containers.
                    Map tmp31 = Read(obj.Map, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tmp30, reader);
                    if (tmp31 != null) obj.Map = tmp31;
                    break;
                case 5:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    obj.MapGold = reader.ReadInt32();
                    break;
                case 6:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    // MapId, like MapGold and MapMana, is overwritten by each occurrence of its
                    // field, so the last one in the stream wins.
                    obj.MapId = reader.ReadInt32();
                    break;
                case 7:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    obj.MapMana = reader.ReadInt32();
                    break;
                case 8:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    string tmp32 = reader.ReadString();
                    if (tmp32 != null) obj.MapName = tmp32;
                    break;
                case 9:
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
                    // Same enum validation as the other readers: any integer outside the four
                    // members throws instead of being stored.
                    OperationResult opResult;
                    int opResultValue = reader.ReadInt32();
                    switch (opResultValue)
                    {
                        default:
                            opResult = default(OperationResult);
                            reader.ThrowEnumException(typeof(OperationResult), opResultValue);
                            break;
                        case (int)OperationResult.Ok:
                            opResult = OperationResult.Ok;
                            break;
                        case (int)OperationResult.Nop:
                            opResult = OperationResult.Nop;
                            break;
                        case (int)OperationResult.Warning:
                            opResult = OperationResult.Warning;
                            break;
                        case (int)OperationResult.Error:
                            opResult = OperationResult.Error;
                            break;
                    }
                    obj.OpResult = opResult;
                    break;
            }
        }
        // A message with no fields still yields a new PveRaidMapContainer.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PveRaidMapContainer(), reader);
        return obj;
    }
    /// <summary>
    /// Writes all sixteen fields of a replay in number order. The attacker and defender info,
    /// commands, common map and resources are nested sub-messages, and the champion lists, looted
    /// buildings and roadblock tiles are repeated fields written one entry per element.
    /// </summary>
    private static void Write(ReplayRaidMapContainer obj, ProtoBuf.ProtoWriter writer)
    {
        ReplayPlayerInfoContainer tmp0 = obj.Attacker;
        if (tmp0 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp0, writer);
            Write(tmp0, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        int[] tmp1 = obj.AvailableChampions;
        if (tmp1 != null)
        {
            // The int array is written unpacked, with a separate field-2 header before each
            // element. Zero elements are written too; for example, [3, 0] produces two field-2
            // entries. An empty array writes nothing, exactly like null.
            for (int tmp2 = 0; tmp2 < tmp1.Length; ++tmp2)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp1[tmp2], writer);
            }
        }
        int tmp3 = obj.AvailableGold;
        if (tmp3 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
        }
        int tmp4 = obj.AvailableMana;
        if (tmp4 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp4, writer);
        }
        ReplayCommandFramesListContainer tmp13 = obj.Commands;
        if (tmp13 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp13, writer);
            Write(tmp13, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        CommonMapContainer tmp14 = obj.CommonMap;
        if (tmp14 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp14, writer);
            Write(tmp14, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        string tmp15 = obj.DebugMessage;
        if (tmp15 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tmp15, writer);
        }
        ReplayPlayerInfoContainer tmp16 = obj.Defender;
        if (tmp16 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp16, writer);
            Write(tmp16, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.Collections.Generic.List<RobberryContainer> tmp17 = obj.LootedBuildings;
        if (tmp17 != null)
        {
            // Each looted building becomes its own length-delimited field 9 entry with its own
            // StartSubItem/EndSubItem framing. A reader sees them as repeated occurrences of field
            // 9, in list order.
            foreach (RobberryContainer tmp19 in tmp17)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp19, writer);
                Write(tmp19, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        OperationResult tmp20 = obj.OpResult;
        // Field 10 uses the same member-by-member enum encoding as the other writers and omits the
        // default member.
        if (tmp20 != default(OperationResult))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            switch(tmp20)
            {
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, tmp20);
                    break;
                case OperationResult.Ok:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Ok, writer);
                    break;
                case OperationResult.Nop:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Nop, writer);
                    break;
                case OperationResult.Warning:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Warning, writer);
                    break;
                case OperationResult.Error:
                    ProtoBuf.ProtoWriter.WriteInt32((int)OperationResult.Error, writer);
                    break;
            }
        }
        // RaidId is left out when it is 0, like the other integer scalars.
        int tmp21 = obj.RaidId;
        if (tmp21 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp21, writer);
        }
        ReplayResourcesListContainer tmp22 = obj.Resources;
        if (tmp22 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp22, writer);
            Write(tmp22, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Tile[] tmp23 = obj.RoadblockTiles;
        if (tmp23 != null)
        {
            // Each tile is framed as its own length-delimited field 13 entry, and the element
            // itself is handed to the Tile overload of Write.
            for (int tmp24 = 0; tmp24 < tmp23.Length; ++tmp24)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(tmp23[tmp24], writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // TownHallGold and TownHallMana, fields 14 and 15, are left out when zero.
        int tmp25 = obj.TownHallGold;
        if (tmp25 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp25, writer);
        }
        int tmp26 = obj.TownHallMana;
        if (tmp26 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tmp26, writer);
        }
        int[] tmp27 = obj.UsedChampions;
        if (tmp27 != null)
        {
            // UsedChampions is written the same unpacked way as AvailableChampions, but under
            // field 16, so a reader can tell the two lists apart by field number.
            for (int tmp28 = 0; tmp28 < tmp27.Length; ++tmp28)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(tmp27[tmp28], writer);
            }
        }
    }
#pragma warning restore 1591 // Reenable missing doc comments warning
}
