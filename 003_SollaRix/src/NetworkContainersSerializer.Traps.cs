/*
 * Turns the trap containers into protobuf bytes and back, with one static Write and one static
 * Read for each container type, told apart only by the type of the container parameter. Each Write
 * emits fields in ascending tag order and drops floats and ints equal to 0, null strings, null
 * arrays and enums whose underlying number is 0, so a container holding only such values encodes
 * to no bytes at all. Each Read loops over field headers until the reader returns 0, creating the
 * container lazily so that a caller's instance can be filled in place. The catalog pair nests: it
 * wraps every entry in a sub-item and calls the entry overloads, and the entry passes its
 * interface-typed trap member to protobuf-net's net-object helpers, which carry the concrete type
 * along with the value.
 */
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021

/// <summary>
/// Write and Read for the trap containers (keys 138 to 151), in the layout described in
/// NetworkContainersSerializer.ChatAndAchievements.cs.
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Writes fields 1 to 6 of BallistaMissileContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.BallistaMissileContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Each member is copied into a local once, so its getter runs a single time although the
        // value is both tested and written.
        float damage = container.Damage;
        // Only a value equal to 0f is skipped; since -0f == 0f a negative zero is dropped as well,
        // leaving the reading side with whatever its container already holds, while NaN compares
        // unequal and is written.
        if (damage != 0f)
        {
            // Fixed32 puts four little-endian IEEE 754 bytes after the key; the key for field 1 is
            // (1 << 3) | 5 = 0x0D, so a Damage of 1.5 goes out as 0D 00 00 C0 3F.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        // Only null is left out; an empty string is not null and still produces a header followed
        // by a length of 0.
        if (debugMessage != null)
        {
            // WireType.String is protobuf's length-delimited type: the key for field 2 is (2 << 3)
            // | 2 = 0x12, then comes the UTF-8 byte count as a varint, then the bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        float defenceRatingFactor = container.DefenceRatingFactor;
        // DefenceRatingFactor gets no range check; any non-zero value, negative or infinite
        // included, is sent unchanged as field 3 with key (3 << 3) | 5 = 0x1D.
        if (defenceRatingFactor != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(defenceRatingFactor, writer);
        }
        float maxDistance = container.MaxDistance;
        // MaxDistance follows the same zero rule as field 4, whose key is (4 << 3) | 5 = 0x25.
        if (maxDistance != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(maxDistance, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // The guard tests the enum's underlying C# number, while the switch below picks the wire
        // number by member, so the number sent does not have to follow the C# numbering.
        if ((int)opResult != 0)
        {
            // The header goes out before the switch chooses the varint that follows; with field 5
            // the key is (5 << 3) | 0 = 0x28, so Error is sent as 28 02.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    // The wire numbers 0 to 3 form the same table that each OpResult case of the
                    // Read overloads here maps back from, so a change to one side has to be made
                    // in every Write and Read that handles OpResult.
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
                    // A value matching none of the four members, such as an int cast to the enum,
                    // ends the write with an exception instead of putting an unmapped number on
                    // the wire.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        float speed = container.Speed;
        // Speed has the highest tag, 6, so it is written last to keep tag order; its key is (6 <<
        // 3) | 5 = 0x35.
        if (speed != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(speed, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.BallistaMissileContainer Read(SollaRix.Services.Containers.Traps.BallistaMissileContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // These locals are shared by every case of the loop: rawValue holds the enum's wire number
        // and text the string just read.
        int fieldNumber;
        int rawValue;
        string text;
        // ReadFieldHeader yields the next tag number, or 0 at the end of the stream or of the
        // enclosing sub-item, which ends the loop normally.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // Creation waits for the first field, so an instance passed in by the caller is filled
            // in place rather than replaced, and its values survive for every tag the stream does
            // not carry.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.BallistaMissileContainer();
                // NoteObject registers the new instance with the reader straight after
                // construction, before any member is set, as protobuf-net expects for the object
                // it is building.
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Scalar cases just assign, so if a tag occurs twice the later value wins,
                    // which is protobuf's merge rule for singular fields.
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    // Because of the check, a null result from ReadString leaves the DebugMessage
                    // the container already had.
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    container.DefenceRatingFactor = reader.ReadSingle();
                    continue;
                case 4:
                    container.MaxDistance = reader.ReadSingle();
                    continue;
                case 5:
                    // The number read is mapped back by value through the same 0 to 3 table that
                    // Write uses; a 2 on the wire, for example, sets Error whatever number Error
                    // has in C#.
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
                            // A number outside 0 to 3, say 7, throws here instead of being stored;
                            // unlike an unknown tag, which is skipped, an unknown value in a known
                            // tag stops the read.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                case 6:
                    container.Speed = reader.ReadSingle();
                    continue;
                default:
                    // SkipField uses the wire type of the header just read to pass over exactly
                    // that field's bytes, so a tag this layout does not know, such as 9, is
                    // ignored.
                    reader.SkipField();
                    continue;
            }
        }
        // Reached when the message had no fields at all, for instance one that Write encoded as
        // zero bytes; the caller then still gets a new, noted instance, or its own if it passed
        // one.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.BallistaMissileContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 8 of BallistaTrapContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.BallistaTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Tags here differ from BallistaMissileContainer for members of the same name:
        // DebugMessage is field 1 and DefenceRatingFactor is field 2, so each type's Read must
        // mirror its own Write and no other.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            // As field 1 a string header is (1 << 3) | 2 = 0x0A, so a DebugMessage of "ok" becomes
            // 0A 02 6F 6B.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        float defenceRatingFactor = container.DefenceRatingFactor;
        if (defenceRatingFactor != 0f)
        {
            // For field 2 the Fixed32 key is (2 << 3) | 5 = 0x15; every tag from 1 to 15 keeps its
            // key in a single byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(defenceRatingFactor, writer);
        }
        float launcherDamage = container.LauncherDamage;
        if (launcherDamage != 0f)
        {
            // LauncherDamage is field 3 with key 0x1D; like every float here it is dropped only
            // when exactly zero.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(launcherDamage, writer);
        }
        float launcherShootingPeriod = container.LauncherShootingPeriod;
        // LauncherShootingPeriod is sent unchecked, so a negative or infinite period goes out as
        // it is; only a period of exactly 0 is omitted and then stays whatever the reading
        // container holds.
        if (launcherShootingPeriod != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(launcherShootingPeriod, writer);
        }
        float missileDamage = container.MissileDamage;
        // MissileDamage, MissileMaxDistance and MissileSpeed take fields 5 to 7, with keys 0x2D,
        // 0x35 and 0x3D, and are written in that order.
        if (missileDamage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(missileDamage, writer);
        }
        float missileMaxDistance = container.MissileMaxDistance;
        if (missileMaxDistance != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(missileMaxDistance, writer);
        }
        float missileSpeed = container.MissileSpeed;
        if (missileSpeed != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(missileSpeed, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult is the last field here, 8, written after all seven floats; its key is (8 << 3)
        // | 0 = 0x40, so Warning goes out as 40 03.
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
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
                    // As in the other writers, an enum value that is not one of the four members
                    // ends the write with an exception.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.BallistaTrapContainer Read(SollaRix.Services.Containers.Traps.BallistaTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Fields may arrive in any order; the switch dispatches on the tag and not on position, so
        // a stream that carries OpResult before the floats reads the same.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.BallistaTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    // Tag 1 is the string in this layout, so bytes written for
                    // BallistaMissileContainer would present a Fixed32 header where this case
                    // expects a string.
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    container.DefenceRatingFactor = reader.ReadSingle();
                    continue;
                case 3:
                    container.LauncherDamage = reader.ReadSingle();
                    continue;
                case 4:
                    // LauncherShootingPeriod is stored as read, with no range check, just as Write
                    // sends it.
                    container.LauncherShootingPeriod = reader.ReadSingle();
                    continue;
                case 5:
                    container.MissileDamage = reader.ReadSingle();
                    continue;
                case 6:
                    container.MissileMaxDistance = reader.ReadSingle();
                    continue;
                case 7:
                    container.MissileSpeed = reader.ReadSingle();
                    continue;
                case 8:
                    // OpResult is tag 8 in this type, not 3, 5 or 6 as in others, so only this
                    // Read decodes it from this layout.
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
                            // A wire number above 3 or below 0 throws instead of leaving OpResult
                            // as it was.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    // Any tag other than 1 to 8 is passed over together with its value.
                    reader.SkipField();
                    continue;
            }
        }
        // As in every Read here, a message without fields still yields a container.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.BallistaTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Damage, 2 DebugMessage and 3 OpResult of CoalsTrapContainer in tag order. A
    /// null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.CoalsTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Coals, DiscthrowerMissile, Floormines, Hiddenarrows, Hiddenspikes and Wallmines all use
        // the same three tags for Damage, DebugMessage and OpResult, so equal values give
        // identical bytes and the type has to be known from outside the message.
        float damage = container.Damage;
        if (damage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        // DebugMessage sits at field 2 in this layout, key 0x12, between Damage and OpResult.
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // With OpResult at field 3 the key is (3 << 3) | 0 = 0x18, so Ok becomes 18 01.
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
                    // The exception stops the write after the header for field 3 has gone out.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.CoalsTrapContainer Read(SollaRix.Services.Containers.Traps.CoalsTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Read and Write for this type agree on three tags; changing a tag on one side only would
        // leave that value unread or set the wrong member on the other.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.CoalsTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Damage is taken as sent; a negative value is stored unchanged.
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // The raw varint becomes an int before the mapping, so an oversized number
                    // still reaches the default branch and throws.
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
                    // Tags 4 and above belong to no member of this type and are passed over.
                    reader.SkipField();
                    continue;
            }
        }
        // A zero-byte message, such as one whose three values were all left out by Write, ends
        // here with a new container.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.CoalsTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Damage, 2 DebugMessage and 3 OpResult of DiscthrowerMissileContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.DiscthrowerMissileContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Damage is field 1 with key 0x0D and is written only when it is not 0f.
        float damage = container.Damage;
        if (damage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        // A DebugMessage of null is left out, so the reading side keeps its own value for it.
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult is field 3 as in CoalsTrapContainer; an enum whose underlying number is 0
        // writes nothing.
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
                    // An unmapped enum value throws here rather than writing a number outside 0 to
                    // 3.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.DiscthrowerMissileContainer Read(SollaRix.Services.Containers.Traps.DiscthrowerMissileContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Each pass handles exactly one field; a stream holding Damage twice sets it twice and
        // keeps the second value.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.DiscthrowerMissileContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // The four Fixed32 bytes are turned back into the float that Write sent, so 0D
                    // 00 00 C0 3F gives 1.5.
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // The wire numbers 0 to 3 map back to Nop, Ok, Error and Warning in that
                    // order.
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
                            // An unknown wire number ends the read with an exception, so the
                            // container is not returned.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    // Unknown tags are passed over, so extra fields in the stream leave this
                    // container's members untouched.
                    reader.SkipField();
                    continue;
            }
        }
        // When the caller passed null and no field arrived, a new container is still made and
        // noted.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.DiscthrowerMissileContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 LauncherDamage and 3 OpResult of DiscthrowerTrapContainer in
    /// tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.DiscthrowerTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Unlike DiscthrowerMissileContainer, this layout starts with DebugMessage and carries
        // LauncherDamage as field 2, so the two Discthrower types are not interchangeable on the
        // wire.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        float launcherDamage = container.LauncherDamage;
        // LauncherDamage is omitted only when it is exactly zero; as field 2 its key is 0x15.
        if (launcherDamage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(launcherDamage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult is field 3 here too, key 0x18; the guard tests the enum's C# number, not the
        // wire number.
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
                    // A value matching none of the four members throws, as in every Write here.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.DiscthrowerTrapContainer Read(SollaRix.Services.Containers.Traps.DiscthrowerTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.DiscthrowerTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                // Tag 1 carries the string in this layout; the null check keeps the existing
                // DebugMessage when no text is produced.
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // LauncherDamage is stored exactly as read, with no bounds applied.
                    container.LauncherDamage = reader.ReadSingle();
                    continue;
                case 3:
                    // The varint is mapped through the shared 0 to 3 table before it is assigned.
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
                    // Every tag other than 1, 2 or 3 is passed over.
                    reader.SkipField();
                    continue;
            }
        }
        // An empty message still yields a noted container, so callers never have to test for null.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.DiscthrowerTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Damage, 2 DebugMessage, 3 OpResult and 4 ShokingDuration of
    /// ElectroshockersTrapContainer in tag order. A null or zero value (for an enum, its 0) is left
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.ElectroshockersTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Damage opens the layout at field 1; a zero value leaves it out.
        float damage = container.Damage;
        if (damage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult is written before ShokingDuration because its tag, 3, is lower.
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
        // ShokingDuration has the highest tag, 4, so it is written after OpResult although it is a
        // float like Damage; its key is 0x25.
        float shokingDuration = container.ShokingDuration;
        if (shokingDuration != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(shokingDuration, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.ElectroshockersTrapContainer Read(SollaRix.Services.Containers.Traps.ElectroshockersTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // The loop accepts the four tags in any order and overwrites a member if its tag repeats.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.ElectroshockersTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // OpResult arrives as tag 3 and is mapped back through the same table used for
                    // every type here.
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
                case 4:
                    // ShokingDuration is stored as read, so a negative duration sent by Write
                    // comes back unchanged.
                    container.ShokingDuration = reader.ReadSingle();
                    continue;
                default:
                    // Tags 5 and above, or any other unknown tag, are passed over with their
                    // values.
                    reader.SkipField();
                    continue;
            }
        }
        // A message with no fields still gives the caller a container.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.ElectroshockersTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of FlametowerTrapContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.FlametowerTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Damage is field 1 here; the influence members take fields 3 to 5 after DebugMessage.
        float damage = container.Damage;
        if (damage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // InfluenceStepDamage and InfluenceStepDuration are Fixed32 fields 3 and 4, keys 0x1D and
        // 0x25, each left out only when exactly zero.
        float influenceStepDamage = container.InfluenceStepDamage;
        if (influenceStepDamage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(influenceStepDamage, writer);
        }
        float influenceStepDuration = container.InfluenceStepDuration;
        if (influenceStepDuration != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(influenceStepDuration, writer);
        }
        int influenceStepsTotal = container.InfluenceStepsTotal;
        // InfluenceStepsTotal is an int sent as a plain varint, not zigzag: 3 becomes 28 03, but
        // any negative count takes ten bytes because it is sign-extended to 64 bits.
        if (influenceStepsTotal != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(influenceStepsTotal, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult comes last at field 6; its key is (6 << 3) | 0 = 0x30, so Ok goes out as 30 01.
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
                    // An enum value that is not one of the four members throws instead of being
                    // written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.FlametowerTrapContainer Read(SollaRix.Services.Containers.Traps.FlametowerTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // The loop maps tags 1 to 6 to their members; tags 3 to 5 are the influence values written
        // above.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.FlametowerTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // InfluenceStepDamage and InfluenceStepDuration are stored as read, with no
                    // range check.
                    container.InfluenceStepDamage = reader.ReadSingle();
                    continue;
                case 4:
                    container.InfluenceStepDuration = reader.ReadSingle();
                    continue;
                case 5:
                    // ReadInt32 reverses the varint, so the ten-byte form of a negative count
                    // comes back as the same int.
                    container.InfluenceStepsTotal = reader.ReadInt32();
                    continue;
                case 6:
                    // OpResult is tag 6 here, so this case must stay in step with field 6 in
                    // Write.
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
                    // Unknown tags are passed over without changing any member.
                    reader.SkipField();
                    continue;
            }
        }
        // A zero-byte message, such as one with all six values left out, ends here with a new
        // container.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.FlametowerTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Damage, 2 DebugMessage and 3 OpResult of FloorminesTrapContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.FloorminesTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Floormines uses the three-field layout shared with Coals and the other mine and arrow
        // types: Damage 1, DebugMessage 2, OpResult 3.
        float damage = container.Damage;
        if (damage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // A container whose OpResult has underlying number 0 writes no field 3, and the reader
        // then keeps its own OpResult.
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
                    // An unmapped enum value throws, leaving the written message incomplete.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.FloorminesTrapContainer Read(SollaRix.Services.Containers.Traps.FloorminesTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Tags are handled as they come, so the layout tolerates any field order.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.FloorminesTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Damage is stored as read; a repeated tag 1 replaces the earlier value.
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // The raw number is mapped back through the 0 to 3 table shared by all Read
                    // overloads here.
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
                    // Unknown tags are passed over, so this Read accepts bytes carrying more
                    // fields than it knows.
                    reader.SkipField();
                    continue;
            }
        }
        // With no fields read, the container is made here so that the result is never null.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.FloorminesTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Damage, 2 DebugMessage and 3 OpResult of HiddenarrowsTrapContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.HiddenarrowsTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Hiddenarrows writes the same three tags as Floormines, so equal values give identical
        // bytes.
        float damage = container.Damage;
        if (damage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        // A null DebugMessage writes nothing; a non-null one is written even if it is empty.
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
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
                    // As in the other writers, an unnamed enum value stops the write with an
                    // exception.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.HiddenarrowsTrapContainer Read(SollaRix.Services.Containers.Traps.HiddenarrowsTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // The loop continues until the reader reports 0 at the end of the message or sub-item.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.HiddenarrowsTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    // Tag 2 carries the string; a null result keeps the current DebugMessage.
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // An OpResult wire number of 0 sets Nop, 1 sets Ok, 2 sets Error and 3 sets
                    // Warning.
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
                    // Tags outside 1 to 3 are passed over with their values.
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.HiddenarrowsTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Damage, 2 DebugMessage and 3 OpResult of HiddenspikesTrapContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.HiddenspikesTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Hiddenspikes also uses the Damage 1, DebugMessage 2, OpResult 3 layout, so its bytes
        // match those of the other three-field types.
        float damage = container.Damage;
        if (damage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // The guard leaves out an enum whose underlying number is 0, and the switch picks the wire
        // number by member.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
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
                    // An enum value outside the four members throws instead of being written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.HiddenspikesTrapContainer Read(SollaRix.Services.Containers.Traps.HiddenspikesTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // Each field header is handled once; a repeated tag overwrites the member set earlier.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.HiddenspikesTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // OpResult is tag 3; its number is checked against the 0 to 3 table before it
                    // is stored.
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
                    // Unknown tags are skipped, so only tags 1 to 3 change this container.
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.HiddenspikesTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 InfluenceStepDamage, 3 OpResult and 4 Speed of
    /// ThreadmillTrapContainer in tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.ThreadmillTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Threadmill starts with DebugMessage at field 1, then InfluenceStepDamage, OpResult and
        // Speed at 2, 3 and 4.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // InfluenceStepDamage is field 2 with key 0x15 and is left out only when exactly zero.
        float influenceStepDamage = container.InfluenceStepDamage;
        if (influenceStepDamage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(influenceStepDamage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult sits between the two floats because tag order, not member type, decides the
        // sequence; its key is 0x18.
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
        // Speed is written last as field 4, key 0x25; a negative speed is sent unchanged.
        float speed = container.Speed;
        if (speed != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(speed, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.ThreadmillTrapContainer Read(SollaRix.Services.Containers.Traps.ThreadmillTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // The four tags are read in any order, and a later copy of a tag replaces the earlier
        // value.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.ThreadmillTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // InfluenceStepDamage is stored as read, with no range check.
                    container.InfluenceStepDamage = reader.ReadSingle();
                    continue;
                case 3:
                    // Tag 3 is OpResult in this layout, mapped back through the shared 0 to 3
                    // table.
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
                case 4:
                    // Speed arrives as tag 4 and is stored exactly as sent.
                    container.Speed = reader.ReadSingle();
                    continue;
                default:
                    // Any other tag is passed over with its value.
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.ThreadmillTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes field 1 (Entries) of TrapsDataCatalogContainer in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.TrapsDataCatalogContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The catalog has only this one field; a null array and an empty one both write nothing,
        // so after a round trip the reader cannot tell them apart and Entries stays as the reading
        // container had it.
        SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] entries = container.Entries;
        if (entries != null)
        {
            // Each element becomes its own field-1 record in array order, the usual protobuf form
            // for repeated messages; two entries give two records, each starting with key 0x0A.
            foreach (SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer item in entries)
            {
                // WireType.String marks the record as length-delimited, so the entry's bytes
                // follow a length prefix.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem opens the nested message, and EndSubItem later fills in its length
                // once the entry's bytes are known, so the two calls must stay paired around the
                // nested Write.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // The element's declared type selects the entry Write, which reads members of item
                // directly, so the array must not hold null elements.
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
    private static SollaRix.Services.Containers.Traps.TrapsDataCatalogContainer Read(SollaRix.Services.Containers.Traps.TrapsDataCatalogContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // The catalog knows only tag 1; every other tag goes to SkipField.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.TrapsDataCatalogContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Entries already present, from a caller's instance or from an earlier run
                        // of tag 1, are kept, and the newly read ones are appended after them.
                        SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] old = container.Entries;
                        // The list collects only this run, because the number of entries is not
                        // known until TryReadFieldHeader stops matching.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer>();
                        // reader.FieldNumber is the tag just read, 1, and is used to recognise
                        // further entries of the same run.
                        int field = reader.FieldNumber;
                        // The header of the first entry has already been consumed by
                        // ReadFieldHeader, so a do-while reads at least one entry before
                        // TryReadFieldHeader is consulted.
                        do
                        {
                            // StartSubItem reads the entry's length prefix and limits the reader
                            // to those bytes, so the entry Read sees 0 at the entry's end instead
                            // of running into the catalog's next field.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The cast selects the entry overload, since a bare null would match
                            // every Read; passing null makes each element a new instance.
                            list.Add(Read((SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer)null, reader));
                            // EndSubItem restores the outer limit; TryReadFieldHeader then
                            // consumes the next header only if it is field 1 again and leaves any
                            // other header for the outer loop.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // For example, with 2 entries held and 3 just read, count is 2 and merged
                        // gets 5 slots; the old entries fill slots 0 and 1, the new ones 2 to 4.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] merged = new SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[count + list.Count];
                        // A null or empty old array skips the copy, so a first run simply becomes
                        // the new array.
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        // A new array is assigned on every run, so entries split by another tag,
                        // as in 1, 1, 2, 1, are all kept in order; an instance passed in by the
                        // caller gets its array replaced, not changed in place.
                        container.Entries = merged;
                    }
                    continue;
                default:
                    // Tags other than 1 are passed over together with their values.
                    reader.SkipField();
                    continue;
            }
        }
        // With no fields read, the catalog comes back new, and its Entries are whatever the type's
        // constructor sets.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.TrapsDataCatalogContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 TowerBuildingId and 2 TrapContainer of TrapsDataCatalogEntryContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // TowerBuildingId is an int varint at field 1, key 0x08, so 12 becomes 08 0C; an id of 0
        // is not sent, and a negative one takes ten bytes.
        int towerBuildingId = container.TowerBuildingId;
        if (towerBuildingId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerBuildingId, writer);
        }
        // TrapContainer is declared as the ITrapDataContainer interface, so its concrete type is
        // not known here and no fixed overload call can write it.
        SollaRix.Services.Containers.Traps.ITrapDataContainer trapContainer = container.TrapContainer;
        if (trapContainer != null)
        {
            // The net-object value is length-delimited, so field 2 uses WireType.String, with key
            // (2 << 3) | 2 = 0x12.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            // DynamicType: the concrete type's name travels with the value, and its knownTypes key
            // picks the Write.
            global::ProtoBuf.BclHelpers.WriteNetObject(trapContainer, writer, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer Read(SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // When called from the catalog Read, this loop runs inside the entry's length limit, so
        // ReadFieldHeader returns 0 at the end of one entry.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // A catalog entry is always read with null, so this branch builds the entry on its
            // first field.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // TowerBuildingId is stored as read; the id is not checked against anything.
                    container.TowerBuildingId = reader.ReadInt32();
                    continue;
                case 2:
                    {
                        // The current TrapContainer is passed in as the object to read into; with
                        // key -1 and a null type, DynamicType leaves the concrete type to the
                        // stream, and UseConstructor lets the reader build it through its
                        // constructor.
                        SollaRix.Services.Containers.Traps.ITrapDataContainer value = (SollaRix.Services.Containers.Traps.ITrapDataContainer)global::ProtoBuf.BclHelpers.ReadNetObject(container.TrapContainer, reader, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
                        // A null result leaves the existing TrapContainer in place; the cast above
                        // throws if the object read does not implement ITrapDataContainer.
                        if (value != null) container.TrapContainer = value;
                    }
                    continue;
                default:
                    // Tags other than 1 and 2 are passed over.
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 Damage, 2 DebugMessage and 3 OpResult of WallminesTrapContainer in tag
    /// order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Traps.WallminesTrapContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Wallmines shares the Damage 1, DebugMessage 2, OpResult 3 layout with the other simple
        // trap types.
        float damage = container.Damage;
        if (damage != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(damage, writer);
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // An enum whose underlying number is 0 writes no field 3, so the reading container keeps
        // its own OpResult.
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
                    // An unnamed enum value stops the write with an exception, as in every Write
                    // here.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Traps.WallminesTrapContainer Read(SollaRix.Services.Containers.Traps.WallminesTrapContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        // The loop reads tags until 0, in whatever order they arrive.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Traps.WallminesTrapContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    container.Damage = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // OpResult's wire number goes through the shared 0 to 3 table; any other
                    // number throws.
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
                    // Unknown tags are skipped, so only Damage, DebugMessage and OpResult can
                    // change.
                    reader.SkipField();
                    continue;
            }
        }
        // A message with no fields still gives back a new, noted container.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Traps.WallminesTrapContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }
}
#pragma warning restore 1591, 0612, 3021
