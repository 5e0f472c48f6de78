/*
 * Converts leaderboard and map containers to and from the protobuf-net wire format, with one Write
 * and one Read overload per container type inside the TypeModel partial class. Each Write emits
 * only fields that differ from their defaults, with fixed field numbers. The matching Read loops
 * over field headers until the message ends, copies each known field onto the instance and skips
 * unknown ones. Read creates the instance on first use and registers it with the reader, so a
 * message with no fields still returns a new container. Lists of PlayerItemContainer are nested as
 * length-prefixed sub-messages, written through StartSubItem/EndSubItem and read back through the
 * same Read overload.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;

using SollaRix.Services;
using SollaRix.Services.Enums.Network;

using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.LeaderBoards;

public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Writes the nine PlayerItemContainer fields as protobuf fields 1 to 9, one per property.
    /// These numbers must stay in step with the case labels in the matching Read, or values will
    /// land in the wrong property.
    /// </summary>
    private static void Write(PlayerItemContainer instance, ProtoWriter dest)
    {
        // Only the exact type is accepted, because a derived type's extra members would be dropped
        // from the output without notice. For example, a subclass instance makes
        // ThrowUnexpectedSubtype fire instead of writing a partial object.
        if (instance.GetType() != typeof(PlayerItemContainer))
            ThrowUnexpectedSubtype(typeof(PlayerItemContainer), instance.GetType());

        // Null strings, zero numbers and Nop are left off the wire, so the reader sees them as
        // absent and keeps the new container's defaults; a real 0 can't be told apart from a
        // missing field.
        if (instance.ClanName != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.ClanName, dest);
        }
        if (instance.DebugMessage != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.DebugMessage, dest);
        }
        // The integer fields Id, Level, Rank, RankDelta and Rating are written as varints.
        // WriteInt32 encodes a negative number, such as a falling RankDelta, in ten bytes, while 5
        // takes one.
        if (instance.Id != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Id, dest);
        }
        if (instance.Level != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Level, dest);
        }
        if (instance.Nickname != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.Nickname, dest);
        }
        // OpResult is sent only when it is not Nop, so an absent field reads back as Nop
        // only if that is the container's own default.
        if (instance.OpResult != OperationResult.Nop)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            // Wire numbers 0 to 3 are fixed here, equal to the enum's numeric values, so
            // reordering the enum doesn't change the format; any other value throws.
            switch (instance.OpResult)
            {
                case OperationResult.Nop:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case OperationResult.Ok:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case OperationResult.Error:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case OperationResult.Warning:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, instance.OpResult);
                    break;
            }
        }
        if (instance.Rank != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Rank, dest);
        }
        if (instance.RankDelta != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RankDelta, dest);
        }
        if (instance.Rating != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Rating, dest);
        }
    }
    
    /// <summary>
    /// Fills the given instance, or a new one if it is null, with the fields found before the end
    /// of the current message or sub-item. Fields keep the order they have on the wire; a repeated
    /// field number simply overwrites the earlier value.
    /// </summary>
    private static PlayerItemContainer Read(PlayerItemContainer instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends the
        // loop. It does not end on the first unknown field.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The container is created lazily and passed to NoteObject before any
                        // property is set. This lets the reader track the object, which it needs
                        // when a caller passes a null instance.
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                        string s = source.ReadString();
                        // A null string is not assigned, so the container keeps whatever ClanName
                        // it already had.
                        if (s != null)
                            instance.ClanName = s;
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                        string s = source.ReadString();
                        if (s != null)
                            instance.DebugMessage = s;
                        break;
                    }
                case 3:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                    instance.Id = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                    instance.Level = source.ReadInt32();
                    break;
                case 5:
                    {
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                        string s = source.ReadString();
                        if (s != null)
                            instance.Nickname = s;
                        break;
                    }
                case 6:
                    {
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                        // Reverses the fixed 0 to 3 mapping used by Write. A wire value of 2, for
                        // example, becomes OperationResult.Error.
                        int opResult_ = source.ReadInt32();
                        OperationResult opResult__;
                        switch (opResult_)
                        {
                            case 0:
                                opResult__ = OperationResult.Nop;
                                break;
                            case 1:
                                opResult__ = OperationResult.Ok;
                                break;
                            case 2:
                                opResult__ = OperationResult.Error;
                                break;
                            case 3:
                                opResult__ = OperationResult.Warning;
                                break;
                            default:
                                // Any wire number outside 0 to 3 makes ThrowEnumException throw,
                                // so the message is rejected instead of producing an undefined
                                // enum value.
                                source.ThrowEnumException(typeof(OperationResult), opResult_);
                                opResult__ = (OperationResult)opResult_;
                                break;
                        }
                        instance.OpResult = opResult__;
                        break;
                    }
                case 7:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                    instance.Rank = source.ReadInt32();
                    break;
                case 8:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                    instance.RankDelta = source.ReadInt32();
                    break;
                case 9:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                    instance.Rating = source.ReadInt32();
                    break;
                // Unknown field numbers, such as those a newer sender adds, are skipped whole by
                // wire type. Older readers therefore keep working without storing those fields.
                default:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
                    source.SkipField();
                    break;
            }
        }
        // Reached when the message had no fields at all, for example a container whose values were
        // all defaults. It still yields a fresh, registered instance, never null.
        if (instance == null)
            ProtoReader.NoteObject(instance = new PlayerItemContainer(), source);
        return instance;
    }

    /// <summary>
    /// Writes the debug text, the operation result and the player list, as fields 1, 2 and 3. The
    /// list is written as nested PlayerItemContainer messages.
    /// </summary>
    private static void Write(PlayersListContainer instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(PlayersListContainer))
            ThrowUnexpectedSubtype(typeof(PlayersListContainer), instance.GetType());

        if (instance.DebugMessage != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.DebugMessage, dest);
        }
        // OpResult uses field 2 here but field 6 in PlayerItemContainer. Field numbers belong to
        // each container, so the two must never be mixed up.
        if (instance.OpResult != OperationResult.Nop)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            switch (instance.OpResult)
            {
                case OperationResult.Nop:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case OperationResult.Ok:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case OperationResult.Error:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case OperationResult.Warning:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, instance.OpResult);
                    break;
            }
        }
        // Each element gets its own field-3 header. An empty or null list writes nothing, so the
        // reader leaves the list as the new container's default.
        if (instance.PlayerItemContainers != null)
        {
            foreach (PlayerItemContainer item in instance.PlayerItemContainers)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                // StartSubItem and EndSubItem wrap the element in a length prefix. This lets the
                // reader's sub-item end as a nested message ends, and the recursive Write call
                // must sit between the two.
                var token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Reads a PlayersListContainer and appends each incoming field-3 entry to its
    /// PlayerItemContainers list, reading each entry with the PlayerItemContainer overload.
    /// </summary>
    private static PlayersListContainer Read(PlayersListContainer instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayersListContainer(), source);
                        string s = source.ReadString();
                        if (s != null)
                            instance.DebugMessage = s;
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayersListContainer(), source);
                        int opResult_ = source.ReadInt32();
                        OperationResult opResult__;
                        switch (opResult_)
                        {
                            case 0:
                                opResult__ = OperationResult.Nop;
                                break;
                            case 1:
                                opResult__ = OperationResult.Ok;
                                break;
                            case 2:
                                opResult__ = OperationResult.Error;
                                break;
                            case 3:
                                opResult__ = OperationResult.Warning;
                                break;
                            default:
                                source.ThrowEnumException(typeof(OperationResult), opResult_);
                                opResult__ = (OperationResult)opResult_;
                                break;
                        }
                        instance.OpResult = opResult__;
                        break;
                    }
                case 3:
                    {
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayersListContainer(), source);
                        // An existing list is reused and appended to. A new List is made only when
                        // the property is null.
                        var tmp = instance.PlayerItemContainers;
                        var list = tmp ?? new System.Collections.Generic.List<PlayerItemContainer>();
                        // The current field number is saved so that the loop below can keep
                        // consuming consecutive entries with the same number, without going back
                        // through the outer switch.
                        int field = source.FieldNumber;
                        do
                        {
                            var sub = ProtoReader.StartSubItem(source);
                            // Passing null makes the element reader create and register a new
                            // PlayerItemContainer for every entry. Inside that call, its
                            // ReadFieldHeader loop stops at the sub-item boundary set by
                            // StartSubItem.
                            var item = Read((PlayerItemContainer)null, source);
                            ProtoReader.EndSubItem(sub, source);
                            list.Add(item);
                        }
                        while (source.TryReadFieldHeader(field));
                        // If the property already held a list, the items were added in place and
                        // no assignment is needed. For example, a null property gets a new list
                        // holding two items, which is then assigned.
                        tmp = list == tmp ? null : list;
                        if (tmp != null) instance.PlayerItemContainers = tmp;
                        break;
                    }
                default:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayersListContainer(), source);
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
            ProtoReader.NoteObject(instance = new PlayersListContainer(), source);
        return instance;
    }

    /// <summary>
    /// Writes the request's debug text, operation result and the requested player's id, as fields
    /// 1, 2 and 3.
    /// </summary>
    private static void Write(PlayerToViewRequestContainer instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(PlayerToViewRequestContainer))
            ThrowUnexpectedSubtype(typeof(PlayerToViewRequestContainer), instance.GetType());

        if (instance.DebugMessage != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.DebugMessage, dest);
        }
        if (instance.OpResult != OperationResult.Nop)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            switch (instance.OpResult)
            {
                case OperationResult.Nop:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case OperationResult.Ok:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case OperationResult.Error:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case OperationResult.Warning:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, instance.OpResult);
                    break;
            }
        }
        // A PlayerId of 0 is not sent, so the reader sees 0 as well. Zero can therefore not be
        // used as a real id that differs from "none".
        if (instance.PlayerId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.PlayerId, dest);
        }
    }
    
    /// <summary>
    /// Mirrors the Write above. Fields 1 and 2 are read as in the other containers, field 3 fills
    /// PlayerId, and any other field is skipped.
    /// </summary>
    private static PlayerToViewRequestContainer Read(PlayerToViewRequestContainer instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayerToViewRequestContainer(), source);
                        string s = source.ReadString();
                        if (s != null)
                            instance.DebugMessage = s;
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                            ProtoReader.NoteObject(instance = new PlayerToViewRequestContainer(), source);
                        int opResult_ = source.ReadInt32();
                        OperationResult opResult__;
                        switch (opResult_)
                        {
                            case 0:
                                opResult__ = OperationResult.Nop;
                                break;
                            case 1:
                                opResult__ = OperationResult.Ok;
                                break;
                            case 2:
                                opResult__ = OperationResult.Error;
                                break;
                            case 3:
                                opResult__ = OperationResult.Warning;
                                break;
                            default:
                                source.ThrowEnumException(typeof(OperationResult), opResult_);
                                opResult__ = (OperationResult)opResult_;
                                break;
                        }
                        instance.OpResult = opResult__;
                        break;
                    }
                case 3:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayerToViewRequestContainer(), source);
                    // The value is read as a plain varint into PlayerId, with no range check.
                    instance.PlayerId = source.ReadInt32();
                    break;
                default:
                    if (instance == null)
                        ProtoReader.NoteObject(instance = new PlayerToViewRequestContainer(), source);
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
            ProtoReader.NoteObject(instance = new PlayerToViewRequestContainer(), source);
        return instance;
    }

    /// <summary>
    /// Writes the map's building lists, grave list, damaged ids, name, result, player id, size and
    /// skybox as fields 1 to 10. Unlike the other Write overloads, this one has no exact-type
    /// check.
    /// </summary>
    private static void Write(CommonMapContainer instance, ProtoWriter dest)
    {
        if (instance.BuiltBuildings != null)
        {
            foreach (var item in instance.BuiltBuildings)
            {
                // Null entries in BuiltBuildings, ChampionGraves and DevBuildings are left out, so
                // the list that is read back can be shorter than the one that was written.
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        if (instance.ChampionGraves != null)
        {
            foreach (var item in instance.ChampionGraves)
            {
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // The ids are written unpacked, one field-3 header and varint per id. Three ids thus give
        // three header and value pairs, not one length-prefixed block.
        if (instance.DamagedBuildingsClientIds != null)
        {
            foreach (var item in instance.DamagedBuildingsClientIds)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
        }
        if (instance.DebugMessage != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.DebugMessage, dest);
        }
        if (instance.DevBuildings != null)
        {
            foreach (var item in instance.DevBuildings)
            {
                if (item != null)
                {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        if (instance.MapName != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.MapName, dest);
        }
        // Same fixed 0 to 3 enum mapping as the other containers, here under field 7.
        if (instance.OpResult != OperationResult.Nop)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            switch (instance.OpResult)
            {
                case OperationResult.Nop:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case OperationResult.Ok:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case OperationResult.Error:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case OperationResult.Warning:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, instance.OpResult);
                    break;
            }
        }
        if (instance.PvePlayerId != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.PvePlayerId, dest);
        }
        // Size is written on every call, even when it holds default values, unlike the other
        // fields that are checked for null or zero first.
        var value = instance.Size;
        ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
        // StartSubItem gets null instead of the object, so the length prefix is built without the
        // reference tracking used for list elements.
        var token1 = ProtoWriter.StartSubItem(null, dest);
        Write(value, dest);
        ProtoWriter.EndSubItem(token1, dest);
        // The skybox name is written only when it is not null, as field 10, the last field of this
        // container.
        if (instance.SkyboxType != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(instance.SkyboxType, dest);
        }
    }
}
