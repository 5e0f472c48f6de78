/*
 * Reads and writes, in protobuf wire format, the replay player info, replay resource item and
 * list, and revenge commit request and response containers, as part of a protobuf-net TypeModel
 * subclass. Each Write leaves a field out when it holds its default: a null string, a zero number,
 * a Nop result or a zero enum. The one exception is a resource item's position, which is always
 * written as a nested sub-item. Each Read loops over field headers until the reader reports the
 * end of the message, creates the target object on the first field if none was passed, and skips
 * unknown field numbers. Enums are mapped to fixed wire numbers member by member, and other values
 * throw on both sides. The list reader hands each nested element to the item reader and appends
 * the results to any array already on the object, so reading into an existing object merges rather
 * than replaces.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SollaRix.Services;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Containers.Raid.Revenge;

    public sealed partial class NetworkContainersSerializer : TypeModel
    {

        /// <summary>
        /// Fills a ReplayPlayerInfoContainer from the current message, merging into obj when one is
        /// passed. Fields 1–7 are recognised, and field 6 is the operation result. Returns obj, or
        /// a new instance if obj was null, even when the message carries no fields.
        /// </summary>
        private static ReplayPlayerInfoContainer Read(ReplayPlayerInfoContainer obj, ProtoReader reader)
        {
            // Declared outside the loop and reassigned each time field 6 is decoded, so if field 6
            // repeats, the last value is the one left on the object.
            OperationResult opResult = default(OperationResult);
            int fieldNumber;
            // ReadFieldHeader returns zero at the end of the current message or sub-item, which
            // ends the loop. Any positive value is the next field number.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        // The object is created at the first field, so a caller's obj is reused
                        // when supplied. NoteObject registers the new instance with the reader
                        // before any property is set on it. The same guard repeats in every case
                        // below.
                        if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int clanId = reader.ReadInt32();
                        obj.ClanId = clanId;
                        break;
                    case 2:
                        if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // A null string leaves any existing DebugMessage untouched, which matters
                        // when merging into an object the caller supplied.
                        string debugMessage = reader.ReadString();
                        if (debugMessage != null)
                        {
                            obj.DebugMessage = debugMessage;
                        }
                        break;
                    case 3:
                        if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int id = reader.ReadInt32();
                        obj.Id = id;
                        break;
                    case 4:
                        if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int level = reader.ReadInt32();
                        obj.Level = level;
                        break;
                    case 5:
                        if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        string login = reader.ReadString();
                        if (login != null)
                        {
                            obj.Login = login;
                        }
                        break;
                    case 6:
                        if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // Wire values 0–3 map to Nop, Ok, Error and Warning, the same table the
                        // Write methods in this class use. Any other number goes to the default
                        // branch and is rejected.
                        int value = reader.ReadInt32();
                        switch (value)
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
                                reader.ThrowEnumException(typeof(OperationResult), value);
                                break;
                        }
                        obj.OpResult = opResult;
                        break;
                    case 7:
                        if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int rating = reader.ReadInt32();
                        obj.Rating = rating;
                        break;
                    default:
                        // Unknown field numbers are skipped so that messages with extra fields
                        // still decode. The object is still created, so the method never returns
                        // null.
                        if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        reader.SkipField();
                        break;
                }
            // Covers an empty message: with no fields at all, a fresh default instance is returned
            // rather than null.
            if (obj == null) { ReplayPlayerInfoContainer created = new ReplayPlayerInfoContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
            return obj;
        }
        /// <summary>
        /// Writes a ReplayResourcesItemContainer as fields 1–9. The properties are read directly,
        /// so obj must not be null. Whatever is left out, the reader fills from its own defaults,
        /// or from the values already on the object when merging.
        /// </summary>
        private static void Write(ReplayResourcesItemContainer obj, ProtoWriter writer)
        {
            string debugMessage = obj.DebugMessage;
            if (debugMessage == null)
            {
            }
            else
            {
                // Field 1 is length-delimited. An empty but non-null string is still written, as a
                // zero-length field.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(debugMessage, writer);
            }
            string layoutType = obj.LayoutType;
            if (layoutType == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(layoutType, writer);
            }
            OperationResult opResult = obj.OpResult;
            // Nop is not written. A reader that sees no field 3 keeps its default for a new object,
            // or the previous value when merging into an existing one.
            if (opResult != OperationResult.Nop)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                // The mapping goes by member, so the wire numbers 0–3 stay fixed even if the
                // enum's underlying values change. A value outside the four members throws instead
                // of writing a number the reader would reject.
                switch (opResult)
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
                        ProtoWriter.ThrowEnumException(writer, opResult);
                        break;
                }
            }
            else
            {
            }
            // Zero ids are left out. The reader sets these only when the field is present, so a
            // new object keeps its default and a merged one keeps its previous value.
            int ownerCatalogId = obj.OwnerCatalogId;
            if (ownerCatalogId != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(ownerCatalogId, writer);
            }
            else
            {
            }
            int ownerClientId = obj.OwnerClientId;
            if (ownerClientId != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(ownerClientId, writer);
            }
            else
            {
            }
            // Position is written even at its default value, as a length-delimited sub-item.
            // StartSubItem receives null rather than the position. EndSubItem must follow the
            // nested Write with the same token so the sub-item is closed before field 7 is
            // written.
            IntVector2 position = obj.Position;
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write(position, writer);
            ProtoWriter.EndSubItem(token, writer);
            // Amount zero is left out like the other integers. Negative amounts are written, since
            // only zero is tested.
            int resourceAmount = obj.ResourceAmount;
            if (resourceAmount != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt32(resourceAmount, writer);
            }
            else
            {
            }
            ResourceTypes resourceType = obj.ResourceType;
            // Zero, which names no member, is expressed by leaving field 8 out. The wire values
            // 1–4 below must match the reader.
            if (resourceType != default(ResourceTypes))
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                switch (resourceType)
                {
                    case ResourceTypes.Gold:
                        ProtoWriter.WriteInt32(1, writer);
                        break;
                    case ResourceTypes.Mana:
                        ProtoWriter.WriteInt32(2, writer);
                        break;
                    case ResourceTypes.Gems:
                        ProtoWriter.WriteInt32(3, writer);
                        break;
                    case ResourceTypes.Unknown:
                        ProtoWriter.WriteInt32(4, writer);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(writer, resourceType);
                        break;
                }
            }
            else
            {
            }
            // Rotation goes out as a varint through WriteByte, and the reader decodes field 9 with
            // ReadByte. The two calls must change together.
            byte rotation = obj.Rotation;
            if (rotation != 0)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteByte(rotation, writer);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads a ReplayResourcesItemContainer, merging into obj if one is passed. The enum fields
        /// 3 and 8 go through explicit value tables and throw on unknown numbers. Field 6 is
        /// decoded as a nested sub-item, and unrecognised fields are skipped.
        /// </summary>
        private static  ReplayResourcesItemContainer Read(ReplayResourcesItemContainer obj, ProtoReader reader)
        {
            int fieldNumber;
            // Both enum locals live across loop iterations. Each is overwritten when its field is
            // decoded, so the latest occurrence in the message wins.
            OperationResult opResult = default(OperationResult);
            ResourceTypes resourceType = default(ResourceTypes);
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        string debugMessage = reader.ReadString();
                        if (debugMessage != null)
                        {
                            obj.DebugMessage = debugMessage;
                        }
                        break;
                    case 2:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        string layoutType = reader.ReadString();
                        if (layoutType != null)
                        {
                            obj.LayoutType = layoutType;
                        }
                        break;
                    case 3:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // Same 0–3 table as the writer above, so a Warning written as 3 reads back
                        // as Warning.
                        int opValue = reader.ReadInt32();
                        switch (opValue)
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
                                reader.ThrowEnumException(typeof(OperationResult), opValue);
                                break;
                        }
                        obj.OpResult = opResult;
                        break;
                    case 4:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // Owner ids and amount are taken as sent, with no range check. Zero
                        // arrives only when some sender writes it explicitly, since the Write
                        // above leaves zero out.
                        int ownerCatalogId = reader.ReadInt32();
                        obj.OwnerCatalogId = ownerCatalogId;
                        break;
                    case 5:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int ownerClientId = reader.ReadInt32();
                        obj.OwnerClientId = ownerClientId;
                        break;
                    case 6:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // The current Position is passed in so the nested read starts from the
                        // existing value. The result is then stored back, so the assignment after
                        // EndSubItem is what updates the object. StartSubItem limits the nested
                        // Read to the sub-item's length, and EndSubItem returns to the outer
                        // message.
                        IntVector2 position = obj.Position;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        IntVector2 readPosition = Read(position, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj.Position = readPosition;
                        break;
                    case 7:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int resourceAmount = reader.ReadInt32();
                        obj.ResourceAmount = resourceAmount;
                        break;
                    case 8:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int resourceValue = reader.ReadInt32();
                        // Only 1–4 are accepted. Zero is never written, so an explicit 0 here
                        // throws.
                        switch (resourceValue)
                        {
                            case 1:
                                resourceType = ResourceTypes.Gold;
                                break;
                            case 2:
                                resourceType = ResourceTypes.Mana;
                                break;
                            case 3:
                                resourceType = ResourceTypes.Gems;
                                break;
                            case 4:
                                resourceType = ResourceTypes.Unknown;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(ResourceTypes), resourceValue);
                                break;
                        }
                        obj.ResourceType = resourceType;
                        break;
                    case 9:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // Field 9 is read with ReadByte, to match WriteByte on the writing side.
                        byte rotation = reader.ReadByte();
                        obj.Rotation = rotation;
                        break;
                    default:
                        if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        reader.SkipField();
                        break;
                }
            if (obj == null) { ReplayResourcesItemContainer created = new ReplayResourcesItemContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
            return obj;
        }
        /// <summary>
        /// Writes a ReplayResourcesListContainer: the debug message as field 1, each non-null
        /// element of Items as its own field-2 sub-item, and the result as field 3 unless it is
        /// Nop. The properties are read directly, so obj must not be null. A null Items array
        /// writes no field 2 at all.
        /// </summary>
        private static void Write(ReplayResourcesListContainer obj, ProtoWriter writer)
        {
            string debugMessage = obj.DebugMessage;
            if (debugMessage == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(debugMessage, writer);
            }
            ReplayResourcesItemContainer[] items = obj.Items;
            if (items == null)
            {
            }
            else
            {
                int length = items.Length;
                for (int i = 0; i < length; i++)
                {
                    ReplayResourcesItemContainer item = items[i];
                    // Null elements are skipped, so the reader gets fewer elements than Length.
                    // For example, an array of 3 with a null in the middle decodes as an array of
                    // 2 with no gap.
                    if (item == null) continue;
                    // Each element gets its own header, so the items form a repeated field with
                    // one length-delimited record per element. The nested Write must sit between
                    // StartSubItem and EndSubItem, using the same token.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            // The result comes after the items here. The reader switches on field number, so the
            // order in which fields arrive does not matter to it.
            OperationResult opResult = obj.OpResult;
            if (opResult != OperationResult.Nop)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                switch (opResult)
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
                        ProtoWriter.ThrowEnumException(writer, opResult);
                        break;
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads a ReplayResourcesListContainer, merging into obj if one is passed. Items arriving
        /// as field 2 are appended to any array already on the object rather than replacing it.
        /// </summary>
        private static  ReplayResourcesListContainer Read(ReplayResourcesListContainer obj, ProtoReader reader)
        {
            int fieldNumber;
            OperationResult opResult = default(OperationResult);
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) { ReplayResourcesListContainer created = new ReplayResourcesListContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        string debugMessage = reader.ReadString();
                        if (debugMessage != null)
                        {
                            obj.DebugMessage = debugMessage;
                        }
                        break;
                    case 2:
                        if (obj == null) { ReplayResourcesListContainer created = new ReplayResourcesListContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // The current array is captured so the new elements can be appended after
                        // it. It is null if Items was never set.
                        ReplayResourcesItemContainer[] items = obj.Items;
                        List<ReplayResourcesItemContainer> oldItems = new List<ReplayResourcesItemContainer>();
                        // Saves the header just read. The loop below keeps consuming elements
                        // while the next header carries this same number, which gathers one run of
                        // consecutive field-2 records before building the array.
                        int givenFieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each element is read with a null target, so every record yields a
                            // new instance rather than merging into an existing element.
                            ReplayResourcesItemContainer item = NetworkContainersSerializer.Read((ReplayResourcesItemContainer)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            oldItems.Add(item);
                        } while (reader.TryReadFieldHeader(givenFieldNumber));
                        // From here on, givenFieldNumber holds the old array length, not a field
                        // number. It serves both as the guard for copying the old items and as the
                        // offset where the new elements start.
                        int oldLen = items == null ? 0 : items.Length;
                        givenFieldNumber = oldLen;
                        // Example: 2 existing items and 3 newly read ones give a 5-slot array,
                        // with the old items at 0–1 and the new ones at 2–4. If field 2 appears
                        // again later, after some other field, this case runs again and appends
                        // another run.
                        ReplayResourcesItemContainer[] oldArr = new ReplayResourcesItemContainer[oldLen + oldItems.Count];
                        if (givenFieldNumber != 0)
                        {
                            items.CopyTo(oldArr, 0);
                        }
                        oldItems.CopyTo(oldArr, givenFieldNumber);
                        items = oldArr;
                        if (items != null)
                        {
                            obj.Items = items;
                        }
                        break;
                    case 3:
                        if (obj == null) { ReplayResourcesListContainer created = new ReplayResourcesListContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int  value = reader.ReadInt32();
                        switch (value)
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
                                reader.ThrowEnumException(typeof(OperationResult), value);
                                break;
                        }
                        obj.OpResult = opResult;
                        break;
                    default:
                        if (obj == null) { ReplayResourcesListContainer created = new ReplayResourcesListContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        reader.SkipField();
                        break;
                }
            if (obj == null) { ReplayResourcesListContainer created = new ReplayResourcesListContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
            return obj;
        }
        /// <summary>
        /// Writes a CommitRevengeRequestContainer: the debug message as field 1, the result as
        /// field 2 (left out for Nop) and RaidId as field 3 (left out when zero). The properties
        /// are read directly, so obj must not be null.
        /// </summary>
        private static void Write(CommitRevengeRequestContainer obj, ProtoWriter writer)
        {
            string debugMessage = obj.DebugMessage;
            if (debugMessage == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(debugMessage, writer);
            }
            OperationResult opResult = obj.OpResult;
            if (opResult != OperationResult.Nop)
            {
                // Here the result is field 2, not field 3 as in the replay resource containers.
                // Field numbers belong to each type and must match that type's Read.
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                switch (opResult)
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
                        ProtoWriter.ThrowEnumException(writer, opResult);
                        break;
                }
            }
            else
            {
            }
            // A zero RaidId produces no bytes. Read then leaves RaidId at whatever the target
            // already holds, which is the default on a new object.
            int raidId = obj.RaidId;
            if (raidId != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(raidId, writer);
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads a CommitRevengeRequestContainer from fields 1–3, merging into obj if one is
        /// passed. It throws on result values outside 0–3 and skips any other field number.
        /// </summary>
        private static  CommitRevengeRequestContainer Read(CommitRevengeRequestContainer obj, ProtoReader reader)
        {
            int fieldNumber;
            OperationResult opResult = default(OperationResult);
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) { CommitRevengeRequestContainer created = new CommitRevengeRequestContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        string debugMessage = reader.ReadString();
                        if (debugMessage != null)
                        {
                            obj.DebugMessage = debugMessage;
                        }
                        break;
                    case 2:
                        if (obj == null) { CommitRevengeRequestContainer created = new CommitRevengeRequestContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        int  value = reader.ReadInt32();
                        switch (value)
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
                                reader.ThrowEnumException(typeof(OperationResult), value);
                                break;
                        }
                        obj.OpResult = opResult;
                        break;
                    case 3:
                        if (obj == null) { CommitRevengeRequestContainer created = new CommitRevengeRequestContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // Any int32 is accepted for RaidId, including zero or a negative value
                        // when one is sent explicitly.
                        int raidId = reader.ReadInt32();
                        obj.RaidId = raidId;
                        break;
                    default:
                        if (obj == null) { CommitRevengeRequestContainer created = new CommitRevengeRequestContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        reader.SkipField();
                        break;
                }
            if (obj == null) { CommitRevengeRequestContainer created = new CommitRevengeRequestContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
            return obj;
        }
        /// <summary>
        /// The response carries only a debug message and a result. A Nop response with no message
        /// is written as zero bytes.
        /// </summary>
        private static void Write(CommitRevengeResponseContainer obj, ProtoWriter writer)
        {
            string debugMessage = obj.DebugMessage;
            if (debugMessage == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(debugMessage, writer);
            }
            OperationResult opResult = obj.OpResult;
            if (opResult != OperationResult.Nop)
            {
                // Field 2 carries the result using the same 0–3 table as the Read below; Warning,
                // for example, goes out as 3.
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                switch (opResult)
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
                        ProtoWriter.ThrowEnumException(writer, opResult);
                        break;
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// An empty payload, which is what a Nop response with no message produces, still returns a
        /// new object with OpResult at its default.
        /// </summary>
        private static  CommitRevengeResponseContainer Read(CommitRevengeResponseContainer obj, ProtoReader reader)
        {
            int fieldNumber;
            OperationResult opResult = default(OperationResult);
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) { CommitRevengeResponseContainer created = new CommitRevengeResponseContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        string debugMessage = reader.ReadString();
                        if (debugMessage != null)
                        {
                            obj.DebugMessage = debugMessage;
                        }
                        break;
                    case 2:
                        if (obj == null) { CommitRevengeResponseContainer created = new CommitRevengeResponseContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // Decodes field 2 through the 0–3 table. A value such as 4 is rejected
                        // rather than stored as an undefined result.
                        int  value = reader.ReadInt32();
                        switch (value)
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
                                reader.ThrowEnumException(typeof(OperationResult), value);
                                break;
                        }
                        obj.OpResult = opResult;
                        break;
                    default:
                        if (obj == null) { CommitRevengeResponseContainer created = new CommitRevengeResponseContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
                        // Any field other than 1 and 2 is skipped here, including a field 3 like
                        // the one the request carries, so a request payload read as a response
                        // loses RaidId without failing.
                        reader.SkipField();
                        break;
                }
            if (obj == null) { CommitRevengeResponseContainer created = new CommitRevengeResponseContainer(); ProtoReader.NoteObject(created, reader); obj = created; }
            return obj;
        }
    }
