/*
 * Hand-written protobuf-net reader and writer routines for a custom TypeModel: one decodes a
 * raid-result message field by field into a TotalRaidContainer, and a Write/Read pair encodes and
 * decodes a TowerBuildingCharInfoContainer. Each Read loops over field headers, creates its target
 * only when the first field arrives (or at the end if none did), dispatches on the field number
 * and skips unknown fields. Nested messages go through other Read and Write overloads of this
 * class on the same reader or writer, always bracketed by StartSubItem/EndSubItem. Repeated fields
 * are appended to any collection already on the target, so reading into an existing instance
 * accumulates values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SollaRix.Services;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.References.Chars;

public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Fills the given container, or a new one when it is null, from the current message or
    /// sub-message and returns it; callers reading nested data pass the current property value so
    /// it is merged into rather than replaced.
    /// </summary>
    private static TotalRaidContainer Read(TotalRaidContainer raidInfoContainer, ProtoBuf.ProtoReader reader)
    {
        // ReadFieldHeader returns 0 at the end of the message or enclosing sub-item, which ends
        // the loop.
        while (reader.ReadFieldHeader() > 0)
        {
            // Creation is deferred to the first field so a caller-supplied instance is reused;
            // NoteObject records the new instance with the reader.
            if (raidInfoContainer == null)
            {
                raidInfoContainer = new TotalRaidContainer();
                ProtoReader.NoteObject(raidInfoContainer, reader);
            }
            switch (reader.FieldNumber)
            {
                case 1:
                    raidInfoContainer.AttackerEnergy = reader.ReadSingle();
                    continue;
                case 2:
                    raidInfoContainer.AttackerMaxEnergy = reader.ReadSingle();
                    continue;
                case 3:
                    raidInfoContainer.AttackerTownHallCatalogId = reader.ReadInt32();
                    continue;
                case 4:
                    raidInfoContainer.AttackerTownHallLevel = reader.ReadInt32();
                    continue;
                case 5:
                    // The existing array is kept aside so the newly read ids can be appended after
                    // it.
                    var ___available = raidInfoContainer.AvailableChampions;
                    var dyn = new List<int>();
                    // WireType.String means the packed form: one length-delimited block of varints
                    // read until the block is exhausted. Otherwise each value carries its own
                    // header and TryReadFieldHeader keeps consuming consecutive headers with the
                    // same field number.
                    if (reader.WireType == ProtoBuf.WireType.String)
                    {
                        SubItemToken k = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            dyn.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(k, reader);
                    }
                    else
                    {
                        var num = reader.FieldNumber;
                        do
                        {
                            dyn.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(num));
                    }
                    // The result is a fresh array of old plus new values; for example existing [3,
                    // 7] and a packed block holding 9 gives [3, 7, 9].
                    var oldCount = ___available == null ? 0 : ___available.Length;
                    var arrN = new int[oldCount + dyn.Count];
                    if (oldCount != 0)
                        raidInfoContainer.AvailableChampions.CopyTo(arrN, 0);
                    dyn.CopyTo(arrN, oldCount);
                    if (arrN != null)
                        raidInfoContainer.AvailableChampions = arrN;
                    continue;
                case 6:
                    raidInfoContainer.AvailableGold = reader.ReadInt32();
                    continue;
                case 7:
                    raidInfoContainer.AvailableMana = reader.ReadInt32();
                    continue;
                case 8:
                    // val10 remembers the original list so the code can tell whether a new list
                    // had to be created.
                    var dyn0 = raidInfoContainer.ChampionGraves;
                    var val10 = dyn0;
                    if (dyn0 == null)
                    {
                        dyn0 = new List<global::SollaRix.Services.Containers.Raid.ChampionGraveContainer>();
                    }
                    var num2 = reader.FieldNumber;
                    do
                    {
                        var token = ProtoReader.StartSubItem(reader);
                        // Each grave is read into a fresh instance because null is passed.
                        var val2 = Read((ChampionGraveContainer)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        dyn0.Add(val2);
                    } while (reader.TryReadFieldHeader(num2));
                    // When the existing list was filled in place it is already attached, so val10
                    // becomes null and no assignment happens; only a newly created list is stored
                    // on the container.
                    val10 = val10 == dyn0 ? null : dyn0;
                    if (val10 != null)
                        raidInfoContainer.ChampionGraves = val10;
                    continue;
                case 9:
                    // The existing Commands object, if any, is handed to its Read overload so
                    // incoming fields are merged into it; a non-null result is then stored back.
                    var val2a = raidInfoContainer.Commands;
                    var token1 = ProtoReader.StartSubItem(reader);
                    var val3 = Read(val2a, reader);
                    ProtoReader.EndSubItem(token1, reader);
                    if (val3 != null)
                        raidInfoContainer.Commands = val3;
                    continue;
                case 10:
                    var val4a = raidInfoContainer.CommonMap;
                    var token2 = ProtoReader.StartSubItem(reader);
                    var val5 = Read(val4a, reader);
                    ProtoReader.EndSubItem(token2, reader);
                    if (val5 != null)
                        raidInfoContainer.CommonMap = val5;
                    continue;
                case 11:
                    var dyn1 = raidInfoContainer.DamagedBuildingsClientIds;
                    var val11 = dyn1;
                    if (dyn1 == null)
                    {
                        dyn1 = new List<int>();
                    }
                    if (reader.WireType == ProtoBuf.WireType.String)
                    {
                        SubItemToken k = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            dyn1.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(k, reader);
                    }
                    else
                    {
                        var num = reader.FieldNumber;
                        do
                        {
                            dyn1.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(num));
                    }
                    val11 = val11 == dyn1 ? null : dyn1;
                    if (val11 != null)
                        raidInfoContainer.DamagedBuildingsClientIds = val11;
                    continue;
                case 12:
                    // A null string from the reader leaves the previous DebugMessage untouched.
                    var val6a = reader.ReadString();
                    if (val6a != null)
                        raidInfoContainer.DebugMessage = val6a;
                    continue;
                case 13:
                    raidInfoContainer.DistanceTraveled = reader.ReadSingle();
                    continue;
                case 14:
                    raidInfoContainer.IsRevenge = reader.ReadBoolean();
                    continue;
                case 15:
                    var dyn2 = raidInfoContainer.LootedBuildings;
                    var val12 = dyn2;
                    if (dyn2 == null)
                    {
                        dyn2 = new List<global::SollaRix.Services.Containers.Raid.RobberryContainer>();
                    }
                    var num3 = reader.FieldNumber;
                    do
                    {
                        var token3 = ProtoReader.StartSubItem(reader);
                        var val14 = Read((RobberryContainer)null, reader);
                        ProtoReader.EndSubItem(token3, reader);
                        dyn2.Add(val14);
                    } while (reader.TryReadFieldHeader(num3));
                    val12 = val12 == dyn2 ? null : dyn2;
                    if (val12 != null)
                        raidInfoContainer.LootedBuildings = val12;
                    continue;
                case 16:
                    raidInfoContainer.ObtainedExpirience = reader.ReadInt32();
                    continue;
                case 17:
                    raidInfoContainer.ObtainedRating = reader.ReadInt32();
                    continue;
                case 18:
                    OperationResult opResult;
                    // Wire numbers 0 to 3 are mapped explicitly to the enum members. Any other
                    // number goes to ThrowEnumException, and the default assignment after it only
                    // satisfies definite assignment.
                    var opResultValue = reader.ReadInt32();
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
                            reader.ThrowEnumException(typeof(OperationResult), opResultValue);
                            opResult = default(OperationResult);
                            break;
                    }
                    raidInfoContainer.OpResult = opResult;
                    continue;
                case 19:
                    raidInfoContainer.PlayerId = reader.ReadInt32();
                    continue;
                case 20:
                    RaidClass raidClass;
                    // Same explicit mapping for RaidClass, wire numbers 0 to 4.
                    var raidClassValue = reader.ReadInt32();
                    switch (raidClassValue)
                    {
                        case 0:
                            raidClass = RaidClass.Tutorial;
                            break;
                        case 1:
                            raidClass = RaidClass.Pvp;
                            break;
                        case 2:
                            raidClass = RaidClass.Pve;
                            break;
                        case 3:
                            raidClass = RaidClass.Own;
                            break;
                        case 4:
                            raidClass = RaidClass.Replay;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(RaidClass), raidClassValue);
                            raidClass = default(RaidClass);
                            break;
                    }
                    raidInfoContainer.RaidClass = raidClass;
                    continue;
                case 21:
                    raidInfoContainer.RaidId = reader.ReadInt32();
                    continue;
                case 22:
                    // Resources is merged into its existing object the same way as Commands and
                    // CommonMap.
                    var val14a = raidInfoContainer.Resources;
                    var token4 = ProtoReader.StartSubItem(reader);
                    var val15 = Read(val14a, reader);
                    ProtoReader.EndSubItem(token4, reader);
                    if (val15 != null)
                        raidInfoContainer.Resources = val15;
                    continue;
                case 23:
                    // Roadblock tiles are always sent unpacked, one sub-message per tile, and are
                    // appended to the current array as with the id arrays.
                    var val17 = raidInfoContainer.RoadblockTiles;
                    var dyn3 = new List<global::SollaRix.Services.Tile>();
                    var num4 = reader.FieldNumber;
                    do
                    {
                        // Each element starts from default(Tile) and the Read overload returns the
                        // populated value that is added to the buffer.
                        Tile _default = default(Tile);
                        var val19 = _default;
                        var token5 = ProtoReader.StartSubItem(reader);
                        var val20 = Read(val19, reader);
                        ProtoReader.EndSubItem(token5, reader);
                        dyn3.Add(val20);
                    } while (reader.TryReadFieldHeader(num4));
                    var oldCount0 = val17 == null ? 0 : val17.Length;
                    var arrN0 = new Tile[oldCount0 + dyn3.Count];
                    if (oldCount0 != 0)
                        val17.CopyTo(arrN0, 0);
                    dyn3.CopyTo(arrN0, oldCount0);
                    if (arrN0 != null)
                        raidInfoContainer.RoadblockTiles = arrN0;
                    continue;
                case 24:
                    raidInfoContainer.SpentTime = reader.ReadSingle();
                    continue;
                case 25:
                    raidInfoContainer.StarsAmount = reader.ReadInt32();
                    continue;
                case 26:
                    raidInfoContainer.TownHallGold = reader.ReadInt32();
                    continue;
                case 27:
                    raidInfoContainer.TownHallMana = reader.ReadInt32();
                    continue;
                case 28:
                    // UsedChampions follows the same packed-or-unpacked append logic as
                    // AvailableChampions.
                    var ___used = raidInfoContainer.UsedChampions;
                    var dyn4 = new List<int>();
                    if (reader.WireType == ProtoBuf.WireType.String)
                    {
                        SubItemToken k = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            dyn4.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(k, reader);
                    }
                    else
                    {
                        var num = reader.FieldNumber;
                        do
                        {
                            dyn4.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(num));
                    }
                    var oldCount1 = ___used == null ? 0 : ___used.Length;
                    var arrN1 = new int[oldCount1 + dyn4.Count];
                    if (oldCount1 != 0)
                        raidInfoContainer.UsedChampions.CopyTo(arrN1, 0);
                    dyn4.CopyTo(arrN1, oldCount1);
                    if (arrN1 != null)
                        raidInfoContainer.UsedChampions = arrN1;
                    continue;
                // Unknown field numbers are skipped, so a message carrying extra fields still
                // parses.
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // A message with no fields at all still yields a new, empty container rather than null.
        if (raidInfoContainer == null)
        {
            raidInfoContainer = new TotalRaidContainer();
            ProtoReader.NoteObject(raidInfoContainer, reader);
        }
        return raidInfoContainer;
    }

    /// <summary>
    /// Writes DebugMessage as field 1, OpResult as field 2 and each item as a field 3 sub-message,
    /// matching the numbers the Read below expects. The argument must be non-null, since GetType is
    /// called on it.
    /// </summary>
    private static void Write(TowerBuildingCharInfoContainer towerBuildingCharInfoContainer, ProtoWriter writer)
    {
        // Only the exact type is accepted; a derived instance is rejected through
        // ThrowUnexpectedSubtype.
        if (towerBuildingCharInfoContainer.GetType() != typeof(TowerBuildingCharInfoContainer))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(TowerBuildingCharInfoContainer), towerBuildingCharInfoContainer.GetType());
        }
        var str = towerBuildingCharInfoContainer.DebugMessage;
        // A null message is omitted entirely, and on reading the absent field leaves DebugMessage
        // as it was.
        if (str != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
        var opRes = towerBuildingCharInfoContainer.OpResult;
        // A value equal to default(OperationResult) is not written, so the reader keeps whatever
        // OpResult the target already had.
        if (opRes != default(OperationResult))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // The explicit mapping mirrors the reader: Nop 0, Ok 1, Error 2, Warning 3; any other
            // value ends in ThrowEnumException.
            switch (opRes)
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
                    ProtoWriter.ThrowEnumException(writer, opRes);
                    break;
            }
        }
        var towerBuildingCharItemContainers = towerBuildingCharInfoContainer.TowerBuildingCharItemContainers;
        if (towerBuildingCharItemContainers != null)
        {
            // Items are written unpacked, one header per element, which is the form the field 3
            // Read loop consumes.
            for (int num = 0; num < towerBuildingCharItemContainers.Length; num++)
            {
                // Null entries are skipped, so they do not survive a round trip: [a, null, b] is
                // written as two items and read back as [a, b].
                if (towerBuildingCharItemContainers[num] != null)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    // StartSubItem opens a length-prefixed sub-message and returns the token that
                    // EndSubItem needs to close it.
                    var token = ProtoWriter.StartSubItem(towerBuildingCharItemContainers[num], writer);
                    Write(towerBuildingCharItemContainers[num], writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }

    /// <summary>
    /// Decodes the message produced by the Write above into the given container, or a new one when
    /// null is passed, following the same lazy creation and skip-unknown rules as the raid reader.
    /// </summary>
    private static TowerBuildingCharInfoContainer Read(TowerBuildingCharInfoContainer towerBuildingCharInfoContainer, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            if (towerBuildingCharInfoContainer == null)
            {
                towerBuildingCharInfoContainer = new TowerBuildingCharInfoContainer();
                ProtoReader.NoteObject(towerBuildingCharInfoContainer, reader);
            }
            switch (reader.FieldNumber)
            {
                case 1:
                    // As with the raid reader, a null string does not overwrite the existing
                    // DebugMessage.
                    var val = reader.ReadString();
                    if (val != null)
                        towerBuildingCharInfoContainer.DebugMessage = val;
                    continue;
                case 2:
                    OperationResult opRes;
                    var opResValue = reader.ReadInt32();
                    switch (opResValue)
                    {
                        case 0:
                            opRes = OperationResult.Nop;
                            break;
                        case 1:
                            opRes = OperationResult.Ok;
                            break;
                        case 2:
                            opRes = OperationResult.Error;
                            break;
                        case 3:
                            opRes = OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(OperationResult), opResValue);
                            opRes = default(OperationResult);
                            break;
                    }
                    towerBuildingCharInfoContainer.OpResult = opRes;
                    continue;
                case 3:
                    var towerBuildingCharItemContainers = towerBuildingCharInfoContainer.TowerBuildingCharItemContainers;
                    // Items are collected into a buffer first and then appended to any existing
                    // array, e.g. two existing items plus three read gives an array of five.
                    var dyn = new List<TowerBuildingCharItemContainer>();
                    var last = reader.FieldNumber;
                    do
                    {
                        var token = ProtoReader.StartSubItem(reader);
                        // Each item is decoded into a fresh instance because null is passed to its
                        // Read overload.
                        var item = Read((TowerBuildingCharItemContainer)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        dyn.Add(item);
                    } while (reader.TryReadFieldHeader(last));
                    var oldCount = towerBuildingCharItemContainers == null ? 0 : towerBuildingCharItemContainers.Length;
                    var arr = new TowerBuildingCharItemContainer[oldCount + dyn.Count];
                    if (oldCount != 0)
                        towerBuildingCharItemContainers.CopyTo(arr, 0);
                    dyn.CopyTo(arr, oldCount);
                    if (arr != null)
                        towerBuildingCharInfoContainer.TowerBuildingCharItemContainers = arr;
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // A message with no fields still yields a new empty container, so callers never receive
        // null.
        if (towerBuildingCharInfoContainer == null)
        {
            towerBuildingCharInfoContainer = new TowerBuildingCharInfoContainer();
            ProtoReader.NoteObject(towerBuildingCharInfoContainer, reader);
        }
        return towerBuildingCharInfoContainer;
    }
}
