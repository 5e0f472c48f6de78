/*
 * Encodes and decodes raid replay data for protobuf-net: a replayed raid map, replay and
 * raid-start requests, lists of command frames, single frames, polymorphic replay commands and
 * player info. Each Read method shown loops over field headers until ReadFieldHeader returns 0,
 * which happens at the end of the stream or of the current length-limited sub-message. It creates
 * its container lazily on the first field, dispatches on the field number, skips unknown numbers
 * and still returns a new empty container when no field arrived. Each Write method emits set
 * members in ascending field number and nests child containers as length-prefixed sub-messages
 * between StartSubItem and EndSubItem. Nested calls pick the Read or Write overload for the
 * member's static type, so a replay map reaches its command frame lists, then frames, then
 * commands, whose marker field (11, 12 or 13) decides the concrete command class.
 */
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021

/// <summary>
/// Write and Read for the raid and replay containers (keys 90 to 96), in the layout described in
/// NetworkContainersSerializer.ChatAndAchievements.cs.
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.Maps.ReplayRaidMapContainer Read(SollaRix.Services.Containers.Raid.Maps.ReplayRaidMapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // The three locals are shared by every case: fieldNumber holds the current tag, rawValue
        // the enum number before mapping, and text a string before its null check.
        int fieldNumber;
        int rawValue;
        string text;
        // A field number of 0 or less ends the message; inside a sub-message the reader's length
        // limit produces that end, so this loop never reads past its parent's boundary.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The container is created only once a field actually arrives, so a caller that passes
            // an existing container gets its fields merged in rather than replaced.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Raid.Maps.ReplayRaidMapContainer();
                // The new instance is registered with the reader before any of its fields are read
                // into it, matching what the empty-message branch after the loop does.
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            // Cases follow the field numbers used by this container; the fields are independent,
            // so they may arrive in any order and a repeated scalar simply overwrites the earlier
            // value.
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The Attacker field is a length-prefixed sub-message; the token marks its
                        // end so the nested Read stops there and EndSubItem checks that all of it
                        // was consumed.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current Attacker is passed in, so a second occurrence of field 1
                        // merges into the same player info instead of starting a new one.
                        SollaRix.Services.Containers.Raid.Replay.ReplayPlayerInfoContainer value = Read(container.Attacker, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // The assignment is skipped for a null result, which leaves any existing
                        // Attacker in place.
                        if (value != null) container.Attacker = value;
                    }
                    continue;
                case 2:
                    {
                        // The current array is kept so the values read now can be appended after
                        // it; the property receives a new array, and the old one is not modified.
                        int[] old = container.AvailableChampions;
                        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                        // A length-delimited wire type means packed encoding: many varints inside
                        // one sub-message instead of one header per value.
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // HasSubValue reports whether another varint remains before the packed
                            // block's end, so an empty packed block yields an empty list.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // Unpacked encoding gives each value its own header;
                            // TryReadFieldHeader consumes the next header only if it carries the
                            // same field number, gathering a consecutive run in one pass.
                            int field = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }
                        // Old values come first. Example: AvailableChampions holds [4, 7] and a
                        // packed block brings [9], so count is 2, merged has length 3 and ends as
                        // [4, 7, 9]; with a null array count is 0 and only the new values are
                        // copied.
                        int count = old == null ? 0 : old.Length;
                        int[] merged = new int[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.AvailableChampions = merged;
                    }
                    continue;
                case 3:
                    // Scalar ints are read as plain varints, and a later occurrence of the same
                    // field replaces the earlier value.
                    container.AvailableGold = reader.ReadInt32();
                    continue;
                case 4:
                    container.AvailableMana = reader.ReadInt32();
                    continue;
                case 5:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Commands is read through the command-frames-list reader, which appends
                        // frames to any existing Items of the current Commands object.
                        SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer value = Read(container.Commands, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (value != null) container.Commands = value;
                    }
                    continue;
                case 6:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // CommonMap is read through its own overload in the same way, with the
                        // current value passed in for merging.
                        SollaRix.Services.Containers.Maps.CommonMapContainer value = Read(container.CommonMap, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (value != null) container.CommonMap = value;
                    }
                    continue;
                case 7:
                    // The text is stored only when ReadString gives a non-null value, so an
                    // existing DebugMessage is never cleared to null by this case.
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 8:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        SollaRix.Services.Containers.Raid.Replay.ReplayPlayerInfoContainer value = Read(container.Defender, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (value != null) container.Defender = value;
                    }
                    continue;
                case 9:
                    {
                        // Unlike the array members, LootedBuildings is a List: when one already
                        // exists it is filled in place, and only a null member gets a new list.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Raid.RobberryContainer> old = container.LootedBuildings;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Raid.RobberryContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.Raid.RobberryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry starts from null, so the RobberryContainer reader creates
                            // a fresh object for every repeated occurrence of field 9.
                            list.Add(Read((SollaRix.Services.Containers.Raid.RobberryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The property is assigned only when a new list was created; an existing
                        // list already holds the appended entries.
                        if (!object.ReferenceEquals(old, list)) container.LootedBuildings = list;
                    }
                    continue;
                case 10:
                    // The wire number maps to OperationResult as 0 Nop, 1 Ok, 2 Error, 3 Warning;
                    // the mapping matches the writers' switch so a value survives a write and
                    // read.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            // Any other number, such as 4 or a negative value, is passed to
                            // ThrowEnumException, and OpResult is not assigned.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 11:
                    // RaidId, like the other ints here, accepts any 32-bit value including 0.
                    container.RaidId = reader.ReadInt32();
                    continue;
                case 12:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        SollaRix.Services.Containers.Raid.Replay.ReplayResourcesListContainer value = Read(container.Resources, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (value != null) container.Resources = value;
                    }
                    continue;
                case 13:
                    {
                        // RoadblockTiles uses the same append-to-array rule as AvailableChampions,
                        // but each tile is its own length-prefixed sub-message, so there is no
                        // packed branch.
                        SollaRix.Services.Tile[] old = container.RoadblockTiles;
                        System.Collections.Generic.List<SollaRix.Services.Tile> list = new System.Collections.Generic.List<SollaRix.Services.Tile>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each tile is read starting from default(SollaRix.Services.Tile),
                            // independent of the tiles already in the array.
                            list.Add(Read(default(SollaRix.Services.Tile), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Example: two existing tiles plus three read now give a five-element
                        // array with the old two first.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Tile[] merged = new SollaRix.Services.Tile[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.RoadblockTiles = merged;
                    }
                    continue;
                case 14:
                    container.TownHallGold = reader.ReadInt32();
                    continue;
                case 15:
                    container.TownHallMana = reader.ReadInt32();
                    continue;
                case 16:
                    {
                        // UsedChampions follows exactly the packed or unpacked handling and
                        // appending of AvailableChampions.
                        int[] old = container.UsedChampions;
                        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int field = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }
                        int count = old == null ? 0 : old.Length;
                        int[] merged = new int[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.UsedChampions = merged;
                    }
                    continue;
                default:
                    // An unknown field number is skipped according to its wire type, so data
                    // carrying newer fields still decodes.
                    reader.SkipField();
                    continue;
            }
        }
        // An empty message, or an empty sub-message when null was passed in, still produces a new
        // container, so callers never receive null.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.Maps.ReplayRaidMapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult and 3 RaidId of RaidReplayRequestContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.RaidReplayRequestContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact class is accepted; an instance of a derived class is handed to
        // ThrowUnexpectedSubtype before any byte is written.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Raid.RaidReplayRequestContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Raid.RaidReplayRequestContainer), container.GetType());
        }
        // A null DebugMessage is left out, while an empty string is written as a zero-length
        // string field.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // The enum is left out when its underlying value is 0; the switch then maps each named
        // member to its wire number, the inverse of the reader's mapping.
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    // An OperationResult value outside the four named members is reported through
                    // ThrowEnumException.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        int raidId = container.RaidId;
        // A RaidId of 0 is not written; the reader then leaves the property at whatever it held,
        // so 0 and absent read the same for a new container.
        if (raidId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(raidId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.RaidReplayRequestContainer Read(SollaRix.Services.Containers.Raid.RaidReplayRequestContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // The same shared locals and lazy creation as the replay map reader; this container has
        // only three fields.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Raid.RaidReplayRequestContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    // A null string leaves DebugMessage unchanged.
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // Same 0 to 3 OperationResult mapping as the other readers; an unknown number
                    // goes to ThrowEnumException.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 3:
                    // Field 3 is RaidId here, while the replay map carries RaidId as field 11;
                    // each container has its own numbering.
                    container.RaidId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // No fields at all still yields a new empty request container.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.RaidReplayRequestContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult, 3 OpponentId and 4 RaidId of RaidStartContainer in
    /// tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.RaidStartContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Exact-type check, as for the replay request; derived classes are not written.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Raid.RaidStartContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Raid.RaidStartContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // OpponentId uses field 3 and RaidId field 4, and each is omitted when 0.
        int opponentId = container.OpponentId;
        if (opponentId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(opponentId, writer);
        }
        int raidId = container.RaidId;
        if (raidId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(raidId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.RaidStartContainer Read(SollaRix.Services.Containers.Raid.RaidStartContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Reads the four RaidStart fields with the same lazy creation and empty-message rule.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Raid.RaidStartContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 3:
                    // OpponentId and RaidId are overwritten by later occurrences of their fields.
                    container.OpponentId = reader.ReadInt32();
                    continue;
                case 4:
                    container.RaidId = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // An empty message yields a new RaidStartContainer.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.RaidStartContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage and 2 OpResult of ReplayRaidCommandContainerBase in tag order,
    /// after the subtype marker (11 ReplayRaidExitCommandContainer, 12
    /// ReplayRaidInputCommandContainer, 13 ReplayRaidChangeChampionCommandContainer) whose
    /// sub-message carries the subtype's own fields. A null or zero value (for an enum, its 0) is
    /// left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase container, global::ProtoBuf.ProtoWriter writer)
    {
        // The marker comes first, as protobuf-net writes it, so a reader can create the subtype
        // before the shared fields arrive.
        if (container is SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer)
        {
            // An exit command is written as field 11 holding a sub-message with the subtype's own
            // fields, before the shared fields of the base.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
            // No object is passed to StartSubItem for the marker; only the length prefix around
            // the subtype's fields is set up.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            // The cast selects the subtype's Write overload, which writes only what that subtype
            // adds.
            Write((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer)container, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else if (container is SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer)
        {
            // An input command uses marker field 12 in the same way.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer)container, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else if (container is SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer)
        {
            // A change-champion command uses marker field 13.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer)container, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else if (container.GetType() != typeof(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase))
        {
            // A class that is neither the base itself nor one of the three known subtypes cannot
            // be encoded and goes to ThrowUnexpectedSubtype.
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase), container.GetType());
        }
        // The shared fields follow at the outer level. Example: an input command with OpResult Ok
        // produces field 12 with its sub-message, then field 2 with value 1.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // As elsewhere, the enum with underlying value 0 is left out.
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// A marker field (11, 12, 13) creates the subtype and reads its own fields from the
    /// sub-message; any other first field creates a plain ReplayRaidCommandContainerBase. Unknown
    /// fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase Read(SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The base class is created only for a non-marker field, so when a marker comes first
            // the subtype is created directly and no base instance is made.
            if (container == null && fieldNumber != 11 && fieldNumber != 12 && fieldNumber != 13)
            {
                container = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    // The container is never null here, because a field other than 11 to 13 has
                    // just created it if needed.
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 11:
                    // A base instance (or another subtype) already exists because shared fields
                    // came before the marker, so it must be replaced by an exit command.
                    if (container != null && !(container is SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer))
                    {
                        SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer derived = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(derived, reader);
                        // Merge carries the fields already read on the existing instance into the
                        // new subtype instance, which then becomes the container.
                        container = (SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase)global::ProtoBuf.ProtoReader.Merge(reader, container, derived);
                    }
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // When no container existed, null is passed on, so the subtype's reader
                        // decides what to build; its result replaces the container.
                        container = Read((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidExitCommandContainer)container, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 12:
                    // Promotion to an input command works the same way as for the exit marker.
                    if (container != null && !(container is SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer))
                    {
                        SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer derived = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(derived, reader);
                        // Fields already read are carried over into the new input command.
                        container = (SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase)global::ProtoBuf.ProtoReader.Merge(reader, container, derived);
                    }
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The input command's own fields are read from the marker's sub-message.
                        container = Read((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidInputCommandContainer)container, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 13:
                    // Promotion to a change-champion command, same steps as for the other two
                    // markers.
                    if (container != null && !(container is SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer))
                    {
                        SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer derived = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(derived, reader);
                        // Fields already read are carried over into the new change-champion
                        // command.
                        container = (SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase)global::ProtoBuf.ProtoReader.Merge(reader, container, derived);
                    }
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The change-champion command's own fields are read from the marker's
                        // sub-message.
                        container = Read((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidChangeChampionCommandContainer)container, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                default:
                    // Unknown fields, including any marker number above 13, are skipped.
                    reader.SkipField();
                    continue;
            }
        }
        // An empty command message yields a plain ReplayRaidCommandContainerBase.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 Items and 3 OpResult of ReplayCommandFramesListContainer in
    /// tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // This writer writes the members without a type check; DebugMessage is field 1 and written
        // when non-null.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // A null Items array writes nothing, and an empty array writes nothing either, so both
        // read back as an absent field.
        SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer[] items = container.Items;
        if (items != null)
        {
            foreach (SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer item in items)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                // Each frame gets its own field 2 header and sub-message; the item is passed to
                // StartSubItem together with the writer.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult is field 3 here and omitted when its underlying value is 0.
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer Read(SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Same loop, lazy creation and skipping of unknown fields as the other readers.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    {
                        // Items uses the append-to-array rule: frames already present stay first
                        // and newly read frames follow.
                        SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer[] old = container.Items;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each frame starts from null, so every repeated field 2 becomes a new
                            // ReplayCommandsFrameContainer.
                            list.Add(Read((SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Example: three existing frames plus a run of two more give a
                        // five-element array.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer[] merged = new SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        // The property always gets a new array, even when nothing existed before.
                        container.Items = merged;
                    }
                    continue;
                case 3:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.Replay.ReplayCommandFramesListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Commands, 2 DebugMessage, 3 Frame and 4 OpResult of
    /// ReplayCommandsFrameContainer in tag order. A null or zero value (for an enum, its 0) is left
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Commands are written first as field 1, one sub-message per element of the array; a null
        // array writes nothing.
        SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase[] commands = container.Commands;
        if (commands != null)
        {
            foreach (SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase item in commands)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // The base Write overload is used for every element, and it adds the subtype
                // marker, so mixed command kinds in one frame are kept.
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Frame is field 3 and omitted when 0.
        int frame = container.Frame;
        if (frame != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(frame, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult is field 4 in this container.
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer Read(SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Same loop, lazy creation and skipping of unknown fields as the other readers.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Commands appends to the existing array, like the other repeated array
                        // members.
                        SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase[] old = container.Commands;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each command goes through the base reader with null, which builds
                            // the base class or the subtype chosen by its marker field.
                            list.Add(Read((SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Old commands stay first; a null array counts as 0 entries.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase[] merged = new SollaRix.Services.Containers.Raid.Replay.Commands.ReplayRaidCommandContainerBase[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Commands = merged;
                    }
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // Frame is overwritten by a later occurrence of field 3.
                    container.Frame = reader.ReadInt32();
                    continue;
                case 4:
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            container.OpResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // An empty frame message still gives a new ReplayCommandsFrameContainer.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Raid.Replay.ReplayCommandsFrameContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 7 of ReplayPlayerInfoContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Raid.Replay.ReplayPlayerInfoContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // ClanId is field 1, written as a varint when non-zero.
        int clanId = container.ClanId;
        if (clanId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(clanId, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Id is field 3 and Level field 4, each left out when 0.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        int level = container.Level;
        if (level != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
        }
        // Login is field 5 and written only when non-null, so an empty string is still sent.
        string login = container.Login;
        if (login != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(login, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult is field 6 in player info, with the usual omission of the 0 value and mapping
        // to wire numbers 0 to 3.
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Rating is the last field, 7, and is left out when 0.
        int rating = container.Rating;
        if (rating != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(rating, writer);
        }
    }
}
#pragma warning restore 1591, 0612, 3021
