/*
 * Converts gem purchase and in-app verification containers to and from the protobuf wire format,
 * with one static Write and one static Read for each container type. Write sends only properties
 * that differ from their default, each as a numbered field. Read loops over field headers until
 * the reader reports the end, creates the instance on the first field, fills its properties and
 * skips unknown fields. Enums travel as integer codes through paired switches, and a value with no
 * code throws in either direction. VerifyInappContainer nests an InappDataContainerBase, which in
 * turn nests its Dev, iOS or Android subtype as field 21, 22 or 23, and the subtype block must
 * come before the shared fields for Read to know which class to build.
 */
using ProtoBuf.Meta;
using System;

public sealed partial class NetworkContainersSerializer : TypeModel
{
    /// <summary>
    /// Writes a gems-for-resource purchase. Each field is skipped when it holds its default (null,
    /// 0, 0f, Nop or a zero ResourceTypes), and the reader then leaves that property as the new
    /// instance starts. A container whose constructor sets other starting values would read back
    /// differently from what was sent.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            // The header for field 1 with wire type String is the single byte (1 << 3) | 2 = 0x0A,
            // followed by a length prefix and the UTF-8 bytes. An empty string is still sent,
            // since only null is skipped.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        int gemsAmount = container.GemsAmount;
        if (gemsAmount != 0)
        {
            // As a varint, an amount of 5 goes out as 0x10 0x05, the header (2 << 3) | 0 followed
            // by the value. A negative amount is sign-extended to 64 bits and so takes ten bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(gemsAmount, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            // The codes 0 to 3 written here must match the switch in Read. An enum value without a
            // case, such as an integer cast to OperationResult, throws instead of being written.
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
        float resourcePercent = container.ResourcePercent;
        if (resourcePercent != 0f)
        {
            // Fixed32 stores the float as four bytes after the header (4 << 3) | 5 = 0x25. The !=
            // 0f test also drops negative zero, because -0f equals 0f, while NaN compares unequal
            // to zero and is sent.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(resourcePercent, writer);
        }
        SollaRix.Services.Enums.ResourceTypes resourceType = container.ResourceType;
        // Zero, which names no member, is never sent, and the reader maps only 1 to 4. When
        // field 5 is absent, the property stays as the instance was constructed.
        if (resourceType != default(SollaRix.Services.Enums.ResourceTypes))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            // These wire numbers are fixed here and in Read, equal to the enum's own values, so
            // both switches must change together.
            switch (resourceType)
            {
                case SollaRix.Services.Enums.ResourceTypes.Gold:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    // Returning ends the method here, because field 5 is the last field this
                    // writer emits.
                    return;
                case SollaRix.Services.Enums.ResourceTypes.Mana:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    return;
                case SollaRix.Services.Enums.ResourceTypes.Gems:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    return;
                case SollaRix.Services.Enums.ResourceTypes.Unknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    return;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, resourceType);
                    return;
            }
        }
    }

    /// <summary>
    /// Rebuilds a GemsResourcePurchaseContainer from one message. It fills the instance passed in
    /// or, when that is null, a new one. Fields may come in any order, and a repeated field
    /// overwrites the value read earlier.
    /// </summary>
    private static SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer Read(SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer container, global::ProtoBuf.ProtoReader reader)
    {
        // The enum locals are declared outside the loop, set each time their field appears and
        // then copied into the container. A field that never appears therefore leaves its property
        // as it was, rather than forcing these defaults onto it.
        SollaRix.Services.Enums.Network.OperationResult operationResult = default(SollaRix.Services.Enums.Network.OperationResult);
        SollaRix.Services.Enums.ResourceTypes resourceTypes = default(SollaRix.Services.Enums.ResourceTypes);
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. A positive value is the field number that the switch dispatches on.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            string text;
            int rawValue;
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created lazily, on the first field, so that a container
                    // supplied by the caller is reused and merged into. NoteObject registers a new
                    // instance with the reader before any property is set. Every reader here
                    // repeats this step wherever it constructs an object.
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        container.DebugMessage = text;
                    }
                    continue;
                case 2:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    // ReadInt32 decodes the varint that Write produced. The ten-byte form of a
                    // negative amount comes back as the same negative int.
                    rawValue = reader.ReadInt32();
                    container.GemsAmount = rawValue;
                    continue;
                case 3:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    rawValue = reader.ReadInt32();
                    // The mapping mirrors the writer: 0 is Nop, 1 is Ok, 2 is Error and 3 is
                    // Warning. A code such as 7 reaches ThrowEnumException and is never stored as
                    // an unnamed enum value.
                    switch (rawValue)
                    {
                        case 0:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    container.OpResult = operationResult;
                    continue;
                case 4:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    float resourcePercent = reader.ReadSingle();
                    // Write never sends 0f, so this field only sets ResourcePercent to a nonzero
                    // value or to NaN.
                    container.ResourcePercent = resourcePercent;
                    continue;
                case 5:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    rawValue = reader.ReadInt32();
                    // Because 0 has no case here, a message that carries field 5 with the value 0
                    // makes the read throw, even though 0 is the enum's default.
                    switch (rawValue)
                    {
                        case 1:
                            resourceTypes = SollaRix.Services.Enums.ResourceTypes.Gold;
                            break;
                        case 2:
                            resourceTypes = SollaRix.Services.Enums.ResourceTypes.Mana;
                            break;
                        case 3:
                            resourceTypes = SollaRix.Services.Enums.ResourceTypes.Gems;
                            break;
                        case 4:
                            resourceTypes = SollaRix.Services.Enums.ResourceTypes.Unknown;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.ResourceTypes), rawValue);
                            break;
                    }
                    container.ResourceType = resourceTypes;
                    continue;
                default:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    // SkipField consumes an unknown field according to its wire type, so a message
                    // with extra fields still reads. The instance is created first, so even a
                    // message made only of unknown fields returns an object.
                    reader.SkipField();
                    continue;
            }
        }
        // An empty message with no container passed in still yields a new instance, so this method
        // never returns null.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Gems.GemsResourcePurchaseContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes the Android purchase data as three optional strings: Receipt as field 1, Signature as
    /// field 2 and Transaction as field 3. Null properties are left out, and empty strings are
    /// still sent. These numbers belong to the sub-item that the base writer opens as field 23, so
    /// they do not clash with the base's own fields 1 to 3.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Inapps.AndroidInappDataContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        string receipt = container.Receipt;
        if (receipt != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(receipt, writer);
        }
        string signature = container.Signature;
        if (signature != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(signature, writer);
        }
        string transaction = container.Transaction;
        if (transaction != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(transaction, writer);
        }
    }

    /// <summary>
    /// Reads the layout that the Android writer emits, with Transaction at field 3. The iOS reader
    /// expects Transaction at field 2, so the two block layouts cannot be swapped.
    /// </summary>
    private static SollaRix.Services.Containers.Inapps.AndroidInappDataContainer Read(SollaRix.Services.Containers.Inapps.AndroidInappDataContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // The loop runs inside the bounds that the base reader set with StartSubItem. A header
        // value of 0 therefore marks the end of the Android block, not the end of the outer
        // message.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            string text;
            switch (fieldNumber)
            {
                case 1:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.AndroidInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        container.Receipt = text;
                    }
                    continue;
                case 2:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.AndroidInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        container.Signature = text;
                    }
                    continue;
                case 3:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.AndroidInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        container.Transaction = text;
                    }
                    continue;
                default:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.AndroidInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Inapps.AndroidInappDataContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes a base-typed container by first emitting its concrete subtype as a nested block and
    /// then the shared fields at this level. For an Android instance whose Item is "x", the output
    /// is field 23 holding the Android fields, followed by field 2 holding "x". An instance whose
    /// exact type is InappDataContainerBase writes only the shared fields.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Inapps.InappDataContainerBase container, global::ProtoBuf.ProtoWriter writer)
    {
        SollaRix.Services.Containers.Inapps.DevInappDataContainer devInappDataContainer = container as SollaRix.Services.Containers.Inapps.DevInappDataContainer;
        // The subtype tests run in the order Dev, iOS, Android, and they use is. A class derived
        // from one of these three therefore takes that class's branch and field number.
        if (container is SollaRix.Services.Containers.Inapps.DevInappDataContainer)
        {
            // Field 21 with wire type String gives (21 << 3) | 2 = 170. As a varint that is the
            // two header bytes 0xAA 0x01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
            // StartSubItem opens a length-delimited block, and EndSubItem, given the same token,
            // closes it with its final length. The two calls must pair around exactly one nested
            // Write.
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            // The Dev writer emits nothing, so field 21 is a zero-length block. Its presence alone
            // tells Read to build a DevInappDataContainer.
            Write(devInappDataContainer, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else
        {
            SollaRix.Services.Containers.Inapps.IosInappDataContainer iosInappDataContainer = container as SollaRix.Services.Containers.Inapps.IosInappDataContainer;
            if (container is SollaRix.Services.Containers.Inapps.IosInappDataContainer)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(iosInappDataContainer, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }

            else
            {
                SollaRix.Services.Containers.Inapps.AndroidInappDataContainer androidInappDataContainer = container as SollaRix.Services.Containers.Inapps.AndroidInappDataContainer;
                if (container is SollaRix.Services.Containers.Inapps.AndroidInappDataContainer)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, writer);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(androidInappDataContainer, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }

                else if (container.GetType() != typeof(SollaRix.Services.Containers.Inapps.InappDataContainerBase))
                {
                    // Any other derived class has no field number and throws here. A new subtype
                    // needs its own branch in this chain and a matching case in Read.
                    global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Inapps.InappDataContainerBase), container.GetType());
                }

            }

        }

        // The shared fields follow the subtype block. Read depends on this order, because its
        // cases 1 to 3 throw when no instance exists yet.
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        string item = container.Item;
        if (item != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item, writer);
        }
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            // This switch uses the same 0 to 3 codes as the other OpResult writers. The returns
            // end the method, since this is the last field.
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    return;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    return;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    return;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    return;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    return;
            }
        }
    }

    /// <summary>
    /// Reads a base-typed container whose concrete class is chosen by field 21, 22 or 23. The base
    /// class itself is never constructed here. A shared or unknown field that arrives while
    /// container is still null throws, and so does an empty message with no container passed in. In
    /// the writer's order the subtype field comes first and builds the instance, and fields 1 to 3
    /// then fill its inherited properties.
    /// </summary>
    private static SollaRix.Services.Containers.Inapps.InappDataContainerBase Read(SollaRix.Services.Containers.Inapps.InappDataContainerBase container, global::ProtoBuf.ProtoReader reader)
    {
        SollaRix.Services.Enums.Network.OperationResult operationResult = default(SollaRix.Services.Enums.Network.OperationResult);

        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            int rawValue;
            string text;
            global::ProtoBuf.SubItemToken value;
            switch (fieldNumber)
            {
                case 1:
                    if (container == null)
                    {
                        // ThrowCannotCreateInstance throws, so a message that starts with field 1
                        // while container is null fails here before any property is set.
                        global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SollaRix.Services.Containers.Inapps.InappDataContainerBase));
                        container = null;
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        container.DebugMessage = text;
                    }
                    continue;
                case 2:
                    if (container == null)
                    {
                        global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SollaRix.Services.Containers.Inapps.InappDataContainerBase));
                        container = null;
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        container.Item = text;
                    }
                    continue;
                case 3:
                    if (container == null)
                    {
                        global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SollaRix.Services.Containers.Inapps.InappDataContainerBase));
                        container = null;
                    }
                    rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    container.OpResult = operationResult;
                    continue;
                case 21:
                    // The container may already exist but be a different class, for example a base
                    // instance supplied by the caller or an iOS object from an earlier field 22.
                    // In that case a new Dev instance is created, and ProtoReader.Merge carries
                    // the values read so far into it, so fields seen before the type is known are
                    // kept.
                    if (container != null && !(container is SollaRix.Services.Containers.Inapps.DevInappDataContainer))
                    {
                        global::ProtoBuf.ProtoReader parentReader = reader;
                        SollaRix.Services.Containers.Inapps.InappDataContainerBase source = container;
                        SollaRix.Services.Containers.Inapps.DevInappDataContainer devInappDataContainer = new SollaRix.Services.Containers.Inapps.DevInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(devInappDataContainer, reader);
                        container = (SollaRix.Services.Containers.Inapps.InappDataContainerBase)global::ProtoBuf.ProtoReader.Merge(parentReader, source, devInappDataContainer);
                    }
                    // If container was null, this cast yields null and the Dev reader creates the
                    // instance itself. Otherwise container is already a Dev object, either as it
                    // came in or as just replaced above.
                    SollaRix.Services.Containers.Inapps.DevInappDataContainer devContainer = (SollaRix.Services.Containers.Inapps.DevInappDataContainer)container;
                    // StartSubItem limits reading to the length of the nested block and EndSubItem
                    // closes it. The subtype reader therefore sees only its own fields and stops
                    // at their end.
                    value = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    SollaRix.Services.Containers.Inapps.DevInappDataContainer devResult = Read(devContainer, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(value, reader);
                    // The subtype result becomes the working container, so the shared fields that
                    // follow are set on that object.
                    container = devResult;
                    continue;
                case 22:
                    // This repeats the field 21 steps for the iOS class. A message that carries
                    // both field 21 and field 22 ends as an iOS object, with the values from the
                    // Dev object merged in.
                    if (container != null && !(container is SollaRix.Services.Containers.Inapps.IosInappDataContainer))
                    {
                        global::ProtoBuf.ProtoReader parentReader = reader;
                        SollaRix.Services.Containers.Inapps.InappDataContainerBase source = container;
                        SollaRix.Services.Containers.Inapps.IosInappDataContainer iosInappDataContainer = new SollaRix.Services.Containers.Inapps.IosInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(iosInappDataContainer, reader);
                        container = (SollaRix.Services.Containers.Inapps.InappDataContainerBase)global::ProtoBuf.ProtoReader.Merge(parentReader, source, iosInappDataContainer);
                    }
                    SollaRix.Services.Containers.Inapps.IosInappDataContainer iosContainer = (SollaRix.Services.Containers.Inapps.IosInappDataContainer)container;
                    value = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    SollaRix.Services.Containers.Inapps.IosInappDataContainer iosResult = Read(iosContainer, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(value, reader);
                    container = iosResult;
                    continue;
                case 23:
                    // This repeats the field 21 steps for the Android class with field 23,
                    // including the merge when an object of another class is already present.
                    if (container != null && !(container is SollaRix.Services.Containers.Inapps.AndroidInappDataContainer))
                    {
                        global::ProtoBuf.ProtoReader parentReader = reader;
                        SollaRix.Services.Containers.Inapps.InappDataContainerBase source = container;
                        SollaRix.Services.Containers.Inapps.AndroidInappDataContainer androidInappDataContainer = new SollaRix.Services.Containers.Inapps.AndroidInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(androidInappDataContainer, reader);
                        container = (SollaRix.Services.Containers.Inapps.InappDataContainerBase)global::ProtoBuf.ProtoReader.Merge(parentReader, source, androidInappDataContainer);
                    }
                    SollaRix.Services.Containers.Inapps.AndroidInappDataContainer androidContainer = (SollaRix.Services.Containers.Inapps.AndroidInappDataContainer)container;
                    value = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    SollaRix.Services.Containers.Inapps.AndroidInappDataContainer androidResult = Read(androidContainer, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(value, reader);
                    container = androidResult;
                    continue;
                default:
                    if (container == null)
                    {
                        global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SollaRix.Services.Containers.Inapps.InappDataContainerBase));
                        container = null;
                    }
                    // Unknown fields are skipped only once an instance exists. Before that they
                    // throw, just like the shared fields.
                    reader.SkipField();
                    continue;
            }
        }
        // An empty block with no container supplied cannot produce a base instance and throws.
        // VerifyInappContainer's field 2 can only be empty when the target already holds
        // InappData.
        if (container == null)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(SollaRix.Services.Containers.Inapps.InappDataContainerBase));
            container = null;
        }
        return container;
    }

    /// <summary>
    /// Dev containers carry no fields of their own, so the field 21 block is always empty.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Inapps.DevInappDataContainer container, global::ProtoBuf.ProtoWriter writer)
    {
    }

    /// <summary>
    /// Every field inside the Dev block is skipped. Only the inherited fields, written at the base
    /// level, reach the object. A zero-length block still returns a new DevInappDataContainer.
    /// </summary>
    private static SollaRix.Services.Containers.Inapps.DevInappDataContainer Read(SollaRix.Services.Containers.Inapps.DevInappDataContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (container == null)
            {
                container = new SollaRix.Services.Containers.Inapps.DevInappDataContainer();
                global::ProtoBuf.ProtoReader.NoteObject(container, reader);
            }
            reader.SkipField();
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Inapps.DevInappDataContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    /// <summary>
    /// Writes Receipt as field 1 and Transaction as field 2 inside the block that the base writer
    /// opens as field 22. Null properties are left out.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Inapps.IosInappDataContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        string receipt = container.Receipt;
        if (receipt != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(receipt, writer);
        }
        string transaction = container.Transaction;
        if (transaction != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(transaction, writer);
        }
    }

    /// <summary>
    /// Mirrors the iOS writer. A field 3, which the Android layout uses for Transaction, is skipped
    /// here.
    /// </summary>
    private static SollaRix.Services.Containers.Inapps.IosInappDataContainer Read(SollaRix.Services.Containers.Inapps.IosInappDataContainer container, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            string text;
            switch (fieldNumber)
            {
                case 1:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.IosInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        container.Receipt = text;
                    }
                    continue;
                case 2:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.IosInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        container.Transaction = text;
                    }
                    continue;
                default:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.IosInappDataContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    reader.SkipField();
                    continue;
            }
        }
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Inapps.IosInappDataContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }

    private static void Write(SollaRix.Services.Containers.Inapps.VerifyInappContainer container, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact VerifyInappContainer type is accepted. A derived class throws before
        // anything is written, because this layout has no field for subtypes.
        if (container.GetType() != typeof(SollaRix.Services.Containers.Inapps.VerifyInappContainer))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Inapps.VerifyInappContainer), container.GetType());
        }
        string debugMessage = container.DebugMessage;
        if (debugMessage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        SollaRix.Services.Containers.Inapps.InappDataContainerBase inappData = container.InappData;
        if (inappData != null)
        {
            // InappData is nested as field 2 through the base writer. The block's bytes therefore
            // hold the subtype block first, followed by the in-app data's own DebugMessage, Item
            // and OpResult.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(inappData, writer);
            Write(inappData, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // OpResult is left out when it is Nop, so a reader that gets no field 3 keeps whatever the
        // new instance starts with.
        SollaRix.Services.Enums.Network.OperationResult opResult = container.OpResult;
        if (opResult != SollaRix.Services.Enums.Network.OperationResult.Nop)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            // The codes match the switch in Read, and the returns end the method after the last
            // field.
            switch (opResult)
            {
                case SollaRix.Services.Enums.Network.OperationResult.Nop:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    return;
                case SollaRix.Services.Enums.Network.OperationResult.Ok:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    return;
                case SollaRix.Services.Enums.Network.OperationResult.Error:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    return;
                case SollaRix.Services.Enums.Network.OperationResult.Warning:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    return;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    return;
            }
        }
    }

    /// <summary>
    /// Reads a verification message, reusing the instance passed in when there is one. Field 2
    /// hands the current InappData to the base reader, so a second field 2 merges into the object
    /// the first one built. If the second block names another subtype, a new object holding the
    /// merged values is returned instead.
    /// </summary>
    private static SollaRix.Services.Containers.Inapps.VerifyInappContainer Read(SollaRix.Services.Containers.Inapps.VerifyInappContainer container, global::ProtoBuf.ProtoReader reader)
    {
        SollaRix.Services.Enums.Network.OperationResult operationResult = default(SollaRix.Services.Enums.Network.OperationResult);
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.VerifyInappContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        container.DebugMessage = text;
                    }
                    continue;
                case 2:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.VerifyInappContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    // Passing the existing InappData lets a base-level block, one without field 21
                    // to 23, fill an object that is already present. When InappData is null, such
                    // a block throws in the base reader.
                    SollaRix.Services.Containers.Inapps.InappDataContainerBase inappData = container.InappData;
                    var value = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    SollaRix.Services.Containers.Inapps.InappDataContainerBase inappDataContainerBase = Read(inappData, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(value, reader);
                    if (inappDataContainerBase != null)
                    {
                        // Storing the result back matters when the base reader swapped in a new
                        // subtype object, or built one because InappData was null.
                        container.InappData = inappDataContainerBase;
                    }
                    continue;
                case 3:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.VerifyInappContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    // The code table is the same as in the writer: 0 to 3 map to Nop, Ok, Error
                    // and Warning, and any other value throws.
                    int rawValue = reader.ReadInt32();
                    switch (rawValue)
                    {
                        case 0:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                            break;
                        case 1:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                            break;
                        case 2:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                            break;
                        case 3:
                            operationResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                            break;
                    }
                    container.OpResult = operationResult;
                    continue;
                default:
                    if (container == null)
                    {
                        container = new SollaRix.Services.Containers.Inapps.VerifyInappContainer();
                        global::ProtoBuf.ProtoReader.NoteObject(container, reader);
                    }
                    reader.SkipField();
                    continue;
            }
        }
        // With no fields at all, the result is a new container, and InappData and OpResult stay as
        // its constructor leaves them.
        if (container == null)
        {
            container = new SollaRix.Services.Containers.Inapps.VerifyInappContainer();
            global::ProtoBuf.ProtoReader.NoteObject(container, reader);
        }
        return container;
    }
}
