/*
 * Converts the game's map data and several enums between objects and the protobuf wire format,
 * calling protobuf-net's ProtoWriter and ProtoReader directly. Each type has a Write and a Read
 * overload, and C# overload resolution on the first parameter picks the right one, so a Map writer
 * reaches the Tile, Structure, Pointer and IntVector2 writers, and those reach IntVector2 again
 * for positions. Writers emit members in ascending field number and wrap each nested value in a
 * length-prefixed sub-item that is opened before the inner call and closed after it. Readers loop
 * over field headers until none are left, dispatch on the number and skip unknown fields; struct
 * readers work on a copy that the caller must store back. The reader or writer passed in is the
 * only state shared between calls.
 */
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021

/// <summary>
/// Write and Read for the map formats, their structs and the enums (keys 164 to 178), in the layout described in
/// NetworkContainersSerializer.ChatAndAchievements.cs.
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Writes fields 1 Gems, 2 Gold and 3 Mana of GameResources in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.GameResources container, global::ProtoBuf.ProtoWriter writer)
    {
        // Gems, Gold and Mana are plain ints written as varints. A zero is skipped, and a reader
        // that sees no field 1 leaves Gems at whatever the target already held, which is 0 for a
        // fresh value.
        int gems = container.Gems;
        if (gems != 0)
        {
            // The header packs the field number and the wire type: field 1 with Variant gives the
            // tag (1 << 3) | 0 = 8, so Gems = 5 goes out as the two bytes 8 and 5.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // With a Variant header, WriteInt32 uses the plain varint form, so a negative amount
            // such as -1 is not zig-zag encoded and takes ten bytes on the wire.
            global::ProtoBuf.ProtoWriter.WriteInt32(gems, writer);
        }
        // Gold follows the same rule under field 2, whose tag byte is 16.
        int gold = container.Gold;
        if (gold != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(gold, writer);
        }
        // Mana follows the same rule under field 3, whose tag byte is 24.
        int mana = container.Mana;
        if (mana != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(mana, writer);
        }
    }

    /// <summary>
    /// Fills the passed GameResources value and returns the copy. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.GameResources Read(SollaRix.Services.GameResources container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 once the enclosing sub-item or the stream runs out, which ends
        // the loop. A field number seen twice is simply read again, and the last value wins.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    container.Gems = reader.ReadInt32();
                    continue;
                case 2:
                    container.Gold = reader.ReadInt32();
                    continue;
                case 3:
                    container.Mana = reader.ReadInt32();
                    continue;
                default:
                    // Skipping instead of throwing lets this code read data that carries field
                    // numbers it does not handle. SkipField uses the wire type from the header to
                    // know how many bytes to pass over.
                    reader.SkipField();
                    continue;
            }
        }
        // Fields absent from the input keep the values the caller passed in. For example, reading
        // only Gold = 7 into (Gems 3, Gold 1, Mana 2) returns (3, 7, 2).
        return container;
    }

    /// <summary>
    /// Writes fields 1 X and 2 Z of IntVector2 in tag order. A null or zero value (for an enum, its
    /// 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.IntVector2 container, global::ProtoBuf.ProtoWriter writer)
    {
        // X and Z follow the same zero-omission rule, so the origin (0, 0) writes no fields and
        // its sub-message body is empty.
        int x = container.X;
        if (x != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(x, writer);
        }
        int z = container.Z;
        if (z != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(z, writer);
        }
    }

    /// <summary>
    /// Fills the passed IntVector2 value and returns the copy. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.IntVector2 Read(SollaRix.Services.IntVector2 container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // The same merge applies here: callers pass the current vector, so a sub-message that
        // holds only Z = 4, read into (2, 9), yields (2, 4).
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // X is field 1 and Z is field 2, and both are read as plain int varints.
                    container.X = reader.ReadInt32();
                    continue;
                case 2:
                    container.Z = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // Returning the copy lets the Map, Tile, Structure and Pointer readers write back Size,
        // StartPosition or Position in a single assignment.
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 10 of Map in tag order. A null or zero value (for an enum, its 0) is left
    /// out, but Size and StartPosition have no default and always go out.
    /// </summary>
    private static void Write(SollaRix.Services.MapFormats.v1.Map container, global::ProtoBuf.ProtoWriter writer)
    {
        // v1 stores buildings, tiles and traps all as Tile entries, while the later formats use
        // Structure for buildings and traps.
        SollaRix.Services.Tile[] buildings = container.Buildings;
        if (buildings != null)
        {
            // Repeated fields are written unpacked. Each entry gets its own field-1 header and its
            // own length-prefixed body, and an empty array writes nothing, exactly like null.
            foreach (SollaRix.Services.Tile item in buildings)
            {
                // Wire type String is protobuf's length-delimited type, and it is used here for
                // nested messages as well as for text.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem reserves room for the length of the nested message and returns a
                // token; EndSubItem with that token fills the length in. The two calls must pair
                // up in nesting order around the inner Write.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // DebugMessage, MapName and SkyboxType are skipped only when null; an empty string still
        // goes out as a header with a length of 0.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        string mapName = container.MapName;
        if (mapName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(mapName, writer);
        }
        // OpResult is the only enum member in any of the Map formats here, and it is written as
        // field 4.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // The zero test is on the underlying number. An OpResult whose numeric value is 0 is not
        // written, and a reader then keeps whatever OpResult the Map already had.
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            // The wire number comes from this per-member mapping, not from a cast, so Ok is sent
            // as 1 and Warning as 3 regardless of the enum's own numeric values. Any value not
            // listed reaches the default branch.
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
                    // For an OpResult that matches no case, the write stops with an exception
                    // after the field-4 header has already gone out.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Size is written even when it is (0, 0). The result is the tag for field 5 with wire type
        // 2, (5 << 3) | 2 = 42, followed by a length of 0.
        SollaRix.Services.IntVector2 size = container.Size;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(size, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        string skyboxType = container.SkyboxType;
        if (skyboxType != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(skyboxType, writer);
        }
        // StartPosition follows the same rule as Size and is written as field 7 whatever its
        // value.
        SollaRix.Services.IntVector2 startPosition = container.StartPosition;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(startPosition, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Tiles uses the same per-entry pattern as Buildings, under field 8.
        SollaRix.Services.Tile[] tiles = container.Tiles;
        if (tiles != null)
        {
            foreach (SollaRix.Services.Tile item in tiles)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Traps also go through the Tile writer in this format, one field-9 entry each.
        SollaRix.Services.Tile[] traps = container.Traps;
        if (traps != null)
        {
            foreach (SollaRix.Services.Tile item in traps)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Each waypoint is a Pointer message under field 10, carrying its ID, its Nabers values
        // and its own nested Position.
        SollaRix.Services.Pointer[] wayPoints = container.WayPoints;
        if (wayPoints != null)
        {
            foreach (SollaRix.Services.Pointer item in wayPoints)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.MapFormats.v1.Map Read(SollaRix.Services.MapFormats.v1.Map container, global::ProtoBuf.ProtoReader reader)
    {
        // rawValue and text are scratch slots shared by the enum case and the string cases, so no
        // case has to declare its own.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The Map is created only when the first header arrives. A caller that passes an
            // existing Map therefore gets the data merged into it instead of replacing it.
            if (container == null)
            {
                container = new SollaRix.Services.MapFormats.v1.Map();
                // NoteObject registers the new instance with the reader right after construction,
                // before any member is read.
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Captures the array already held so that new entries can be appended to
                        // it rather than replacing it.
                        SollaRix.Services.Tile[] old = container.Buildings;
                        System.Collections.Generic.List<SollaRix.Services.Tile> list = new System.Collections.Generic.List<SollaRix.Services.Tile>();
                        // The field number is kept so the loop below knows which header counts as
                        // another entry of the same list.
                        int field = reader.FieldNumber;
                        // A do/while is used because the outer loop already consumed the header
                        // for the first entry. TryReadFieldHeader then consumes each following
                        // header only while it repeats this field number, leaving any other header
                        // for the outer loop.
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry starts from default(Tile), so fields the entry does not
                            // carry stay at zero or null and do not inherit values from the
                            // previous entry.
                            list.Add(Read(default(SollaRix.Services.Tile), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Merging example: old holds 2 tiles and this run read 3, so merged has 5
                        // slots, with the old tiles at indexes 0 and 1 and the new ones at 2 to 4.
                        // With a null old array, count is 0 and merged holds only the new run.
                        int count = old == null ? 0 : old.Length;
                        // The new array is sized once from both counts, so no growth steps are
                        // needed.
                        SollaRix.Services.Tile[] merged = new SollaRix.Services.Tile[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        // List.CopyTo places the new entries directly after the old ones, starting
                        // at index count.
                        list.CopyTo(merged, count);
                        // A fresh array is assigned instead of resizing in place. If field 1
                        // appears again later, separated by other fields, this case runs again and
                        // appends once more.
                        container.Buildings = merged;
                    }
                    continue;
                case 2:
                    text = reader.ReadString();
                    // Only a non-null result replaces DebugMessage; otherwise the member keeps its
                    // prior value.
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    text = reader.ReadString();
                    if (text != null) container.MapName = text;
                    continue;
                case 4:
                    // The enum arrives as a plain int and is translated member by member,
                    // mirroring the writer's switch. For example, 2 becomes Error.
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
                            // A raw number outside 0 to 3 has no OpResult member in this table and
                            // is handed to ThrowEnumException together with the offending value.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 5:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current Size is passed in and the result stored back, so a Size
                        // sub-message carrying only X updates X and keeps the existing Z.
                        // EndSubItem uses the token to close the nested read at the sub-message
                        // boundary.
                        container.Size = Read(container.Size, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 6:
                    text = reader.ReadString();
                    if (text != null) container.SkyboxType = text;
                    continue;
                case 7:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // StartPosition, field 7 in v1, is merged and stored back the same way as
                        // Size.
                        container.StartPosition = Read(container.StartPosition, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 8:
                    {
                        // Tiles and Traps repeat the Buildings pattern under fields 8 and 9, each
                        // appending to its own array.
                        SollaRix.Services.Tile[] old = container.Tiles;
                        System.Collections.Generic.List<SollaRix.Services.Tile> list = new System.Collections.Generic.List<SollaRix.Services.Tile>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Tile), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Tile[] merged = new SollaRix.Services.Tile[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Tiles = merged;
                    }
                    continue;
                case 9:
                    {
                        SollaRix.Services.Tile[] old = container.Traps;
                        System.Collections.Generic.List<SollaRix.Services.Tile> list = new System.Collections.Generic.List<SollaRix.Services.Tile>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Tile), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Tile[] merged = new SollaRix.Services.Tile[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Traps = merged;
                    }
                    continue;
                case 10:
                    {
                        // WayPoints entries start from default(Pointer), so each entry's Nabers
                        // array begins empty and collects only the values carried inside that
                        // entry.
                        SollaRix.Services.Pointer[] old = container.WayPoints;
                        System.Collections.Generic.List<SollaRix.Services.Pointer> list = new System.Collections.Generic.List<SollaRix.Services.Pointer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Pointer), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Pointer[] merged = new SollaRix.Services.Pointer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.WayPoints = merged;
                    }
                    continue;
                default:
                    // Unknown field numbers, including any above 10, are passed over, so extra
                    // data does not stop the read.
                    reader.SkipField();
                    continue;
            }
        }
        // Reached when the input held no fields and no container was passed in. The empty Map is
        // registered with NoteObject just like one created in the loop.
        if (container == null)
        {
            container = new SollaRix.Services.MapFormats.v1.Map();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        // The returned Map is the one passed in when it was non-null; otherwise it is the one
        // created here or inside the loop.
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 8 of Map in tag order. A null or zero value (for an enum, its 0) is left
    /// out, but Size and StartPosition have no default and always go out.
    /// </summary>
    private static void Write(SollaRix.Services.MapFormats.v2Migration.Map container, global::ProtoBuf.ProtoWriter writer)
    {
        // From this format on, buildings and traps are Structure entries, while this format still
        // writes tiles as Tile.
        SollaRix.Services.Structure[] buildings = container.Buildings;
        if (buildings != null)
        {
            foreach (SollaRix.Services.Structure item in buildings)
            {
                // Fields are numbered differently than in v1: buildings stay at 1, but field 2 now
                // carries the name, and there is no OpResult or debug text.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        string name = container.Name;
        if (name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        // As in v1, Size and StartPosition (fields 3 and 5 here) are always written, even at (0,
        // 0).
        SollaRix.Services.IntVector2 size = container.Size;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(size, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        string skyboxType = container.SkyboxType;
        if (skyboxType != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(skyboxType, writer);
        }
        SollaRix.Services.IntVector2 startPosition = container.StartPosition;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(startPosition, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // In this format, field 6 entries are Tile messages with Position as field 1. The v4
        // writer puts Structure messages (Id as field 1, Position as field 2) under the same
        // number, so those two formats' bytes are not interchangeable.
        SollaRix.Services.Tile[] tiles = container.Tiles;
        if (tiles != null)
        {
            foreach (SollaRix.Services.Tile item in tiles)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Traps use Structure here, so each trap entry also carries its own Id field.
        SollaRix.Services.Structure[] traps = container.Traps;
        if (traps != null)
        {
            foreach (SollaRix.Services.Structure item in traps)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Pointer[] wayPoints = container.WayPoints;
        if (wayPoints != null)
        {
            foreach (SollaRix.Services.Pointer item in wayPoints)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.MapFormats.v2Migration.Map Read(SollaRix.Services.MapFormats.v2Migration.Map container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // Uses the same lazy creation as the v1 reader; no scratch int is declared because
            // this format has no enum member.
            if (container == null)
            {
                container = new SollaRix.Services.MapFormats.v2Migration.Map();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        SollaRix.Services.Structure[] old = container.Buildings;
                        System.Collections.Generic.List<SollaRix.Services.Structure> list = new System.Collections.Generic.List<SollaRix.Services.Structure>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each building entry starts from default(Structure), so its Id,
                            // Rotation and Type stay at zero or null when the entry omits them.
                            list.Add(Read(default(SollaRix.Services.Structure), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Structure[] merged = new SollaRix.Services.Structure[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Buildings = merged;
                    }
                    continue;
                case 2:
                    text = reader.ReadString();
                    // Field 2 fills Name. The same number carries DebugMessage in the v1 layout,
                    // so field numbers alone do not identify which format a payload uses.
                    if (text != null) container.Name = text;
                    continue;
                case 3:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Size is field 3 here, rather than field 5 as in v1.
                        container.Size = Read(container.Size, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.SkyboxType = text;
                    continue;
                case 5:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        container.StartPosition = Read(container.StartPosition, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 6:
                    {
                        // In this format, Tiles entries are read as Tile values, matching the
                        // writer's field 6.
                        SollaRix.Services.Tile[] old = container.Tiles;
                        System.Collections.Generic.List<SollaRix.Services.Tile> list = new System.Collections.Generic.List<SollaRix.Services.Tile>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Tile), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Tile[] merged = new SollaRix.Services.Tile[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Tiles = merged;
                    }
                    continue;
                case 7:
                    {
                        SollaRix.Services.Structure[] old = container.Traps;
                        System.Collections.Generic.List<SollaRix.Services.Structure> list = new System.Collections.Generic.List<SollaRix.Services.Structure>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Structure), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Structure[] merged = new SollaRix.Services.Structure[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Traps = merged;
                    }
                    continue;
                case 8:
                    {
                        // WayPoints keep field 8 and the Pointer layout, the same as in v3 and v4.
                        SollaRix.Services.Pointer[] old = container.WayPoints;
                        System.Collections.Generic.List<SollaRix.Services.Pointer> list = new System.Collections.Generic.List<SollaRix.Services.Pointer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Pointer), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Pointer[] merged = new SollaRix.Services.Pointer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.WayPoints = merged;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // Uses the same fallback as the v1 reader, so input with no fields still yields an empty,
        // registered Map.
        if (container == null)
        {
            container = new SollaRix.Services.MapFormats.v2Migration.Map();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 8 of Map in tag order. A null or zero value (for an enum, its 0) is left
    /// out, but Size and StartPosition have no default and always go out.
    /// </summary>
    private static void Write(SollaRix.Services.MapFormats.v3.Map container, global::ProtoBuf.ProtoWriter writer)
    {
        // Produces the same wire layout as the v2Migration writer; only the member behind field 2
        // is called MapName instead of Name.
        SollaRix.Services.Structure[] buildings = container.Buildings;
        if (buildings != null)
        {
            foreach (SollaRix.Services.Structure item in buildings)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        string mapName = container.MapName;
        if (mapName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(mapName, writer);
        }
        // Size is field 3 and StartPosition is field 5, and both are written unconditionally.
        SollaRix.Services.IntVector2 size = container.Size;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(size, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        string skyboxType = container.SkyboxType;
        if (skyboxType != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(skyboxType, writer);
        }
        SollaRix.Services.IntVector2 startPosition = container.StartPosition;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(startPosition, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        SollaRix.Services.Tile[] tiles = container.Tiles;
        if (tiles != null)
        {
            foreach (SollaRix.Services.Tile item in tiles)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Structure[] traps = container.Traps;
        if (traps != null)
        {
            foreach (SollaRix.Services.Structure item in traps)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Pointer[] wayPoints = container.WayPoints;
        if (wayPoints != null)
        {
            foreach (SollaRix.Services.Pointer item in wayPoints)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.MapFormats.v3.Map Read(SollaRix.Services.MapFormats.v3.Map container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.MapFormats.v3.Map();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Appending example: if Buildings already holds 1 structure and the stream
                        // has 2 consecutive field-1 entries, Buildings ends with 3 entries in that
                        // order.
                        SollaRix.Services.Structure[] old = container.Buildings;
                        System.Collections.Generic.List<SollaRix.Services.Structure> list = new System.Collections.Generic.List<SollaRix.Services.Structure>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Structure), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Structure[] merged = new SollaRix.Services.Structure[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Buildings = merged;
                    }
                    continue;
                case 2:
                    text = reader.ReadString();
                    // MapName takes field 2, the same number that the v2Migration and v4 readers
                    // store in Name.
                    if (text != null) container.MapName = text;
                    continue;
                case 3:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        container.Size = Read(container.Size, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.SkyboxType = text;
                    continue;
                case 5:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        container.StartPosition = Read(container.StartPosition, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 6:
                    {
                        // In this format, field 6 entries are decoded as Tile, matching the v3
                        // writer.
                        SollaRix.Services.Tile[] old = container.Tiles;
                        System.Collections.Generic.List<SollaRix.Services.Tile> list = new System.Collections.Generic.List<SollaRix.Services.Tile>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Tile), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Tile[] merged = new SollaRix.Services.Tile[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Tiles = merged;
                    }
                    continue;
                case 7:
                    {
                        SollaRix.Services.Structure[] old = container.Traps;
                        System.Collections.Generic.List<SollaRix.Services.Structure> list = new System.Collections.Generic.List<SollaRix.Services.Structure>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Structure), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Structure[] merged = new SollaRix.Services.Structure[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Traps = merged;
                    }
                    continue;
                case 8:
                    {
                        SollaRix.Services.Pointer[] old = container.WayPoints;
                        System.Collections.Generic.List<SollaRix.Services.Pointer> list = new System.Collections.Generic.List<SollaRix.Services.Pointer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Pointer), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Pointer[] merged = new SollaRix.Services.Pointer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.WayPoints = merged;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // Fallback for input with no fields, mirroring the other Map readers.
        if (container == null)
        {
            container = new SollaRix.Services.MapFormats.v3.Map();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 8 of Map in tag order. A null or zero value (for an enum, its 0) is left
    /// out, but Size and StartPosition have no default and always go out.
    /// </summary>
    private static void Write(SollaRix.Services.MapFormats.v4.Map container, global::ProtoBuf.ProtoWriter writer)
    {
        // The layout matches v3 except for field 6, whose entries are Structure messages here.
        SollaRix.Services.Structure[] buildings = container.Buildings;
        if (buildings != null)
        {
            foreach (SollaRix.Services.Structure item in buildings)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 2 holds Name, the same string slot that v3 calls MapName.
        string name = container.Name;
        if (name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        SollaRix.Services.IntVector2 size = container.Size;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(size, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        string skyboxType = container.SkyboxType;
        if (skyboxType != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(skyboxType, writer);
        }
        SollaRix.Services.IntVector2 startPosition = container.StartPosition;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(startPosition, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Tiles is a Structure array in this format, so each tile entry also carries an Id and
        // puts Position at field 2.
        SollaRix.Services.Structure[] tiles = container.Tiles;
        if (tiles != null)
        {
            foreach (SollaRix.Services.Structure item in tiles)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Structure[] traps = container.Traps;
        if (traps != null)
        {
            foreach (SollaRix.Services.Structure item in traps)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Pointer[] wayPoints = container.WayPoints;
        if (wayPoints != null)
        {
            foreach (SollaRix.Services.Pointer item in wayPoints)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.MapFormats.v4.Map Read(SollaRix.Services.MapFormats.v4.Map container, global::ProtoBuf.ProtoReader reader)
    {
        // Follows the same loop and lazy-creation rules as the other Map readers.
        int fieldNumber;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.MapFormats.v4.Map();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        SollaRix.Services.Structure[] old = container.Buildings;
                        System.Collections.Generic.List<SollaRix.Services.Structure> list = new System.Collections.Generic.List<SollaRix.Services.Structure>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Structure), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Structure[] merged = new SollaRix.Services.Structure[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Buildings = merged;
                    }
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.Name = text;
                    continue;
                case 3:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        container.Size = Read(container.Size, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.SkyboxType = text;
                    continue;
                case 5:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        container.StartPosition = Read(container.StartPosition, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 6:
                    {
                        // Field 6 entries are read as Structure values, matching this format's
                        // writer.
                        SollaRix.Services.Structure[] old = container.Tiles;
                        System.Collections.Generic.List<SollaRix.Services.Structure> list = new System.Collections.Generic.List<SollaRix.Services.Structure>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Structure), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Structure[] merged = new SollaRix.Services.Structure[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Tiles = merged;
                    }
                    continue;
                case 7:
                    {
                        // Traps, like Buildings and Tiles in this format, are Structure entries
                        // appended to any existing array.
                        SollaRix.Services.Structure[] old = container.Traps;
                        System.Collections.Generic.List<SollaRix.Services.Structure> list = new System.Collections.Generic.List<SollaRix.Services.Structure>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Structure), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Structure[] merged = new SollaRix.Services.Structure[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Traps = merged;
                    }
                    continue;
                case 8:
                    {
                        SollaRix.Services.Pointer[] old = container.WayPoints;
                        System.Collections.Generic.List<SollaRix.Services.Pointer> list = new System.Collections.Generic.List<SollaRix.Services.Pointer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read(default(SollaRix.Services.Pointer), reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Pointer[] merged = new SollaRix.Services.Pointer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.WayPoints = merged;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // Fallback for input with no fields, mirroring the other Map readers.
        if (container == null)
        {
            container = new SollaRix.Services.MapFormats.v4.Map();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 ID, 2 Nabers and 3 Position of Pointer in tag order. A null or zero value
    /// (for an enum, its 0) is left out, but Position has no default and always goes out.
    /// </summary>
    private static void Write(SollaRix.Services.Pointer container, global::ProtoBuf.ProtoWriter writer)
    {
        // ID is a ushort written as a varint and left out at 0, so an ID of 0 and an absent ID
        // read back the same.
        ushort iD = container.ID;
        if (iD != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt16(iD, writer);
        }
        // Nabers goes out unpacked, with a separate field-2 header before every value. For
        // example, {4, 9} becomes tag 16 followed by 4, then 16 again followed by 9; an empty or
        // null array writes nothing.
        ushort[] nabers = container.Nabers;
        if (nabers != null)
        {
            foreach (ushort item in nabers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                // WriteUInt16 emits the value as a varint, so values up to 127 take one byte and
                // 65535 takes three.
                global::ProtoBuf.ProtoWriter.WriteUInt16(item, writer);
            }
        }
        // Position is written even at (0, 0), as field 3 with wire type 2.
        SollaRix.Services.IntVector2 position = container.Position;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Fills the passed Pointer value and returns the copy. Repeated entries are appended to what
    /// the member already holds. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Pointer Read(SollaRix.Services.Pointer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // ID is read from a varint into a ushort.
                    container.ID = reader.ReadUInt16();
                    continue;
                case 2:
                    {
                        // Existing Nabers are kept, and the values read here are appended after
                        // them.
                        ushort[] old = container.Nabers;
                        System.Collections.Generic.List<ushort> list = new System.Collections.Generic.List<ushort>();
                        // Both encodings of a repeated number are accepted. Wire type String means
                        // a packed block, a length-prefixed run of varints under one header; any
                        // other wire type means the unpacked form this file's writer produces,
                        // with one header per value.
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // HasSubValue reports whether the packed block still holds bytes, so
                            // varints are read until the length in the block's prefix is used up.
                            // An empty block adds nothing.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadUInt16());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // In the unpacked form the first value's header was already consumed,
                            // hence the do/while. TryReadFieldHeader keeps going while the next
                            // header is field 2 again.
                            int field = reader.FieldNumber;
                            do
                            {
                                // Each unpacked value is a bare varint that follows its own
                                // header.
                                list.Add(reader.ReadUInt16());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }
                        // Example: old Nabers is {1} and a packed block brings {5, 6}, so count is
                        // 1 and merged gets 3 slots holding {1, 5, 6}. A later, separate field-2
                        // run appends again.
                        int count = old == null ? 0 : old.Length;
                        ushort[] merged = new ushort[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Nabers = merged;
                    }
                    continue;
                case 3:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Position is merged into the current vector and the returned copy is
                        // stored back on the Pointer.
                        container.Position = Read(container.Position, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Id, 2 Position, 3 Rotation and 4 Type of Structure in tag order. A null or
    /// zero value (for an enum, its 0) is left out, but Position has no default and always goes
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Structure container, global::ProtoBuf.ProtoWriter writer)
    {
        // Id follows the same ushort varint rule as Pointer.ID and is left out at 0.
        ushort id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt16(id, writer);
        }
        // Position takes field 2 in Structure but field 1 in Tile, so the two shapes do not share
        // a layout.
        SollaRix.Services.IntVector2 position = container.Position;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Rotation is a byte written as a varint and left out at 0. A reader then keeps whatever
        // Rotation the target had, which is 0 for a default entry.
        byte rotation = container.Rotation;
        if (rotation != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(rotation, writer);
        }
        // Type is skipped only when null; an empty string is still written with a length of 0.
        string type = container.Type;
        if (type != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(type, writer);
        }
    }

    /// <summary>
    /// Fills the passed Structure value and returns the copy. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Structure Read(SollaRix.Services.Structure container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        string text;
        // Same loop as the other struct readers: it stops at the end of the sub-message, skips
        // unknown fields, and the last value wins for a repeated scalar.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    container.Id = reader.ReadUInt16();
                    continue;
                case 2:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Position is merged into the current vector and stored back, since the
                        // nested Read returns a copy.
                        container.Position = Read(container.Position, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 3:
                    // ReadByte reads the varint into a byte for Rotation.
                    container.Rotation = reader.ReadByte();
                    continue;
                case 4:
                    text = reader.ReadString();
                    // Only a non-null result replaces Type.
                    if (text != null) container.Type = text;
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Position, 2 Rotation and 3 Type of Tile in tag order. A null or zero value
    /// (for an enum, its 0) is left out, but Position has no default and always goes out.
    /// </summary>
    private static void Write(SollaRix.Services.Tile container, global::ProtoBuf.ProtoWriter writer)
    {
        // Position is written first as field 1, even at (0, 0), so every Tile body starts with the
        // bytes 10 and 0 or with a longer Position.
        SollaRix.Services.IntVector2 position = container.Position;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Rotation, field 2, is left out at 0.
        byte rotation = container.Rotation;
        if (rotation != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(rotation, writer);
        }
        string type = container.Type;
        if (type != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(type, writer);
        }
    }

    /// <summary>
    /// Fills the passed Tile value and returns the copy. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Tile Read(SollaRix.Services.Tile container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        string text;
        // Same loop pattern; a Tile body with no fields returns the passed value unchanged.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Position is read as a sub-message into the current vector and stored
                        // back.
                        container.Position = Read(container.Position, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    continue;
                case 2:
                    container.Rotation = reader.ReadByte();
                    continue;
                case 3:
                    text = reader.ReadString();
                    if (text != null) container.Type = text;
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        return container;
    }

    /// <summary>
    /// Platform on its own goes out as field 1 holding the member's numeric value, as protobuf-net
    /// writes a bare enum. An undefined value throws.
    /// </summary>
    private static void Write(SollaRix.Services.Enums.Platform value, global::ProtoBuf.ProtoWriter writer)
    {
        // The header is written before the switch, so even None goes out explicitly. IOS becomes
        // the bytes 8 and 2 and None becomes 8 and 0, unlike a member value, where 0 would be left
        // out.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // Members map to fixed wire numbers here rather than through a cast, so the enum's own
        // numeric values play no part in what is sent.
        switch (value)
        {
            case SollaRix.Services.Enums.Platform.None:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case SollaRix.Services.Enums.Platform.Dev:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case SollaRix.Services.Enums.Platform.IOS:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case SollaRix.Services.Enums.Platform.Android:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            // A value that matches none of the four cases has no wire form and is passed to
            // ThrowEnumException.
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    /// <summary>
    /// Reads a bare Platform: the caller has already consumed the field-1 header, so only the value
    /// is left. A number that names no member throws.
    /// </summary>
    private static SollaRix.Services.Enums.Platform Read(SollaRix.Services.Enums.Platform value, global::ProtoBuf.ProtoReader reader)
    {
        int rawValue;
        // The value is read as an int, matching WriteInt32 on the writer side.
        rawValue = reader.ReadInt32();
        // Example: rawValue 3 becomes Android, while rawValue 4 names no member and goes to
        // ThrowEnumException.
        switch (rawValue)
        {
            case 0:
                value = SollaRix.Services.Enums.Platform.None;
                break;
            case 1:
                value = SollaRix.Services.Enums.Platform.Dev;
                break;
            case 2:
                value = SollaRix.Services.Enums.Platform.IOS;
                break;
            case 3:
                value = SollaRix.Services.Enums.Platform.Android;
                break;
            default:
                reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Platform), rawValue);
                break;
        }
        // Every listed case overwrites the incoming value parameter, so what was passed in does
        // not affect the result for valid input.
        return value;
    }

    /// <summary>
    /// ChatLoginResult on its own goes out as field 1 holding the member's numeric value, as
    /// protobuf-net writes a bare enum. An undefined value throws.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.Containers.ChatLoginResult value, global::ProtoBuf.ProtoWriter writer)
    {
        // Same shape as the Platform writer, with eight members numbered 0 to 7 on the wire.
        // ErrorBanned, for example, goes out as 8 followed by 6.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (value)
        {
            case SollaRix.Services.Chat.Containers.ChatLoginResult.None:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case SollaRix.Services.Chat.Containers.ChatLoginResult.Success:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorDeviceNotFound:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorAlreadyExist:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorIncorrectVersion:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorUnknown:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorBanned:
                global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case SollaRix.Services.Chat.Containers.ChatLoginResult.UnableToEnterRoom:
                global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            // A value that matches none of the eight cases is passed to ThrowEnumException.
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    /// <summary>
    /// Reads a bare ChatLoginResult: the caller has already consumed the field-1 header, so only
    /// the value is left. A number that names no member throws.
    /// </summary>
    private static SollaRix.Services.Chat.Containers.ChatLoginResult Read(SollaRix.Services.Chat.Containers.ChatLoginResult value, global::ProtoBuf.ProtoReader reader)
    {
        int rawValue;
        // The int is mapped back by the switch below; for example, 5 becomes ErrorUnknown.
        rawValue = reader.ReadInt32();
        switch (rawValue)
        {
            case 0:
                value = SollaRix.Services.Chat.Containers.ChatLoginResult.None;
                break;
            case 1:
                value = SollaRix.Services.Chat.Containers.ChatLoginResult.Success;
                break;
            case 2:
                value = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorDeviceNotFound;
                break;
            case 3:
                value = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorAlreadyExist;
                break;
            case 4:
                value = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorIncorrectVersion;
                break;
            case 5:
                value = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorUnknown;
                break;
            case 6:
                value = SollaRix.Services.Chat.Containers.ChatLoginResult.ErrorBanned;
                break;
            case 7:
                value = SollaRix.Services.Chat.Containers.ChatLoginResult.UnableToEnterRoom;
                break;
            // Numbers outside 0 to 7, including negatives, go to ThrowEnumException.
            default:
                reader.ThrowEnumException(typeof(SollaRix.Services.Chat.Containers.ChatLoginResult), rawValue);
                break;
        }
        return value;
    }

    /// <summary>
    /// ChatMessageType on its own goes out as field 1 holding the member's numeric value, as
    /// protobuf-net writes a bare enum. An undefined value throws.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.ChatMessageType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Four members map to 0 to 3; Private is sent as 8 followed by 2.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (value)
        {
            case SollaRix.Services.Chat.ChatMessageType.None:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case SollaRix.Services.Chat.ChatMessageType.Normal:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case SollaRix.Services.Chat.ChatMessageType.Private:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case SollaRix.Services.Chat.ChatMessageType.System:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    /// <summary>
    /// Reads a bare ChatMessageType: the caller has already consumed the field-1 header, so only
    /// the value is left. A number that names no member throws.
    /// </summary>
    private static SollaRix.Services.Chat.ChatMessageType Read(SollaRix.Services.Chat.ChatMessageType value, global::ProtoBuf.ProtoReader reader)
    {
        int rawValue;
        // 3 maps back to System, and anything outside 0 to 3 goes to ThrowEnumException.
        rawValue = reader.ReadInt32();
        switch (rawValue)
        {
            case 0:
                value = SollaRix.Services.Chat.ChatMessageType.None;
                break;
            case 1:
                value = SollaRix.Services.Chat.ChatMessageType.Normal;
                break;
            case 2:
                value = SollaRix.Services.Chat.ChatMessageType.Private;
                break;
            case 3:
                value = SollaRix.Services.Chat.ChatMessageType.System;
                break;
            default:
                reader.ThrowEnumException(typeof(SollaRix.Services.Chat.ChatMessageType), rawValue);
                break;
        }
        return value;
    }

    /// <summary>
    /// ChatRoomTypes on its own goes out as field 1 holding the member's numeric value, as
    /// protobuf-net writes a bare enum. An undefined value throws.
    /// </summary>
    private static void Write(SollaRix.Services.Chat.ChatRoomTypes value, global::ProtoBuf.ProtoWriter writer)
    {
        // Four members map to 0 to 3; Clan goes out as 8 followed by 2.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (value)
        {
            case SollaRix.Services.Chat.ChatRoomTypes.None:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case SollaRix.Services.Chat.ChatRoomTypes.Global:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case SollaRix.Services.Chat.ChatRoomTypes.Clan:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case SollaRix.Services.Chat.ChatRoomTypes.Custom:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    /// <summary>
    /// Reads a bare ChatRoomTypes: the caller has already consumed the field-1 header, so only the
    /// value is left. A number that names no member throws.
    /// </summary>
    private static SollaRix.Services.Chat.ChatRoomTypes Read(SollaRix.Services.Chat.ChatRoomTypes value, global::ProtoBuf.ProtoReader reader)
    {
        int rawValue;
        // 1 maps back to Global, and anything outside 0 to 3 goes to ThrowEnumException.
        rawValue = reader.ReadInt32();
        switch (rawValue)
        {
            case 0:
                value = SollaRix.Services.Chat.ChatRoomTypes.None;
                break;
            case 1:
                value = SollaRix.Services.Chat.ChatRoomTypes.Global;
                break;
            case 2:
                value = SollaRix.Services.Chat.ChatRoomTypes.Clan;
                break;
            case 3:
                value = SollaRix.Services.Chat.ChatRoomTypes.Custom;
                break;
            default:
                reader.ThrowEnumException(typeof(SollaRix.Services.Chat.ChatRoomTypes), rawValue);
                break;
        }
        return value;
    }

    /// <summary>
    /// OperationResult on its own goes out as field 1 holding the member's numeric value, as
    /// protobuf-net writes a bare enum. An undefined value throws.
    /// </summary>
    private static void Write(SollaRix.Services.Enums.Network.OperationResult value, global::ProtoBuf.ProtoWriter writer)
    {
        // Uses the same member-to-number table as the OpResult branch of the v1 Map writer, but
        // with no zero test: the header comes first and every listed member, Nop included, is
        // written.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (value)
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
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    /// <summary>
    /// Reads a bare OperationResult: the caller has already consumed the field-1 header, so only
    /// the value is left. A number that names no member throws.
    /// </summary>
    private static SollaRix.Services.Enums.Network.OperationResult Read(SollaRix.Services.Enums.Network.OperationResult value, global::ProtoBuf.ProtoReader reader)
    {
        int rawValue;
        // Same mapping as the OpResult case inside the v1 Map reader; 0 becomes Nop and 3 becomes
        // Warning.
        rawValue = reader.ReadInt32();
        switch (rawValue)
        {
            case 0:
                value = SollaRix.Services.Enums.Network.OperationResult.Nop;
                break;
            case 1:
                value = SollaRix.Services.Enums.Network.OperationResult.Ok;
                break;
            case 2:
                value = SollaRix.Services.Enums.Network.OperationResult.Error;
                break;
            case 3:
                value = SollaRix.Services.Enums.Network.OperationResult.Warning;
                break;
            default:
                reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                break;
        }
        return value;
    }

    /// <summary>
    /// AchievementType on its own goes out as field 1 holding the member's numeric value, as
    /// protobuf-net writes a bare enum. An undefined value throws.
    /// </summary>
    private static void Write(SollaRix.Services.Enums.Achievement.AchievementType value, global::ProtoBuf.ProtoWriter writer)
    {
        // Fifteen members map to 0 to 14 in the order listed, so each fits in one varint byte.
        // GetRating, for example, goes out as 8 followed by 8.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (value)
        {
            case SollaRix.Services.Enums.Achievement.AchievementType.None:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.AttackerCharactersKilled:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.RaidDefenceSuccess:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackWithNoDeadsSuccess:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeGold:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeElexir:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackSuccessInARow:
                global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackThreeStarsSuccess:
                global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.GetRating:
                global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackMainHallPlunderered:
                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.AddFriends:
                global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.UpgradeMainHall:
                global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.GetDefenceLevel:
                global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.GetPveStars:
                global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                break;
            case SollaRix.Services.Enums.Achievement.AchievementType.RaidAttackTakeStars:
                global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                break;
            // A value that matches none of the fifteen cases is passed to ThrowEnumException after
            // the field-1 header has already been written.
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
}
#pragma warning restore 1591, 0612, 3021
