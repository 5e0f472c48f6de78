public sealed partial class NetworkContainersSerializer : ProtoBuf.Meta.TypeModel {
    #pragma warning disable CS0169, CS0649, CS1591

    /// <summary>
    /// Decodes one MapListContainer from the reader. It reads field headers until the reader
    /// reports none is left, and fills fields 1 (DebugMessage), 2 (Maps) and 3 (OpResult) as they
    /// arrive, in any order. When the caller passes a non-null value, fields are written onto that
    /// same instance and list entries are appended, so a second decode into the same object
    /// accumulates rather than replaces.
    /// </summary>
    private static SollaRix.Services.Containers.Maps.MapListContainer Read(SollaRix.Services.Containers.Maps.MapListContainer value, ProtoBuf.ProtoReader reader) {
        // Holds the decoded enum between switch arms. It is declared outside the loop, so when
        // field 3 occurs more than once, the last occurrence is the one stored.
        var opResult = default(SollaRix.Services.Enums.Network.OperationResult); // local
        int field;
        // ReadFieldHeader returns zero or less at the end of the current message or sub-item. That
        // ends the loop, and any field numbers not listed fall through to the default arm.
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                // The instance is created lazily on the first field seen and registered with the
                // reader through NoteObject before any member is set. Each arm repeats this check
                // because any field may be the first one on the wire.
                if(value == null) { SollaRix.Services.Containers.Maps.MapListContainer newObj = new SollaRix.Services.Containers.Maps.MapListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                var debugMessage = reader.ReadString();
                if(debugMessage != null) {
                    value.DebugMessage = debugMessage;
                }
                continue;
            }
            case 2: {
                if(value == null) { SollaRix.Services.Containers.Maps.MapListContainer newObj = new SollaRix.Services.Containers.Maps.MapListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // Maps already on the instance are captured here so the new entries can be
                // appended after them rather than overwriting them.
                var existing = value.Maps;
                var items = new System.Collections.Generic.List<SollaRix.Services.Containers.Maps.MapContainer>();
                // The field number is remembered so TryReadFieldHeader consumes only further
                // consecutive occurrences of this same repeated field. A different header stops
                // the do-while and goes back to the outer switch.
                var fieldNumber = reader.FieldNumber;
                do {
                    // Each map entry is a length-delimited sub-item. The token from StartSubItem
                    // must be passed back to EndSubItem after the nested Read so the reader
                    // returns to the outer message's bounds.
                    var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The nested Read is given null, so every list entry is a new object and never
                    // a reuse of an element from the existing array.
                    items.Add(Read((SollaRix.Services.Containers.Maps.MapContainer)null, reader));
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(fieldNumber));
                // Worked example: with 2 maps already present and 3 read now, existingCount is 2
                // and merged has length 5. The old entries land at indexes 0 and 1, and the new
                // ones at 2 through 4.
                var existingCount = existing == null ? 0 : existing.Length;
                var merged = new SollaRix.Services.Containers.Maps.MapContainer[existingCount + items.Count];
                if (existingCount != 0) {
                    existing.CopyTo(merged, 0);
                }
                // New items are copied starting right after the existing ones. If field 2 shows up
                // again later, separated by other fields, this arm runs again and appends a
                // further batch onto the array built here.
                items.CopyTo(merged, existingCount);
                if(merged != null) {
                    value.Maps = merged;
                }
                continue;
            }
            case 3: {
                if(value == null) { SollaRix.Services.Containers.Maps.MapListContainer newObj = new SollaRix.Services.Containers.Maps.MapListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // OperationResult travels as a plain varint. The switch maps 0 to Nop, 1 to Ok, 2
                // to Error and 3 to Warning, matching the numbers the Write methods emit.
                var rawValue = reader.ReadInt32();
                switch(rawValue) {
                    case 0: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                        break;
                    }
                    case 1: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                        break;
                    }
                    case 2: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                        break;
                    }
                    case 3: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                        break;
                    }
                    default: {
                        // Any other number, for example 7, is rejected through ThrowEnumException
                        // rather than being cast into an undefined enum value.
                        reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                        break;
                    }
                }
                // The property is assigned only when field 3 is present. Write omits the field for
                // Nop, so decoding such a message leaves OpResult at whatever the container already
                // held.
                value.OpResult = opResult;
                continue;
            }
            default: {
                if(value == null) { SollaRix.Services.Containers.Maps.MapListContainer newObj = new SollaRix.Services.Containers.Maps.MapListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // Fields with numbers other than 1 to 3 are skipped according to their wire type,
                // so a message carrying extra fields still decodes into the known ones.
                reader.SkipField();
                continue;
            }
        }
        // An empty message never enters the loop. This still returns a new registered instance
        // with default members, so the method does not return null.
        if(value == null) { SollaRix.Services.Containers.Maps.MapListContainer newObj = new SollaRix.Services.Containers.Maps.MapListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
        return value;

    }
    /// <summary>
    /// Encodes a MapNamesListContainer as field 1 DebugMessage, repeated field 2 MapNames and field
    /// 3 OpResult. The field numbers match those the Read overload for this type expects.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.Maps.MapNamesListContainer value, ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted. An instance of a subclass is rejected through
        // ThrowUnexpectedSubtype before any byte is written.
        if(value.GetType() != typeof(SollaRix.Services.Containers.Maps.MapNamesListContainer)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Maps.MapNamesListContainer), value.GetType());
        }
        var debugMessage = value.DebugMessage;
        // Only null is omitted. An empty string is still written, as a zero-length field 1, and so
        // reads back as an empty string rather than null.
        if(debugMessage != null) {
            var wireType = ProtoBuf.WireType.String;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, wireType, writer);
            ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        var mapNames = value.MapNames;
        if(mapNames != null) {
            // Each non-null element becomes its own field 2 occurrence. Null elements are dropped,
            // so an array such as [a, null, b] reads back as two entries.
            foreach(var item in mapNames) {
                if(item != null) {
                    var wireType = ProtoBuf.WireType.String;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, wireType, writer);
                    // StartSubItem opens a length-prefixed region for this element. The returned
                    // token must be passed to EndSubItem once the nested Write finishes so the
                    // length is completed.
                    var token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        var opResult = value.OpResult;
        // Nop is the enum's zero member and is not written. A reader therefore sees no field 3 and
        // keeps whatever OpResult its container already held.
        if(opResult != SollaRix.Services.Enums.Network.OperationResult.Nop) {
            var wireType = ProtoBuf.WireType.Variant;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, wireType, writer);
            switch(opResult) {
                case SollaRix.Services.Enums.Network.OperationResult.Nop: {
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Ok: {
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Error: {
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Warning: {
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                }
                // A value outside the four named members, such as one produced by a cast, makes
                // ThrowEnumException fail the write instead of emitting an unknown number.
                default: {
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Mirror of the MapNamesListContainer Write: field 1 DebugMessage, repeated field 2 of
    /// MapGeneralInfoContainer entries appended to MapNames, and field 3 OpResult. It follows the
    /// same lazy-creation, append and skip rules as the MapListContainer reader above.
    /// </summary>
    private static SollaRix.Services.Containers.Maps.MapNamesListContainer Read(SollaRix.Services.Containers.Maps.MapNamesListContainer value, ProtoBuf.ProtoReader reader) {
        var opResult = default(SollaRix.Services.Enums.Network.OperationResult); // local
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { SollaRix.Services.Containers.Maps.MapNamesListContainer newObj = new SollaRix.Services.Containers.Maps.MapNamesListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                var debugMessage = reader.ReadString();
                if(debugMessage != null) {
                    value.DebugMessage = debugMessage;
                }
                continue;
            }
            case 2: {
                if(value == null) { SollaRix.Services.Containers.Maps.MapNamesListContainer newObj = new SollaRix.Services.Containers.Maps.MapNamesListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // Entries already in MapNames stay at the front, and the decoded ones follow them.
                var existing = value.MapNames;
                var items = new System.Collections.Generic.List<SollaRix.Services.Containers.Maps.MapGeneralInfoContainer>();
                var fieldNumber = reader.FieldNumber;
                do {
                    var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each element decodes into a new MapGeneralInfoContainer, since null is
                    // passed as the starting value.
                    items.Add(Read((SollaRix.Services.Containers.Maps.MapGeneralInfoContainer)null, reader));
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(fieldNumber));
                var existingCount = existing == null ? 0 : existing.Length;
                // Worked example: an instance with no MapNames (null) and 4 entries on the wire
                // gives existingCount 0 and a 4-element array holding only the new entries.
                var merged = new SollaRix.Services.Containers.Maps.MapGeneralInfoContainer[existingCount + items.Count];
                if (existingCount != 0) {
                    existing.CopyTo(merged, 0);
                }
                items.CopyTo(merged, existingCount);
                if(merged != null) {
                    value.MapNames = merged;
                }
                continue;
            }
            case 3: {
                if(value == null) { SollaRix.Services.Containers.Maps.MapNamesListContainer newObj = new SollaRix.Services.Containers.Maps.MapNamesListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // Same varint-to-OperationResult table as field 3 in the map-list reader, with
                // unknown numbers rejected.
                var rawValue = reader.ReadInt32();
                switch(rawValue) {
                    case 0: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                        break;
                    }
                    case 1: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                        break;
                    }
                    case 2: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                        break;
                    }
                    case 3: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                        break;
                    }
                    default: {
                        reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                        break;
                    }
                }
                value.OpResult = opResult;
                continue;
            }
            default: {
                if(value == null) { SollaRix.Services.Containers.Maps.MapNamesListContainer newObj = new SollaRix.Services.Containers.Maps.MapNamesListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                reader.SkipField();
                continue;
            }
        }
        // Guarantees a non-null result even when the message has no fields at all.
        if(value == null) { SollaRix.Services.Containers.Maps.MapNamesListContainer newObj = new SollaRix.Services.Containers.Maps.MapNamesListContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
        return value;

    }
    /// <summary>
    /// Encodes the revenge-opponent request. Here OpResult is field 2 and RaidId field 3, unlike
    /// the map-list containers, where OpResult is field 3. The numbers are specific to each type
    /// and must match its Read overload.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer value, ProtoBuf.ProtoWriter writer) {
        // A null DebugMessage is left out of the output entirely, while an empty string is still
        // written.
        var debugMessage = value.DebugMessage;
        if(debugMessage != null) {
            var wireType = ProtoBuf.WireType.String;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, wireType, writer);
            ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        var opResult = value.OpResult;
        // Nop is skipped, so a request with the default OpResult carries only DebugMessage and
        // RaidId, when they are set.
        if(opResult != SollaRix.Services.Enums.Network.OperationResult.Nop) {
            var wireType = ProtoBuf.WireType.Variant;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, wireType, writer);
            switch(opResult) {
                case SollaRix.Services.Enums.Network.OperationResult.Nop: {
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Ok: {
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Error: {
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Warning: {
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                }
                default: {
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
                }
            }
        }
        var raidId = value.RaidId;
        // A RaidId of zero is not written. The reader then leaves RaidId at whatever the instance
        // already held, which for a new object is zero again.
        if(raidId != 0) {
            var wireType = ProtoBuf.WireType.Variant;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, wireType, writer);
            // WriteInt32 uses varint encoding. A negative RaidId is therefore still written but
            // takes ten bytes on the wire, while small positive ids take one or two.
            ProtoBuf.ProtoWriter.WriteInt32(raidId, writer);
        }
    }
    /// <summary>
    /// Decodes a revenge-opponent request using fields 1 DebugMessage, 2 OpResult and 3 RaidId.
    /// Other field numbers are skipped, and an empty message yields a new default instance.
    /// </summary>
    private static SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer Read(SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer value, ProtoBuf.ProtoReader reader) {
        var opResult = default(SollaRix.Services.Enums.Network.OperationResult); // local
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                var debugMessage = reader.ReadString();
                if(debugMessage != null) {
                    value.DebugMessage = debugMessage;
                }
                continue;
            }
            case 2: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // The raw varint must be one of 0 to 3. Any other value makes ThrowEnumException
                // abort the decode.
                var rawValue = reader.ReadInt32();
                switch(rawValue) {
                    case 0: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                        break;
                    }
                    case 1: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                        break;
                    }
                    case 2: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                        break;
                    }
                    case 3: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                        break;
                    }
                    default: {
                        reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                        break;
                    }
                }
                value.OpResult = opResult;
                continue;
            }
            case 3: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // RaidId is assigned as read, including zero or negative values when a sender
                // wrote them explicitly.
                var raidId = reader.ReadInt32();
                value.RaidId = raidId;
                continue;
            }
            default: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                reader.SkipField();
                continue;
            }
        }
        // Without any fields on the wire, this is the only place the request object gets created.
        if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentRequestContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
        return value;

    }
    /// <summary>
    /// Encodes field 1 DebugMessage, field 2 Map, field 3 OpResult, field 4 Result and field 5
    /// ShieldRemains. A field left at its default (null, Nop or zero) is not written.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer value, ProtoBuf.ProtoWriter writer) {
        var debugMessage = value.DebugMessage;
        if(debugMessage != null) {
            var wireType = ProtoBuf.WireType.String;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, wireType, writer);
            ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        // The nested map is written as a length-delimited sub-item under field 2. A null Map
        // produces no field 2 at all.
        var map = value.Map;
        if(map != null) {
            var wireType = ProtoBuf.WireType.String;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, wireType, writer);
            // The token ties this StartSubItem to the EndSubItem below. The nested Write must run
            // between the two calls so its bytes fall inside the measured length.
            var token = ProtoBuf.ProtoWriter.StartSubItem(map, writer);
            Write(map, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        var opResult = value.OpResult;
        if(opResult != SollaRix.Services.Enums.Network.OperationResult.Nop) {
            var wireType = ProtoBuf.WireType.Variant;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, wireType, writer);
            switch(opResult) {
                case SollaRix.Services.Enums.Network.OperationResult.Nop: {
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Ok: {
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Error: {
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Warning: {
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                }
                default: {
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
                }
            }
        }
        var result = value.Result;
        // Result goes on its own field 4, separate from OpResult on field 3, and is omitted when
        // Unknown. Both enums put their zero member, Nop and Unknown, at 0 on the wire.
        if(result != SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.Unknown) {
            var wireType = ProtoBuf.WireType.Variant;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, wireType, writer);
            // Wire numbers: Unknown 0, Success 1, PlayerUnderShield 2, PlayerIsOnline 3,
            // PlayerIsRaided 4. The Read overload uses the same table, so the numbers must change
            // together on both sides.
            switch(result) {
                case SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.Unknown: {
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                }
                case SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.Success: {
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                }
                case SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.PlayerUnderShield: {
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                }
                case SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.PlayerIsOnline: {
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                }
                case SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.PlayerIsRaided: {
                    ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                }
                default: {
                    // A Result value outside the five named members fails the write here instead
                    // of being sent as an unknown number.
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
                    break;
                }
            }
        }
        var shieldRemains = value.ShieldRemains;
        // TimeSpan.Zero is omitted. Any other span, negative ones included, is written as field 5.
        if(shieldRemains != System.TimeSpan.Zero) {
            var wireType = ProtoBuf.WireType.String;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, wireType, writer);
            // BclHelpers writes the TimeSpan as a length-delimited nested message, which is why
            // the header above uses WireType.String rather than Variant.
            ProtoBuf.BclHelpers.WriteTimeSpan(shieldRemains, writer);
        }
    }
    /// <summary>
    /// Decodes the revenge-opponent response: field 1 DebugMessage, 2 Map as a nested message, 3
    /// OpResult, 4 Result and 5 ShieldRemains. The two enums use separate locals and separate
    /// tables, so a number valid for one may still be rejected by the other, for example 4 under
    /// field 3.
    /// </summary>
    private static SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer Read(SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer value, ProtoBuf.ProtoReader reader) {
        var opResult = default(SollaRix.Services.Enums.Network.OperationResult); // local
        // Like opResult, this local only carries the decoded value to the assignment below. If
        // field 4 appears several times, the last one wins.
        var result = default(SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult); // local
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                var debugMessage = reader.ReadString();
                if(debugMessage != null) {
                    value.DebugMessage = debugMessage;
                }
                continue;
            }
            case 2: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // The current Map is handed to the nested Read instead of null, unlike the list
                // entries in the map-list readers, which always start from null. So a repeated
                // field 2 is decoded against the Map already on the response.
                var existingMap = value.Map;
                var token = ProtoBuf.ProtoReader.StartSubItem(reader);
                var readMap = Read(existingMap, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // Map is replaced only when the nested Read returns a value, so an existing Map is
                // never set back to null here.
                if(readMap != null) {
                    value.Map = readMap;
                }
                continue;
            }
            case 3: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                var rawValue = reader.ReadInt32();
                switch(rawValue) {
                    case 0: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                        break;
                    }
                    case 1: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                        break;
                    }
                    case 2: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                        break;
                    }
                    case 3: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                        break;
                    }
                    default: {
                        reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                        break;
                    }
                }
                value.OpResult = opResult;
                continue;
            }
            case 4: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // Numbers 0 to 4 map onto the five GetRevengeOpponentResponseResult members in
                // order, matching the table in the Write overload.
                var rawValue = reader.ReadInt32();
                switch(rawValue) {
                    case 0: {
                        result = SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.Unknown;
                        break;
                    }
                    case 1: {
                        result = SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.Success;
                        break;
                    }
                    case 2: {
                        result = SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.PlayerUnderShield;
                        break;
                    }
                    case 3: {
                        result = SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.PlayerIsOnline;
                        break;
                    }
                    case 4: {
                        result = SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult.PlayerIsRaided;
                        break;
                    }
                    default: {
                        // A Result number above 4, or a negative one, aborts decoding through
                        // ThrowEnumException.
                        reader.ThrowEnumException(typeof(SollaRix.Services.Enums.OpponentsElection.GetRevengeOpponentResponseResult), rawValue);
                        break;
                    }
                }
                value.Result = result;
                continue;
            }
            case 5: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // ReadTimeSpan consumes the nested message that WriteTimeSpan produced. Because
                // the writer omits zero, a missing field 5 leaves ShieldRemains at its previous
                // value.
                var shieldRemains = ProtoBuf.BclHelpers.ReadTimeSpan(reader);
                value.ShieldRemains = shieldRemains;
                continue;
            }
            default: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                reader.SkipField();
                continue;
            }
        }
        // An empty response message still produces a new instance, with Map null, both enums at
        // their zero members and ShieldRemains zero.
        if(value == null) { SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer newObj = new SollaRix.Services.Containers.OpponentElection.GetRevengeOpponentResponseContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
        return value;

    }
    /// <summary>
    /// Encodes an opponent query: field 1 DebugMessage, field 2 OpResult and field 3
    /// ReplenishResources. Fields holding their default value are omitted.
    /// </summary>
    private static void Write(SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer value, ProtoBuf.ProtoWriter writer) {
        // As with MapNamesListContainer, a subclass instance is refused before anything is
        // written.
        if(value.GetType() != typeof(SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer), value.GetType());
        }
        var debugMessage = value.DebugMessage;
        if(debugMessage != null) {
            var wireType = ProtoBuf.WireType.String;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, wireType, writer);
            ProtoBuf.ProtoWriter.WriteString(debugMessage, writer);
        }
        var opResult = value.OpResult;
        // The default Nop produces no field 2. A non-Nop value goes through the same four-member
        // table as the other writers.
        if(opResult != SollaRix.Services.Enums.Network.OperationResult.Nop) {
            var wireType = ProtoBuf.WireType.Variant;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, wireType, writer);
            switch(opResult) {
                case SollaRix.Services.Enums.Network.OperationResult.Nop: {
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Ok: {
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Error: {
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                }
                case SollaRix.Services.Enums.Network.OperationResult.Warning: {
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                }
                default: {
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, opResult);
                    break;
                }
            }
        }
        var replenishResources = value.ReplenishResources;
        // Only true is written, as a varint field 3. False is omitted, so a reader that receives
        // no field 3 keeps its current ReplenishResources value.
        if(replenishResources) {
            var wireType = ProtoBuf.WireType.Variant;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, wireType, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(replenishResources, writer);
        }
    }
    /// <summary>
    /// Decodes an opponent query using field 1 DebugMessage, 2 OpResult and 3 ReplenishResources.
    /// Other field numbers are skipped, and the object is created on the first field or at the end.
    /// </summary>
    private static SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer Read(SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer value, ProtoBuf.ProtoReader reader) {
        var opResult = default(SollaRix.Services.Enums.Network.OperationResult); // local
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer newObj = new SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                var debugMessage = reader.ReadString();
                if(debugMessage != null) {
                    value.DebugMessage = debugMessage;
                }
                continue;
            }
            case 2: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer newObj = new SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // Same OperationResult table as the other readers, only on field 2 for this type.
                var rawValue = reader.ReadInt32();
                switch(rawValue) {
                    case 0: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Nop;
                        break;
                    }
                    case 1: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Ok;
                        break;
                    }
                    case 2: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Error;
                        break;
                    }
                    case 3: {
                        opResult = SollaRix.Services.Enums.Network.OperationResult.Warning;
                        break;
                    }
                    default: {
                        reader.ThrowEnumException(typeof(SollaRix.Services.Enums.Network.OperationResult), rawValue);
                        break;
                    }
                }
                value.OpResult = opResult;
                continue;
            }
            case 3: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer newObj = new SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                // The boolean is assigned as read. An explicitly written false, sent by another
                // encoder, would still clear a true value already present.
                var replenishResources = reader.ReadBoolean();
                value.ReplenishResources = replenishResources;
                continue;
            }
            default: {
                if(value == null) { SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer newObj = new SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
                reader.SkipField();
                continue;
            }
        }
        // Covers the zero-field message, so callers always get a non-null query back.
        if(value == null) { SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer newObj = new SollaRix.Services.Containers.OpponentElection.OpponentQueryContainer(); ProtoBuf.ProtoReader.NoteObject(newObj, reader); value = newObj; }
        return value;

    }

    #pragma warning restore CS0169, CS0649, CS1591
}
