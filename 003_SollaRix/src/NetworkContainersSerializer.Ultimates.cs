/*
 * Serializes twelve container types to and from the protobuf wire format, each through a Write and
 * Read overload pair whose only shared state is the ProtoWriter or ProtoReader passed in. Each
 * Write walks the container's properties in tag order and emits a field header, then the value,
 * for every property that is non-zero or non-null. Each Read pulls field headers until the message
 * ends, creates its container on the first field if none was given, and decodes each known tag
 * back into its property. A Write and its Read must agree on every tag number and wire type,
 * because the bytes carry no property names. The catalog entry nests one of the other containers
 * through a dynamically typed net object.
 */
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021

/// <summary>
/// Write and Read for the ultimates (keys 152 to 163), in the layout described in
/// NetworkContainersSerializer.ChatAndAchievements.cs.
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Writes fields 1 CoolDownTime, 2 DebugMessage and 3 OpResult of BombContainer in tag order. A
    /// null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.BombContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The zero test is float equality, so -0f equals 0f and is omitted, while NaN is unequal
        // to 0f and goes on the wire.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            // The key is (1 << 3) | 5 for Fixed32, which is 13 and fits in the single byte 0x0D.
            // Four little-endian bytes always follow, so 1.5f is written as 0D 00 00 C0 3F, five
            // bytes in all.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        // Only null skips field 2. When it is skipped, a reader keeps whatever DebugMessage its
        // container already holds, because nothing arrives to replace it.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            // String is the length-delimited wire type. The key is (2 << 3) | 2 = 18, then the
            // UTF-8 byte count as a varint, then the bytes, so "abc" costs 1 + 1 + 3 = 5 bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // The zero test uses the enum's underlying integer, not the wire number the switch below
        // picks. Whichever member has underlying value 0 is therefore never written.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // The key is (3 << 3) | 0 = 24. The header is emitted before the switch, so an
            // unmapped value raises its exception after the key is already in the writer's output.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            // Each named member maps to a fixed wire number from 0 to 3, independent of the
            // integers the enum declares. Read reverses exactly this table, so the two switches
            // must change together.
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
                    // Reached only by an integer cast to OperationResult that matches none of the
                    // four named members, such as (OperationResult)42. Serialization then stops
                    // with an exception instead of writing an unknown number.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.BombContainer Read(SollaRix.Services.Containers.Ultimates.BombContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // These locals are reused on every pass of the loop. rawValue and text only hold the field
        // currently being decoded.
        int fieldNumber;
        int rawValue;
        string text;
        // ReadFieldHeader yields the next field number, and 0 at the end of this message. The loop
        // therefore runs once per field present, in stream order, which need not be tag order.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // An instance is created only when a first field arrives and none was passed in. A
            // caller that passes its own instance gets fields overwritten in place, and absent
            // fields keep their existing values.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.BombContainer();
                // NoteObject records the new instance with the reader straight after construction,
                // before any field is applied. The creation after the loop does the same, so both
                // paths register the object the same way.
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // ReadSingle consumes the four-byte value. Duplicate field 1 entries overwrite
                    // each other, so 1.5 followed by 2.5 leaves CoolDownTime at 2.5: the last one
                    // wins.
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    // The assignment happens only for a non-null result, so DebugMessage is never
                    // cleared by this case.
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // The varint is read as an int32 and translated through the switch below
                    // rather than cast straight to the enum. The enum's declared integers
                    // therefore never leak onto the wire.
                    rawValue = reader.ReadInt32();
                    // This is the reverse of Write's table: 0 Nop, 1 Ok, 2 Error, 3 Warning. For
                    // example, a wire value of 2 sets OpResult to Error.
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
                            // Any other wire number, for example 5 or -1, raises an exception
                            // naming OperationResult and the raw value. Fields decoded earlier in
                            // the loop stay set on the container.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    // SkipField consumes the unknown field's value according to the wire type in
                    // its header, so the next ReadFieldHeader starts on a field boundary. A field
                    // 9 in this message is passed over.
                    reader.SkipField();
                    continue;
            }
        }
        // Null is possible here only when the message held no fields and no instance was passed
        // in. An empty message therefore yields a fresh container with constructor defaults, never
        // null.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.BombContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 CoolDownTime, 2 DebugMessage and 3 OpResult of DashContainer in tag order. A
    /// null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.DashContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The layout is identical to BombContainer's: CoolDownTime at 1 as Fixed32, DebugMessage
        // at 2 as a string, OpResult at 3 as a varint. A Dash message and a Bomb message with
        // equal values encode to the same bytes.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // The check tests the underlying integer, as in every Write here. An enum value that
        // passes still has to match a named case below, or the header stands alone before the
        // exception.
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
                    // Same failure path as the other Writes: only the four named members produce a
                    // value.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.DashContainer Read(SollaRix.Services.Containers.Ultimates.DashContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // The loop ends when the header read returns 0. With a field present but no instance
        // passed in, the first iteration builds the DashContainer before the switch touches it.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.DashContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Tag 1 is CoolDownTime for this type. The reader does not check the header's
                    // wire type here, so tag 1 must keep its Fixed32 encoding on both sides.
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    rawValue = reader.ReadInt32();
                    // Wire numbers 0 to 3 map back to the named members. Because Write never emits
                    // the member whose underlying value is 0, that member is only set here if
                    // another writer sends it.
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
                    // Fields with numbers above 3 are skipped rather than rejected, so messages
                    // carrying extra tags still decode into the known three.
                    reader.SkipField();
                    continue;
            }
        }
        // This fallback guarantees a non-null DashContainer even for a zero-length message.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.DashContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 CoolDownTime, 2 DebugMessage and 3 OpResult of DestructiveLeapContainer in
    /// tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.DestructiveLeapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // A CoolDownTime of 0.25f is written as key 13 and bytes 00 00 80 3E. At exactly 0 the
        // field is absent and costs no bytes.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            // Key 18 as in the other containers. A non-null message of any length is written, with
            // its byte count as the varint prefix.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // OpResult sits at tag 3 here. Ok maps to wire 1, so the field is 18 01 on the wire:
            // key 24 as hex 18, then the value.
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
                    // An unmapped value gets no wire number, so the exception is raised instead.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.DestructiveLeapContainer Read(SollaRix.Services.Containers.Ultimates.DestructiveLeapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // One pass per field present. A message holding only field 3 sets OpResult and leaves
        // CoolDownTime and DebugMessage as constructed.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.DestructiveLeapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            // The case labels are the tag numbers Write uses for DestructiveLeapContainer. Any
            // other number falls to the default branch.
            switch (fieldNumber)
            {
                case 1:
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // The raw int is read as a varint of up to ten bytes. Only the four values the
                    // inner switch lists are accepted.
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
                            // A wire value such as 4 ends the read with an exception, and the
                            // partly filled container is not returned.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // Create-on-empty fallback, matching the in-loop creation including the NoteObject call.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.DestructiveLeapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 CoolDownTime, 2 DebugMessage and 3 OpResult of DisruptingRoarContainer in
    /// tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.DisruptingRoarContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Same three-field layout. CoolDownTime is the only float this type carries, and it
        // follows the same -0f and NaN rules as the other float tests.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // The enum test sits after the string so the fields stay in ascending tag order: 1, 2, 3.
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
                    // An exception here leaves fields 1 and 2 already written, and field 3's
                    // header with no value.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.DisruptingRoarContainer Read(SollaRix.Services.Containers.Ultimates.DisruptingRoarContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Reading does not require ascending order. A stream of 3, 1, 2 decodes to the same
        // container as 1, 2, 3.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The null test runs on every iteration but builds an instance at most once, since
            // container is non-null afterwards.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.DisruptingRoarContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // A float read from four bytes. A value of 1.5 arrives as 00 00 C0 3F after
                    // key 13.
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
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
                            // Unmapped wire numbers are rejected rather than stored as raw
                            // integers in OpResult.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // This covers both an absent and a zero-length payload: either way a new
        // DisruptingRoarContainer is returned.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.DisruptingRoarContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 CoolDownTime, 2 DebugMessage and 3 OpResult of FlightContainer in tag order.
    /// A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.FlightContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Same tag numbers and wire types as Bomb, Dash, DestructiveLeap and DisruptingRoar. Write
        // emits only these three properties of FlightContainer.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            // The string header is written only after the null test passes, so a null message
            // leaves no dangling key.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // Key 24 again: field 3, wire type 0. A Warning is sent as 18 03.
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
                    // Same exception path for values outside the four named members.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.FlightContainer Read(SollaRix.Services.Containers.Ultimates.FlightContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Each iteration handles exactly one field and then returns to the header read through
        // continue.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.FlightContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // With two field 1 entries, the second assignment replaces the first.
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    // A non-null string replaces any existing DebugMessage. A container passed in
                    // with a message keeps it when field 2 is absent.
                    if (text != null) container.DebugMessage = text;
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
                            // Rejects wire numbers outside 0 to 3.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // Returns a new FlightContainer when the stream had no fields for it.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.FlightContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 CoolDownTime, 2 DebugMessage, 3 Duration and 4 OpResult of
    /// InvisibilityContainer in tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.InvisibilityContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Duration takes tag 3 as a Fixed32 float, key (3 << 3) | 5 = 29, which pushes OpResult to
        // tag 4 in this type. A Duration of 2f goes out as 1D 00 00 00 40.
        float duration = container.Duration;
        if (duration != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(duration, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // OpResult is at tag 4 here, key (4 << 3) | 0 = 32. This differs from the three-field
            // containers, so their readers cannot decode this one's OpResult.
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
                    // Same exception for unnamed enum values, raised after key 32 is written.
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.InvisibilityContainer Read(SollaRix.Services.Containers.Ultimates.InvisibilityContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.InvisibilityContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // Tag 3 is a float here, not the enum. Bytes meant for a three-field
                    // container's OpResult would be misread at this case.
                    container.Duration = reader.ReadSingle();
                    continue;
                case 4:
                    // The enum is at tag 4, matching Write. The mapping table itself is unchanged:
                    // 0 to 3 map to Nop, Ok, Error, Warning.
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
                            // Wire numbers outside the table raise an exception, as in every
                            // reader here.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // The fallback still returns a container when no field was read, so Duration and the
        // others keep constructor defaults.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.InvisibilityContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 7 of RageContainer in tag order. A null or zero value (for an enum, its
    /// 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.RageContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // The int is written as a varint. 25 becomes key 24 then 0x19, two bytes, while any
        // negative value is sign-extended to ten value bytes. Zero is omitted like the floats.
        int healthIncreaceValue = container.HealthIncreaceValue;
        if (healthIncreaceValue != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(healthIncreaceValue, writer);
        }
        // Field 4, Fixed32, key 37. Only an exact 0f is skipped, so 0.0001f is still written.
        float maxUltimateDuration = container.MaxUltimateDuration;
        if (maxUltimateDuration != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(maxUltimateDuration, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // OpResult at tag 5, key 40. Tags 3 and 4 before it are HealthIncreaceValue and
            // MaxUltimateDuration.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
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
        // Field 6 is a float after the enum, key (6 << 3) | 5 = 53.
        float speedIncreaceValue = container.SpeedIncreaceValue;
        if (speedIncreaceValue != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(speedIncreaceValue, writer);
        }
        // Field 7, key 61, is the last field of RageContainer. All seven tags stay below 16, so
        // every key fits in one byte.
        float speedMaxValue = container.SpeedMaxValue;
        if (speedMaxValue != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(speedMaxValue, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.RageContainer Read(SollaRix.Services.Containers.Ultimates.RageContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Tags 1 to 7 are handled, and anything beyond them is skipped. Fields may arrive in any
        // order.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.RageContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // HealthIncreaceValue is read back as a varint int32. A ten-byte negative from
                    // Write comes back as the same negative number.
                    container.HealthIncreaceValue = reader.ReadInt32();
                    continue;
                case 4:
                    // Tag 4 is a float here, not the enum, unlike InvisibilityContainer.
                    container.MaxUltimateDuration = reader.ReadSingle();
                    continue;
                case 5:
                    // OpResult is at tag 5 for this type, and the same four-value table applies.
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
                            // Any other raw value stops the read with an exception.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 6:
                    // Tags 6 and 7 are both floats read as four bytes. Each overwrites on a
                    // repeat, so the last occurrence wins.
                    container.SpeedIncreaceValue = reader.ReadSingle();
                    continue;
                case 7:
                    container.SpeedMaxValue = reader.ReadSingle();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // The empty-message fallback returns a RageContainer with constructor defaults for all
        // seven properties.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.RageContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 CoolDownTime, 2 DebugMessage and 3 OpResult of ShieldBlockContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.ShieldBlockContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Three-field layout identical to Bomb's: key 13 and four bytes for a non-zero
        // CoolDownTime.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // Tag 3, key 24. ShieldBlock shares its OpResult tag with the other three-field
            // containers, not with Rage or ShieldRush.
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
                    // Same enum exception path.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.ShieldBlockContainer Read(SollaRix.Services.Containers.Ultimates.ShieldBlockContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Same decoding loop. The caller's instance, if any, is filled in place.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.ShieldBlockContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // The varint is mapped through the table: 1 gives Ok, 3 gives Warning.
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
                            // Anything outside 0 to 3 raises an exception here.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // The fallback keeps the non-null guarantee for empty input.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.ShieldBlockContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of ShieldRushContainer in tag order. A null or zero value (for an enum,
    /// its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.ShieldRushContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // BrakingAcceleration holds tag 1 in this type, key 13, so CoolDownTime moves to tag 2 and
        // DebugMessage to tag 3. Readers for the other containers would put this float into
        // CoolDownTime.
        float brakingAcceleration = container.BrakingAcceleration;
        if (brakingAcceleration != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(brakingAcceleration, writer);
        }
        // CoolDownTime at tag 2 as a float: key (2 << 3) | 5 = 21.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        // DebugMessage at tag 3, key (3 << 3) | 2 = 26, length-prefixed as elsewhere.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // MaxDistance at tag 4 as a float, key 37, omitted when it equals 0f.
        float maxDistance = container.MaxDistance;
        if (maxDistance != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(maxDistance, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // OpResult at tag 5, key 40, the same slot Rage uses.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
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
        // StartSpeed closes the message at tag 6, key 53.
        float startSpeed = container.StartSpeed;
        if (startSpeed != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(startSpeed, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.ShieldRushContainer Read(SollaRix.Services.Containers.Ultimates.ShieldRushContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.ShieldRushContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Tag 1 is BrakingAcceleration here. Every other container in this set uses
                    // tag 1 for CoolDownTime or Id, so this case is specific to
                    // ShieldRushContainer.
                    container.BrakingAcceleration = reader.ReadSingle();
                    continue;
                case 2:
                    // CoolDownTime arrives at tag 2, matching Write's key 21.
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 3:
                    text = reader.ReadString();
                    // Tag 3 is the string for this type, and a non-null result replaces
                    // DebugMessage.
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 4:
                    container.MaxDistance = reader.ReadSingle();
                    continue;
                case 5:
                    // The enum is read at tag 5 with the shared table.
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
                case 6:
                    // Tag 6 is StartSpeed, the last known field. Tags 7 and above reach the
                    // default branch and are skipped.
                    container.StartSpeed = reader.ReadSingle();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // A ShieldRushContainer with constructor defaults is returned when no field was read.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.ShieldRushContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 7 of SnawBallContainer in tag order. A null or zero value (for an enum,
    /// its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.SnawBallContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Acceleration takes tag 1, key 13, and AdditionalTumbleDisatnce tag 2. CoolDownTime
        // therefore sits at tag 3 in this type.
        float acceleration = container.Acceleration;
        if (acceleration != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(acceleration, writer);
        }
        // Tag 2 as Fixed32 gives key 21. A float of 3f is written as 15 00 00 40 40.
        float additionalTumbleDisatnce = container.AdditionalTumbleDisatnce;
        if (additionalTumbleDisatnce != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(additionalTumbleDisatnce, writer);
        }
        // CoolDownTime at tag 3, key 29, a third tag position for the same property across these
        // containers.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            // DebugMessage at tag 4, key (4 << 3) | 2 = 34.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        float distance = container.Distance;
        if (distance != 0f)
        {
            // Distance at tag 5, key 45, written only when it is not 0f.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(distance, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // OpResult at tag 6, key 48, the highest enum tag in this set. The value table is
            // still 0 to 3.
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
                    // An unmapped enum value leaves key 48 written with no value, then throws.
                    break;
            }
        }
        float startSpeed = container.StartSpeed;
        if (startSpeed != 0f)
        {
            // StartSpeed at tag 7, key 61. ShieldRush puts StartSpeed at tag 6, so the two types
            // cannot read each other's StartSpeed.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(startSpeed, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.SnawBallContainer Read(SollaRix.Services.Containers.Ultimates.SnawBallContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Seven known tags. The loop accepts them in any order and skips the rest.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.SnawBallContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Tags 1 and 2 are both floats, so a swap between Acceleration and
                    // AdditionalTumbleDisatnce on one side would still decode without error but
                    // into the wrong property.
                    container.Acceleration = reader.ReadSingle();
                    continue;
                case 2:
                    container.AdditionalTumbleDisatnce = reader.ReadSingle();
                    continue;
                case 3:
                    // CoolDownTime is read at tag 3 here, matching Write's key 29.
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 4:
                    text = reader.ReadString();
                    // Tag 4 is the string for this type.
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 5:
                    container.Distance = reader.ReadSingle();
                    continue;
                case 6:
                    // Tag 6 holds the enum; tag 5, just above, is Distance as a float.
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
                            // Raw values outside the table raise an exception naming the enum
                            // type.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 7:
                    // StartSpeed at tag 7 completes the set of decoded fields.
                    container.StartSpeed = reader.ReadSingle();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // Non-null return for an empty message, matching the other readers.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.SnawBallContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of TimeDilationContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.TimeDilationContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Same first three tags as InvisibilityContainer: CoolDownTime 1, DebugMessage 2, Duration
        // 3.
        float coolDownTime = container.CoolDownTime;
        if (coolDownTime != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(coolDownTime, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Duration is a float at tag 3, key 29, omitted at 0f or -0f.
        float duration = container.Duration;
        if (duration != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(duration, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            // OpResult at tag 4, key 32, as in InvisibilityContainer.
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
        // TimeScaleFactor at tag 5, key 45. A factor of 0.5f is written as 2D 00 00 00 3F, while a
        // factor of exactly 0 is not written at all.
        float timeScaleFactor = container.TimeScaleFactor;
        if (timeScaleFactor != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(timeScaleFactor, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.TimeDilationContainer Read(SollaRix.Services.Containers.Ultimates.TimeDilationContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // The loop decodes tags 1 to 5 and skips any other field.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.TimeDilationContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.CoolDownTime = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // Duration is read at tag 3 as four bytes.
                    container.Duration = reader.ReadSingle();
                    continue;
                case 4:
                    // The enum at tag 4 uses the same table as every other reader in this set.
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
                            // An unknown raw value ends the read with an exception.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 5:
                    // TimeScaleFactor at tag 5. An omitted field leaves the constructed or
                    // passed-in value in place.
                    container.TimeScaleFactor = reader.ReadSingle();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // The fallback for input with no fields returns a default TimeDilationContainer.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.TimeDilationContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of UltimatesDataCatalogEntryContainer in tag order. A null or zero
    /// value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Id is a varint at tag 1, key 8, so Id 7 is written as 08 07. An Id of 0 is not written.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        // Name, Description and Icon are strings at tags 2, 3 and 4, with keys 18, 26 and 34, each
        // skipped only when null.
        string name = container.Name;
        if (name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        string description = container.Description;
        if (description != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(description, writer);
        }
        // Icon is written as its string with a length prefix. Nothing here checks its content.
        string icon = container.Icon;
        if (icon != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(icon, writer);
        }
        // The nested ultimate is typed as the interface, so its concrete class is only known at
        // run time. A null value omits tag 5 entirely.
        SollaRix.Services.Containers.Ultimates.IUltimateDataContainer ultimateContainer = container.UltimateContainer;
        if (ultimateContainer != null)
        {
            // Tag 5 uses the length-delimited wire type, key 42, because the nested object is a
            // sub-message rather than a scalar.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            // DynamicType: the concrete type's name travels with the value, and its knownTypes key
            // picks the Write.
            global::ProtoBuf.BclHelpers.WriteNetObject(ultimateContainer, writer, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer Read(SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        string text;
        // No rawValue local here: this type has no enum field, and its only non-scalar field is
        // the nested object at tag 5.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Id is read as a varint int32 and overwrites on repeats.
                    container.Id = reader.ReadInt32();
                    continue;
                case 2:
                    // The three string tags follow the same non-null rule, so an absent tag keeps
                    // the existing Name, Description or Icon.
                    text = reader.ReadString();
                    if (text != null) container.Name = text;
                    continue;
                case 3:
                    text = reader.ReadString();
                    if (text != null) container.Description = text;
                    continue;
                case 4:
                    text = reader.ReadString();
                    if (text != null) container.Icon = text;
                    continue;
                case 5:
                    {
                        // The current UltimateContainer goes in as the existing value, and the
                        // null type argument leaves the concrete type to what the stream carries.
                        // The result is cast to the interface, so an object that does not
                        // implement it fails with InvalidCastException.
                        SollaRix.Services.Containers.Ultimates.IUltimateDataContainer value = (SollaRix.Services.Containers.Ultimates.IUltimateDataContainer)global::ProtoBuf.BclHelpers.ReadNetObject(container.UltimateContainer, reader, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
                        // A null result does not clear UltimateContainer, so a container passed in
                        // keeps its previous nested object.
                        if (value != null) container.UltimateContainer = value;
                    }
                    continue;
                default:
                    // Tags above 5 are skipped, so extra fields added by a writer do not break
                    // this reader.
                    reader.SkipField();
                    continue;
            }
        }
        // A message with no fields returns a new entry with constructor defaults, and
        // UltimateContainer stays as the constructor leaves it.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }
}
#pragma warning restore 1591, 0612, 3021
