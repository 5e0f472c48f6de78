/*
 * Encodes and decodes reference-data, sequence, shield and startup containers in protobuf wire
 * format by hand, with one static Write and one static Read overload per container type, chosen by
 * the argument's static type. Write emits members under fixed field numbers in ascending order. It
 * wraps each nested container in StartSubItem and EndSubItem and hands it to that type's own
 * Write. Read loops over field headers until the current message ends, creates its target lazily,
 * dispatches on the field number, skips unknown numbers and merges repeats into the target. Enums
 * go through explicit switches both ways, so wire numbers are fixed per member name. An element's
 * format is shared by every container that embeds it.
 */
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021

/// <summary>
/// Write and Read for the reference, sequence, shield and startup containers (keys 107 to 125), in the layout described in
/// NetworkContainersSerializer.ChatAndAchievements.cs.
/// </summary>
public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Writes fields 1 to 6 of TowerBuildingCharItemContainer in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // GetType is compared with != rather than tested with is, so a derived class is handed to
        // ThrowUnexpectedSubtype along with the expected type, not just an unrelated one. Read
        // below only ever constructs this exact class and skips tags it does not know. Extra
        // members of a subtype therefore could not come back from the wire.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer), container.GetType());
        }
        // CharId travels as a protobuf int32 varint. For example, 300 becomes the two bytes AC 02
        // after the header, and a negative id is sign-extended to ten bytes. An id of 0 writes no
        // header at all, so on read the member keeps the receiving instance's own value.
        int charId = container.CharId;
        if (charId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(charId, writer);
        }
        // Only null suppresses the field. An empty string is still written as header 2 plus a zero
        // length byte and reads back as "". So null and "" stay distinguishable as long as the
        // receiving instance starts with DebugMessage null.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // The omission test looks at the enum's numeric value, while the switch below matches by
        // member. Whichever member has numeric value 0 is therefore never written, and the
        // receiver sees the field as absent rather than as that member.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            // Wire numbers are fixed per member name: Nop 0, Ok 1, Error 2, Warning 3. Changing
            // the numbers declared on OperationResult leaves the stream unchanged. Adding a
            // member, however, needs a new case here and in every reader's matching switch, or the
            // new member falls to the default branch.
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
                    // The header for tag 3 is already in the output when this runs. An integer
                    // cast to OperationResult that is not one of the four named members, such as
                    // (OperationResult)9, ends up here.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Tags in this container follow the alphabetical order of member names: CharId,
        // DebugMessage, OpResult, TbLevel, TbType, TowerBuilingId. The wire only carries the
        // numbers, so renaming a member must keep its number the same in both Write and Read.
        int tbLevel = container.TbLevel;
        if (tbLevel != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tbLevel, writer);
        }
        SollaRix.Services.Enums.TowerBuildings.TbTypes tbType = container.TbType;
        // For TbTypes the switch starts at GoldMine with wire value 1 and no case writes 0, so
        // values on the wire run from 1 to 14. The numeric zero check on this line decides
        // omission before the switch is entered.
        if ((int)tbType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            // Example: TbTypes.Portal writes header (5, Variant), which is the single byte 0x28,
            // followed by the varint 12 (0x0C). Read's case 12 maps it back to Portal. Both
            // switches must stay in step when a building type is added or renumbered.
            switch (tbType)
            {
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldMine:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaMine:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.StraightTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldStorage:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaStorage:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Trap:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Building:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.TownHall:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Forge:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Tavern:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Portal:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.LTurnTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.TTurnTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                    break;
                default:
                    // Any TbTypes value outside the fourteen named members reaches this call after
                    // header 5 has already been written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, tbType);
                    break;
            }
        }
        // TowerBuilingId is the last tag, 6. Write always emits tags in ascending order, but Read
        // dispatches on each header's number and accepts them in any order.
        int towerBuilingId = container.TowerBuilingId;
        if (towerBuilingId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerBuilingId, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer Read(SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // These three locals are scratch space reused by every case. fieldNumber holds the current
        // tag, rawValue the undecoded enum integer, and text the string before its null test.
        int fieldNumber;
        int rawValue;
        string text;
        // ReadFieldHeader returns 0 at the end of the current message, or at the end of the
        // enclosing sub-item's byte range, which ends the loop. Every case ends in continue, so
        // control always comes back here for the next header.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created only when the first field arrives. A caller-supplied
            // container is filled in place, and a null one is allocated only once there is data
            // for it. A message with no fields at all is handled after the loop.
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer();
                // NoteObject registers the new instance with the reader right after construction
                // and before any member is set. Reference-tracked data later in the stream can
                // then resolve to this object.
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Scalar tags overwrite. If tag 1 appears twice, first with 5 and then with 8,
                    // CharId ends as 8, following protobuf's last-one-wins rule for non-repeated
                    // fields.
                    container.CharId = reader.ReadInt32();
                    continue;
                case 2:
                    text = reader.ReadString();
                    // The null test keeps an existing DebugMessage in place if ReadString yields
                    // null. An empty string on the wire is assigned as "".
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // The raw integer is decoded first, and only a recognized number changes
                    // OpResult: 2 sets Error and 3 sets Warning. The value is never cast directly,
                    // so the enum's declared numbers play no part here.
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
                            // An unrecognized number such as 7 is passed to ThrowEnumException
                            // together with the enum type. This branch assigns nothing, so
                            // OpResult is never set to the unknown number.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    // The break statements above only leave the inner switch. This continue then
                    // moves the outer loop on to the next field header.
                    continue;
                case 4:
                    container.TbLevel = reader.ReadInt32();
                    continue;
                case 5:
                    // Wire values 1 to 14 map to TbTypes members and there is no case for 0. An
                    // explicit 0 on the wire therefore takes the default branch, while a missing
                    // tag 5 simply leaves TbType untouched.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldMine;
                            break;
                        case 2:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaMine;
                            break;
                        case 3:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.StraightTile;
                            break;
                        case 4:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldStorage;
                            break;
                        case 5:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaStorage;
                            break;
                        case 6:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Trap;
                            break;
                        case 7:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Building;
                            break;
                        case 8:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.TownHall;
                            break;
                        case 9:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Forge;
                            break;
                        case 10:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Tavern;
                            break;
                        case 11:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder;
                            break;
                        case 12:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Portal;
                            break;
                        case 13:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.LTurnTile;
                            break;
                        case 14:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.TTurnTile;
                            break;
                        default:
                            // Any wire value outside 1 to 14, including 0, is passed to
                            // ThrowEnumException along with the TbTypes type.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.TowerBuildings.TbTypes), rawValue);
                            break;
                    }
                    continue;
                case 6:
                    // Tag 6 lands in TowerBuilingId, the last member written by Write above. It is
                    // a plain int32 read that overwrites on repeat.
                    container.TowerBuilingId = reader.ReadInt32();
                    continue;
                default:
                    // SkipField consumes the payload of an unknown tag according to the wire type
                    // in its header. Fields this reader does not know are stepped over rather than
                    // misread as the next header.
                    reader.SkipField();
                    continue;
            }
        }
        // Reached only when the message had no fields and no instance was passed in. For example,
        // a zero-length entry inside DesignDataContainer's tag 12 still yields a default object.
        // The array then keeps one slot for each entry on the wire.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 6 of CommonPropertEntryContainer in tag order. A null or zero value (for
    /// an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // ThrowUnexpectedSubtype is reached before any member of this entry is written. A list
        // writer calling in may already have opened the entry's sub-item, though.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer), container.GetType());
        }
        // DebugMessage is tag 1 here but tag 2 in TowerBuildingCharItemContainer. Each container
        // numbers its own members in the alphabetical order of their names (DebugMessage, Id,
        // OpResult, PropDesc, PropType, PropValue). A tag for the same property name cannot be
        // copied from one container to another.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Id is a string in this container, so it goes out length-delimited under WireType.String,
        // unlike the int Id of the gem, shield and sequence containers. The header's wire type has
        // to match the write call, or a reader misparses the bytes that follow.
        string id = container.Id;
        if (id != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(id, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        // OpResult sits at tag 3, between Id and PropDesc. It is encoded with the same
        // member-by-member switch used throughout this class.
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
        // PropDesc, PropType and PropValue are independent, and each one that is null is omitted
        // on its own. An entry can carry a PropValue with no PropType or PropDesc, and the reader
        // leaves the missing ones as the instance already had them.
        string propDesc = container.PropDesc;
        if (propDesc != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(propDesc, writer);
        }
        string propType = container.PropType;
        if (propType != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(propType, writer);
        }
        // PropValue, tag 6, is the last field. An empty value is still written, so "" and null
        // stay distinct on the wire.
        string propValue = container.PropValue;
        if (propValue != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(propValue, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer Read(SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // The same scratch locals as in every reader. In this one, rawValue is used only by tag 3.
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // Tags 1 and 2 are both strings. Swapping the numbers in only one of Write or
                    // Read would raise no error; DebugMessage and Id would silently trade values.
                    // Keep the two methods' numbers identical.
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.Id = text;
                    continue;
                case 3:
                    // Tag 3 decodes through the fixed four-member table, so wire 0 always means
                    // Nop whatever numeric value Nop is declared with.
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
                    // Tags 4, 5 and 6 are read the same way. A repeated tag overwrites, so if
                    // PropValue appears twice the later string is kept.
                    text = reader.ReadString();
                    if (text != null) container.PropDesc = text;
                    continue;
                case 5:
                    text = reader.ReadString();
                    if (text != null) container.PropType = text;
                    continue;
                case 6:
                    text = reader.ReadString();
                    if (text != null) container.PropValue = text;
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // An empty sub-message yields an entry with every member at its constructor value.
        // CommonPropertyListContainer's reader still adds that entry to its list.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 CommonPropertEntryContainersList, 2 DebugMessage and 3 OpResult of
    /// CommonPropertyListContainer in tag order. A null or zero value (for an enum, its 0) is left
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check applies to the list container itself. Each entry is checked again
        // by its own writer inside the loop.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer), container.GetType());
        }
        // The member is read once into a local, so the null test and the loop see the same list
        // reference.
        System.Collections.Generic.List<SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer> commonPropertEntryContainersList = container.CommonPropertEntryContainersList;
        // A null list and an empty list both write nothing for tag 1, so after a round trip the
        // reader cannot tell them apart. An empty list here arrives as whatever the receiving
        // instance holds, possibly null.
        if (commonPropertEntryContainersList != null)
        {
            // Each entry gets its own tag-1 header, which is the unpacked form of a repeated
            // message. Three entries produce three (1, String) headers, each followed by a length
            // prefix and that entry's fields.
            foreach (SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer item in commonPropertEntryContainersList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem opens a length-delimited region and returns a token. Write fills
                // the region, and EndSubItem with that same token closes it and fixes its length,
                // so the three calls must stay paired and in this order. Each element must be
                // non-null, since its writer reads the members directly.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // Overload resolution picks the CommonPropertEntryContainer writer because item
                // has that static type. The element's own exact-type check runs inside it.
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // DebugMessage and OpResult come after the entries because the entries hold tag 1. The
        // wire format does not require scalars to come before collections.
        string debugMessage = container.DebugMessage;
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
    private static SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer Read(SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // This member is a List, so an existing list is reused and appended to. A
                        // new list is created only when the member is null.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer> old = container.CommonPropertEntryContainersList;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer>();
                        // FieldNumber is the tag just read, 1 here. It is kept so that
                        // TryReadFieldHeader consumes the next header only when it repeats this
                        // same tag.
                        int field = reader.FieldNumber;
                        do
                        {
                            // The reader's StartSubItem reads the length prefix and limits the
                            // nested Read to that many bytes, so ReadFieldHeader inside returns 0
                            // at the end of the entry. EndSubItem restores the outer limit and
                            // must receive the token from this same call.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing null makes the entry reader create a new object for every
                            // element instead of merging into an earlier one. The cast selects the
                            // overload.
                            list.Add(Read((SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The setter is called only when a new list was created. A reused list was
                        // changed in place and needs no assignment.
                        if (!object.ReferenceEquals(old, list)) container.CommonPropertEntryContainersList = list;
                    }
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
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // A message with no fields yields an empty list container whose entry list is whatever its
        // constructor sets.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 14 of DesignDataContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.DesignDataContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard is per level. Every nested element below is checked again by its own writer,
        // so a subtype anywhere in the tree is caught at its own level.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.DesignDataContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.DesignDataContainer), container.GetType());
        }
        // Every collection member of this container is an array. Each non-null array is walked in
        // index order with every element written under the same tag, so the wire order equals
        // array order and Read rebuilds the elements in that order.
        SollaRix.Services.Containers.Champions.ChampionTypeContainer[] championTypeContainers = container.ChampionTypeContainers;
        if (championTypeContainers != null)
        {
            foreach (SollaRix.Services.Containers.Champions.ChampionTypeContainer item in championTypeContainers)
            {
                // Tag numbers here follow the alphabetical order of member names, from
                // ChampionTypeContainers at 1 to UltimatesDataCatalogEntryContainers at 14.
                // DebugMessage (4) and OpResult (8) fall between the arrays.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // Write(item) is resolved at compile time from the array's element type, here to
                // the ChampionTypeContainer overload.
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Champion catalog entries go to tag 2. An empty array writes nothing, just like a null
        // one.
        SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer[] championsCatalogEntryContainers = container.ChampionsCatalogEntryContainers;
        if (championsCatalogEntryContainers != null)
        {
            foreach (SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer item in championsCatalogEntryContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Although named as a list, this member is an array. Its elements use the same
        // CommonPropertEntryContainer writer as CommonPropertyListContainer, so an entry has a
        // single format in both places.
        SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer[] commonPropertEntryContainersList = container.CommonPropertEntryContainersList;
        if (commonPropertEntryContainersList != null)
        {
            foreach (SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer item in commonPropertEntryContainersList)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // DebugMessage is interleaved at tag 4. The layout does not group scalars and collections,
        // and Read accepts any order.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Gem resource segments go to tag 5 and gem time segments to tag 6. They are separate
        // types with separate writers, even though both carry Gems, Id and OpResult; only the time
        // segment also has a TimeSpan.
        SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer[] gemResSigmentItemContainers = container.GemResSigmentItemContainers;
        if (gemResSigmentItemContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer item in gemResSigmentItemContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer[] gemTimeSigmentItemContainers = container.GemTimeSigmentItemContainers;
        if (gemTimeSigmentItemContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer item in gemTimeSigmentItemContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Level and experience entries at tag 7 use the same writer as
        // LevelsExperienceListContainer's entries, including the 64-bit Experience field.
        SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer[] levelsExperienceEntryContainers = container.LevelsExperienceEntryContainers;
        if (levelsExperienceEntryContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer item in levelsExperienceEntryContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // OpResult is the only scalar enum in this container. It sits at tag 8 because of its
        // name's position among the members.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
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
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
        // Shield entries at tag 9 carry two TimeSpan fields of their own, written by the
        // ShieldEntryContainer overload further down.
        SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] shieldEntryContainers = container.ShieldEntryContainers;
        if (shieldEntryContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.Shield.ShieldEntryContainer item in shieldEntryContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Tag 10 elements go through the StorageRobberyLimitEntryContainer writer, which puts a
        // float under WireType.Fixed32 at its own tag 1.
        SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] storageRobberyLimitEntryContainers = container.StorageRobberyLimitEntryContainers;
        if (storageRobberyLimitEntryContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer item in storageRobberyLimitEntryContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Catalog items go to tag 11 through their own overload, selected from the array's element
        // type.
        SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] tbCatalogItemContainers = container.TbCatalogItemContainers;
        if (tbCatalogItemContainers != null)
        {
            foreach (SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer item in tbCatalogItemContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Tag 12 elements use the TowerBuildingCharItemContainer writer at the top of this class,
        // including its TbTypes switch. An unmapped building type in any element reaches
        // ThrowEnumException inside this loop.
        SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer[] towerBuildingCharItemContainers = container.TowerBuildingCharItemContainers;
        if (towerBuildingCharItemContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer item in towerBuildingCharItemContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Trap catalog entries go to tag 13, each as its own length-prefixed sub-item.
        SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] trapsDataCatalogEntryContainers = container.TrapsDataCatalogEntryContainers;
        if (trapsDataCatalogEntryContainers != null)
        {
            foreach (SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer item in trapsDataCatalogEntryContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Tag 14 ends the layout. A new member added to this container needs a fresh tag here and
        // a matching case in Read, because the reading side skips unknown tags without notice.
        SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer[] ultimatesDataCatalogEntryContainers = container.UltimatesDataCatalogEntryContainers;
        if (ultimatesDataCatalogEntryContainers != null)
        {
            foreach (SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer item in ultimatesDataCatalogEntryContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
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
    private static SollaRix.Services.Containers.References.DesignDataContainer Read(SollaRix.Services.Containers.References.DesignDataContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.DesignDataContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            // Cases 1 to 3, 5 to 7 and 9 to 14 all fill array members with the same
            // collect-then-merge pattern. Only tag 4 (DebugMessage) and tag 8 (OpResult) are
            // scalars.
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The current array is captured before reading, because new elements are
                        // appended after it rather than replacing it.
                        SollaRix.Services.Containers.Champions.ChampionTypeContainer[] old = container.ChampionTypeContainers;
                        // An array cannot grow in place, so the new elements are first gathered in
                        // a fresh List.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionTypeContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionTypeContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is read into a new object by passing null, and the cast
                            // selects the ChampionTypeContainer reader.
                            list.Add(Read((SollaRix.Services.Containers.Champions.ChampionTypeContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // count is 0 for a null array. Example: an existing array of 2 plus 3 new
                        // entries gives a merged length of 5, with the old entries at indexes 0
                        // and 1 and the new ones at 2 to 4.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Champions.ChampionTypeContainer[] merged = new SollaRix.Services.Containers.Champions.ChampionTypeContainer[count + list.Count];
                        // The copy is skipped when count is 0, which also keeps a null old array
                        // from being dereferenced.
                        if (count != 0) old.CopyTo(merged, 0);
                        // The new elements start at index count, right after the copied ones.
                        list.CopyTo(merged, count);
                        // A new array is always assigned, even when old was non-null. Code holding
                        // the previous array does not see the added entries.
                        container.ChampionTypeContainers = merged;
                    }
                    continue;
                case 2:
                    {
                        SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer[] old = container.ChampionsCatalogEntryContainers;
                        // Tag 2 follows the same steps: gather into a list, then copy old and new
                        // into one array whose length is the sum of both.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer[] merged = new SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.ChampionsCatalogEntryContainers = merged;
                    }
                    continue;
                case 3:
                    {
                        SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer[] old = container.CommonPropertEntryContainersList;
                        // Tag 3 rebuilds CommonPropertEntryContainersList as an array, while the
                        // same element type sits in a List inside CommonPropertyListContainer.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer[] merged = new SollaRix.Services.Containers.References.CommonProperties.CommonPropertEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.CommonPropertEntryContainersList = merged;
                    }
                    continue;
                case 4:
                    // DebugMessage at tag 4 is the first scalar in this layout. A later tag 4
                    // overwrites it.
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 5:
                    {
                        SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer[] old = container.GemResSigmentItemContainers;
                        // Tag 5 collects resource segments. Their reader handles a 64-bit
                        // Resourses field at the segments' own tag 5.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer[] merged = new SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.GemResSigmentItemContainers = merged;
                    }
                    continue;
                case 6:
                    {
                        SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer[] old = container.GemTimeSigmentItemContainers;
                        // A second run of tag 6 later in the message is appended after the first.
                        // Runs of 2 and then 1 entries give a time-segment array of 3.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer[] merged = new SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.GemTimeSigmentItemContainers = merged;
                    }
                    continue;
                case 7:
                    {
                        SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer[] old = container.LevelsExperienceEntryContainers;
                        // Level entries at tag 7 are merged into the array, not into a List as in
                        // LevelsExperienceListContainer.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer[] merged = new SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.LevelsExperienceEntryContainers = merged;
                    }
                    continue;
                case 8:
                    // OpResult at tag 8 decodes through the same four-member switch as every
                    // reader here.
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
                case 9:
                    {
                        SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] old = container.ShieldEntryContainers;
                        // Shield entries at tag 9 are decoded with both of their TimeSpan fields
                        // by the ShieldEntryContainer reader below.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Shield.ShieldEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Shield.ShieldEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Shield.ShieldEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] merged = new SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.ShieldEntryContainers = merged;
                    }
                    continue;
                case 10:
                    {
                        SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] old = container.StorageRobberyLimitEntryContainers;
                        // Tag 10 reuses the StorageRobberyLimitEntryContainer reader, so the float
                        // at the entry's tag 1 is read with ReadSingle.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] merged = new SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.StorageRobberyLimitEntryContainers = merged;
                    }
                    continue;
                case 11:
                    {
                        SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] old = container.TbCatalogItemContainers;
                        // Tag 11 catalog items are decoded by their own overload, selected from
                        // the cast.
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] merged = new SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.TbCatalogItemContainers = merged;
                    }
                    continue;
                case 12:
                    {
                        // Elements for tag 12 are decoded by the TowerBuildingCharItemContainer
                        // reader at the top of this class. That reader passes a wire value of 0
                        // for TbType to ThrowEnumException.
                        SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer[] old = container.TowerBuildingCharItemContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer[] merged = new SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.TowerBuildingCharItemContainers = merged;
                    }
                    continue;
                case 13:
                    {
                        SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] old = container.TrapsDataCatalogEntryContainers;
                        // Trap catalog entries at tag 13 are merged like every other array here.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] merged = new SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.TrapsDataCatalogEntryContainers = merged;
                    }
                    continue;
                case 14:
                    {
                        SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer[] old = container.UltimatesDataCatalogEntryContainers;
                        // Tag 14 is the last known tag. Anything higher reaches the default case.
                        System.Collections.Generic.List<SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer[] merged = new SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.UltimatesDataCatalogEntryContainers = merged;
                    }
                    continue;
                default:
                    // Tags outside 1 to 14 are consumed by SkipField. A member added on the
                    // writing side without a case here is dropped on read.
                    reader.SkipField();
                    continue;
            }
        }
        // An empty message still produces a container whose arrays are left as its constructor
        // sets them.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.DesignDataContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of GemResSigmentItemContainer in tag order. A null or zero value (for
    /// an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type guard runs once per segment. When called from a parent's loop, it runs
        // for every element.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer), container.GetType());
        }
        // Tags here are DebugMessage 1, Gems 2, Id 3, OpResult 4 and Resourses 5, again in the
        // alphabetical order of member names.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Gems is an int written as a Variant int32. For example, 150 gems become header 0x10
        // followed by the two bytes 0x96 0x01.
        int gems = container.Gems;
        if (gems != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(gems, writer);
        }
        // Id is an int here, at tag 3, unlike the string Id of CommonPropertEntryContainer.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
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
        // Resourses is a long written with WriteInt64, so values beyond the int range, such as
        // 3,000,000,000, are carried in full. Read uses the matching ReadInt64 for tag 5.
        long resourses = container.Resourses;
        if (resourses != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(resourses, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer Read(SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // Gems and Id are plain int32 reads that overwrite on repeat.
                    container.Gems = reader.ReadInt32();
                    continue;
                case 3:
                    container.Id = reader.ReadInt32();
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
                case 5:
                    // ReadInt64 pairs with the WriteInt64 used for tag 5.
                    container.Resourses = reader.ReadInt64();
                    continue;
                default:
                    // Unknown tags in a segment are skipped within the segment's byte range. The
                    // surrounding list reader then continues with the next entry.
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 GemResSigmentItemContainers and 3 OpResult of
    /// GemResSigmentsInfoContainer in tag order. A null or zero value (for an enum, its 0) is left
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard covers the info container. Each segment is checked again by its own writer
        // inside the loop.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer), container.GetType());
        }
        // DebugMessage is tag 1 here and the segments are tag 2, again in name order.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // This info container holds a List rather than an array, so Read below appends into the
        // existing list instead of building a new array.
        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer> gemResSigmentItemContainers = container.GemResSigmentItemContainers;
        if (gemResSigmentItemContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer item in gemResSigmentItemContainers)
            {
                // Each element's body is produced by the GemResSigmentItemContainer writer above,
                // wrapped in its own length-prefixed sub-item.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // OpResult is tag 3, after the segments.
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
    private static SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer Read(SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer();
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
                        // The existing list is reused, or a new one is created, as in
                        // CommonPropertyListContainer.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer> old = container.GemResSigmentItemContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each segment is read into a fresh object and added in wire order.
                            list.Add(Read((SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Only a newly created list is assigned back to the member.
                        if (!object.ReferenceEquals(old, list)) container.GemResSigmentItemContainers = list;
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
            container = new SollaRix.Services.Containers.References.Gems.GemResSigmentsInfoContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of GemTimeSigmentItemContainer in tag order. A null or zero value (for
    /// an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type guard for the time segment mirrors the resource segment's.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer), container.GetType());
        }
        // Tags 1 to 4 match the resource segment's layout. Only tag 5 differs: a TimeSpan here, a
        // long there.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        int gems = container.Gems;
        if (gems != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(gems, writer);
        }
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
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
        // TimeSpan.Zero is omitted. Any other span, including a negative one, is written.
        System.TimeSpan timeSpan = container.TimeSpan;
        if (timeSpan != System.TimeSpan.Zero)
        {
            // The header uses WireType.String because BclHelpers writes a TimeSpan as a nested
            // length-delimited value, not as a bare varint. The header and the helper must agree,
            // which is why this is not Variant.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(timeSpan, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer Read(SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // Gems at tag 2 overwrites on repeat, like every scalar here.
                    container.Gems = reader.ReadInt32();
                    continue;
                case 3:
                    container.Id = reader.ReadInt32();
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
                case 5:
                    // ReadTimeSpan reads that nested value back. A repeated tag 5 overwrites, and
                    // a missing tag 5 leaves TimeSpan as the instance had it.
                    container.TimeSpan = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 GemTimeSigmentItemContainers and 3 OpResult of
    /// GemTimeSigmentsInfoContainer in tag order. A null or zero value (for an enum, its 0) is left
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard covers the time-segment info container only. Each element is checked by the
        // item writer.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // This is a List member like GemResSigmentsInfoContainer's, so the two info containers
        // share one layout: DebugMessage 1, entries 2, OpResult 3.
        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer> gemTimeSigmentItemContainers = container.GemTimeSigmentItemContainers;
        if (gemTimeSigmentItemContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer item in gemTimeSigmentItemContainers)
            {
                // Each element is written as a separate tag-2 sub-item. A null element must not
                // appear, since its writer dereferences it.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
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
    private static SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer Read(SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer();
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
                        // The existing list is reused, or a new one is made, so repeated runs of
                        // tag 2 all land in one list.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer> old = container.GemTimeSigmentItemContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each time segment is read into a fresh object, including its nested
                            // TimeSpan.
                            list.Add(Read((SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The setter runs only when the list was newly created.
                        if (!object.ReferenceEquals(old, list)) container.GemTimeSigmentItemContainers = list;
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
            container = new SollaRix.Services.Containers.References.Gems.GemTimeSigmentsInfoContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 Experience, 3 Level and 4 OpResult of
    /// LevelsExperienceEntryContainer in tag order. A null or zero value (for an enum, its 0) is
    /// left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard applies to each level entry, whether it is written on its own or from a
        // parent's loop.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Experience is a long at tag 2 and Level an int at tag 3. Read pairs them with ReadInt64
        // and ReadInt32 respectively.
        long experience = container.Experience;
        if (experience != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(experience, writer);
        }
        // A Level of 0 is omitted like any other zero, so it reads back as the receiving
        // instance's own Level.
        int level = container.Level;
        if (level != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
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
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer Read(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // ReadInt64 matches the 64-bit write of Experience. Large totals beyond the
                    // int range are kept.
                    container.Experience = reader.ReadInt64();
                    continue;
                case 3:
                    // Level at tag 3 is a plain int32 that overwrites on repeat.
                    container.Level = reader.ReadInt32();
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
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 LevelsExperienceEntryContainers and 3 OpResult of
    /// LevelsExperienceListContainer in tag order. A null or zero value (for an enum, its 0) is
    /// left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard covers the list container. Each entry is checked again by the entry writer.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // A List member: null and empty both write nothing for tag 2.
        System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer> levelsExperienceEntryContainers = container.LevelsExperienceEntryContainers;
        if (levelsExperienceEntryContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer item in levelsExperienceEntryContainers)
            {
                // Each entry goes out as its own tag-2 sub-item through the
                // LevelsExperienceEntryContainer writer above.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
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
    private static SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer Read(SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer();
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
                        // The existing list is reused or created, and entries are appended in wire
                        // order.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer> old = container.LevelsExperienceEntryContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Only a newly created list is assigned back.
                        if (!object.ReferenceEquals(old, list)) container.LevelsExperienceEntryContainers = list;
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
            container = new SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 5 of StorageRobberyLimitEntryContainer in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // AmountMul is a float sent as Fixed32, always four bytes after the header. The != 0f test
        // omits both 0f and -0f, since they compare equal, while NaN compares unequal to
        // everything and is therefore written.
        float amountMul = container.AmountMul;
        if (amountMul != 0f)
        {
            // Example: 1.5f writes header 0x0D, then the four bytes 00 00 C0 3F, which is IEEE 754
            // single precision in little-endian order.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(amountMul, writer);
        }
        // DebugMessage is tag 2 because the names run AmountMul, DebugMessage, MaxResourceCount,
        // OpResult, TownHallLevel.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // MaxResourceCount is a Variant int32 at tag 3. A value of 0 is omitted.
        int maxResourceCount = container.MaxResourceCount;
        if (maxResourceCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxResourceCount, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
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
        // TownHallLevel is the last tag, 5. A level of 0 is omitted and reads back as the
        // instance's own value.
        int townHallLevel = container.TownHallLevel;
        if (townHallLevel != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(townHallLevel, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer Read(SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // ReadSingle consumes the four fixed bytes of tag 1, matching the Fixed32
                    // header written above. A varint read would take the wrong number of bytes.
                    container.AmountMul = reader.ReadSingle();
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // MaxResourceCount at tag 3 overwrites on repeat.
                    container.MaxResourceCount = reader.ReadInt32();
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
                case 5:
                    // TownHallLevel at tag 5 is a plain int32 read.
                    container.TownHallLevel = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 Entries and 3 OpResult of StorageRobberyLimitListContainer
    /// in tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Raid.StorageRobberyLimitListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // DebugMessage is tag 1 and Entries tag 2 in this list container.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Entries is an array. Each element is written through the entry writer above, and
        // elements must be non-null.
        SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] entries = container.Entries;
        if (entries != null)
        {
            foreach (SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer item in entries)
            {
                // Each element gets its own tag-2 header and length-prefixed body, in array order.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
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
    private static SollaRix.Services.Containers.References.Raid.StorageRobberyLimitListContainer Read(SollaRix.Services.Containers.References.Raid.StorageRobberyLimitListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Raid.StorageRobberyLimitListContainer();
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
                        // The current Entries array is kept so that new entries can be appended
                        // after it.
                        SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] old = container.Entries;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        // Example: with 4 existing entries and a run of 2 on the wire, merged has
                        // length 6, with the new entries at indexes 4 and 5.
                        SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] merged = new SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        // A new array is always stored in Entries, replacing the old reference.
                        container.Entries = merged;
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
            container = new SollaRix.Services.Containers.References.Raid.StorageRobberyLimitListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 7 of ShieldEntryContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Shield.ShieldEntryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard applies to each shield entry before its spans are written.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.Shield.ShieldEntryContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.Shield.ShieldEntryContainer), container.GetType());
        }
        // CooldownSpan (tag 1) and DurationSpan (tag 3) are both TimeSpans written by BclHelpers
        // under WireType.String. Each is omitted only when it is exactly TimeSpan.Zero.
        System.TimeSpan cooldownSpan = container.CooldownSpan;
        if (cooldownSpan != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(cooldownSpan, writer);
        }
        // DebugMessage sits at tag 2, between the two spans, because of the alphabetical order of
        // member names.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        System.TimeSpan durationSpan = container.DurationSpan;
        if (durationSpan != System.TimeSpan.Zero)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteTimeSpan(durationSpan, writer);
        }
        // Id is a Variant int32 at tag 4.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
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
        // PriceInGems is a Variant int32 at tag 6. A price of 0 is omitted.
        int priceInGems = container.PriceInGems;
        if (priceInGems != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(priceInGems, writer);
        }
        // Title is tag 7. An empty title is written, while a null one is omitted.
        string title = container.Title;
        if (title != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(title, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.References.Shield.ShieldEntryContainer Read(SollaRix.Services.Containers.References.Shield.ShieldEntryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Shield.ShieldEntryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    // ReadTimeSpan decodes the nested value for CooldownSpan and overwrites any
                    // earlier value.
                    container.CooldownSpan = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 2:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 3:
                    // DurationSpan at tag 3 is decoded the same way as CooldownSpan.
                    container.DurationSpan = global::ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                    continue;
                case 4:
                    container.Id = reader.ReadInt32();
                    continue;
                case 5:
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
                    // PriceInGems at tag 6 is a plain int32 read.
                    container.PriceInGems = reader.ReadInt32();
                    continue;
                case 7:
                    text = reader.ReadString();
                    // Title keeps its previous value if ReadString yields null.
                    if (text != null) container.Title = text;
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.Shield.ShieldEntryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult and 3 ShieldEntryContainers of ShieldListContainer
    /// in tag order. A null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.References.Shield.ShieldListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard covers the shield list. Each entry is checked by the entry writer.
        if (container.GetType() != typeof(SollaRix.Services.Containers.References.Shield.ShieldListContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.References.Shield.ShieldListContainer), container.GetType());
        }
        // Here OpResult is tag 2 and the entries tag 3, so the scalars come before the collection
        // in this container.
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
        // ShieldEntryContainers is an array. Each element is written as its own tag-3 sub-item
        // through the ShieldEntryContainer writer.
        SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] shieldEntryContainers = container.ShieldEntryContainers;
        if (shieldEntryContainers != null)
        {
            foreach (SollaRix.Services.Containers.References.Shield.ShieldEntryContainer item in shieldEntryContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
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
    private static SollaRix.Services.Containers.References.Shield.ShieldListContainer Read(SollaRix.Services.Containers.References.Shield.ShieldListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.References.Shield.ShieldListContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // OpResult at tag 2 decodes through the shared four-member table.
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
                    {
                        // The current array is captured so that new entries are appended after it.
                        SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] old = container.ShieldEntryContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Shield.ShieldEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Shield.ShieldEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Shield.ShieldEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        // merged has room for the old entries plus the newly read ones. With no
                        // old array it holds only the new ones.
                        SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] merged = new SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        // A fresh array is stored each time a run of tag 3 is read.
                        container.ShieldEntryContainers = merged;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.References.Shield.ShieldListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 9 of SequenceItemContainer in tag order. A null or zero value (for an
    /// enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Sequences.SequenceItemContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard applies to each sequence item, alone or in a list.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Sequences.SequenceItemContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Sequences.SequenceItemContainer), container.GetType());
        }
        // Tags 1 to 9 follow member-name order: DebugMessage, Id, MaxUpgradeLevel, OpResult,
        // Quantity, SequenceIndex, TbType, TowerBuildingId, TowerHouseLevel.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Id is a Variant int32 at tag 2. An id of 0 is omitted.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        // MaxUpgradeLevel is a Variant int32 at tag 3. A value of 0 is omitted.
        int maxUpgradeLevel = container.MaxUpgradeLevel;
        if (maxUpgradeLevel != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxUpgradeLevel, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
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
        // Quantity is a Variant int32 at tag 5. A quantity of 0 is omitted.
        int quantity = container.Quantity;
        if (quantity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
        }
        // A SequenceIndex of 0 is omitted. An item at index 0 carries no tag 6 and reads back with
        // the receiving instance's own SequenceIndex.
        int sequenceIndex = container.SequenceIndex;
        if (sequenceIndex != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(sequenceIndex, writer);
        }
        // TbType uses the same 1 to 14 mapping as TowerBuildingCharItemContainer, but at tag 7
        // instead of tag 5. Both writers and both readers must change together when TbTypes gains
        // a member.
        SollaRix.Services.Enums.TowerBuildings.TbTypes tbType = container.TbType;
        if ((int)tbType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            switch (tbType)
            {
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldMine:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaMine:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.StraightTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldStorage:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaStorage:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Trap:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Building:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.TownHall:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Forge:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Tavern:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.Portal:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.LTurnTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                    break;
                case SollaRix.Services.Enums.TowerBuildings.TbTypes.TTurnTile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                    break;
                default:
                    // Reached for any TbTypes value outside the fourteen mapped members, after
                    // header 7 has been written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, tbType);
                    break;
            }
        }
        // TowerBuildingId is tag 8 and TowerHouseLevel tag 9, both Variant int32 values omitted
        // when 0.
        int towerBuildingId = container.TowerBuildingId;
        if (towerBuildingId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerBuildingId, writer);
        }
        int towerHouseLevel = container.TowerHouseLevel;
        if (towerHouseLevel != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(towerHouseLevel, writer);
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Sequences.SequenceItemContainer Read(SollaRix.Services.Containers.Sequences.SequenceItemContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Sequences.SequenceItemContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // Id at tag 2 is a plain int32 read that overwrites on repeat.
                    container.Id = reader.ReadInt32();
                    continue;
                case 3:
                    // MaxUpgradeLevel at tag 3 is a plain int32 read.
                    container.MaxUpgradeLevel = reader.ReadInt32();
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
                case 5:
                    // Quantity (tag 5) and SequenceIndex (tag 6) are plain int32 reads.
                    container.Quantity = reader.ReadInt32();
                    continue;
                case 6:
                    container.SequenceIndex = reader.ReadInt32();
                    continue;
                case 7:
                    // Tag 7 decodes through the same 1 to 14 table as
                    // TowerBuildingCharItemContainer's tag 5. Wire 0 has no case.
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 1:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldMine;
                            break;
                        case 2:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaMine;
                            break;
                        case 3:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.StraightTile;
                            break;
                        case 4:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.GoldStorage;
                            break;
                        case 5:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.ManaStorage;
                            break;
                        case 6:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Trap;
                            break;
                        case 7:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Building;
                            break;
                        case 8:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.TownHall;
                            break;
                        case 9:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Forge;
                            break;
                        case 10:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Tavern;
                            break;
                        case 11:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.HutBuilder;
                            break;
                        case 12:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.Portal;
                            break;
                        case 13:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.LTurnTile;
                            break;
                        case 14:
                            container.TbType = SollaRix.Services.Enums.TowerBuildings.TbTypes.TTurnTile;
                            break;
                        default:
                            // Wire values outside 1 to 14, including 0, go to ThrowEnumException
                            // with the TbTypes type.
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.TowerBuildings.TbTypes), rawValue);
                            break;
                    }
                    continue;
                case 8:
                    // TowerBuildingId at tag 8 and TowerHouseLevel at tag 9 close the known tags.
                    container.TowerBuildingId = reader.ReadInt32();
                    continue;
                case 9:
                    container.TowerHouseLevel = reader.ReadInt32();
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Sequences.SequenceItemContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 OpResult and 3 SequenceItemListContainers of
    /// SequenceItemListContainer in tag order. A null or zero value (for an enum, its 0) is left
    /// out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Sequences.SequenceItemListContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard covers the list container. Each item is checked by the item writer.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Sequences.SequenceItemListContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Sequences.SequenceItemListContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // OpResult is tag 2 and the items tag 3, so the scalars precede the collection here.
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
        // SequenceItemListContainers holds SequenceItemContainer elements in an array. Each
        // element is written as a tag-3 sub-item in array order.
        SollaRix.Services.Containers.Sequences.SequenceItemContainer[] sequenceItemListContainers = container.SequenceItemListContainers;
        if (sequenceItemListContainers != null)
        {
            foreach (SollaRix.Services.Containers.Sequences.SequenceItemContainer item in sequenceItemListContainers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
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
    private static SollaRix.Services.Containers.Sequences.SequenceItemListContainer Read(SollaRix.Services.Containers.Sequences.SequenceItemListContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Sequences.SequenceItemListContainer();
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
                    {
                        // The current array is kept so that a later run of tag 3 can be appended
                        // to it.
                        SollaRix.Services.Containers.Sequences.SequenceItemContainer[] old = container.SequenceItemListContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Sequences.SequenceItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Sequences.SequenceItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Sequences.SequenceItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        // Example: an existing array of 3 and a run of 5 on the wire give an array
                        // of 8, old items first.
                        SollaRix.Services.Containers.Sequences.SequenceItemContainer[] merged = new SollaRix.Services.Containers.Sequences.SequenceItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        // A new array is assigned each time a run of tag 3 is read.
                        container.SequenceItemListContainers = merged;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Sequences.SequenceItemListContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 DebugMessage, 2 Id and 3 OpResult of ShieldProcessContainer in tag order. A
    /// null or zero value (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Shield.ShieldProcessContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The guard applies before the smallest layout in this class: DebugMessage 1, Id 2,
        // OpResult 3, with no collections.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Shield.ShieldProcessContainer))
        {
            ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Shield.ShieldProcessContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Id is a Variant int32 at tag 2. An id of 0 is omitted and reads back as the instance's
        // own Id.
        int id = container.Id;
        if (id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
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
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
            }
        }
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Unknown fields are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Shield.ShieldProcessContainer Read(SollaRix.Services.Containers.Shield.ShieldProcessContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Shield.ShieldProcessContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 2:
                    // Id at tag 2 is a plain int32 read that overwrites on repeat.
                    container.Id = reader.ReadInt32();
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
            container = new SollaRix.Services.Containers.Shield.ShieldProcessContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Same contract as the other readers: fills the passed container or creates one, and never
    /// returns null. Repeated entries are appended to what the member already holds. Unknown fields
    /// are skipped.
    /// </summary>
    private static SollaRix.Services.Containers.Startup.DesignDataRepositoryContainer Read(SollaRix.Services.Containers.Startup.DesignDataRepositoryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Startup.DesignDataRepositoryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            // This reader handles tags 1 to 16. It fills many of the same element types as
            // DesignDataContainer, but under other numbers: ChampionTypeContainer elements are tag
            // 4 here and tag 1 there, so the two layouts are not interchangeable.
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Achievements at tag 1 are merged into the existing array with the same
                        // collect-then-copy steps used throughout.
                        SollaRix.Services.Containers.Achievement.AchievementEntryContainer[] old = container.Achievements;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.AchievementEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.AchievementEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Achievement.AchievementEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Achievement.AchievementEntryContainer[] merged = new SollaRix.Services.Containers.Achievement.AchievementEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Achievements = merged;
                    }
                    continue;
                case 2:
                    {
                        // Buildings at tag 2 hold TbCatalogItemContainer elements, read by the
                        // same overload as DesignDataContainer's tag 11.
                        SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] old = container.Buildings;
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[] merged = new SollaRix.Services.Containers.TowerBuildings.Catalog.TbCatalogItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Buildings = merged;
                    }
                    continue;
                case 3:
                    {
                        // ChampionToBuildingItems at tag 3 hold TowerBuildingCharItemContainer
                        // elements, read by the reader at the top of this class.
                        SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer[] old = container.ChampionToBuildingItems;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer[] merged = new SollaRix.Services.Containers.References.Chars.TowerBuildingCharItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.ChampionToBuildingItems = merged;
                    }
                    continue;
                case 4:
                    {
                        // ChampionTypes at tag 4 are merged into the existing array.
                        SollaRix.Services.Containers.Champions.ChampionTypeContainer[] old = container.ChampionTypes;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionTypeContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionTypeContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Champions.ChampionTypeContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Champions.ChampionTypeContainer[] merged = new SollaRix.Services.Containers.Champions.ChampionTypeContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.ChampionTypes = merged;
                    }
                    continue;
                case 5:
                    {
                        // Champions at tag 5 hold ChampionsCatalogEntryContainer elements.
                        SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer[] old = container.Champions;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer[] merged = new SollaRix.Services.Containers.Champions.ChampionsCatalogEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Champions = merged;
                    }
                    continue;
                case 6:
                    {
                        // Tag 6 is a single nested message, not a repeated one. The existing
                        // CommonProperties is passed in, so a second tag-6 occurrence merges into
                        // the same object, overwriting its scalars and appending to its entry
                        // list, rather than replacing it.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // When CommonProperties is null, the list reader creates a new object.
                        // That reader never returns null, so the assignment below runs each time,
                        // storing the same reference when an instance was passed in.
                        SollaRix.Services.Containers.References.CommonProperties.CommonPropertyListContainer value = Read(container.CommonProperties, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (value != null) container.CommonProperties = value;
                    }
                    continue;
                case 7:
                    // DebugMessage is tag 7 here.
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 8:
                    {
                        // GemsResourcesPriceLevels at tag 8 use the GemResSigmentItemContainer
                        // reader, including its 64-bit Resourses.
                        SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer[] old = container.GemsResourcesPriceLevels;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer[] merged = new SollaRix.Services.Containers.References.Gems.GemResSigmentItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.GemsResourcesPriceLevels = merged;
                    }
                    continue;
                case 9:
                    {
                        // GemsToTimePriceLevels at tag 9 use the GemTimeSigmentItemContainer
                        // reader, including its TimeSpan.
                        SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer[] old = container.GemsToTimePriceLevels;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer[] merged = new SollaRix.Services.Containers.References.Gems.GemTimeSigmentItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.GemsToTimePriceLevels = merged;
                    }
                    continue;
                case 10:
                    {
                        // Tag 10 is a List member, appended in place like the list containers,
                        // unlike the array members around it.
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer> old = container.LevelsExperienceEntryContainers;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer> list = old ?? new System.Collections.Generic.List<SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.LevelsExperience.LevelsExperienceEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The list is assigned back only when it was newly created.
                        if (!object.ReferenceEquals(old, list)) container.LevelsExperienceEntryContainers = list;
                    }
                    continue;
                case 11:
                    // OpResult at tag 11 decodes through the shared four-member table.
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
                case 12:
                    {
                        // Shields at tag 12 are merged into the existing array.
                        SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] old = container.Shields;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Shield.ShieldEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Shield.ShieldEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Shield.ShieldEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[] merged = new SollaRix.Services.Containers.References.Shield.ShieldEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Shields = merged;
                    }
                    continue;
                case 13:
                    {
                        // StorageRobberyLimits at tag 13 use the entry reader with the Fixed32
                        // float at its tag 1.
                        SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] old = container.StorageRobberyLimits;
                        System.Collections.Generic.List<SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[] merged = new SollaRix.Services.Containers.References.Raid.StorageRobberyLimitEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.StorageRobberyLimits = merged;
                    }
                    continue;
                case 14:
                    {
                        // TilesSequenceItems at tag 14 use the SequenceItemContainer reader,
                        // including its TbTypes table at tag 7.
                        SollaRix.Services.Containers.Sequences.SequenceItemContainer[] old = container.TilesSequenceItems;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Sequences.SequenceItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Sequences.SequenceItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Sequences.SequenceItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Sequences.SequenceItemContainer[] merged = new SollaRix.Services.Containers.Sequences.SequenceItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.TilesSequenceItems = merged;
                    }
                    continue;
                case 15:
                    {
                        // TrapsData at tag 15 is merged like every other array here.
                        SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] old = container.TrapsData;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[] merged = new SollaRix.Services.Containers.Traps.TrapsDataCatalogEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.TrapsData = merged;
                    }
                    continue;
                case 16:
                    {
                        // UltimatesData at tag 16 is the last known tag.
                        SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer[] old = container.UltimatesData;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer[] merged = new SollaRix.Services.Containers.Ultimates.UltimatesDataCatalogEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.UltimatesData = merged;
                    }
                    continue;
                default:
                    // Tags above 16, or any tag without a case, are consumed by SkipField.
                    reader.SkipField();
                    continue;
            }
        }
        // An empty startup message still yields a container, with every member at its constructor
        // value.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Startup.DesignDataRepositoryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes fields 1 to 15 of InstanceDataRepositoryContainer in tag order. A null or zero value
    /// (for an enum, its 0) is left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Startup.InstanceDataRepositoryContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // The collection members are arrays, apart from the two single nested members
        // DamagedStructuresListContainer (tag 5) and Player (tag 10), which are written once each
        // when non-null.
        SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer[] buildingBoosts = container.BuildingBoosts;
        if (buildingBoosts != null)
        {
            // Each boost entry is written as its own tag-1 sub-item. Elements must be non-null,
            // since their writer reads the members directly.
            foreach (SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer item in buildingBoosts)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Champion graves go to tag 2 through their own overload.
        SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer[] championGraves = container.ChampionGraves;
        if (championGraves != null)
        {
            foreach (SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer item in championGraves)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Player champions go to tag 3. Champion assignments for buildings follow at tag 4.
        SollaRix.Services.Containers.Champions.PlayerChampionContainer[] champions = container.Champions;
        if (champions != null)
        {
            foreach (SollaRix.Services.Containers.Champions.PlayerChampionContainer item in champions)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer[] championsForBuildings = container.ChampionsForBuildings;
        if (championsForBuildings != null)
        {
            foreach (SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer item in championsForBuildings)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // DamagedStructuresListContainer is a single nested message: one header, one sub-item and
        // one Write call, with nothing written when it is null.
        SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer damagedStructuresListContainer = container.DamagedStructuresListContainer;
        if (damagedStructuresListContainer != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(damagedStructuresListContainer, writer);
            Write(damagedStructuresListContainer, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // DebugMessage is tag 6 here.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // Events go to tag 7, each as a length-prefixed sub-item.
        SollaRix.Services.Containers.Events.EventItemContainer[] events = container.Events;
        if (events != null)
        {
            foreach (SollaRix.Services.Containers.Events.EventItemContainer item in events)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Finished buildings go to tag 8, and buildings in progress to tag 14.
        SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer[] finishedBuildings = container.FinishedBuildings;
        if (finishedBuildings != null)
        {
            foreach (SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer item in finishedBuildings)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // OpResult is tag 9, encoded with the shared four-member switch.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if ((int)opResult != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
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
        // Player is written once at tag 10 when non-null, between OpResult and the achievement
        // arrays.
        SollaRix.Services.Containers.Credentials.PlayerContainer player = container.Player;
        if (player != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Achievement rewards go to tag 11 and achievements to tag 12.
        SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer[] playerAchievementRewards = container.PlayerAchievementRewards;
        if (playerAchievementRewards != null)
        {
            foreach (SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer item in playerAchievementRewards)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer[] playerAchievements = container.PlayerAchievements;
        if (playerAchievements != null)
        {
            foreach (SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer item in playerAchievements)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Social network entries go to tag 13.
        SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer[] playerSocialNetworks = container.PlayerSocialNetworks;
        if (playerSocialNetworks != null)
        {
            foreach (SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer item in playerSocialNetworks)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer[] progressBuildings = container.ProgressBuildings;
        if (progressBuildings != null)
        {
            foreach (SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer item in progressBuildings)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // PvE maps at tag 15 are the last field.
        SollaRix.Services.Containers.Maps.MapGeneralInfoContainer[] pveMaps = container.PveMaps;
        if (pveMaps != null)
        {
            foreach (SollaRix.Services.Containers.Maps.MapGeneralInfoContainer item in pveMaps)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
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
    private static SollaRix.Services.Containers.Startup.InstanceDataRepositoryContainer Read(SollaRix.Services.Containers.Startup.InstanceDataRepositoryContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        int rawValue;
        string text;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Startup.InstanceDataRepositoryContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Tags 1 to 4, 7, 8 and 11 to 15 use the collect-then-merge steps for
                        // arrays. Tags 5 and 10 are single nested messages, and 6 and 9 are
                        // scalars.
                        SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer[] old = container.BuildingBoosts;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // Example: existing BuildingBoosts of 1 plus a run of 2 gives an array of
                        // 3, old entry first.
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer[] merged = new SollaRix.Services.Containers.Boost.TbBoostInfoItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.BuildingBoosts = merged;
                    }
                    continue;
                case 2:
                    {
                        // Champion graves at tag 2 are merged into the existing array.
                        SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer[] old = container.ChampionGraves;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer[] merged = new SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.ChampionGraves = merged;
                    }
                    continue;
                case 3:
                    {
                        // Player champions at tag 3 are merged into the existing array.
                        SollaRix.Services.Containers.Champions.PlayerChampionContainer[] old = container.Champions;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Champions.PlayerChampionContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Champions.PlayerChampionContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Champions.PlayerChampionContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Champions.PlayerChampionContainer[] merged = new SollaRix.Services.Containers.Champions.PlayerChampionContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Champions = merged;
                    }
                    continue;
                case 4:
                    {
                        // Champion assignments for buildings at tag 4 are merged into the existing
                        // array.
                        SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer[] old = container.ChampionsForBuildings;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer[] merged = new SollaRix.Services.Containers.Champions.PlayerChampionBuildingContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.ChampionsForBuildings = merged;
                    }
                    continue;
                case 5:
                    {
                        // Tag 5 passes the existing DamagedStructuresListContainer to its reader,
                        // so repeats merge into one object. The member is set only when the reader
                        // returns a non-null value.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        SollaRix.Services.Containers.TowerBuildings.Damage.StructuresDamageListContainer value = Read(container.DamagedStructuresListContainer, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (value != null) container.DamagedStructuresListContainer = value;
                    }
                    continue;
                case 6:
                    // DebugMessage is tag 6 and overwrites on repeat.
                    text = reader.ReadString();
                    if (text != null) container.DebugMessage = text;
                    continue;
                case 7:
                    {
                        // Events at tag 7 are merged into the existing array.
                        SollaRix.Services.Containers.Events.EventItemContainer[] old = container.Events;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Events.EventItemContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Events.EventItemContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Events.EventItemContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Events.EventItemContainer[] merged = new SollaRix.Services.Containers.Events.EventItemContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.Events = merged;
                    }
                    continue;
                case 8:
                    {
                        // Finished buildings at tag 8 are merged into the existing array.
                        SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer[] old = container.FinishedBuildings;
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer[] merged = new SollaRix.Services.Containers.TowerBuildings.Completed.TbBuiltContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.FinishedBuildings = merged;
                    }
                    continue;
                case 9:
                    // OpResult at tag 9 decodes through the shared four-member table.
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
                case 10:
                    {
                        // Tag 10 reads Player within its own byte range, passing the current
                        // Player so that it is filled in place when one exists.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        SollaRix.Services.Containers.Credentials.PlayerContainer value = Read(container.Player, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // The member is replaced only when the reader returns a non-null value.
                        if (value != null) container.Player = value;
                    }
                    continue;
                case 11:
                    {
                        // Achievement rewards at tag 11 are merged into the existing array.
                        SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer[] old = container.PlayerAchievementRewards;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer[] merged = new SollaRix.Services.Containers.Achievement.PlayerAchievementRewardEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.PlayerAchievementRewards = merged;
                    }
                    continue;
                case 12:
                    {
                        // Achievements at tag 12 are merged into the existing array.
                        SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer[] old = container.PlayerAchievements;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer[] merged = new SollaRix.Services.Containers.Achievement.PlayerAchievementEntryContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.PlayerAchievements = merged;
                    }
                    continue;
                case 13:
                    {
                        // Social network entries at tag 13 are merged into the existing array.
                        SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer[] old = container.PlayerSocialNetworks;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer[] merged = new SollaRix.Services.Containers.Credentials.PlayerSocialNetworkContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.PlayerSocialNetworks = merged;
                    }
                    continue;
                case 14:
                    {
                        // Buildings in progress at tag 14 are merged into the existing array.
                        SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer[] old = container.ProgressBuildings;
                        System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer[] merged = new SollaRix.Services.Containers.TowerBuildings.Develop.TBDevContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.ProgressBuildings = merged;
                    }
                    continue;
                case 15:
                    {
                        // PvE maps at tag 15 are the last known tag. Higher numbers reach
                        // SkipField.
                        SollaRix.Services.Containers.Maps.MapGeneralInfoContainer[] old = container.PveMaps;
                        System.Collections.Generic.List<SollaRix.Services.Containers.Maps.MapGeneralInfoContainer> list = new System.Collections.Generic.List<SollaRix.Services.Containers.Maps.MapGeneralInfoContainer>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            list.Add(Read((SollaRix.Services.Containers.Maps.MapGeneralInfoContainer)null, reader));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        while (reader.TryReadFieldHeader(field));
                        int count = old == null ? 0 : old.Length;
                        SollaRix.Services.Containers.Maps.MapGeneralInfoContainer[] merged = new SollaRix.Services.Containers.Maps.MapGeneralInfoContainer[count + list.Count];
                        if (count != 0) old.CopyTo(merged, 0);
                        list.CopyTo(merged, count);
                        container.PveMaps = merged;
                    }
                    continue;
                default:
                    reader.SkipField();
                    continue;
            }
        }
        // An empty message still yields a container, with its arrays and nested members left as
        // the constructor sets them.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Startup.InstanceDataRepositoryContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }
}
#pragma warning restore 1591, 0612, 3021
